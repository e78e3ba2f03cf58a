/*
 * Shows the acts of the current UTM in a grid, filters them, and offers menu commands that create,
 * fill and import into acts. The combo boxes, date pickers and the shared filter dictionary feed
 * FillTableActs, which builds one SQL query and loads it into tableActs. The notUpdateTiket flag
 * makes FillTableActs return at once, so programmatic control changes during construction and grid
 * loading do not start another reload. Init must run before the menu is used, because it performs
 * the first load and builds menuItems. The menu handlers work on currentAct and the spec grid,
 * then refresh through FillTableSpec or FillTableActs.
 */
namespace EGAIS.Panels
{
  using talveRia;
  using talveRia.Panel;
  using Enums = talveRia.Enums;
  using MoreClass = talveRia.MoreClass;
  using System;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.Data.SqlClient;
  using System.Drawing;
  using System.Linq;
  using System.Windows.Forms;
  using Utils;

  public partial class PanelActBalans : MainPanelClass
  {
    #region Поля
    /// <summary>
    /// While true, FillTableActs returns without querying. It is raised while the constructor sets
    /// the initial combo selections and while the grid is being loaded.
    /// </summary>
    private bool notUpdateTiket;
    /// <summary>
    /// Each key adds one AND condition to the acts query. The two date keys are rebuilt from the
    /// pickers on every load.
    /// </summary>
    private Dictionary<Enums.EnumFilter, string> filter = new Dictionary<Enums.EnumFilter, string>();
    private Dialog.DFilterAct dialogFilter = new Dialog.DFilterAct();
    /// <summary>
    /// Unlike the other menu items this one is kept in a field. Init attaches its click handler and
    /// puts it in menuItems.
    /// </summary>
    private readonly ToolStripMenuItem miCancelDoc = new ToolStripMenuItem("Создать запрос на отмену акта");
    private List<string> queryAlcCodes = new List<string>();
    /// <summary>
    /// Stays null until Init builds it. The items appear in this order: copy, act from sales,
    /// cancel request, Import submenu, separator, fill balance, fill price.
    /// </summary>
    private ToolStripItem[] menuItems;

