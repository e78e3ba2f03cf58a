/*
 * Shows the local catalogue of alcohol products (table Ap) in tableListAp, with lower tabs that
 * show either the back-office articles linked to the selected product (ApLinks) or the documents
 * that moved it. The filter dictionary drives FillTableListAp: Find, the search buttons and the
 * refresh button rewrite it and reload, and the grid's previous sort is restored afterwards.
 * Selecting a row or switching tabs calls FillTableApProps, which reloads only the visible tab for
 * the current row. Edits to price, certificate, declaration producer, expiry days, link
 * coefficient and main flag are written straight to the database by CellValueChanged handlers,
 * after CellValidating handlers have rejected unparsable text. Init must run before GetMenu
 * returns the panel's menu items.
 */
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace EGAIS.Panels
{
   
   
  public class PanelAp : MainPanelClass
  {
    /// <summary>
    /// Current search criteria, rebuilt by the search handlers and replaced by Find or the
    /// filtering constructor; a passed dictionary is kept by reference, so the Clear calls in this
    /// class also empty the caller's instance.
    /// </summary>
    Dictionary<EnumFilter, string> filter=new Dictionary<EnumFilter, string>();
    /// <summary>
    /// Built in Init and returned by GetMenu; null until Init has run.
    /// </summary>
    private ToolStripItem[] MenuItems;
    /// <summary>
    /// Article picker created on the first Add click and reused afterwards, so its multi-select
    /// setting is applied only once.
    /// </summary>
    private EGAIS.Dialog.DExtTable dialogExtArticle;

    private IContainer components;
    private GroupBox groupBox2;
    private GroupBox groupBoxQueryParams;
    private ComboBox cbQueryType;
    private Button btnQueryInn;
    private Label label1;
    private TextBox tbInn;
    private System.Windows.Forms.Panel panel1;
    private Button btnRefresh;
    private System.Windows.Forms.Panel panel3;
    private TextBox tbFilterAp;
    private ContextMenuStrip contextMenuStrip1;
    private ToolStripMenuItem contextMIHistoryChange;
    private EGAIS.Utils.GfDataGridView tableListAp;
    private ToolStripMenuItem contextMIQuerySelected;
    private EGAIS.Utils.GfDataGridView tableApLinksExt;
    private FlowLayoutPanel flowLayoutPanel1;
    private Button btnAdd;
    private Button btnDel;
    private Button btnSearch;
    private GroupBox groupBox3;
    private RadioButton rbXsd2;
    private RadioButton rbXsd1;
    private SplitContainer splitContainer1;
    private DataGridViewTextBoxColumn colArticle;
    private DataGridViewTextBoxColumn colName;
    private DataGridViewTextBoxColumn colKoef;
    private DataGridViewCheckBoxColumn colIsMain;
    private DataGridViewTextBoxColumn colCapacity;
    private DataGridViewTextBoxColumn colAlcVolume;
    private DataGridViewTextBoxColumn colProductVCode;
    private DataGridViewTextBoxColumn colCountry;
    private DataGridViewTextBoxColumn colProducerName;
    private DataGridViewTextBoxColumn colProducerInnKpp;
    private GroupBox groupBox4;
    private Label label3;
    private TextBox tbFilterLink;
    private Button btnSearchLink;
    private Label label2;
    private TabControl tabControlProp;
    private TabPage tabPageLinkArticle;
    private TabPage tabPageDocs;
    private EGAIS.Utils.GfDataGridView tableApDocs;
    private FlowLayoutPanel flowLayoutPanel2;
    private Label label25;
    private DateTimePicker dateTimeFrom;
    private Label label24;
    private DateTimePicker dateTimeTo;
    private Button btnDocRefresh;
    private DataGridViewTextBoxColumn colDocsDate;
    private DataGridViewTextBoxColumn colDocsId;
    private DataGridViewTextBoxColumn colDocsNumber;
    private DataGridViewTextBoxColumn colDocsDocTypeId;
    private DataGridViewTextBoxColumn colDocsDocTypeIdInOut;
    private DataGridViewTextBoxColumn colDocsDocType;
    private DataGridViewTextBoxColumn colDocsCount;
    private DataGridViewTextBoxColumn colListApId;
    private DataGridViewTextBoxColumn colListApAlcCode;
    private DataGridViewTextBoxColumn colListApFullName;
    private DataGridViewTextBoxColumn colListApShortName;
    private DataGridViewTextBoxColumn colListApCapacity;
    private DataGridViewTextBoxColumn colListApAlcVolume;
    private DataGridViewTextBoxColumn colListApProductVCode;
    private DataGridViewTextBoxColumn colPrice;
    private DataGridViewTextBoxColumn colListApType;
    private DataGridViewTextBoxColumn colListApProducerId;
    private DataGridViewTextBoxColumn colListApProducer;
    private DataGridViewTextBoxColumn colListApProducerINNKPP;
    private DataGridViewTextBoxColumn colListApProducerAddress;
    private DataGridViewTextBoxColumn colListApProducerAddressDescription;
    private DataGridViewTextBoxColumn colListApImp;
    private DataGridViewTextBoxColumn colListApImpName;
    private DataGridViewTextBoxColumn colListApImpInnKpp;
    private DataGridViewTextBoxColumn colListApActual;
    private DataGridViewTextBoxColumn colListApCertificate;
    private DataGridViewTextBoxColumn colListApDeclProducerId;
    private DataGridViewTextBoxColumn colListApDeclProducer;
    private DataGridViewButtonColumn colListApChoiseDeclProducer;
    private DataGridViewTextBoxColumn colListApRest1;
    private DataGridViewTextBoxColumn colListApRest2;
    private DataGridViewTextBoxColumn colListApRest3;
    private DataGridViewTextBoxColumn colListApExpireDay;

    /// <summary>
    /// Selects the first query type (by INN) and checks rbXsd2, overriding the rbXsd1 default set
    /// in InitializeComponent.
    /// </summary>
    public PanelAp()
    {
      InitializeComponent();
      cbQueryType.SelectedIndex = 0;
      rbXsd2.Checked = true;
      
    }
    /// <summary>
    /// Opens the panel with a preset filter; the table is not loaded here but in Init, which reads
    /// this filter.
    /// </summary>
    public PanelAp(Dictionary<EnumFilter, string> f):this()
    {
      filter = f;   
    }
    public override EnumTabType GetTabType()
    {
       return EnumTabType.Ap;
    }

    /// <summary>
    /// Always -1 for this panel.
    /// </summary>
    public  override int GetDocId() { return -1; }
    
    /// <summary>
    /// заполняет таблицу номенклатуры
    /// </summary>
    void FillTableListAp()
    {
      // Base query: 26 select items in the same order as the 26 columns of tableListAp, e.g. the
      // '' item lands under the button column colListApChoiseDeclProducer and the three coalesce
      // items under the three rest columns. r1 sums RestsTmp quantities per alccode, r2 takes the
      // RestsShopTmp quantity, r3 counts RestsReg3 rows, all limited to Requisites.UtmId, and
      // coalesce shows 0 where a product has no row.
      string s = "select a.id, a.alccode, a.fullname, a.shortname, a.capacity, a.alcvolume, a.productvcode, a.Price, a.type, cl.ClientRegId, cl.shortname, cl.inn+'/'+cl.kpp, cl.Country+','+cl.RegionCode+','+cl.[Index]+','+cl.area+','+cl.city+','+cl.place+','+cl.street+','+cl.house+','+cl.building+','+cl.liter, cl.Description, a.ClientRegIdImp, cl1.shortname, cl1.inn+'/'+cl1.kpp, 1 Actual, a.Certificate, a.DeclClientRegID, cl2.shortname, '', coalesce(r1.quan, 0), coalesce(r2.quantity, 0), coalesce(r3.quan, 0), a.ExpireDay from Ap a left join Clients cl on a.ClientRegIdProducer=cl.ClientRegId left join Clients cl1 on a.ClientRegIdImp=cl1.ClientRegId left join Clients cl2 on a.DeclClientRegID=cl2.ClientRegId left join (select alccode, sum(quantity) quan from RestsTmp where utmid="+ Requisites.UtmId+" group by alccode) r1 ON a.AlcCode=r1.AlcCode  left join RestsShopTmp r2 ON a.AlcCode=r2.AlcCode and r2.utmid=" + Requisites.UtmId+ " left join (select count(alccode) quan, alccode from RestsReg3 where UtmId=" + Requisites.UtmId + " group by alccode) r3 on a.alccode=r3.AlcCode";
      List<SqlParameter> lsp = new List<SqlParameter>();

      // Each filter entry appends a clause. The base text ends in r3.AlcCode with no trailing
      // space, so the first clause gets ' where ' and, since every clause ends in a space, later
      // ones get ' and '; e.g. a lone ByNameAlcCode yields '... r3.AlcCode where (a.alccode like
      // @name or a.fullname like @name) '.
      foreach (KeyValuePair<EnumFilter, string> x in filter)
      {
        switch (x.Key)
        {
          case EnumFilter.ByRegId:
            if (!s.EndsWith(" ")) s += " where ";
            else s += " and ";
            // Matches products that appear in the specs of waybills sent by @clientRegId, or that
            // this client produced.
            s += " a.id in (select a.id from Ap a, WayBill w, DocSpec s where s.docid=w.id and a.alccode=s.alccode and w.ClientRegIdSender = @clientRegId) or a.ClientRegIdProducer=@clientRegId " ;
            lsp.Add(new SqlParameter("@clientRegId", x.Value));
            break;
          case EnumFilter.ByNameAlcCode:
            if (!s.EndsWith(" ")) s += " where ";
            else s += " and ";
            s += "(a.alccode like @name or a.fullname like @name) ";
            // Single quotes become double quotes and the text is wrapped in %, so the input ab'c
            // becomes the pattern %ab"c%.
            lsp.Add(new SqlParameter("@name", "%" + x.Value.Replace('\'', '"') + "%"));
            break;
          case EnumFilter.ByAlcCode:
            if (!s.EndsWith(" ")) s += " where ";
            else s += " and ";
            s += "a.alccode =@alccodeEq ";
            lsp.Add(new SqlParameter("@alccodeEq", x.Value ?? string.Empty));
            break;
          case EnumFilter.ByArticle:
            // Adds ApLinks to the from list and opens its own where clause instead of using the
            // where/and check; btnSearchLink_Click clears the filter before adding this entry, so
            // there it is the only clause.
            s = s + ", ApLinks apl where apl.AlcCode=a.AlcCode and apl.article=@article ";
            lsp.Add(new SqlParameter("@article", x.Value.Replace('\'', ' ')));
            break;

        }

      }
      // Remember the user's sort column and direction so they can be reapplied after the grid is
      // refilled.
      DataGridViewColumn dc = tableListAp.SortedColumn;
      System.Windows.Forms.SortOrder so=tableListAp.SortOrder;

    

      // With no filters a null parameter array is passed instead of an empty one. After loading,
      // the saved sort is reapplied only when a column was sorted in a direction other than None.
      DbFunc.GetTable(tableListAp, s, lsp.Count > 0 ? lsp.ToArray() : null);
      if (dc != null)
        if (so != System.Windows.Forms.SortOrder.None)
        
          tableListAp.Sort(dc,so== System.Windows.Forms.SortOrder.Ascending?ListSortDirection.Ascending:ListSortDirection.Descending);
        
     
      
    }



    /// <summary>
    ///запрос списка алко. продукции по инн
    /// </summary>
    private void btnQueryInn_Click(object sender, EventArgs e)
    {
      // Trimmed input; an empty box sends nothing.
      string s = tbInn.Text.Trim();
      if (string.IsNullOrEmpty(s)) return;

      Parameter[] pr;
      // Index 0 sends the text as ИНН and index 1 as КОД; index 2 first checks it with
      // UtilsMore.CheckMarkCode, then sends the code returned by Base36.DecodeAlcCode as КОД.
      switch (cbQueryType.SelectedIndex)
      {
        case 0: //по инн
          pr = new Parameter[] { new Parameter { Name = "ИНН", Value = s } };
          break;
        case 1: //по коду
          pr = new Parameter[] { new Parameter { Name = "КОД", Value = s } };
          break;
        case 2: //по коду акц. марки
          if (!UtilsMore.CheckMarkCode(s))
          {
            Messages.Warning(this, "Неверный код акцизной марки");
            return;
          }
          pr = new Parameter[] { new Parameter { Name = "КОД", Value = Base36.DecodeAlcCode(s) } };
          break;
        default:
          Messages.Error(this, "Неверно выбран тип запроса");
          return;
      }

      // The wait cursor covers the synchronous QueryAP call; the result only tells whether the
      // request was sent, and the product list is not reloaded here.
      Cursor = Cursors.WaitCursor;
      ResultFunc l = QueryToUtm.QueryAP(pr, Requisites.FsrarId);
      Cursor = Cursors.Default;
      if (l.Result)
        Messages.Information(null, Properties.Resources.QuerySended);
      else Messages.Warning(this, Properties.Resources.ErrorSendedQuery);
      
    }

    public override string GetTip()
    {
      return "Алкогольная продукция";
    }

    /// <summary>
    /// вызывается перед закрытием панели
    /// </summary>
    public override bool Closing()
    {

      // Never blocks closing.
      return true;
    }

    /// <summary>
    /// Loads the product list with the current filter, then builds the two items returned by
    /// GetMenu: change history and price import from CSV.
    /// </summary>
    public override void Init()
    {
     
      FillTableListAp();
      ToolStripMenuItem m = new ToolStripMenuItem();
      m.Text = "История изменения";
      m.Click += new EventHandler(miHistoryAp_Click);
      ToolStripMenuItem m1 = new ToolStripMenuItem();
      m1.Text = "Загрузить цены из файла";
      m1.Click += new EventHandler(miLoadPriceFromCsv_Click);
      MenuItems = new ToolStripItem[] {m,m1};
    }

    private void miLoadPriceFromCsv_Click(object sender, EventArgs e)
    {
      // Sets the process working directory to Settings.CurrentDir, or to the application base
      // directory when that setting is empty, before DbFunc.LoadPriceFromCsv reads the chosen
      // file; the grid is not reloaded afterwards.
      OpenFileDialog openFileDialog = new OpenFileDialog();
      openFileDialog.Title = "Загрузить цены из файла";
      openFileDialog.Filter = "CSV files (*.csv)|*.csv";

      if (openFileDialog.ShowDialog() == DialogResult.OK)
      {
        if (string.IsNullOrEmpty(Properties.Settings.Default.CurrentDir))

          Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        else
          Directory.SetCurrentDirectory(Properties.Settings.Default.CurrentDir);
        Cursor = Cursors.WaitCursor;
        ResultFunc res=DbFunc.LoadPriceFromCsv(openFileDialog.FileName);
        Cursor = Cursors.Default;
        if (res.Result)
          Messages.Information( this, "Успешно");
        else
          Messages.Error(this, res.Mess);
      }
    }

    /// <summary>
    /// история изменения номенклатуры
    /// </summary>
    void miHistoryAp_Click(object sender, EventArgs e)
    {
      // Uses the AlcCode of the current row; without a current row nothing opens. Also reached
      // from the context menu through contextMIHistoryChange_Click.
      if (tableListAp.CurrentRow == null) return;
      using (Dialog.DHistoryAp d = new EGAIS.Dialog.DHistoryAp(tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value.ToString()))
        d.ShowDialog();
    }



    /// <summary>
    /// Left empty: this panel reloads only through Init, Find and the search and refresh buttons.
    /// </summary>
    public override void UpdatePanel(bool noCloseDoc = false)
    {
    }

    /// <summary>
    /// Replaces the whole filter with f and reloads the list.
    /// </summary>
    public override void Find(Dictionary<EnumFilter, string> f)
    {
      filter = f;
      FillTableListAp();
    }

    public override ToolStripItem[] GetMenu()
    {
      return MenuItems;
    }
    /// <summary>
    /// This panel offers no barcode input control.
    /// </summary>
    public override Control GetBarcodeControl()
    {
      return null;
    }

    /// <summary>
    /// Drops every filter and reloads the full list.
    /// </summary>
    private void btnRefresh_Click(object sender, EventArgs e)
    {
      filter.Clear();
      FillTableListAp();
    }
    private void tableListAp_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      // Clicks on a column header or row header carry index -1 and are ignored.
      if (e.ColumnIndex == -1 || e.RowIndex == -1) return;
      // The visible producer names open a new Kontragent tab filtered by ByRegId on the hidden id
      // column of the same row; appending string.Empty turns a null id into an empty string.
      if (e.ColumnIndex == colListApProducer.Index)
      {
        Dictionary<EnumFilter, string> l = new Dictionary<EnumFilter, string>() { { EnumFilter.ByRegId, tableListAp.Rows[e.RowIndex].Cells[colListApProducerId.Index].Value+string.Empty } };
        MainForm.ExecCreateNewTab(l, EnumTabType.Kontragent);
      }
      else
      if (e.ColumnIndex == colListApDeclProducer.Index)
      {
        Dictionary<EnumFilter, string> l = new Dictionary<EnumFilter, string>() { { EnumFilter.ByRegId, tableListAp.Rows[e.RowIndex].Cells[colListApDeclProducerId.Index].Value+string.Empty } };
        MainForm.ExecCreateNewTab(l, EnumTabType.Kontragent);
      }

    }

    private void tableListAp_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Certificate and declaration producer id are saved together in one update, so an edit to
      // either column writes both current cell values. The id column is read-only in the grid and
      // changes when tableListAp_CellContentClick writes the picked client into it.
      if (e.RowIndex < 0) return;
      if (e.ColumnIndex == colListApCertificate.Index|| e.ColumnIndex == colListApDeclProducerId.Index)
      {
        string sql = "update Ap set Certificate=@cert, DeclClientRegID=@DeclClientRegID where alccode=@alccode";

        SqlParameter[] psq = new SqlParameter[] { new SqlParameter("@cert", tableListAp.Rows[e.RowIndex].Cells[colListApCertificate.Index].Value),new SqlParameter("@DeclClientRegID", tableListAp.Rows[e.RowIndex].Cells[colListApDeclProducerId.Index].Value), new SqlParameter("@alccode", tableListAp.Rows[e.RowIndex].Cells[colListApAlcCode.Index].Value.ToString()) };
        // ExecuteNonQuery returning -2 is treated as a failed save.
        if (DbFunc.ExecuteNonQuery(sql, psq) == -2)
        {
          Messages.Error(this, "Ошибка сохранения сертификата");
          return;
        }


      }
      else if (e.ColumnIndex == colPrice.Index)
      {
        string sql = "update Ap set Price=@price where alccode=@alccode";
        // An empty cell or text that does not parse as float stores NULL;
        // tableListAp_CellValidating has already rejected non-empty text that fails to parse.
        object priceValue = tableListAp.Rows[e.RowIndex].Cells[colPrice.Index].Value;
        float price;
        SqlParameter[] psq = new SqlParameter[] {
          new SqlParameter("@price", priceValue != null && float.TryParse(priceValue.ToString(), out price) ? (object)price : DBNull.Value),
          new SqlParameter("@alccode", tableListAp.Rows[e.RowIndex].Cells[colListApAlcCode.Index].Value) };
        if (DbFunc.ExecuteNonQuery(sql, psq) == -2)
        {
          Messages.Error(this, "Ошибка сохранения цены");
          return;
        }
      }
      else if (e.ColumnIndex == colListApExpireDay.Index)
      {
        // An empty or non-integer value stores NULL; e.g. the text 30 stores 30.
        int expireDay;
        SqlParameter[] psq = new SqlParameter[] {
          new SqlParameter("@expireDay", int.TryParse(tableListAp.Rows[e.RowIndex].Cells[colListApExpireDay.Index].Value?.ToString(), out expireDay) ? (object)expireDay : DBNull.Value),
          new SqlParameter("@alccode", tableListAp.Rows[e.RowIndex].Cells[colListApAlcCode.Index].Value?.ToString() ?? string.Empty) };
        DbFunc.ExecuteNonQuery("update Ap set ExpireDay=@expireDay where alccode=@alccode", psq);
      }
    }

    private void contextMIHistoryChange_Click(object sender, EventArgs e)
    {
      // Same action as the history item built in Init.
      miHistoryAp_Click(sender, e);
    }

    private void contextMIQuerySelected_Click(object sender, EventArgs e)
    {
      // Sends one QueryAP request per selected row, keyed by its AlcCode as КОД. The loop stops at
      // the first failed request and shows its message; requests already sent for earlier rows
      // stay sent.
      if (tableListAp.SelectedRows.Count == 0) return;
      Cursor = Cursors.WaitCursor;
        foreach (DataGridViewRow k in tableListAp.SelectedRows)
        {
        ResultFunc l = QueryToUtm.QueryAP(new Parameter[] { new Parameter { Name = "КОД", Value = k.Cells[colListApAlcCode.Index].Value.ToString() } }, Requisites.FsrarId);
     
        if (!l.Result)
          {
            Messages.Error(this, l.Mess);
            Cursor = Cursors.Default;
            return;
          }
        }
      Cursor = Cursors.Default;
      Messages.Information(this, Properties.Resources.QuerySended);
    }

    /// <summary>
    /// заполяет связанные артикулы
    /// </summary>
    void FillTableApArticle()
    {
      // Rows are cleared first so that, with no current product, the links grid is left empty
      // instead of showing the previous product's links.
      tableApLinksExt.Rows.Clear();
      if (tableListAp.CurrentRow == null) return;
      // Ten items in the order of the ten tableApLinksExt columns; INN and KPP are joined with '/'
      // into one column.
      string sql = "SELECT Article, GoodName, Koef, IsMain, Capacity, AlcVolume, ProductVCode, Country,ManufImpName, ManufImpINN+'/'+ManufImpKPP from ApLinks where AlcCode=@alccode" ;
      DbFunc.GetTable(tableApLinksExt, sql, new SqlParameter[] { new SqlParameter("@alccode", tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value?.ToString() ?? string.Empty) });
    }
    /// <summary>
    /// удаление связанного артикула
    /// </summary>
    private void btnDel_Click(object sender, EventArgs e)
    {
      // Needs both a current product and a current link row, plus a Yes answer.
      if (tableListAp.CurrentRow == null || tableApLinksExt.CurrentRow == null) return;
      if (Messages.Question(this, "Удалить связанный артикул?") == DialogResult.No) return;
      string sql = "delete from ApLinks where AlcCode=@alccode and Article=@article";
      SqlParameter[] ps = new SqlParameter[]{
        new SqlParameter("@alccode", tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value?.ToString() ?? string.Empty),
        new SqlParameter("@article", tableApLinksExt.CurrentRow.Cells[colArticle.Index].Value?.ToString() ?? string.Empty)};
      if (DbFunc.ExecuteNonQuery(sql, ps) == -2)
      {
        Messages.Error(this, "Ошибка удаления");
        return;
      }
      // Logs the removal against the product's Id, then reloads the links grid.
      DbFunc.AddToLogEvent(EnumTabType.Ap, int.Parse(tableListAp.CurrentRow.Cells[colListApId.Index].Value.ToString()), "- Связанный артикул " + tableApLinksExt.CurrentRow.Cells[colArticle.Index].Value?.ToString(), ToString());
      FillTableApArticle();

    }

    /// <summary>
    /// добавить связанный артикул
    /// </summary>
    private void btnAdd_Click(object sender, EventArgs e)
    {
      // The capacity and alccode of the current product are passed as parameters of the
      // back-office article query shown in the picker.
      if (tableListAp.CurrentRow == null) return;
      Dictionary<string, object> p = new Dictionary<string, object>();
      // A product without a capacity passes NULL.
      p.Add("capacity", float.TryParse(tableListAp.CurrentRow.Cells[colListApCapacity.Index].Value + string.Empty, out float productCapacity) ? (object)productCapacity : null);
      p.Add("alccode", tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value.ToString());
      if (dialogExtArticle == null)
      {
        dialogExtArticle = new Dialog.DExtTable();
        dialogExtArticle.SetMultiSelect(true);
      }
      dialogExtArticle.UpdateTable(DbFunc.GetExtSQL(EnumExtQueryType.ArticleFromBackOffice),p);
      if (dialogExtArticle.ShowDialog() == DialogResult.OK)
      {
        // The IsMain value is fixed when this text is built: 1 if the product had no links when
        // the dialog closed, else 0, so every article inserted in this batch gets the same flag.
        string sql = "insert into ApLinks([AlcCode],[Article],[GoodName],[Capacity],[AlcVolume],[ProductVCode],Country, ManufImpName, ManufImpINN, ManufImpKPP, IsMain)values(@alccode, @article, @name, @capacity, @alcvolume, @productVCode,@Country, @ManufImpName, @ManufImpINN, @ManufImpKPP, " + (tableApLinksExt.RowCount == 0 ? "1" : "0") + ")";
        int[] s = dialogExtArticle.GetSelectedRows();
        bool Err = false;
        // Picker columns 0 to 8 give article, name, capacity, alcohol volume, product code,
        // country, manufacturer name, INN and KPP. Capacity and volume have '.' replaced by ','
        // before parsing and fall back to 0 when they still fail; missing country or manufacturer
        // values go in as NULL.
        foreach (int x in s)
        {
          decimal capacity;
          if (!decimal.TryParse(dialogExtArticle.GetValue(x, 2).Replace('.', ','), out capacity)) capacity = 0;
          decimal alcVolume;
          if (!decimal.TryParse(dialogExtArticle.GetValue(x, 3).Replace('.', ','), out alcVolume)) alcVolume = 0;
          SqlParameter[] ps = new SqlParameter[]{
            new SqlParameter("@alccode", tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value.ToString()),
            new SqlParameter("@article", dialogExtArticle.GetValue(x, 0)),
            new SqlParameter("@name", dialogExtArticle.GetValue(x, 1)),
            new SqlParameter("@capacity", capacity),
            new SqlParameter("@alcvolume", alcVolume),
            new SqlParameter("@productVCode", dialogExtArticle.GetValue(x, 4)),
            new SqlParameter("@Country", (object)dialogExtArticle.GetValue(x, 5)??DBNull.Value),
            new SqlParameter("@ManufImpName",(object)dialogExtArticle.GetValue(x, 6)??DBNull.Value),
            new SqlParameter("@ManufImpINN",(object)dialogExtArticle.GetValue(x, 7)??DBNull.Value),
            new SqlParameter("@ManufImpKPP", (object)dialogExtArticle.GetValue(x, 8)??DBNull.Value)};

          // A failed insert only sets Err, so the remaining selected articles are still tried; a
          // log entry is written for each selected article, and one error message is shown after
          // the loop.
          if (DbFunc.ExecuteNonQuery(sql, ps) == -2) Err = true;
          DbFunc.AddToLogEvent(EnumTabType.Ap, int.Parse(tableListAp.CurrentRow.Cells[colListApId.Index].Value.ToString()), "+ Связанный артикул " + dialogExtArticle.GetValue(x, 0), ToString());

        }
        if (Err) Messages.Error(this, "Ошибка записи в БД");
        FillTableApArticle();
      }

    }

    /// <summary>
    /// при изменении выделенной позиции в списке алко. продукции
    /// </summary>
    private void tableListAp_SelectionChanged(object sender, EventArgs e)
    {
      // Reloads whichever lower tab is visible for the new current row.
      FillTableApProps();
    }


    private void btnSearch_Click(object sender, EventArgs e)
    {
      string s = tbFilterAp.Text;
      // A 68-character input without spaces is passed through Base36.DecodeAlcCode, and the box
      // shows the decoded text before filtering.
      if (s.Length == 68 && s.IndexOf(' ') == -1)
      {
        s = Base36.DecodeAlcCode(s);
        tbFilterAp.Text = s;
      }
      // Two or more characters filter by alccode or full name; an empty box clears the filter; a
      // single character changes nothing. Length is checked before Trim, so two spaces pass and
      // filter with the empty pattern %%, which matches any non-null alccode or name.
      if (s.Length > 1)//фильтр более чем из 1 символа
      {
        filter.Clear();
        filter.Add(EnumFilter.ByNameAlcCode, s.Trim());
        FillTableListAp();
      }
      else if (string.IsNullOrEmpty(s))
      {
        filter.Clear();
        FillTableListAp();
      }
    }

    private void tbFilterAp_KeyDown(object sender, KeyEventArgs e)
    {
      // Enter runs the same search; the handler does not use its arguments, so null is passed.
      if (e.KeyData == Keys.Return) btnSearch_Click(sender, null);
    }

    private void tableListAp_CellContentClick(object sender, DataGridViewCellEventArgs e)
    {
      // Only the button column reacts. The picker lists clients with type 1; its first value goes
      // to the hidden id cell, which raises CellValueChanged and saves it together with the
      // certificate, and its second value goes to the visible name cell.
      if (e.RowIndex >= 0 && e.ColumnIndex == colListApChoiseDeclProducer.Index)
      {
        using (Dialog.DUniversnalTable dUniversnalTable = new Dialog.DUniversnalTable(this, "select ClientRegId, ShortName, FullName, [Description] from Clients where [type]=1", true))
        {
          if (dUniversnalTable.ShowDialog() == DialogResult.OK)
          {
            tableListAp.Rows[e.RowIndex].Cells[colListApDeclProducerId.Index].Value = dUniversnalTable.GetValue(0);
            tableListAp.Rows[e.RowIndex].Cells[colListApDeclProducer.Index].Value = dUniversnalTable.GetValue(1);
          }
        }
      }
    }

    private void tableApLinksExt_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // An empty coefficient is allowed; any other text must parse as float, or the edit is
      // cancelled with a message.
      if (e.ColumnIndex == colKoef.Index)
        if (!string.IsNullOrEmpty(e.FormattedValue.ToString()))
        {
          float d;
          if (!float.TryParse(e.FormattedValue.ToString(), out d))
          {
            e.Cancel = true;
            Messages.Error(this, Properties.Resources.NoCorrectEnter);
          }
        }
    }

    private void tableApLinksExt_CellValueChanged(object sender, DataGridViewCellEventArgs e)
    {
      // Keys the link by the current product's AlcCode and the edited row's article.
      if (e.RowIndex < 0 || tableListAp.CurrentRow == null) return;
      string alccode = tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value?.ToString() ?? string.Empty;
      string article = tableApLinksExt.Rows[e.RowIndex].Cells[colArticle.Index].Value?.ToString() ?? string.Empty;
      if (e.ColumnIndex == colKoef.Index)
      {
        string sql = "update ApLinks set koef=@koef where alccode=@alccode and article=@article";
        SqlParameter[] ps = new SqlParameter[]{
            // A cleared cell stores the column default, 1.
            new SqlParameter("@koef", float.TryParse(tableApLinksExt.Rows[e.RowIndex].Cells[colKoef.Index].Value + string.Empty, out float koef) ? koef : 1),
            new SqlParameter("@alccode", alccode),
            new SqlParameter("@article", article)
        };
        DbFunc.ExecuteNonQuery(sql, ps);
      }
      else
      if (e.ColumnIndex == colIsMain.Index)
      {
        // Clearing IsMain on all links of the product first and then writing the clicked row's
        // value keeps at most one main link; unchecking leaves the product with none. The grid is
        // then reloaded to show the cleared flags.
        DbFunc.ExecuteNonQuery("update ApLinks set IsMain=0 where alccode=@alccode", new SqlParameter[] { new SqlParameter("@alccode", alccode) });
        DbFunc.ExecuteNonQuery("update ApLinks set IsMain=" + (tableApLinksExt.Rows[e.RowIndex].Cells[colIsMain.Index].Value.Equals(true) ? 1 : 0) + " where alccode=@alccode and article=@article", new SqlParameter[] { new SqlParameter("@alccode", alccode), new SqlParameter("@article", article) });
        FillTableApArticle();
      }
    }

    private void btnSearchLink_Click(object sender, EventArgs e)
    {
      string s = tbFilterLink.Text;
      if (s.Length > 1)//фильтр более чем из 1 символа
      {
        filter.Clear();
        filter.Add(EnumFilter.ByArticle, s.Trim());
        FillTableListAp();
      }
      else if (string.IsNullOrEmpty(s))
      {
        filter.Clear();
        FillTableListAp();
      }
    }

    private void tbFilterLink_KeyDown(object sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Return) btnSearchLink_Click(sender, null);
    }

    private void tableListAp_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
    {
      // Price and expiry days may be left empty; otherwise price must parse as float and expiry
      // days as int, or the edit is cancelled. The else belongs to the price-column test, so it
      // handles the expiry column.
      if (e.ColumnIndex == colPrice.Index||e.ColumnIndex == colListApExpireDay.Index)
        if (!string.IsNullOrEmpty(e.FormattedValue.ToString()))
          if (e.ColumnIndex == colPrice.Index)
          {
          float k;
          if (!float.TryParse(e.FormattedValue.ToString(), out k))
          {
            e.Cancel = true;
            Messages.Error(this, Properties.Resources.NoCorrectEnter);
          }
        }
        else
        {
          int l;
          if (e.ColumnIndex == colListApExpireDay.Index)
          if (!int.TryParse(e.FormattedValue.ToString(), out l))
          {
            e.Cancel = true;
            Messages.Error(this, Properties.Resources.NoCorrectEnter);
          }
          }
    }
    
    private void FillTableApProps()
    {
      // Tab 0 loads linked articles and tab 1 the documents; any other index loads nothing.
      switch (tabControlProp.SelectedIndex)
      {
        case 0:
          FillTableApArticle();
          break;
        case 1:
          FillTableApDocs();
          break;
      }
    }

    private void FillTableApDocs()
    {
      // @date1 is the start of the From day and @date2 is 23:59:59 of the To day, so the whole
      // last day is included. Each bound is added only when its picker is checked, and both
      // pickers start unchecked.
      if (tableListAp.CurrentRow == null) return;
      SqlParameter[] sqls = new SqlParameter[] {
        new SqlParameter("@alccode",tableListAp.CurrentRow.Cells[colListApAlcCode.Index].Value.ToString()),
        new SqlParameter("@date1", dateTimeFrom.Value.Date),
        new SqlParameter("@date2", new DateTime(dateTimeTo.Value.Year,dateTimeTo.Value.Month,dateTimeTo.Value.Day,23,59,59)),
        new SqlParameter("@utmid", Requisites.UtmId)};
      
      // Seven sources are joined by union all, each giving the same seven items: date, id, number,
      // the EnumTabType value as int, the document's direction type, an empty text later filled by
      // tableApDocs_RowsAdded, and a quantity. Acts count with status 4; waybills, production
      // reports and transfers with status 5; checks only when url is non-empty.
      string sql = "select d.ActDate data, d.Id, d.Number, " + ((int)EnumTabType.ActShop).ToString()+ ", d.[Type], '', s.Quantity from ActBalansShop d, ActBalansShopSpec s where d.utmid=@utmid and d.Id=s.BaseId and d.[status]=4 and s.AlcCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.ActDate>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.ActDate<=@date2 ";

      // Barcode acts report the number of marks per document, which is why this part and the
      // checks part are grouped.
      sql += "union all select d.ActDate data, d.Id, d.Number, " + ((int)EnumTabType.ActR3).ToString() + ", d.[Type], '', count(m.PosId) from ActBarcode d, ActBarcodeSpec s, ActBarcodeMark m where d.utmid=@utmid and d.Id=s.BaseId and d.[status]=4 and d.Id=m.BaseId and s.[Identity]=m.PosId and s.AlcCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.ActDate>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.ActDate<=@date2 ";
      sql += "group by d.ActDate, d.Id, d.Number, d.Type union all select d.ActDate data, d.Id, d.Number, " + ((int)EnumTabType.Act).ToString() +", d.[Type], '', s1.Quantity from ActChargeOn d left join ActChargeSpec s1 ON d.Id=s1.BaseId where d.utmid=@utmid and d.[status]=4 and s1.AlcCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.ActDate>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.ActDate<=@date2 ";

      sql += "union all select d.[datetime] data, d.Id, cast(d.Number as nvarchar), " + ((int)EnumTabType.Check).ToString() + ", d.[Type], '', count(s.AlcCode) from Checks d, CheckItems s where d.utmid=@utmid and d.url>'' and d.Id=s.BaseId and s.AlcCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.[datetime]>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.[datetime]<=@date2 ";
      sql += "group by d.[datetime], d.Id, d.Number, d.[Type] union all select d.[Date] data, d.Id, d.Number, "+ ((int)EnumTabType.WayBill).ToString() +", d.DocType, '', s.RealQuantity from WayBill d, DocSpec s where d.utmid=@utmid and d.[status]=5 and d.Id=s.DocId and s.AlcCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.[Date]>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.[Date]<=@date2 ";
      sql += "union all select d.[Date] data, d.[Identity], d.Number, " + ((int)EnumTabType.RepProducedProduct).ToString()+", d.[Type], '', s.Quantity from RepProduced d, RepProducedSpec s where d.utmid=@utmid and d.[status]=5 and d.[Identity]=s.BaseId and s.Product=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.[Date]>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.[Date]<=@date2 ";
      sql += "union all select d.[Date] data, d.Id, d.Number, " + ((int)EnumTabType.Transfer).ToString() +", d.[Type], '', s.Quantity from TransferToFromShop d, TransferToFromShopSpec s where d.utmid=@utmid and d.[status]=5 and d.Id=s.BaseId and s.ProductCode=@alccode ";
      if (dateTimeFrom.Checked) sql += " and d.[Date]>=@date1 ";
      if (dateTimeTo.Checked) sql += " and d.[Date]<=@date2 ";
      sql += "order by data desc";
      // Rows from all sources come out newest first.
      DbFunc.GetTable(tableApDocs, sql, sqls);
    }

    private void tabControlProp_SelectedIndexChanged(object sender, EventArgs e)
    {
      FillTableApProps();

    }

    private void btnDocRefresh_Click(object sender, EventArgs e)
    {
      FillTableApDocs();
    }

    private void tableApDocs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      // The hidden type id is turned back into EnumTabType and its description is shown; the
      // switch then adds a direction word read from the hidden type column, where 0 picks the
      // first word of each pair (posting, incoming, return, to the sales floor).
      if (Enum.TryParse(tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeId.Index].Value.ToString(), out EnumTabType t))
        tableApDocs.Rows[e.RowIndex].Cells[colDocsDocType.Index].Value = UtilEnums<EnumTabType>.GetDescription(t.ToString());
      switch (t)
      {
        case EnumTabType.ActShop:
        case EnumTabType.Act:
        case EnumTabType.ActR3:
          tableApDocs.Rows[e.RowIndex].Cells[colDocsDocType.Index].Value += tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeIdInOut.Index].Value.ToString().Equals("0") ? " постановка" : " списание";
          break;
        case EnumTabType.WayBill:
          tableApDocs.Rows[e.RowIndex].Cells[colDocsDocType.Index].Value += tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeIdInOut.Index].Value.ToString().Equals("0") ? " входящая" : " исходящая";
          break;
        case EnumTabType.Check:
          tableApDocs.Rows[e.RowIndex].Cells[colDocsDocType.Index].Value += tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeIdInOut.Index].Value.ToString().Equals("0") ? " возврат" : " продажа";
          break;
        case EnumTabType.Transfer:
          tableApDocs.Rows[e.RowIndex].Cells[colDocsDocType.Index].Value += tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeIdInOut.Index].Value.ToString().Equals("0") ? " в торговый зал" : " из торгового зала";
          break;
      }
    }

    private void tableApDocs_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      if (e.RowIndex < 0) return;

      // Only the number column opens the document: a new tab filtered ById on the hidden id, with
      // the tab type taken from the hidden type id cell.
      if (e.ColumnIndex == colDocsNumber.Index)
      {
        var dc = new Dictionary<EnumFilter, string>() { { EnumFilter.ById, tableApDocs.Rows[e.RowIndex].Cells[colDocsId.Index].Value+string.Empty } };
        MainForm.ExecCreateNewTab(dc, (EnumTabType)tableApDocs.Rows[e.RowIndex].Cells[colDocsDocTypeId.Index].Value);
      }

    }

    /// <summary>
    /// Disposes the components container that owns the context menu, then the base control.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Builds the layout: the query and search boxes docked at the top, and below them a horizontal
    /// split with tableListAp above and the links/documents tabs beneath. It also wires every grid,
    /// button and key event used by the handlers above, leaves only price, certificate, expiry
    /// days, coefficient and main flag editable, hides the id and type columns the handlers read,
    /// hides the xsd version group and leaves the date pickers unchecked.
    /// </summary>
    private void InitializeComponent()
    {
      components = new Container();
      DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
      DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
      groupBox2 = new GroupBox();
      panel3 = new System.Windows.Forms.Panel();
      splitContainer1 = new SplitContainer();
      tableListAp = new EGAIS.Utils.GfDataGridView();
      contextMenuStrip1 = new ContextMenuStrip(components);
      contextMIHistoryChange = new ToolStripMenuItem();
      contextMIQuerySelected = new ToolStripMenuItem();
      tabControlProp = new TabControl();
      tabPageLinkArticle = new TabPage();
      tableApLinksExt = new EGAIS.Utils.GfDataGridView();
      colArticle = new DataGridViewTextBoxColumn();
      colName = new DataGridViewTextBoxColumn();
      colKoef = new DataGridViewTextBoxColumn();
      colIsMain = new DataGridViewCheckBoxColumn();
      colCapacity = new DataGridViewTextBoxColumn();
      colAlcVolume = new DataGridViewTextBoxColumn();
      colProductVCode = new DataGridViewTextBoxColumn();
      colCountry = new DataGridViewTextBoxColumn();
      colProducerName = new DataGridViewTextBoxColumn();
      colProducerInnKpp = new DataGridViewTextBoxColumn();
      flowLayoutPanel1 = new FlowLayoutPanel();
      btnAdd = new Button();
      btnDel = new Button();
      tabPageDocs = new TabPage();
      tableApDocs = new EGAIS.Utils.GfDataGridView();
      colDocsDate = new DataGridViewTextBoxColumn();
      colDocsId = new DataGridViewTextBoxColumn();
      colDocsNumber = new DataGridViewTextBoxColumn();
      colDocsDocTypeId = new DataGridViewTextBoxColumn();
      colDocsDocTypeIdInOut = new DataGridViewTextBoxColumn();
      colDocsDocType = new DataGridViewTextBoxColumn();
      colDocsCount = new DataGridViewTextBoxColumn();
      flowLayoutPanel2 = new FlowLayoutPanel();
      label25 = new Label();
      dateTimeFrom = new DateTimePicker();
      label24 = new Label();
      dateTimeTo = new DateTimePicker();
      btnDocRefresh = new Button();
      tbFilterAp = new TextBox();
      btnSearch = new Button();
      groupBoxQueryParams = new GroupBox();
      groupBox4 = new GroupBox();
      label3 = new Label();
      tbFilterLink = new TextBox();
      btnSearchLink = new Button();
      label2 = new Label();
      groupBox3 = new GroupBox();
      rbXsd2 = new RadioButton();
      rbXsd1 = new RadioButton();
      btnRefresh = new Button();
      cbQueryType = new ComboBox();
      btnQueryInn = new Button();
      label1 = new Label();
      tbInn = new TextBox();
      panel1 = new System.Windows.Forms.Panel();
      colListApId = new DataGridViewTextBoxColumn();
      colListApAlcCode = new DataGridViewTextBoxColumn();
      colListApFullName = new DataGridViewTextBoxColumn();
      colListApShortName = new DataGridViewTextBoxColumn();
      colListApCapacity = new DataGridViewTextBoxColumn();
      colListApAlcVolume = new DataGridViewTextBoxColumn();
      colListApProductVCode = new DataGridViewTextBoxColumn();
      colPrice = new DataGridViewTextBoxColumn();
      colListApType = new DataGridViewTextBoxColumn();
      colListApProducerId = new DataGridViewTextBoxColumn();
      colListApProducer = new DataGridViewTextBoxColumn();
      colListApProducerINNKPP = new DataGridViewTextBoxColumn();
      colListApProducerAddress = new DataGridViewTextBoxColumn();
      colListApProducerAddressDescription = new DataGridViewTextBoxColumn();
      colListApImp = new DataGridViewTextBoxColumn();
      colListApImpName = new DataGridViewTextBoxColumn();
      colListApImpInnKpp = new DataGridViewTextBoxColumn();
      colListApActual = new DataGridViewTextBoxColumn();
      colListApCertificate = new DataGridViewTextBoxColumn();
      colListApDeclProducerId = new DataGridViewTextBoxColumn();
      colListApDeclProducer = new DataGridViewTextBoxColumn();
      colListApChoiseDeclProducer = new DataGridViewButtonColumn();
      colListApRest1 = new DataGridViewTextBoxColumn();
      colListApRest2 = new DataGridViewTextBoxColumn();
      colListApRest3 = new DataGridViewTextBoxColumn();
      colListApExpireDay = new DataGridViewTextBoxColumn();
      groupBox2.SuspendLayout();
      panel3.SuspendLayout();
      ((ISupportInitialize)splitContainer1).BeginInit();
      splitContainer1.Panel1.SuspendLayout();
      splitContainer1.Panel2.SuspendLayout();
      splitContainer1.SuspendLayout();
      ((ISupportInitialize)tableListAp).BeginInit();
      contextMenuStrip1.SuspendLayout();
      tabControlProp.SuspendLayout();
      tabPageLinkArticle.SuspendLayout();
      ((ISupportInitialize)tableApLinksExt).BeginInit();
      flowLayoutPanel1.SuspendLayout();
      tabPageDocs.SuspendLayout();
      ((ISupportInitialize)tableApDocs).BeginInit();
      flowLayoutPanel2.SuspendLayout();
      groupBoxQueryParams.SuspendLayout();
      groupBox4.SuspendLayout();
      groupBox3.SuspendLayout();
      panel1.SuspendLayout();
      SuspendLayout();
      // 
      // groupBox2
      // 
      groupBox2.Controls.Add(panel3);
      groupBox2.Dock = DockStyle.Fill;
      groupBox2.Location = new Point(0, 0);
      groupBox2.Name = "groupBox2";
      groupBox2.Size = new Size(825, 338);
      groupBox2.TabIndex = 0;
      groupBox2.TabStop = false;
      groupBox2.Text = "Список алкогольной продукции";
      // 
      // panel3
      // 
      panel3.Controls.Add(splitContainer1);
      panel3.Dock = DockStyle.Fill;
      panel3.Location = new Point(3, 16);
      panel3.Name = "panel3";
      panel3.Size = new Size(819, 319);
      panel3.TabIndex = 4;
      // 
      // splitContainer1
      // 
      splitContainer1.Dock = DockStyle.Fill;
      splitContainer1.Location = new Point(0, 0);
      splitContainer1.Name = "splitContainer1";
      splitContainer1.Orientation = Orientation.Horizontal;
      splitContainer1.Panel1.Controls.Add(tableListAp);
      splitContainer1.Panel2.Controls.Add(tabControlProp);
      splitContainer1.Size = new Size(819, 319);
      splitContainer1.SplitterDistance = 158;
      splitContainer1.TabIndex = 7;
      // 
      // tableListAp
      // 
      tableListAp.AllowUserToAddRows = false;
      tableListAp.AllowUserToDeleteRows = false;
      tableListAp.AllowUserToOrderColumns = true;
      tableListAp.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
      tableListAp.Columns.AddRange(new DataGridViewColumn[] {
        colListApId, colListApAlcCode, colListApFullName, colListApShortName, colListApCapacity, colListApAlcVolume, colListApProductVCode, colPrice, colListApType, colListApProducerId, colListApProducer, colListApProducerINNKPP, colListApProducerAddress, colListApProducerAddressDescription, colListApImp, colListApImpName, colListApImpInnKpp, colListApActual, colListApCertificate, colListApDeclProducerId, colListApDeclProducer, colListApChoiseDeclProducer, colListApRest1, colListApRest2, colListApRest3, colListApExpireDay});
      tableListAp.ContextMenuStrip = contextMenuStrip1;
      tableListAp.Dock = DockStyle.Fill;
      tableListAp.Location = new Point(0, 0);
      tableListAp.Name = "tableListAp";
      tableListAp.RowHeadersWidth = 25;
      tableListAp.Size = new Size(819, 158);
      tableListAp.TabIndex = 2;
      tableListAp.CellContentClick += new DataGridViewCellEventHandler(tableListAp_CellContentClick);
      tableListAp.CellDoubleClick += new DataGridViewCellEventHandler(tableListAp_CellDoubleClick);
      tableListAp.CellValidating += new DataGridViewCellValidatingEventHandler(tableListAp_CellValidating);
      tableListAp.CellValueChanged += new DataGridViewCellEventHandler(tableListAp_CellValueChanged);
      tableListAp.SelectionChanged += new EventHandler(tableListAp_SelectionChanged);
      // 
      // contextMenuStrip1
      // 
      contextMenuStrip1.Items.AddRange(new ToolStripItem[] { contextMIHistoryChange, contextMIQuerySelected });
      contextMenuStrip1.Name = "contextMenuStrip1";
      contextMenuStrip1.Size = new Size(270, 48);
      // 
      // contextMIHistoryChange
      // 
      contextMIHistoryChange.Name = "contextMIHistoryChange";
      contextMIHistoryChange.Size = new Size(269, 22);
      contextMIHistoryChange.Text = "История изменения номенклатуры";
      contextMIHistoryChange.Click += new EventHandler(contextMIHistoryChange_Click);
      // 
      // contextMIQuerySelected
      // 
      contextMIQuerySelected.Name = "contextMIQuerySelected";
      contextMIQuerySelected.Size = new Size(269, 22);
      contextMIQuerySelected.Text = "Запросить выделенные позиции";
      contextMIQuerySelected.Click += new EventHandler(contextMIQuerySelected_Click);
      // 
      // tabControlProp
      // 
      tabControlProp.Controls.Add(tabPageLinkArticle);
      tabControlProp.Controls.Add(tabPageDocs);
      tabControlProp.Dock = DockStyle.Fill;
      tabControlProp.Location = new Point(0, 0);
      tabControlProp.Name = "tabControlProp";
      tabControlProp.SelectedIndex = 0;
      tabControlProp.Size = new Size(819, 157);
      tabControlProp.TabIndex = 7;
      tabControlProp.SelectedIndexChanged += new EventHandler(tabControlProp_SelectedIndexChanged);
      // 
      // tabPageLinkArticle
      // 
      tabPageLinkArticle.Controls.Add(tableApLinksExt);
      tabPageLinkArticle.Controls.Add(flowLayoutPanel1);
      tabPageLinkArticle.Location = new Point(4, 22);
      tabPageLinkArticle.Name = "tabPageLinkArticle";
      tabPageLinkArticle.Padding = new Padding(3);
      tabPageLinkArticle.Size = new Size(811, 131);
      tabPageLinkArticle.TabIndex = 0;
      tabPageLinkArticle.Text = "Связанные артикулы";
      tabPageLinkArticle.UseVisualStyleBackColor = true;
      // 
      // tableApLinksExt
      // 
      tableApLinksExt.AllowUserToAddRows = false;
      tableApLinksExt.AllowUserToDeleteRows = false;
      tableApLinksExt.AllowUserToOrderColumns = true;
      tableApLinksExt.Columns.AddRange(new DataGridViewColumn[] {
        colArticle, colName, colKoef, colIsMain, colCapacity, colAlcVolume, colProductVCode, colCountry, colProducerName, colProducerInnKpp});
      tableApLinksExt.Dock = DockStyle.Fill;
      tableApLinksExt.Location = new Point(3, 33);
      tableApLinksExt.Name = "tableApLinksExt";
      tableApLinksExt.RowHeadersWidth = 25;
      tableApLinksExt.Size = new Size(805, 95);
      tableApLinksExt.TabIndex = 4;
      tableApLinksExt.CellValidating += new DataGridViewCellValidatingEventHandler(tableApLinksExt_CellValidating);
      tableApLinksExt.CellValueChanged += new DataGridViewCellEventHandler(tableApLinksExt_CellValueChanged);
      // 
      // colArticle
      // 
      colArticle.HeaderText = "Артикул";
      colArticle.Name = "colArticle";
      colArticle.ReadOnly = true;
      // 
      // colName
      // 
      colName.HeaderText = "Наименование";
      colName.Name = "colName";
      colName.ReadOnly = true;
      // 
      // colKoef
      // 
      colKoef.HeaderText = "Коэффициент";
      colKoef.Name = "colKoef";
      // 
      // colIsMain
      // 
      colIsMain.HeaderText = "Основной";
      colIsMain.Name = "colIsMain";
      // 
      // colCapacity
      // 
      colCapacity.HeaderText = "Ёмкость";
      colCapacity.Name = "colCapacity";
      colCapacity.ReadOnly = true;
      colCapacity.Resizable = DataGridViewTriState.True;
      // 
      // colAlcVolume
      // 
      colAlcVolume.HeaderText = "% спирта";
      colAlcVolume.Name = "colAlcVolume";
      colAlcVolume.ReadOnly = true;
      // 
      // colProductVCode
      // 
      colProductVCode.HeaderText = "Код АП";
      colProductVCode.Name = "colProductVCode";
      colProductVCode.ReadOnly = true;
      // 
      // colCountry
      // 
      colCountry.HeaderText = "Страна";
      colCountry.Name = "colCountry";
      colCountry.ReadOnly = true;
      // 
      // colProducerName
      // 
      colProducerName.HeaderText = "Производитель";
      colProducerName.Name = "colProducerName";
      colProducerName.ReadOnly = true;
      // 
      // colProducerInnKpp
      // 
      colProducerInnKpp.HeaderText = "ИНН/КПП";
      colProducerInnKpp.Name = "colProducerInnKpp";
      colProducerInnKpp.ReadOnly = true;
      // 
      // flowLayoutPanel1
      // 
      flowLayoutPanel1.Controls.Add(btnAdd);
      flowLayoutPanel1.Controls.Add(btnDel);
      flowLayoutPanel1.Dock = DockStyle.Top;
      flowLayoutPanel1.Location = new Point(3, 3);
      flowLayoutPanel1.Name = "flowLayoutPanel1";
      flowLayoutPanel1.Size = new Size(805, 30);
      flowLayoutPanel1.TabIndex = 3;
      // 
      // btnAdd
      // 
      btnAdd.Location = new Point(3, 3);
      btnAdd.Name = "btnAdd";
      btnAdd.Size = new Size(75, 23);
      btnAdd.TabIndex = 0;
      btnAdd.Text = "Добавить";
      btnAdd.UseVisualStyleBackColor = true;
      btnAdd.Click += new EventHandler(btnAdd_Click);
      // 
      // btnDel
      // 
      btnDel.Location = new Point(84, 3);
      btnDel.Name = "btnDel";
      btnDel.Size = new Size(75, 23);
      btnDel.TabIndex = 1;
      btnDel.Text = "Удалить";
      btnDel.UseVisualStyleBackColor = true;
      btnDel.Click += new EventHandler(btnDel_Click);
      // 
      // tabPageDocs
      // 
      tabPageDocs.Controls.Add(tableApDocs);
      tabPageDocs.Controls.Add(flowLayoutPanel2);
      tabPageDocs.Location = new Point(4, 22);
      tabPageDocs.Name = "tabPageDocs";
      tabPageDocs.Padding = new Padding(3);
      tabPageDocs.Size = new Size(811, 131);
      tabPageDocs.TabIndex = 1;
      tabPageDocs.Text = "Документы";
      tabPageDocs.UseVisualStyleBackColor = true;
      // 
      // tableApDocs
      // 
      tableApDocs.AllowUserToAddRows = false;
      tableApDocs.AllowUserToDeleteRows = false;
      tableApDocs.AllowUserToOrderColumns = true;
      tableApDocs.Columns.AddRange(new DataGridViewColumn[] {
        colDocsDate, colDocsId, colDocsNumber, colDocsDocTypeId, colDocsDocTypeIdInOut, colDocsDocType, colDocsCount});
      tableApDocs.Dock = DockStyle.Fill;
      tableApDocs.Location = new Point(3, 33);
      tableApDocs.Name = "tableApDocs";
      tableApDocs.ReadOnly = true;
      tableApDocs.RowHeadersWidth = 25;
      tableApDocs.Size = new Size(805, 95);
      tableApDocs.TabIndex = 5;
      tableApDocs.CellDoubleClick += new DataGridViewCellEventHandler(tableApDocs_CellDoubleClick);
      tableApDocs.RowsAdded += new DataGridViewRowsAddedEventHandler(tableApDocs_RowsAdded);
      // 
      // colDocsDate
      // 
      dataGridViewCellStyle1.Format = "dd.MM.yyyy";
      colDocsDate.DefaultCellStyle = dataGridViewCellStyle1;
      colDocsDate.HeaderText = "Дата";
      colDocsDate.Name = "colDocsDate";
      colDocsDate.ReadOnly = true;
      // 
      // colDocsId
      // 
      colDocsId.HeaderText = "colDocsId";
      colDocsId.Name = "colDocsId";
      colDocsId.ReadOnly = true;
      colDocsId.Visible = false;
      // 
      // colDocsNumber
      // 
      colDocsNumber.HeaderText = "Номер документа";
      colDocsNumber.Name = "colDocsNumber";
      colDocsNumber.ReadOnly = true;
      // 
      // colDocsDocTypeId
      // 
      colDocsDocTypeId.HeaderText = "colDocsDocTypeId";
      colDocsDocTypeId.Name = "colDocsDocTypeId";
      colDocsDocTypeId.ReadOnly = true;
      colDocsDocTypeId.Visible = false;
      // 
      // colDocsDocTypeIdInOut
      // 
      colDocsDocTypeIdInOut.HeaderText = "colDocsDocTypeIdInOut";
      colDocsDocTypeIdInOut.Name = "colDocsDocTypeIdInOut";
      colDocsDocTypeIdInOut.ReadOnly = true;
      colDocsDocTypeIdInOut.Visible = false;
      // 
      // colDocsDocType
      // 
      colDocsDocType.HeaderText = "Тип документа";
      colDocsDocType.Name = "colDocsDocType";
      colDocsDocType.ReadOnly = true;
      // 
      // colDocsCount
      // 
      colDocsCount.HeaderText = "Кол-во";
      colDocsCount.Name = "colDocsCount";
      colDocsCount.ReadOnly = true;
      // 
      // flowLayoutPanel2
      // 
      flowLayoutPanel2.Controls.Add(label25);
      flowLayoutPanel2.Controls.Add(dateTimeFrom);
      flowLayoutPanel2.Controls.Add(label24);
      flowLayoutPanel2.Controls.Add(dateTimeTo);
      flowLayoutPanel2.Controls.Add(btnDocRefresh);
      flowLayoutPanel2.Dock = DockStyle.Top;
      flowLayoutPanel2.Location = new Point(3, 3);
      flowLayoutPanel2.Name = "flowLayoutPanel2";
      flowLayoutPanel2.Size = new Size(805, 30);
      flowLayoutPanel2.TabIndex = 4;
      // 
      // label25
      // 
      label25.AutoSize = true;
      label25.Location = new Point(3, 0);
      label25.Name = "label25";
      label25.Size = new Size(19, 13);
      label25.TabIndex = 80;
      label25.Text = "с";
      // 
      // dateTimeFrom
      // 
      dateTimeFrom.Checked = false;
      dateTimeFrom.CustomFormat = "";
      dateTimeFrom.Format = DateTimePickerFormat.Short;
      dateTimeFrom.Location = new Point(28, 3);
      dateTimeFrom.Name = "dateTimeFrom";
      dateTimeFrom.ShowCheckBox = true;
      dateTimeFrom.Size = new Size(100, 20);
      dateTimeFrom.TabIndex = 79;
      // 
      // label24
      // 
      label24.AutoSize = true;
      label24.Location = new Point(134, 0);
      label24.Name = "label24";
      label24.Size = new Size(13, 13);
      label24.TabIndex = 78;
      label24.Text = "по";
      // 
      // dateTimeTo
      // 
      dateTimeTo.Checked = false;
      dateTimeTo.CustomFormat = "";
      dateTimeTo.Format = DateTimePickerFormat.Short;
      dateTimeTo.Location = new Point(153, 3);
      dateTimeTo.Name = "dateTimeTo";
      dateTimeTo.ShowCheckBox = true;
      dateTimeTo.Size = new Size(99, 20);
      dateTimeTo.TabIndex = 77;
      // 
      // btnDocRefresh
      // 
      btnDocRefresh.Location = new Point(258, 3);
      btnDocRefresh.Name = "btnDocRefresh";
      btnDocRefresh.Size = new Size(75, 23);
      btnDocRefresh.TabIndex = 81;
      btnDocRefresh.Text = "Перечитать";
      btnDocRefresh.UseVisualStyleBackColor = true;
      btnDocRefresh.Click += new EventHandler(btnDocRefresh_Click);
      // 
      // tbFilterAp
      // 
      tbFilterAp.Location = new Point(6, 32);
      tbFilterAp.Name = "tbFilterAp";
      tbFilterAp.Size = new Size(714, 20);
      tbFilterAp.TabIndex = 0;
      tbFilterAp.KeyDown += new KeyEventHandler(tbFilterAp_KeyDown);
      // 
      // btnSearch
      // 
      btnSearch.Location = new Point(726, 32);
      btnSearch.Name = "btnSearch";
      btnSearch.Size = new Size(75, 20);
      btnSearch.TabIndex = 2;
      btnSearch.Text = "Поиск";
      btnSearch.UseVisualStyleBackColor = true;
      btnSearch.Click += new EventHandler(btnSearch_Click);
      // 
      // groupBoxQueryParams
      // 
      groupBoxQueryParams.Controls.Add(groupBox4);
      groupBoxQueryParams.Controls.Add(groupBox3);
      groupBoxQueryParams.Controls.Add(btnRefresh);
      groupBoxQueryParams.Controls.Add(cbQueryType);
      groupBoxQueryParams.Controls.Add(btnQueryInn);
      groupBoxQueryParams.Controls.Add(label1);
      groupBoxQueryParams.Controls.Add(tbInn);
      groupBoxQueryParams.Dock = DockStyle.Top;
      groupBoxQueryParams.Location = new Point(0, 0);
      groupBoxQueryParams.Name = "groupBoxQueryParams";
      groupBoxQueryParams.Size = new Size(825, 158);
      groupBoxQueryParams.TabIndex = 3;
      groupBoxQueryParams.TabStop = false;
      groupBoxQueryParams.Text = "Список алк. продукции";
      // 
      // groupBox4
      // 
      groupBox4.Controls.Add(label3);
      groupBox4.Controls.Add(tbFilterLink);
      groupBox4.Controls.Add(btnSearchLink);
      groupBox4.Controls.Add(label2);
      groupBox4.Controls.Add(tbFilterAp);
      groupBox4.Controls.Add(btnSearch);
      groupBox4.Location = new Point(9, 46);
      groupBox4.Name = "groupBox4";
      groupBox4.Size = new Size(810, 106);
      groupBox4.TabIndex = 9;
      groupBox4.TabStop = false;
      groupBox4.Text = "Поиск";
      // 
      // label3
      // 
      label3.AutoSize = true;
      label3.Location = new Point(3, 55);
      label3.Name = "label3";
      label3.Size = new Size(137, 13);
      label3.TabIndex = 6;
      label3.Text = "по связанным артикулам";
      // 
      // tbFilterLink
      // 
      tbFilterLink.Location = new Point(6, 71);
      tbFilterLink.Name = "tbFilterLink";
      tbFilterLink.Size = new Size(714, 20);
      tbFilterLink.TabIndex = 4;
      tbFilterLink.KeyDown += new KeyEventHandler(tbFilterLink_KeyDown);
      // 
      // btnSearchLink
      // 
      btnSearchLink.Location = new Point(726, 71);
      btnSearchLink.Name = "btnSearchLink";
      btnSearchLink.Size = new Size(75, 20);
      btnSearchLink.TabIndex = 5;
      btnSearchLink.Text = "Поиск";
      btnSearchLink.UseVisualStyleBackColor = true;
      btnSearchLink.Click += new EventHandler(btnSearchLink_Click);
      // 
      // label2
      // 
      label2.AutoSize = true;
      label2.Location = new Point(6, 16);
      label2.Name = "label2";
      label2.Size = new Size(99, 13);
      label2.TabIndex = 3;
      label2.Text = "по алкопродукции";
      // 
      // groupBox3
      // 
      groupBox3.Controls.Add(rbXsd2);
      groupBox3.Controls.Add(rbXsd1);
      groupBox3.Location = new Point(617, 17);
      groupBox3.Name = "groupBox3";
      groupBox3.Size = new Size(205, 40);
      groupBox3.TabIndex = 8;
      groupBox3.TabStop = false;
      groupBox3.Text = "Версия запроса(xsd)";
      groupBox3.Visible = false;
      // 
      // rbXsd2
      // 
      rbXsd2.AutoSize = true;
      rbXsd2.Location = new Point(110, 19);
      rbXsd2.Name = "rbXsd2";
      rbXsd2.Size = new Size(71, 17);
      rbXsd2.TabIndex = 1;
      rbXsd2.TabStop = true;
      rbXsd2.Text = "Версия 2";
      rbXsd2.UseVisualStyleBackColor = true;
      // 
      // rbXsd1
      // 
      rbXsd1.AutoSize = true;
      rbXsd1.Checked = true;
      rbXsd1.Location = new Point(6, 19);
      rbXsd1.Name = "rbXsd1";
      rbXsd1.Size = new Size(71, 17);
      rbXsd1.TabIndex = 0;
      rbXsd1.TabStop = true;
      rbXsd1.Text = "Версия 1";
      rbXsd1.UseVisualStyleBackColor = true;
      // 
      // btnRefresh
      // 
      btnRefresh.Location = new Point(478, 17);
      btnRefresh.Name = "btnRefresh";
      btnRefresh.Size = new Size(105, 23);
      btnRefresh.TabIndex = 7;
      btnRefresh.Text = "Перечитать";
      btnRefresh.UseVisualStyleBackColor = true;
      btnRefresh.Click += new EventHandler(btnRefresh_Click);
      // 
      // cbQueryType
      // 
      cbQueryType.DropDownStyle = ComboBoxStyle.DropDownList;
      cbQueryType.FormattingEnabled = true;
      cbQueryType.Items.AddRange(new object[] {
        "Список алк. продукции по ИНН",
        "Алк. продукции по коду",
        "АП по акцизной марке PDF417"});
      cbQueryType.Location = new Point(173, 19);
      cbQueryType.Name = "cbQueryType";
      cbQueryType.Size = new Size(175, 21);
      cbQueryType.TabIndex = 6;
      // 
      // btnQueryInn
      // 
      btnQueryInn.Location = new Point(354, 17);
      btnQueryInn.Name = "btnQueryInn";
      btnQueryInn.Size = new Size(118, 23);
      btnQueryInn.TabIndex = 5;
      btnQueryInn.Text = "Отправить запрос";
      btnQueryInn.UseVisualStyleBackColor = true;
      btnQueryInn.Click += new EventHandler(btnQueryInn_Click);
      // 
      // label1
      // 
      label1.AutoSize = true;
      label1.Location = new Point(6, 22);
      label1.Name = "label1";
      label1.Size = new Size(44, 13);
      label1.TabIndex = 4;
      label1.Text = "Запрос";
      // 
      // tbInn
      // 
      tbInn.Location = new Point(56, 19);
      tbInn.Name = "tbInn";
      tbInn.Size = new Size(111, 20);
      tbInn.TabIndex = 3;
      // 
      // panel1
      // 
      panel1.Controls.Add(groupBox2);
      panel1.Dock = DockStyle.Fill;
      panel1.Location = new Point(0, 158);
      panel1.Name = "panel1";
      panel1.Size = new Size(825, 338);
      panel1.TabIndex = 4;
      // 
      // colListApId
      // 
      colListApId.HeaderText = "Ид";
      colListApId.Name = "colListApId";
      colListApId.ReadOnly = true;
      colListApId.Visible = false;
      // 
      // colListApAlcCode
      // 
      colListApAlcCode.HeaderText = "Код";
      colListApAlcCode.Name = "colListApAlcCode";
      colListApAlcCode.ReadOnly = true;
      // 
      // colListApFullName
      // 
      colListApFullName.HeaderText = "Полное название";
      colListApFullName.Name = "colListApFullName";
      colListApFullName.ReadOnly = true;
      // 
      // colListApShortName
      // 
      colListApShortName.HeaderText = "Краткое название";
      colListApShortName.Name = "colListApShortName";
      colListApShortName.ReadOnly = true;
      // 
      // colListApCapacity
      // 
      colListApCapacity.HeaderText = "Ёмкость";
      colListApCapacity.Name = "colListApCapacity";
      colListApCapacity.ReadOnly = true;
      // 
      // colListApAlcVolume
      // 
      colListApAlcVolume.HeaderText = "Спирт";
      colListApAlcVolume.Name = "colListApAlcVolume";
      colListApAlcVolume.ReadOnly = true;
      // 
      // colListApProductVCode
      // 
      colListApProductVCode.HeaderText = "КАП";
      colListApProductVCode.Name = "colListApProductVCode";
      colListApProductVCode.ReadOnly = true;
      // 
      // colPrice
      // 
      dataGridViewCellStyle2.Format = "F";
      colPrice.DefaultCellStyle = dataGridViewCellStyle2;
      colPrice.HeaderText = "Цена";
      colPrice.Name = "colPrice";
      // 
      // colListApType
      // 
      colListApType.HeaderText = "Тип";
      colListApType.Name = "colListApType";
      colListApType.ReadOnly = true;
      colListApType.Visible = false;
      // 
      // colListApProducerId
      // 
      colListApProducerId.HeaderText = "colListApProducerId";
      colListApProducerId.Name = "colListApProducerId";
      colListApProducerId.ReadOnly = true;
      colListApProducerId.Visible = false;
      // 
      // colListApProducer
      // 
      colListApProducer.HeaderText = "Производитель";
      colListApProducer.Name = "colListApProducer";
      colListApProducer.ReadOnly = true;
      // 
      // colListApProducerINNKPP
      // 
      colListApProducerINNKPP.HeaderText = "ИНН/КПП производителя";
      colListApProducerINNKPP.Name = "colListApProducerINNKPP";
      colListApProducerINNKPP.ReadOnly = true;
      // 
      // colListApProducerAddress
      // 
      colListApProducerAddress.HeaderText = "Адрес производителя";
      colListApProducerAddress.Name = "colListApProducerAddress";
      colListApProducerAddress.ReadOnly = true;
      // 
      // colListApProducerAddressDescription
      // 
      colListApProducerAddressDescription.HeaderText = "Описание адреса производителя";
      colListApProducerAddressDescription.Name = "colListApProducerAddressDescription";
      colListApProducerAddressDescription.ReadOnly = true;
      // 
      // colListApImp
      // 
      colListApImp.HeaderText = "colListApImp";
      colListApImp.Name = "colListApImp";
      colListApImp.ReadOnly = true;
      colListApImp.Visible = false;
      // 
      // colListApImpName
      // 
      colListApImpName.HeaderText = "Импортёр";
      colListApImpName.Name = "colListApImpName";
      colListApImpName.ReadOnly = true;
      // 
      // colListApImpInnKpp
      // 
      colListApImpInnKpp.HeaderText = "ИНН/КПП импортёра";
      colListApImpInnKpp.Name = "colListApImpInnKpp";
      colListApImpInnKpp.ReadOnly = true;
      // 
      // colListApActual
      // 
      colListApActual.HeaderText = "colListApActual";
      colListApActual.Name = "colListApActual";
      colListApActual.ReadOnly = true;
      colListApActual.Visible = false;
      // 
      // colListApCertificate
      // 
      colListApCertificate.HeaderText = "Сертификат";
      colListApCertificate.Name = "colListApCertificate";
      // 
      // colListApDeclProducerId
      // 
      colListApDeclProducerId.HeaderText = "colListApDeclProducerId";
      colListApDeclProducerId.Name = "colListApDeclProducerId";
      colListApDeclProducerId.ReadOnly = true;
      colListApDeclProducerId.Visible = false;
      // 
      // colListApDeclProducer
      // 
      colListApDeclProducer.HeaderText = "Производитель для декларации";
      colListApDeclProducer.Name = "colListApDeclProducer";
      colListApDeclProducer.ReadOnly = true;
      // 
      // colListApChoiseDeclProducer
      // 
      colListApChoiseDeclProducer.HeaderText = "Выбрать пр-водителя для декларации";
      colListApChoiseDeclProducer.Name = "colListApChoiseDeclProducer";
      colListApChoiseDeclProducer.ReadOnly = true;
      // 
      // colListApRest1
      // 
      colListApRest1.HeaderText = "Остаток регистр1";
      colListApRest1.Name = "colListApRest1";
      colListApRest1.ReadOnly = true;
      // 
      // colListApRest2
      // 
      colListApRest2.HeaderText = "Остаток регистр2";
      colListApRest2.Name = "colListApRest2";
      colListApRest2.ReadOnly = true;
      // 
      // colListApRest3
      // 
      colListApRest3.HeaderText = "Остаток регистр3";
      colListApRest3.Name = "colListApRest3";
      colListApRest3.ReadOnly = true;
      // 
      // colListApExpireDay
      // 
      colListApExpireDay.HeaderText = "Срок годности (дни)";
      colListApExpireDay.Name = "colListApExpireDay";
      // 
      // PanelAp
      // 
      AutoScaleDimensions = new SizeF(6F, 13F);
      AutoScaleMode = AutoScaleMode.Font;
      Controls.Add(panel1);
      Controls.Add(groupBoxQueryParams);
      Name = "PanelAp";
      Size = new Size(825, 496);
      groupBox2.ResumeLayout(false);
      panel3.ResumeLayout(false);
      splitContainer1.Panel1.ResumeLayout(false);
      splitContainer1.Panel2.ResumeLayout(false);
      ((ISupportInitialize)splitContainer1).EndInit();
      splitContainer1.ResumeLayout(false);
      ((ISupportInitialize)tableListAp).EndInit();
      contextMenuStrip1.ResumeLayout(false);
      tabControlProp.ResumeLayout(false);
      tabPageLinkArticle.ResumeLayout(false);
      ((ISupportInitialize)tableApLinksExt).EndInit();
      flowLayoutPanel1.ResumeLayout(false);
      tabPageDocs.ResumeLayout(false);
      ((ISupportInitialize)tableApDocs).EndInit();
      flowLayoutPanel2.ResumeLayout(false);
      flowLayoutPanel2.PerformLayout();
      groupBoxQueryParams.ResumeLayout(false);
      groupBoxQueryParams.PerformLayout();
      groupBox4.ResumeLayout(false);
      groupBox4.PerformLayout();
      groupBox3.ResumeLayout(false);
      groupBox3.PerformLayout();
      panel1.ResumeLayout(false);
      ResumeLayout(false);
    }
  }
}
