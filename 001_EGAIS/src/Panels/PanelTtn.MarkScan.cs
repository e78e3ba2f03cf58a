/*
 * Handles excise-mark scanning for the waybill panel and a few related menu actions. AddMark is
 * the core: it matches a scanned box number or mark code against the WayBillMark table and the
 * spec grid (tableTTNSpec), flags known marks as scanned, and links new marks to a spec row. For
 * currentTtn.Type 1 it can also append a new spec row. The start, stop and cancel handlers switch
 * WayBill.MarkScan, reset IsScanned and toggle the mark panel and buttons, so AddMark is only
 * reachable while scanning is enabled. The file loader feeds every line of the chosen files
 * through AddMark and writes the rejected codes to a side file. The remaining handlers create
 * transfer documents, print linked files and open a rests tab filtered by reg ids.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using EGAIS.Properties;
using EGAIS.Utils;
using libMain;
using libMain.Database;
using libMain.QueriesToUtm;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Panel;
using talveRia.Utils;
using talveRia.xsdV2;


namespace EGAIS.Panels {
  public partial class PanelTtn : MainPanelClass {

    /// <summary>
    /// Returns null on success and a user message on failure; result can also carry a warning
    /// (repeat scan, consignee mismatch) even when the mark was recorded. Three cases are tried in
    /// order: a box number, a mark already in the document, and a new mark.
    /// </summary>
    string AddMark(string code) {
      string cmd;
      string result = null;

      // For Type 0, a code that fails CheckMarkCode after upper-casing is treated as a box number
      // and resolved to its spec position through WayBillMark.BoxNumber.
      if (currentTtn.Type == 0 && !UtilsMore.CheckMarkCode(code.ToUpper())) {
        cmd = "select posid from WayBillMark where BaseId=" + currentTtn.Id + " and BoxNumber=@code";
        var res = DbFunc.GetObject(cmd, new[] { new SqlParameter("@code", code) });
        if (res != null) {
          // Selecting the spec row and calling the selection handler reloads tableMarks, so the
          // box can only be searched in the marks grid after this step.
          var index = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecId.Index, res.ToString());
          var index1 = -1;
          if (index != -1) {
            tableTTNSpec.CurrentCell = tableTTNSpec.Rows[index].Cells[ColTtnSpecId.Index];
            tableTTNSpec_SelectionChanged(null, null);
            index1 = UtilsDataGrid.IndexOf(tableMarks, colMarkBoxNumber.Index, code);
            if (index1 != -1)
              tableMarks.CurrentCell = tableMarks.Rows[index1].Cells[colMarkCode.Index];
          }
          // Flags every mark of that box in this document. ExecuteNonQuery returning -2 is treated
          // as a failure here and everywhere below.
          cmd = "update WayBillMark set IsScanned=1 where BoxNumber=@code and BaseId=" + currentTtn.Id;
          if (DbFunc.ExecuteNonQuery(cmd, new[] { new SqlParameter("@code", code) }) == -2)
            return Resources.ErrorRunScript;
          // UpdateTtnSpecRow refreshes the counts and the selection handler reloads the marks
          // grid, which drops the current cell, so the box row is selected again afterwards.
          if (index != -1) {
            UpdateTtnSpecRow(index);
            tableTTNSpec_SelectionChanged(null, null);
            if (index1 != -1)
              tableMarks.CurrentCell = tableMarks.Rows[index1].Cells[colMarkCode.Index];
          }
          return null;
        }
        return "Номер коробки не найден в документе";
      }
      // MarkContains yields the spec identity of a mark already linked to this document, or an
      // empty value if it is not linked.
      var identity = MarkContains(code);
      if (!string.IsNullOrEmpty(identity)) {
        var index = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecId.Index, identity);
        var index1 = -1;
        if (index != -1) {
          tableTTNSpec.CurrentCell = tableTTNSpec.Rows[index].Cells[ColTtnSpecId.Index];
          tableTTNSpec_SelectionChanged(null, null);
          index1 = UtilsDataGrid.IndexOf(tableMarks, colMarkCode.Index, code);
          if (index1 != -1)
            tableMarks.CurrentCell = tableMarks.Rows[index1].Cells[colMarkCode.Index];
        }
        // The database flag is set unconditionally. The grid cell is read before it is
        // overwritten, so a second scan of the same mark still succeeds but returns the "already
        // scanned" warning.
        cmd = "update WayBillMark set IsScanned=1 where MarkCode=@code and BaseId=" + currentTtn.Id;
        if (DbFunc.ExecuteNonQuery(cmd, new[] { new SqlParameter("@code", code) }) == -2)
          return Resources.ErrorRunScript;
        if (index1 != -1) {
          if (tableMarks.Rows[index1].Cells[colMarkScanned.Index].Value.Equals(true))
            result = "Данная марка была ранее отсканирована";
          tableMarks.Rows[index1].Cells[colMarkScanned.Index].Value = true;
        }
        if (index != -1)
          UpdateTtnSpecRow(index);
        return result;
      }
      // Unknown mark: the alccode has to be derived. 68-character codes are decoded by
      // Base36.DecodeAlcCode. For Type 1, GetAlcodeFromMark overrides that result and must be
      // non-empty. Codes of other lengths are accepted only for Type 1; Type 0 rejects them as not
      // in the document.
      string alccode;
      if (code.Length == 68) {
        alccode = Base36.DecodeAlcCode(code);
        if (currentTtn.Type == 1) {
          alccode = DbFunc.GetAlcodeFromMark(code, Requisites.UtmId, true);
          if (string.IsNullOrEmpty(alccode)) {
            return "Данная акцизная марка не числится на остатках в регистре 3";
          }
        }
      }
      else if (currentTtn.Type == 1) {
        alccode = DbFunc.GetAlcodeFromMark(code, Requisites.UtmId, true);
        if (string.IsNullOrEmpty(alccode)) {
          return "Данная акцизная марка не числится на остатках в регистре 3";
        }
      }
      else {
        return "Данная акцизная марка не содержится в документе";
      }
      // If GetAp has no product, a placeholder holding only AlcCode is used. For Type 1 a QueryAP
      // request is also sent to UTM, with a wait cursor, and its failure aborts the scan with
      // resAp.Mess.
      var alc = DbFunc.GetAp(alccode);
      if (alc == null) {
        alc = new ProductInfo() {
          AlcCode = alccode
        };
        if (currentTtn.Type == 1) {
          Cursor = Cursors.WaitCursor;
          ResultFunc resAp = QueryToUtm.QueryAP(new Parameter[] { new Parameter() { Name = "КОД", Value = alccode } }, Requisites.FsrarId);
          Cursor = Cursors.Default;
          if (!resAp.Result) {
                        return "АП с кодом " + alccode + " не найдена в базе.\n" + Resources.ErrorSendedQuery + "\n" +
                               resAp.Mess;
          }
        }
      }
      // Prefers the current spec row when it already has this alccode, so consecutive scans stay
      // on the selected position. Otherwise it takes the first row with that alccode.
      var currentIndex = -1;
      if (tableTTNSpec.CurrentRow != null)
        if (tableTTNSpec.CurrentRow.Cells[ColTtnSpecAlcCode.Index].Value.ToString().Equals(alccode))
          currentIndex = tableTTNSpec.CurrentRow.Index;
      if (currentIndex == -1)
        currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode);

      // Each ress row holds [F1 reg id, F2 (BReg) id, price]. Both queries sort by the F2 id
      // descending and only ress[0] is used.
      object[][] ress = null;
      if (currentTtn.Type == 1) {
          // First source: the stock row in RestsTmp for the mark's form 2, with the price taken
          // from the matching incoming waybill (DocType=0) specification, or 0 if there is none.
          string form2 = DbFunc.GetForm2FromMark(code, Requisites.UtmId);
        if (form2 != null) {
          cmd = "select rs.F1RegId, rs.F2RegId, coalesce(s.price,0) from RestsTmp rs left join TTNInformBRegContent ts ON ts.InformBRegId=rs.F2RegId left join TTNInformBReg t ON t.Id=ts.BaseId left join WayBill w ON w.DocType=0 and w.utmid=" +
                Requisites.UtmId + " and w.Id=t.BaseId left join DocSpec s ON s.DocId=w.Id and ts.[Identity]=s.[Identity] where rs.F2RegId=@form2 and rs.utmid=" + Requisites.UtmId + " order by rs.F2RegId desc";
          ress = DbFunc.GetObjects(cmd, new[] { new SqlParameter("@form2", form2) });
          // With cbType index 2, the shipper recorded in FormAB for that form 2 must equal
          // tbConsignee.Tag. A mismatch only appends a warning, and the scan continues.
          if (cbType.SelectedIndex == 2) {
            cmd = "select ClientIdShipper from FormAB where InformRegId=@form2";
            var clientId = DbFunc.GetObject(cmd, new[] { new SqlParameter("@form2", form2) });
            if (clientId != null && !clientId.Equals(tbConsignee.Tag))
              result += "Выбранная РФУ2 не соответствует получателю данной ТТН";
          }
        }
        // Fallback: reg ids from the same mark already scanned on an incoming waybill of this UTM.
        if (ress == null || ress.Length == 0) {
          Log.Add("Не нашли рфу2 на остатках рег1");
          cmd = "select s.RegId, ts.InformBRegId, coalesce(s.price,0) from WayBillMark wm, WayBill w, DocSpec s, TTNInformBReg t, TTNInformBRegContent ts where w.id=wm.BaseId and w.DocType=0 and wm.BaseId=s.DocId and wm.BaseId=t.BaseId and t.Id=ts.BaseId and s.[Identity]=ts.[Identity] and s.[Identity]=wm.PosId and w.utmid=" + Requisites.UtmId + " and wm.IsScanned=1 and wm.MarkCode=@code order by ts.InformBRegId desc";
          ress = DbFunc.GetObjects(cmd, new[] { new SqlParameter("@code", code) });
        }
        // A Type 1 row must match both the alccode and ress[0]'s BRegId. If the chosen row carries
        // another BRegId, the row with that BRegId is searched, and it is rejected if its alccode
        // differs.
        if (currentIndex != -1) {
          if (ress != null && ress.Length != 0) {
            var lastIndex = currentIndex;
            if (!ress[0][1].Equals(tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecBRegId.Index].Value)) {
              currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecBRegId.Index, ress[0][1].ToString());
              if (currentIndex != -1 && !tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecAlcCode.Index].Value.ToString().Equals(alccode))
                currentIndex = -1;
            }
            // If no row matched, the originally chosen row is reused when its BRegId is empty, and
            // ress[0]'s reg ids are written to its DocSpec record.
            if (currentIndex == -1) {
              if (string.IsNullOrEmpty(tableTTNSpec.Rows[lastIndex].Cells[ColTtnSpecBRegId.Index].Value + string.Empty)) {
                currentIndex = lastIndex;
                cmd = "update DocSpec set RegId=@regId, BRegId=@bRegId where DocId=" + currentTtn.Id + " and [Identity]=@identity";
                DbFunc.ExecuteNonQuery(cmd, new[] {
                  new SqlParameter("@regId", ress[0][0] + string.Empty),
                  new SqlParameter("@bRegId", ress[0][1] + string.Empty),
                  new SqlParameter("@identity", tableTTNSpec.Rows[lastIndex].Cells[ColTtnSpecId.Index].Value + string.Empty)
                });
              }
            }
            // Otherwise the first row with this alccode and an empty BRegId takes the reg ids.
            // Example: row 0 (A, BReg X) and row 1 (A, empty) with ress[0][1]=Y: the search for Y
            // fails, row 0 is not empty, the scan moves to 1 and row 1 gets Y.
            if (currentIndex == -1) {
              currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode);
              while (currentIndex != -1 && !string.IsNullOrEmpty(tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecBRegId.Index].Value + string.Empty)) {
                currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode, currentIndex + 1);
              }
              if (currentIndex != -1) {
                cmd = "update DocSpec set RegId=@regId, BRegId=@bRegId where DocId=" + currentTtn.Id + " and [Identity]=@identity";
                DbFunc.ExecuteNonQuery(cmd, new[] {
                  new SqlParameter("@regId", ress[0][0] + string.Empty),
                  new SqlParameter("@bRegId", ress[0][1] + string.Empty),
                  new SqlParameter("@identity", tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecId.Index].Value + string.Empty)
                });
              }
            }
          }
          else {
            // With no reg data, the mark goes to the first row of this alccode whose BRegId is
            // still empty, or to no row at all.
            if (!string.IsNullOrEmpty(tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecBRegId.Index].Value + string.Empty))
              currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode);
            while (currentIndex != -1 && !string.IsNullOrEmpty(tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecBRegId.Index].Value + string.Empty)) {
              currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode, currentIndex + 1);
            }
          }
        }
      }
      // With no usable row, Type 1 appends a position whose identity is the grid's largest id plus
      // 1, with quantity 1 and price and reg ids from ress[0] (0 or empty without data). Type 0
      // rejects the mark.
      if (currentIndex == -1) {
        if (currentTtn.Type == 1) {
          var index = UtilsDataGrid.GetMaxValueDataGrid(tableTTNSpec, ColTtnSpecId.Index) + 1;
          currentIndex = tableTTNSpec.Rows.Add(index, alc.AlcCode, alc.FullName, 1, 1, ress != null && ress.Length != 0 ? ress[0][2] : 0, alc.Capacity, alc.ProductVCode, null, null, null, ress != null && ress.Length != 0 ? ress[0][0] : string.Empty, ress != null && ress.Length != 0 ? ress[0][1] : string.Empty, null, null, null, null, null, null, null, null, 0);
          tableTTNSpec.CurrentCell = tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecId.Index];
          // The new position has no marks yet, so the marks grid is emptied rather than reloaded.
          tableMarks.Rows.Clear();
          cmd = "insert into docspec (docid, [identity], alccode, quantity, price, regid, BRegId, realquantity) values(" + currentTtn.Id + "," + index + ", @alcCode, 1, @price, @regId, @bRegId, 1)";
          SqlParameter[] arParam = {
            new SqlParameter("@alcCode", alc.AlcCode + string.Empty),
            new SqlParameter("@price", ress != null && ress.Length != 0 ? ress[0][2] : 0),
            new SqlParameter("@regId", (ress != null && ress.Length != 0 ? ress[0][0] : string.Empty) + string.Empty),
            new SqlParameter("@bRegId", (ress != null && ress.Length != 0 ? ress[0][1] : string.Empty) + string.Empty)
          };
          if (DbFunc.ExecuteNonQuery(cmd, arParam) == -2) {
            return Resources.ErrorRunScript;
          }
        }
        else {
          return "Алккод " + alccode + " не найден в ТТН";
        }
      }
      // For Type 0, rows sharing the alccode are walked until one has fewer marks than its
      // document quantity. A row is skipped when it is full or its ExtTtnItem cell equals 0.
      if (currentTtn.Type == 0) {
        bool testNext = true, testFirst = true;
        while (testNext && currentIndex != -1) {
          tableTTNSpec.CurrentCell = tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecId.Index];
          tableTTNSpec_SelectionChanged(null, null);
          // For XsdVersion 3 only marks that are scanned or came with the TTN count toward the
          // row's fill.
          cmd = "select COUNT(1) from WayBillMark where BaseId=" + currentTtn.Id + " and PosId=@posId";
          if (currentTtn.XsdVersion == 3) {
            cmd += " and (IsScanned=1 or IsTTN=1)";
          }
          var res = DbFunc.GetObject(cmd, new[] { new SqlParameter("@posId", tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecId.Index].Value + string.Empty) });
          if (res != null && float.TryParse(res.ToString(), out var quantity)) {
            if (quantity >= float.Parse(tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecQuantity.Index].Value.ToString()) || tableTTNSpec.Rows[currentIndex].Cells[colTtnSpecExtTtnItem.Index].Value.Equals(0)) {
              // The first jump restarts from row 0 so earlier rows with the same alccode are
              // tried. If that lands on the current row, the search continues past it. Example: A
              // on rows 2 and 5 and row 5 full: the search gives 2; if 2 is full, it gives 5, then
              // -1.
              var tempIdx = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode, testFirst ? 0 : currentIndex + 1);
              if (tempIdx == currentIndex)
                currentIndex = UtilsDataGrid.IndexOf(tableTTNSpec, ColTtnSpecAlcCode.Index, alccode, currentIndex + 1);
              else
                currentIndex = tempIdx;
              testFirst = false;
            }
            else {
              testNext = false;
            }
          }
        }
        if (currentIndex == -1) {
          // Reached when every row with this alccode is full or excluded.
          return "Фактическое кол-во не может превышать кол-во по документу или\u00A0марка отсутствует в документе";
        }
      }
      // Links the new mark to the chosen row's identity. IsScanned is not set by this insert.
      cmd = "insert into WayBillMark(BaseId, PosId, MarkCode) values(" + currentTtn.Id + ", @posId, @code)";
      if (DbFunc.ExecuteNonQuery(cmd, new[] { new SqlParameter("@posId", tableTTNSpec.Rows[currentIndex].Cells[ColTtnSpecId.Index].Value + string.Empty), new SqlParameter("@code", code) }) == -2) {
        return Resources.ErrorRunScript;
      }
      UpdateTtnSpecRow(currentIndex);
      tableTTNSpec_SelectionChanged(null, null);
      return result;
    }

    /// <summary>
    /// Runs only while scanning is enabled and a tab other than the first is selected. The working
    /// directory is set from settings, or the application folder, before processing. notUpdateTable
    /// stays set for the batch and is cleared at the end.
    /// </summary>
    void miMarkScanLoadFromFile_Click(object sender, EventArgs e) {
      if (!btnAddMark.Enabled || tabControlMain.SelectedIndex == 0)
        return;
      var od = new OpenFileDialog {
        Multiselect = true
      };
      if (od.ShowDialog() != DialogResult.OK)
        return;
      Cursor = Cursors.WaitCursor;
      if (string.IsNullOrEmpty(Settings.Default.CurrentDir)) {
        Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
      }
      else {
        Directory.SetCurrentDirectory(Settings.Default.CurrentDir);
      }
      notUpdateTable = true;
      foreach (var fileName in od.FileNames) {
        // CheckStatusDoc is re-checked before each file, and a failure stops the remaining files.
        if (!CheckStatusDoc()) {
          Cursor = Cursors.Default;
          return;
        }
        string[] strings = File.ReadAllLines(fileName);
        var isError = false;
        using var writer = new StringWriter();
        foreach (var code1 in strings) {
          // Only the text before the first space is taken as the code: "ABC 12" becomes "ABC".
          // Lines failing CheckMarkCode, which is checked without upper-casing, are reported
          // without calling AddMark.
          var code = code1.Trim();
          int index = code.IndexOf(' ');
          if (index != -1) {
            code = code.Substring(0, index);
          }
          if (!UtilsMore.CheckMarkCode(code)) {
            isError = true;
            writer.WriteLine(code + @" - неверный код");
            continue;
          }
          var res = AddMark(code);
          if (!string.IsNullOrEmpty(res)) {
            isError = true;
            writer.WriteLine(code + @" - " + res);
          }
          // isModify is set for every line that passed the format check, including those AddMark
          // rejected.
          isModify = true;
        }
        CheckExtTtnSpecAll();
        writer.Flush();
        if (isError) {
          String path = Path.GetDirectoryName(fileName);
          if (path != null && !path.EndsWith("\\"))
            path += "\\";
          var fileResult = path + "WarningMarkCode_" + Path.GetFileName(fileName) + ".txt";
          using (var stream = new StreamWriter(fileResult, false))
            stream.Write(writer.ToString());

          UtilsMore.OpenFile(fileResult);
        }
      }
      notUpdateTable = false;
      tableTTNSpec_SelectionChanged(null, null);
      Cursor = Cursors.Default;
    }

    /// <summary>
    /// Creates a transfer document with mode 1 from the selected waybill, fills its specification
    /// through ExportWayBillToShop, and opens it in a new tab filtered by its id. Each failure
    /// stops with a message.
    /// </summary>
    void miCreateTransferFromShop_Click(object sender, EventArgs e) {
      if (tableTTN.CurrentRow == null)
        return;
      var id = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader() { Note = "Создан на основании ТТН Ид " + tableTTN.CurrentRow.Cells[colTtnId.Index].Value, TransferDate = DateTime.Now.Date }, 1, int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()));
      if (id == null) {
        Messages.Error(this, "Ошибка создания документа");
        return;
      }
      // The third argument is true only when the waybill's DocType cell reads "1".
      if (!DbFunc.ExportWayBillToShop(id.Id, int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()), tableTTN.CurrentRow.Cells[colTtnDocType.Index].Value.ToString().Equals("1"), false, false)) {
        Messages.Error(this, "Ошибка заполнения спецификации документа");
        return;
      }
      MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ById, id.Id.ToString() } }, EnumTabType.Transfer);
    }

    /// <summary>
    /// Undoes scanning after confirmation. Each database step stops at its first failure and leaves
    /// the earlier steps applied.
    /// </summary>
    void miMarkScanCancel_Click(object sender, EventArgs e) {
      var res = Messages.Question(this, "Отменить помарочное сканирование и удалить сканированные марки?");
      if (res == DialogResult.No)
        return;
      if (DbFunc.ExecuteNonQuery("update WayBill set MarkScan=0 where id=" + currentTtn.Id) == -2) {
        Messages.Error(this, Resources.ErrorRunScript);
        return;
      }
      if (currentTtn.XsdVersion == 3) {
        // For XsdVersion 3 all marks are flagged scanned again. The delete below then removes only
        // marks not flagged IsTTN=1; a null IsTTN counts as 0.
        if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=1 where BaseId=" + currentTtn.Id) == -2) {
          Messages.Error(this, Resources.ErrorRunScript);
          return;
        }
      }
      if (DbFunc.ExecuteNonQuery("delete from WayBillMark where coalesce(IsTTN, 0)<>1 and BaseId=" + currentTtn.Id) == -2) {
        Messages.Error(this, Resources.ErrorRunScript);
        return;
      }
      // Actual quantities revert to document quantities in the database, and the loop below
      // mirrors this in the grid, clearing the highlight and re-checking linked external rows.
      if (DbFunc.ExecuteNonQuery("update DocSpec set RealQuantity=Quantity where DocId=" + currentTtn.Id) == -2) {
        Messages.Error(this, Resources.ErrorRunScript);
        return;
      }
      foreach (DataGridViewRow row in tableTTNSpec.Rows) {
        row.Cells[ColTtnSpecQuantityFact.Index].Value = row.Cells[ColTtnSpecQuantity.Index].Value;
        row.Cells[ColTtnSpecQuantityFact.Index].Style.BackColor = Color.Empty;
        if (!string.IsNullOrEmpty(tbExtTtnNumber.Text)) {
          if (!string.IsNullOrEmpty(row.Cells[colTtnSpecExtTtnItem.Index].Value + string.Empty)) {
            var i = UtilsDataGrid.IndexOf(tableExtTtn, 0, row.Cells[colTtnSpecExtTtnItem.Index].Value.ToString());
            if (i != -1)
              CheckExtTtnSpec(row.Index, i);
          }
        }
      }
      SaveTtn();
      btnRejectTtn.Visible = true;
      // Outside XsdVersion 3 the marks panel is hidden and the splitter pushed to the full height.
      if (currentTtn.XsdVersion != 3) {
        splitContainerSpec.Panel2.Visible = false;
        splitContainerSpec.SplitterDistance = splitContainerSpec.Height;
      }
      tableTTNSpec_SelectionChanged(sender, e);
      panelWIMark.Visible = false;
      miMarkScanStop.Enabled = false;
      miMarkScanStart.Enabled = true;
      miMarkScanCancel.Enabled = false;
      btnAddMark.Enabled = false;
      btnDelMark.Enabled = false;
    }

    /// <summary>
    /// Needs confirmation and a successful SaveTtn. When an external TTN number is set, every
    /// DocSpec row must have ExtTtnItem. Only after SendTtnAct succeeds is scanning disabled and
    /// the first tab shown.
    /// </summary>
    void miMarkScanStop_Click(object sender, EventArgs e) {
      var res = Messages.Question(this, "Завершить сканирование и отправить акт?");
      if (res == DialogResult.No)
        return;
      if (!SaveTtn())
        return;
      if (!string.IsNullOrEmpty(tbExtTtnNumber.Text) && DbFunc.GetObject("select 1 from docspec where docid=" + currentTtn.Id + " and ExtTtnItem is null") != null) {
        Messages.Warning(this, "Не все позиции ТТН ЕГАИС связаны с артикулами");
        return;
      }

      if (SendTtnAct()) {
        miMarkScan.Enabled = false;
        tabControlMain.SelectTab(0);
      }
    }

    /// <summary>
    /// Does nothing unless the document has at least one position whose ProductVCode is outside
    /// ProductVCodeBeer.CodesIn. It then sets MarkScan=1 and clears IsScanned on every mark before
    /// showing the panel.
    /// </summary>
    void miMarkScanStart_Click(object sender, EventArgs e) {
      if (DbFunc.GetObject("select 1 from DocSpec where ProductVCode not in (" + ProductVCodeBeer.CodesIn + ") and DocId=" + currentTtn.Id) == null)
        return;
      if (DbFunc.ExecuteNonQuery("update WayBill set MarkScan=1 where id=" + currentTtn.Id) == -2) {
        Messages.Error(this, Resources.ErrorRunScript);
        return;
      }
      if (DbFunc.ExecuteNonQuery("update WayBillMark set IsScanned=0 where BaseId=" + currentTtn.Id) == -2) {
        Messages.Error(this, Resources.ErrorRunScript);
        return;
      }
      splitContainerSpec.Panel2.Visible = true;
      // A saved splitter position of 0 means none is stored, so the panel gets the last 150
      // pixels.
      if (Settings.Default.SplitterWayBill != 0)
        splitContainerSpec.SplitterDistance = Settings.Default.SplitterWayBill;
      else
        splitContainerSpec.SplitterDistance = splitContainerSpec.Height - 150;
      panelWIMark.Visible = true;
      btnDelMark.Enabled = true;
      btnAddMark.Enabled = true;
      miMarkScanStop.Enabled = true;
      miMarkScanStart.Enabled = false;
      // Cancelling is only offered when the UTM's IsMarkScan is false.
      miMarkScanCancel.Enabled = !Requisites.Utm.IsMarkScan;
      EmptyFact(false);
      SaveTtn();
      tableTTNSpec_SelectionChanged(sender, e);
      // With an external TTN linked, column 4 of every external row is highlighted red at the
      // start.
      if (!string.IsNullOrEmpty(tbExtTtnNumber.Text)) {
        foreach (DataGridViewRow row in tableExtTtn.Rows) {
          row.Cells[4].Style.BackColor = Color.Red;
        }
      }
    }

    /// <summary>
    /// Same flow as the other transfer handler, but with mode 0, a note naming the InformBReg
    /// value, and all export flags false.
    /// </summary>
    void miCreateTransferToShop_Click(object sender, EventArgs e) {
      if (tableTTN.CurrentRow == null)
        return;
      var id = DbFunc.CreateNewTransfer(new TransferToShopTypeHeader() { Note = "Создан на основании " + tableTTN.CurrentRow.Cells[colTtnInformBReg.Index].Value, TransferDate = DateTime.Now.Date }, 0, int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()));
      if (id == null) {
        Messages.Error(this, "Ошибка создания документа");
        return;
      }
      if (!DbFunc.ExportWayBillToShop(id.Id, int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()), false, false, false)) {
        Messages.Error(this, "Ошибка заполнения спецификации документа");
        return;
      }
      MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ById, id.Id.ToString() } }, EnumTabType.Transfer);
    }

    /// <summary>
    /// The print dialog is used only for its PrinterSettings. The printer name is passed as a
    /// quoted argument to the shell Print verb for each linked file.
    /// </summary>
    void miPrintLinkFileFormA_Click(object sender, EventArgs e) {
      if (tableTTN.CurrentRow == null)
        return;
      using var printDialog = new PrintDialog();
      var listf = DbFunc.GetLinkFilesFormAByTTN(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString());
      if (listf == null) {
        Messages.Error(this, "Ошибка получения списка файлов");
        return;
      }
      var psi = new ProcessStartInfo {
        Arguments = "\"" + printDialog.PrinterSettings.PrinterName + "\"",
        CreateNoWindow = true, WindowStyle = ProcessWindowStyle.Hidden,
        UseShellExecute = true, Verb = "Print"
      };
      // Files print one at a time, each waiting for its process to exit. A failing file is logged
      // and reported, and the loop continues with the next.
      foreach (var file in listf) {
        try {
          psi.FileName = "\"" + file + "\"";
          var p = new Process { StartInfo = psi };
          p.Start();
          p.WaitForExit();
        }
        catch (Exception ex) {
          Log.Add(ex.Message, ex.StackTrace);
          Messages.Error(this, ex.Message + "\n" + "Файл:" + file);
        }
      }
    }

    /// <summary>
    /// On the first tab the spec grid is reloaded for the selected waybill first. Then the ARegId
    /// values are joined as a quoted list, e.g. 'A','B', with the trailing comma cut, and used as a
    /// Rests tab filter.
    /// </summary>
    void miGetAllForm1_Click(object sender, EventArgs e) {
      if (tableTTN.CurrentRow == null)
        return;
      if (tabControlMain.SelectedIndex == 0)
        FillTableTtnSpec(int.Parse(tableTTN.CurrentRow.Cells[colTtnId.Index].Value.ToString()));
      var where = string.Empty;
      foreach (DataGridViewRow row in tableTTNSpec.Rows) {
        where += "'" + row.Cells[ColTtnSpecARegId.Index].Value + "',";
      }
      MainForm.ExecCreateNewTab(new Dictionary<EnumFilter, string> { { EnumFilter.ByRegIds, where.Substring(0, where.Length - 1) } }, EnumTabType.Rests);
    }


  }
}