    private talveRia.Utils.HackedTabControl tabControlMain;
    private TabPage tabPageDocs;
    private SplitContainer splitContainer2;
    private TabControl tabControl2;
    private TabPage tabPageTikets;
    private Button btnSend;
    private FlowLayoutPanel flowLayoutPanel1;
    private Button btnNew;
    private Button btnOpen;
    private Button btnRefresh;
    private Button btnDelAct;
    private Button btnPrint;
    private TabPage tabPageActSpec;
    private SplitContainer splitContainer1;
    private System.Windows.Forms.Panel panel3;
    private FlowLayoutPanel panelButtonsAddDel;
    private Button btnAdd;
    private Button btnDel;
    private System.Windows.Forms.Panel panel4;
    private DataGridView tableMarks;
    private FlowLayoutPanel flowLayoutPanel4;
    private Button btnAddMark;
    private Button btnDelMark;
    private System.Windows.Forms.Panel panel2;
    private ComboBox cbTypeWriteOff;
    private Label labelReason;
    private Label label1;
    private TextBox tbNumber;
    private Label label3;
    private Label label2;
    private TextBox tbNote;
    private DateTimePicker dateTimeAct;
    private FlowLayoutPanel flowLayoutPanel2;
    private Button btnSave;
    private Button btnClose;
    private EGAIS.Utils.GfDataGridView tableActs;
    private EGAIS.Utils.GfDataGridView tableActSpec;
    private EGAIS.Utils.GfDataGridView tableTikets;
    private TableLayoutPanel tableLayoutPanel1;
    private GroupBox groupBox1;
    private TableLayoutPanel tableLayoutPanel2;
    private FlowLayoutPanel flowLayoutPanel5;
    private ComboBox cbStatusTTN;
    private ComboBox cbDocType;
    private Label label24;
    private DateTimePicker dateTimeFrom;
    private Label label25;
    private DateTimePicker dateTimeTo;
    private RichTextBox richTbDescription;
    private Label label5;
    private Label labelRegNumActOff;
    private TextBox tbRegNumberActOff;
    private DataGridViewTextBoxColumn colTiketsId;
    private DataGridViewTextBoxColumn colTiketsIdentity;
    private DataGridViewTextBoxColumn colTiketsDate;
    private DataGridViewTextBoxColumn colTiketsDocId;
    private DataGridViewTextBoxColumn colTiketsTransportId;
    private DataGridViewTextBoxColumn colTiketsRegId;
    private DataGridViewTextBoxColumn colTiketsDocType;
    private DataGridViewCheckBoxColumn colTiketsResultConclusion;
    private DataGridViewButtonColumn colTiketsComment;
    private DataGridViewTextBoxColumn colTiketsOperName;
    private DataGridViewButtonColumn colTiketsFName;
    private Button btnFilter;
    private DataGridViewTextBoxColumn colMarkCode;
    private DataGridViewTextBoxColumn colMarkBoxNumber;
    private DataGridViewTextBoxColumn colActId;
    private DataGridViewTextBoxColumn colActNumber;
    private DataGridViewTextBoxColumn colActDate;
    private DataGridViewTextBoxColumn colActNote;
    private DataGridViewTextBoxColumn colActType;
    private DataGridViewTextBoxColumn colActStatus;
    private DataGridViewTextBoxColumn colActRegId;
    private DataGridViewTextBoxColumn colActTypeWriteOff;
    private DataGridViewTextBoxColumn colActTypeView;
    private DataGridViewTextBoxColumn colActStatusView;
    private DataGridViewTextBoxColumn colActTypeWriteOffView;
    private DataGridViewTextBoxColumn colActTransportId;
    private DataGridViewButtonColumn colActFName;
    private DataGridViewTextBoxColumn colActExtNum;
    private DataGridViewTextBoxColumn colActExtType;
    private DataGridViewTextBoxColumn colActTypeAp;
    private DataGridViewTextBoxColumn colActTypeApView;
    private DataGridViewTextBoxColumn colActRegNumberActOff;
    private Label label4;
    private TextBox tbFindMark;
    private Button btnFindMark;
    private DataGridViewTextBoxColumn colActSpecNumber;
    private DataGridViewTextBoxColumn colActSpecAlcCode;
    private DataGridViewTextBoxColumn colActSpecName;
    private DataGridViewTextBoxColumn colActSpecProducerId;
    private DataGridViewTextBoxColumn colActSpecProducer;
    private DataGridViewTextBoxColumn colActSpecQuantity;
    private DataGridViewTextBoxColumn colActSpecTypeInformAB;
    private DataGridViewButtonColumn colActSpecInformAB;
    private DataGridViewTextBoxColumn colActSpecARegId;
    private DataGridViewTextBoxColumn colActSpecBRegId;
    private DataGridViewTextBoxColumn colActSpecABQuantity;
    private DataGridViewTextBoxColumn colActSpecDateBottling;
    private DataGridViewTextBoxColumn colActSpecTTNNumber;
    private DataGridViewTextBoxColumn colActSpecTTNDate;
    private DataGridViewTextBoxColumn colActSpecEgaisNumber;
    private DataGridViewTextBoxColumn colActSpecEgaisDate;
    private DataGridViewTextBoxColumn colActSpecBottlingDate;
    private DataGridViewTextBoxColumn colActSpecCapacity;
    private DataGridViewTextBoxColumn colActSpecPrice;
    private DataGridViewButtonColumn colActSpecChoiseForm2;
    private DataGridViewTextBoxColumn colActSpecGood;
    private DataGridViewTextBoxColumn colActSpecProductVCode;
    private DataGridViewTextBoxColumn colActSpecArticle;
    private DataGridViewTextBoxColumn colActSpecArtQuantity;
    private DataGridViewTextBoxColumn colActSpecAlcExpDay;
    private DataGridViewTextBoxColumn colActSpecQuantityMl;
    #endregion Поля
    
    #region Конструкторы
    /// <summary>
    /// Класс панели АКТЫ
    /// </summary>
    /// <param name="f"></param>
    public PanelActBalans(Dictionary<Enums.EnumFilter, string> f): this()
    {
      // The caller's dictionary is used itself, not copied. The date keys that FillTableActs
      // removes and adds therefore change the caller's dictionary as well.
      this.filter = f;
    }

    /// <summary>
    /// Класс панели РЕГИСТР 1
    /// </summary>
    public PanelActBalans()
    {
      this.InitializeComponent();
      // Shrinks the tab headers to one pixel high. Code switches pages through SelectedIndex:
      // index 0 is the list and index 1 is the act spec.
      this.tabControlMain.ItemSize = new Size(0, 1);
      // The item order matches the status switch in FillTableActs: 0 all, 1 accepted, 2 rejected,
      // 3 editing, 4 awaiting confirmation.
      this.cbStatusTTN.Items.AddRange(new object[] { 
        new MoreClass.ColorTTNStatus(Color.White, "Все"), 
        new MoreClass.ColorTTNStatus(Color.MediumSeaGreen, "Проведённые"), 
        new MoreClass.ColorTTNStatus(Color.OrangeRed, "Отклонённые"), 
        new MoreClass.ColorTTNStatus(Color.Orange, "Редактируется"),
        new MoreClass.ColorTTNStatus(Color.LightSteelBlue, "Ожидает подтверждение") });
      // Setting SelectedIndex here cannot start a database load, because FillTableActs returns
      // early while the flag is set.
      this.notUpdateTiket = true;
      this.cbStatusTTN.SelectedIndex = 0;
      this.cbDocType.SelectedIndex = 0;
      this.notUpdateTiket = false;
      // Any exception from reading the stored dates or assigning them to the pickers is swallowed,
      // and the pickers keep their designer state.
      try
      {
        // DateTime.MinValue marks "no stored date". FillTableActs writes it whenever a picker is
        // unchecked.
        if (EGAIS.Properties.Settings.Default.FilterStartDateActs != DateTime.MinValue)
        {
          this.dateTimeFrom.Value = EGAIS.Properties.Settings.Default.FilterStartDateActs;
          this.dateTimeFrom.Checked = true;
        }
        if (EGAIS.Properties.Settings.Default.FilterEndDateActs != DateTime.MinValue)
        {
          this.dateTimeTo.Value = EGAIS.Properties.Settings.Default.FilterEndDateActs;
          this.dateTimeTo.Checked = true;
        }
      }
      catch
      {
      }
    }
    #endregion  Конструкторы

    #region Методы

    #region Функции
    public override Enums.EnumTabType GetTabType()
    {
      return Enums.EnumTabType.Act;
    }

    /// <summary>
    /// Returns -1 when no act row is current. Otherwise it parses the Id cell's text, so a null or
    /// non-numeric cell throws.
    /// </summary>
    public override int GetDocId()
    {
      if (tableActs.CurrentRow == null)
      {
        return -1;
      }

      return int.Parse(tableActs.CurrentRow.Cells[colActId.Index].Value.ToString());
    }

    /// <summary>
    /// Заполнить берху справочикм причин списания
    /// </summary>
    private void FillTypeWriteOff()
    {
      // The same combo holds either the write-off reasons or the charge-on reasons. It is cleared
      // first so the two lists never mix, and the first enum value is selected.
      this.cbTypeWriteOff.Items.Clear();
      foreach (object o in Enum.GetValues(typeof(talveRia.xsdV2.TypeWriteOff1)))
      {
        this.cbTypeWriteOff.Items.Add(o);
      }
      this.cbTypeWriteOff.SelectedIndex = 0;
      // Refilling the list and selecting item 0 is not a user edit, so the modified flag is reset.
      this.isModify = false;
    }

    /// <summary>
    /// Заполнить берху справочикм причин постановки на баланс
    /// </summary>
    private void FillTypeChargeOn()
    {
      this.cbTypeWriteOff.Items.Clear();
      foreach (object o in Enum.GetValues(typeof(talveRia.xsdV2.TypeChargeOn)))
      {
        this.cbTypeWriteOff.Items.Add(o);
      }
      this.cbTypeWriteOff.SelectedIndex = 0;
      this.isModify = false;
    }

    /// <summary>
    /// Заполнить таблицу списаний
    /// </summary>
    private void FillTableActs()
    {
      // This guard stops nested reloads from selection or combo events while the flag is raised.
      if (this.notUpdateTiket)
      {
        return;
      }

      //Актов от покупателя, Актов постановки на баланс
      string sql = "SELECT id, number, actdate, note, type, status, RegId, typeWriteOff, '', '', '', TransportId, fname, ExtDocNumber, ExtDocType, coalesce(typeAp, 0), '', RegNumberActOff " +
      "from ActChargeOn where UtmId=" + libMain.Requisites.UtmId.ToString();
      // For status index 0 ("Все") subSql stays null, and no status condition is added.
      string subSql = null;

      switch (this.cbStatusTTN.SelectedIndex)
      {
        case 1: subSql = " and status=" + ((int)Enums.EnumStatusActCharge.ActOperationAccepted).ToString(); break;
        // Index 2 matches both reject statuses, and index 4 matches both sent and accepted. Each
        // pair is grouped in parentheses so it combines correctly with the other ANDs.
        case 2: subSql = " and (status=" + ((int)Enums.EnumStatusActCharge.ActReject).ToString() + " or status=" + ((int)Enums.EnumStatusActCharge.ActOperationReject).ToString() + ")"; break;
        case 3: subSql = " and Status=" + ((int)Enums.EnumStatusActCharge.NoAct).ToString(); break;
        case 4: subSql = " and (status=" + ((int)Enums.EnumStatusActCharge.ActSended).ToString() + " or status=" + ((int)Enums.EnumStatusActCharge.ActAccepted).ToString() + ")"; break;
      }

      // The user's sort column and direction are read before the grid is refilled, and they are
      // applied again after the load.
      DataGridViewColumn col = tableActs.SortedColumn;
      System.Windows.Forms.SortOrder so = tableActs.SortOrder;

      if (!string.IsNullOrEmpty(subSql))
      {
        sql += subSql;
      }

      // Index 0 leaves the type unrestricted, 1 keeps Income acts and 2 keeps Wholesale acts.
      switch (this.cbDocType.SelectedIndex)
      {
        case 1: sql += " and Type=" + ((int)MoreClass.DocType.Income).ToString(); break;
        case 2: sql += " and Type=" + ((int)MoreClass.DocType.Wholesale).ToString(); break;
      }

      List<SqlParameter> sp = new List<SqlParameter>();

      // Both stored dates are reset to MinValue and then set only for checked pickers. The
      // settings saved in Closing therefore match the last query.
      Properties.Settings.Default.FilterStartDateActs = DateTime.MinValue;
      Properties.Settings.Default.FilterEndDateActs = DateTime.MinValue;

      // The old date keys are removed first so the Add calls below never meet a duplicate key.
      // This also makes the dates reflect the pickers now.
      this.filter.Remove(Enums.EnumFilter.ByDateFrom);
      this.filter.Remove(Enums.EnumFilter.ByDateTo);

      // When a single act is requested by Id, the date range is ignored and both pickers are
      // unchecked, so a date range cannot hide that act.
      if (!this.filter.ContainsKey(Enums.EnumFilter.ById))
      {
        if (this.dateTimeFrom.Checked)
        {
          this.filter.Add(Enums.EnumFilter.ByDateFrom, this.dateTimeFrom.Value.Date.ToString());
          Properties.Settings.Default.FilterStartDateActs = this.dateTimeFrom.Value.Date;
        }
        if (this.dateTimeTo.Checked)
        {
          this.filter.Add(Enums.EnumFilter.ByDateTo, this.dateTimeTo.Value.Date.ToString());
          Properties.Settings.Default.FilterEndDateActs = this.dateTimeTo.Value.Date;
        }
      }
      else
      {
        this.dateTimeFrom.Checked = false;
        this.dateTimeTo.Checked = false;
      }

      // Each entry appends a parameterised condition. For example, {ByNumber: "12"} adds "and
      // number like @number" with value "%12%", which matches the number "A-120".
      foreach (KeyValuePair<Enums.EnumFilter, string> pair in this.filter)
      {
        switch (pair.Key)
        {
          case Enums.EnumFilter.ById:
            sql += " and id=@actId";
            sp.Add(new SqlParameter("@actId", (object)pair.Value ?? DBNull.Value));
            break;

          case Enums.EnumFilter.ByDateFrom:
            DateTime d;
            // A date string that does not parse adds no condition. The filter then behaves as if
            // that key were absent.
            if (DateTime.TryParse(pair.Value, out d))
            {
              sql += " and ActDate>=@date";
              sp.Add(new SqlParameter("@date", d.Date));
            }
            break;

          case Enums.EnumFilter.ByDateTo:
            if (DateTime.TryParse(pair.Value, out d))
            {
              sql += " and ActDate<=@dateTo";
              sp.Add(new SqlParameter("@dateTo", d.Date));
            }
            break;

          case Enums.EnumFilter.ByAlcCode:
            sql += " and (id in (select BaseId from ActChargeSpec where AlcCode=@alcCode))";
            // Appending string.Empty turns a null value into "", so the parameter never holds
            // null. The same holds for @markCode below.
            sp.Add(new SqlParameter("@alcCode", pair.Value + string.Empty));
            break;

          case Enums.EnumFilter.ByNumber:
            sql += " and number like @number";
            sp.Add(new SqlParameter("@number", "%" + pair.Value + "%"));
            break;

          case Enums.EnumFilter.ByRegId:
            sql += " and RegId like @regId";
            sp.Add(new SqlParameter("@regId", "%" + pair.Value + "%"));
            break;

          case Enums.EnumFilter.ByMark:
            sql += " and id in (select BaseId from MarkCode where MarkCode=@markCode)";
            sp.Add(new SqlParameter("@markCode", pair.Value + string.Empty));
            break;
        }
      }

      // Newest acts, by id, come first unless the user's saved sort is applied again below.
      sql += " order by id desc";

      // The flag stays raised for the whole load, so events fired while rows are added cannot call
      // FillTableActs again.
      this.notUpdateTiket = true;
      libMain.Database.DbFunc.GetTable(tableActs, sql, sp.ToArray());
      this.notUpdateTiket = false;

      if (col != null && so != System.Windows.Forms.SortOrder.None)
      {
        this.tableActs.Sort(col, so == System.Windows.Forms.SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending);
      }

      // The selection handler is called directly with null arguments to refresh the state for the
      // row now current. The spec grid is then emptied.
      this.tableActs_SelectionChanged(null, null);
      this.tableActSpec.Rows.Clear();
    }

    public override string GetTip()
    {
      return "Акты (Регистр 1)";
    }

    /// <summary>
    /// The settings, including the date filter that FillTableActs stored, are saved before the
    /// unsaved-changes check. The panel closes only if CheckModify returns true.
    /// </summary>
    public override bool Closing()
    {
      EGAIS.Properties.Settings.Default.Save();
      return CheckModify();
    }
    #endregion Функции

    #region Инициализация
    /// <summary>
    /// The first acts load happens here and not in the constructor, so the filter passed to the
    /// constructor is in place before any query runs.
    /// </summary>
    public override void Init()
    {
      FillTableActs();

      ToolStripSeparator tsseparator = new ToolStripSeparator();

      ToolStripMenuItem mi = new ToolStripMenuItem("Создать копию акта");
      mi.Click += new EventHandler(this.miCopyAct_Click);

      ToolStripMenuItem miActFromSale = new ToolStripMenuItem("Создать акт списания САП по продажам");
      miActFromSale.Click += new EventHandler(this.miActFromSale_Click);

      this.miCancelDoc.Click += new EventHandler(this.miCancelDoc_Click);

      ToolStripMenuItem miLoadFromFile = new ToolStripMenuItem("марки из файла");
      miLoadFromFile.Click += new EventHandler(this.miLoadFromFile_Click);

      ToolStripMenuItem miImportFromUS = new ToolStripMenuItem("строк из учётной системы");
      miImportFromUS.Click += new EventHandler(this.miImportFromUs_Click);

      ToolStripMenuItem miImportFromProcess = new ToolStripMenuItem("строк процесса подсчёта марок");
      miImportFromProcess.Click += new EventHandler(this.miImportFromProcess_Click);

      ToolStripMenuItem miImport = new ToolStripMenuItem("Импорт");
      miImport.DropDownItems.AddRange(new ToolStripItem[] { miLoadFromFile, miImportFromUS, miImportFromProcess});

      ToolStripMenuItem miFillPrice = new ToolStripMenuItem("Заполнить ценами из справочника алкопродукции");
      miFillPrice.Click += new EventHandler(this.miFillPrice_Click);


      ToolStripMenuItem miFillBalance = new ToolStripMenuItem("Заполнить положительными остатками");
      miFillBalance.Click += new EventHandler(this.miFillBalance_Click);


      this.menuItems = new ToolStripItem[] { mi, miActFromSale, this.miCancelDoc, miImport, tsseparator, miFillBalance, miFillPrice};
    }

    private void miFillPrice_Click(object sender, EventArgs e)
    {
      // Price filling runs only on the spec page, for a Wholesale act whose write-off reason is
      // Реализация, and only when CheckStatusDoc allows edits.
      if (this.tabControlMain.SelectedIndex != 1
        || this.currentAct.Type != (int)MoreClass.DocType.Wholesale
        || this.cbTypeWriteOff.SelectedIndex != (int)talveRia.xsdV2.TypeWriteOff1.Реализация
        || !this.CheckStatusDoc())
      {
        return;
      }

      // The left join with Ap on AlcCode sets each line's price from the catalogue. Lines with no
      // catalogue match get 0 through coalesce. A return value of -2 is treated as a script
      // failure.
      if (libMain.Database.DbFunc.ExecuteNonQuery(@"update ActChargeSpec set Price=coalesce(a.Price, 0) from ActChargeSpec i left join Ap a ON i.AlcCode=a.AlcCode where i.BaseId=" + this.currentAct.Id.ToString(), null) == -2)
      {
        talveRia.Utils.Messages.Error(this, EGAIS.Properties.Resources.ErrorRunScript);
        return;
      }

      this.FillTableSpec();
    }

    private void miFillBalance_Click(object sender, EventArgs e)
    {
      // This command is skipped for Income acts, for acts whose status forbids edits, and for acts
      // with TypeAp Nomenclaturea.
      if (this.currentAct.Type == (int)MoreClass.DocType.Income
        || !this.CheckStatusDoc()
        || this.currentAct.TypeAp == (int)MoreClass.TypeAp.Nomenclaturea)
      {
        return;
      }

      foreach (DataGridViewRow row in this.tableActSpec.Rows)
      {
        // The value of the Good column is copied into the Quantity cell of each row, only in the
        // grid. This loop does not save anything to the database.
        row.Cells[this.colActSpecQuantity.Index].Value = row.Cells[this.colActSpecGood.Index].Value;
      }
    }

    /// <summary>
    /// Акт списания САП по продажам
    /// </summary>
    private void miActFromSale_Click(object sender, EventArgs e)
    {
      talveRia.Dialog.NewActShop newActDialog = new talveRia.Dialog.NewActShop(true, false);
      if (newActDialog.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      Dictionary<string, object> systemNames = new Dictionary<string, object>()
      {
        { "ddate", newActDialog.GetDate().Date }
      };

      // The parameters are counted by '?' or ':' characters. When more than one appears, the FSRAR
      // id is passed too. A query containing ":ddate" and ":fsrarid" counts 2, so both values are
      // supplied.
      string sqlSales = libMain.Database.DbFunc.GetExtSQL(Enums.EnumExtQueryType.SaleForDate);

      // Сколько раз встречается ? или :
      if (sqlSales.Count(ch => ch == '?' || ch == ':') > 1)
        systemNames.Add("fsrarid", libMain.Requisites.FsrarId);

      EGAIS.Dialog.DExtTable dialog = new EGAIS.Dialog.DExtTable();
      dialog.UpdateTable(sqlSales, systemNames);

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        // This refuses a second act for the same external document. It looks for an existing act
        // with the chosen document number, ExtDocType 3, this UTM and a status of 1, 2 or 4.
        string sql = "select 1 from ActChargeOn where ExtDocNumber=@extDocNumber and ExtDocType=3 and utmid="
          + libMain.Requisites.UtmId.ToString() + " and status in (1, 2, 4)";
        SqlParameter[] sqlParams = new SqlParameter[] { new SqlParameter("@extDocNumber", dialog.GetValue(0) + string.Empty) };
        if (libMain.Database.DbFunc.GetObject(sql, sqlParams) != null)
        {
          talveRia.Utils.Messages.Warning(this, "На основании выбранного документа уже имеется списание");
          return;
        }

        List<MoreClass.DocSpec> docSpecList;

        try
        {
          // A null or non-numeric quantity, price or expiry aborts the import.
          docSpecList = libMain.Database.ExternalDb.GetActSpecFromSale(dialog.GetValue(0));
        }
        catch (Exception ex)
        {
          talveRia.Utils.Log.Add(ex.Message, ex.StackTrace);
          talveRia.Utils.Messages.Error(this, ex.Message);
          return;
        }
       
        

        // When the user leaves the note empty, the chosen external document number becomes the
        // note.
        string note = string.IsNullOrEmpty(newActDialog.GetNote()) ? dialog.GetValue(0) : newActDialog.GetNote();


        MoreClass.ResultFunc res = libMain.Database.DbFunc.GenerateActFromSaleReg1(docSpecList, newActDialog.GetDate(), note, newActDialog.GetActType(), newActDialog.GetTypeWriteOff(), dialog.GetValue(0), newActDialog.GetRegNumberActOff(), dialog.GetValue(0));
        if (!res.Result)
        {
          talveRia.Utils.Messages.Error(this, res.Mess);
          return;
        }
        else
        {
          // On success, res.Obj is expected to be an IdObject. Its Id is the new act, and its Obj
          // holds the list of log rows.
          MoreClass.IdObject arrayResults = (MoreClass.IdObject)res.Obj;
          // The new id is stored before the reload so SelectRowInTable can move the grid to the
          // act just generated.
          this.currentAct.Id = arrayResults.Id;

          List<object[]> logs = (List<object[]>)arrayResults.Obj;
          // The log window opens only when the list has more than one entry.
          if (logs.Count > 1)
          {
            new EGAIS.Dialog.DLogTable(logs).Show();
          }

          this.FillTableActs();
          this.SelectRowInTable();
        }
      }
    }

    /// <summary>
    /// Заполнить строки процессом подсчёта марок
    /// </summary>
    private void miImportFromProcess_Click(object sender, EventArgs e)
    {
      // Importing marks needs the spec page, an enabled add-mark button and an editable document
      // status.
      if (!this.btnAddMark.Enabled || this.tabControlMain.SelectedIndex == 0 || !this.CheckStatusDoc())
      {
        return;
      }

      Dialog.DProcessMark dialog = new Dialog.DProcessMark();
      if (dialog.ShowDialog() == DialogResult.OK)
      {
        this.Cursor = Cursors.WaitCursor;

        string logger = string.Empty;

        // For each selected process row, the marks stored under its id are read. Codes that fail
        // CheckMarkCode are logged as "неверный код". Valid codes go to AddMark, and any message
        // it returns is logged with the code.
        foreach(int i in dialog.GetSelectedRows())
        { 
          SqlParameter[] sqlParams = new SqlParameter[] { new SqlParameter("@baseId", (object)dialog.GetValue(i) ?? DBNull.Value) };
          foreach (object[] row in (object[][])libMain.Database.DbFunc.GetObjects("select MarkCode from ProcessMarkSpec where BaseId=@baseId", sqlParams))
          {
            if (row == null || row.Length == 0)
              continue;

            // The ?. operator and the appended empty string turn a null cell into "", and Trim
            // removes padding before validation.
            string markCode = (row[0]?.ToString() + string.Empty).Trim();

            if (!talveRia.Utils.UtilsMore.CheckMarkCode(markCode))
            {
              logger += markCode + " - неверный код\n";
            }
            else
            {
              string mess = this.AddMark(markCode, false, null);
              if (!string.IsNullOrEmpty(mess))
              {
                logger += markCode + " - " + mess + "\n";
              }
              // The act is flagged as modified after each AddMark call, even one that returned a
              // message.
              this.isModify = true;
            }
          }
        }
        // The spec grid is refreshed once after all marks are added, not once per mark. Then the
        // normal cursor is restored.
        this.FillTableSpec();
        this.Cursor = Cursors.Default;

        if (!string.IsNullOrEmpty(logger))
        {
          new talveRia.Dialog.DLog(logger).Show();
        }
      }
    }

    /// <summary>
    /// Заполнить документ из учётной системы
    /// </summary>
    private void miImportFromUs_Click(object sender, EventArgs e)
    {
      // Importing needs the spec page and an enabled Save button.
      if (!this.btnSave.Enabled || this.tabControlMain.SelectedIndex == 0)
      {
        return;
      }
      
      // The user is asked to confirm only when the spec already has lines. Answering No leaves the
      // act unchanged.
      if (this.tableActSpec.RowCount > 0 && talveRia.Utils.Messages.Question(this, "Спецификация документа будет удалена. Вы хотите продолжить?") == DialogResult.No)
        return;

      string wt;

      // The prompt asks for an incoming invoice number on Income acts and an outgoing invoice
      // number otherwise.
      if (this.currentAct.Type == (int)MoreClass.DocType.Income)
      {
        wt = "№ приходной накладной";
      }
      else
      {
        wt = "№ расходной накладной";
      }
        
      talveRia.Dialog.InputDialog dialog = new talveRia.Dialog.InputDialog(wt);

      if (dialog.ShowDialog() == DialogResult.OK)
      {
        // The text typed into the input dialog is read through GetPassword and trimmed before it
        // goes to ImportToTtnFromWo. The spec grid is then reloaded.
        this.ImportToTtnFromWo(dialog.GetPassword().Trim());
        this.FillTableSpec();
      }
    }
    #endregion Инициализация/

    #endregion Методы
  }
}
