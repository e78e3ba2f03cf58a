/*
 * Edits, validates and sends the acts listed in this panel, and deletes them. Cell edits in the
 * spec grid are written straight to ActChargeSpec rows for the act in base.currentAct. The send
 * button copies the selected act's Id and Type into base.currentAct, checks mark counts and
 * repeated FormB values, and builds a Documents envelope. GetActChargeOnV2 builds it for type 0
 * and GetActWriteOff builds it for any other type; QueryToUtm.SendAct then sends it. The other
 * handlers switch spec columns by act type, open dialogs that fill form A/B data, delete acts
 * behind an optional password, and turn raw codes in the act list into readable text and colours.
 */
namespace EGAIS.Panels
{
    using EGAIS.Dialog;
    using EGAIS.Properties;
    using libMain;
    using libMain.Database;
    using libMain.QueriesToUtm;
    using talveRia;
    using talveRia.Dialog;
    using talveRia.Enums;
    using talveRia.MoreClass;
    using talveRia.Panel;
    using talveRia.Utils;
    using talveRia.xsdV2;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class PanelActBalans : MainPanelClass
    {
        /// <summary>
        /// Saves each spec-grid edit to the database row at once, keyed by BaseId =
        /// base.currentAct.Id and [Identity] = the row's number cell. So currentAct must already
        /// point at the act whose spec is shown.
        /// </summary>
        private void tableActSpec_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row, which holds no data.
            if (e.RowIndex >= 0)
            {
                // For type 1 acts, the entered quantity is compared with the Good cell, which
                // holds the remaining stock (see the RestsTmp lookups below). Example: quantity 12
                // against good 10 paints the cell OrangeRed; 8 against 10 clears it. A value that
                // fails to parse counts as 0.
                if ((e.ColumnIndex == this.colActSpecQuantity.Index) && (base.currentAct.Type == 1))
                {
                    float num;
                    float num2;
                    float.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Value.ToString(), out num);
                    float.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecGood.Index].Value.ToString(), out num2);
                    if (num > num2)
                    {
                        this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Style.BackColor = Color.OrangeRed;
                    }
                    else
                    {
                        this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Style.BackColor = Color.Empty;
                    }
                }
                // A millilitre quantity replaces the piece quantity: QuantityMl is stored and
                // Quantity is set to 0 in the same update. decimal.Parse throws if the cell is
                // empty or not a number.
                if (e.ColumnIndex == this.colActSpecQuantityMl.Index)
                {
                    DbFunc.ExecuteNonQuery("update ActChargeSpec set QuantityMl=@Quantity, Quantity=0 where BaseId=" + base.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString(), new SqlParameter[] { new SqlParameter("@Quantity", decimal.Parse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantityMl.Index].Value.ToString())) });
                    // Writing the grid cell raises CellValueChanged again for the quantity column.
                    // The block below then runs for that column and stores Quantity = 0 once more.
                    this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Value = 0;
                }
                // Price, quantity and FormB edits share one save path. Its shape depends on the
                // act type.
                if (((e.ColumnIndex == this.colActSpecPrice.Index) || (e.ColumnIndex == this.colActSpecQuantity.Index)) || (e.ColumnIndex == this.colActSpecBRegId.Index))
                {
                    // For any type other than 0, Quantity, Price and FormB are saved together from
                    // the current cells. An empty price cell is stored as 0, and the FormB cell
                    // value is passed as it is.
                    if (base.currentAct.Type != 0)
                    {
                        DbFunc.ExecuteNonQuery("update ActChargeSpec set Quantity=@Quantity, Price=@Price, FormB=@BRegId where BaseId=" + base.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString(), new SqlParameter[] { new SqlParameter("@Quantity", decimal.Parse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Value.ToString())), new SqlParameter("@Price", string.IsNullOrEmpty(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecPrice.Index].Value?.ToString() + string.Empty) ? decimal.Zero : decimal.Parse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecPrice.Index].Value.ToString())), new SqlParameter("@BRegId", this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBRegId.Index].Value) });
                        // After the FormB changes, the Good cell is refreshed from RestsTmp for
                        // this UTM and alcohol code, so the OrangeRed check above compares against
                        // the new stock figure.
                        if (e.ColumnIndex == this.colActSpecBRegId.Index)
                        {
                            // The sum is over all rests for the alcohol code. It is narrowed to
                            // one F2RegId only when a FormB is set. coalesce makes an empty set
                            // give 0, and "?? 0" covers a null result.
                            string str = "select coalesce(sum(quantity),0) from RestsTmp r where r.UtmId=" + Requisites.UtmId.ToString() + " and r.AlcCode=@AlcCode";
                            string bRegId = this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBRegId.Index].Value?.ToString() + string.Empty;
                            if (!string.IsNullOrEmpty(bRegId))
                            {
                                // When bRegId is empty, @F2RegId is still passed to the query but
                                // nothing uses it.
                                str = str + " and r.F2RegId=@F2RegId";
                            }
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecGood.Index].Value = DbFunc.GetObject(str, new SqlParameter[] { new SqlParameter("@AlcCode", this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString() + string.Empty), new SqlParameter("@F2RegId", bRegId) }) ?? 0;
                        }
                        // A price edit also offers to copy the price into Ap. That update has no
                        // other condition, so it changes every Ap row with this AlcCode.
                        if ((e.ColumnIndex == this.colActSpecPrice.Index) && (Messages.Question(this, "Сохранить цену для алкопродукции?") == DialogResult.Yes))
                        {
                            DbFunc.ExecuteNonQuery("update Ap set Price=@Price where AlcCode=@AlcCode", new SqlParameter[] { new SqlParameter("@Price", string.IsNullOrEmpty(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecPrice.Index].Value?.ToString() + string.Empty) ? decimal.Zero : decimal.Parse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecPrice.Index].Value.ToString())), new SqlParameter("@AlcCode", this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString() + string.Empty) });
                        }
                    }
                    else
                    {
                        // Type 0 acts store only Quantity here. Price and FormB are not saved on
                        // this path.
                        DbFunc.ExecuteNonQuery("update ActChargeSpec set Quantity=@Quantity where BaseId=" + base.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString(), new SqlParameter[] { new SqlParameter("@Quantity", decimal.Parse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecQuantity.Index].Value.ToString())) });
                    }
                }
            }
        }

        /// <summary>
        /// Sends the act selected in tableActs. It runs only after the user confirms, and only
        /// while the act's status cell is "0". Before building the document it runs two database
        /// checks and stops with a warning naming the first offending position.
        /// </summary>
        private void btnSend_Click(object sender, EventArgs e)
        {
            object obj2;
            if (this.tableActs.CurrentRow != null)
            {
                if (Messages.Question(this, Resources.QuestionSendDocToEgais) != DialogResult.No)
                {
                    // A status other than "0" means the act was already sent or processed, and a
                    // resend is refused.
                    if (!this.tableActs.CurrentRow.Cells[this.colActStatus.Index].Value.ToString().Equals("0"))
                    {
                        Messages.Warning(this, Resources.ResendDocBan);
                    }
                    else
                    {
                        // The selected row's Id and Type are copied into base.currentAct here. The
                        // document builders and the spec handlers read them from there.
                        int.TryParse(this.tableActs.CurrentRow.Cells[this.colActId.Index].Value.ToString(), out base.currentAct.Id);
                        int.TryParse(this.tableActs.CurrentRow.Cells[this.colActType.Index].Value.ToString(), out base.currentAct.Type);
                        // Finds a position whose count of MarkCode rows differs from its Quantity,
                        // for example Quantity 5 with 3 marks. Rows with QuantityMl set are
                        // skipped, as are products whose ProductVCode is in
                        // ProductVCodeBeer.CodesIn and acts whose TypeWriteOff is 7. The left join
                        // turns a position with no marks into a count of 0.
                        if ((obj2 = DbFunc.GetObject("select s.[Identity] from ActChargeOn act, Ap a, ActChargeSpec s left join (select count(1) quan, posid from MarkCode where BaseId=" + base.currentAct.Id.ToString() + " group by PosId) m ON m.PosId=s.[Identity] where act.id=s.BaseId and act.TypeWriteOff<>" + 7.ToString() + " and s.BaseId=" + base.currentAct.Id.ToString() + " and coalesce(quan,0)<>s.Quantity and s.QuantityMl=0 and a.AlcCode=s.AlcCode and a.ProductVCode not in (" + talveRia.MoreClass.ProductVCodeBeer.CodesIn + ")", null)) != null)
                        {
                            Messages.Warning(this, "Количество указанных марок не соответствует количеству продукции\nПозиция " + obj2);
                        }
                        else if ((obj2 = DbFunc.GetObject("select max(a.[Identity]), a.FormB from ActChargeSpec a where a.Quantity>0 and a.BaseId=" + base.currentAct.Id.ToString() + " group by a.FormB having count(a.FormB)>1", null)) != null)
                        {
                            // The second check groups positions with Quantity > 0 by FormB and
                            // takes any group with more than one row. GetObject returns the first
                            // column, the largest [Identity] in that group, and the warning shows
                            // that number.
                            Messages.Warning(this, "Повторяющиеся справки РФУ2\nПозиция " + obj2);
                        }
                        else
                        {
                            // A null result means a builder refused the act or the user declined a
                            // prompt. The builder has already shown its own message, and
                            // DocNotSended is shown as well.
                            Documents obj3 = (base.currentAct.Type == 0) ? this.GetActChargeOnV2() : this.GetActWriteOff();
                            if (obj3 != null)
                            {
                                // SendAct runs on the UI thread, so the wait cursor stays on until
                                // it returns.
                                this.Cursor = Cursors.WaitCursor;
                                ResultFunc func = QueryToUtm.SendAct(obj3, base.currentAct.Id);
                                this.Cursor = Cursors.Default;
                                if (func.Result)
                                {
                                    Messages.Information(this, Resources.DocSended);
                                    // On success the act list is reloaded so the new status
                                    // appears, and the previous selection is restored.
                                    this.FillTableActs();
                                    this.SelectRowInTable();
                                }
                                else
                                {
                                    Messages.Error(this, func.Mess);
                                }
                            }
                            else
                            {
                                Messages.Warning(this, Resources.DocNotSended);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a write-off envelope for base.currentAct, or returns null after telling the user
        /// why. Its first check is whether any position asks to write off more than the matching
        /// RestsTmp rest.
        /// </summary>
        private Documents GetActWriteOff()
        {
            // The left join matches on UTM, AlcCode and F2RegId = FormB. A position with no
            // matching rest is compared with 0, so it fails the check whenever its Quantity is
            // positive.
            if (DbFunc.GetObject("select a.alccode from ActChargeSpec a left join RestsTmp r ON r.UtmId=" + Requisites.UtmId.ToString() + " and a.AlcCode=r.AlcCode and r.F2RegId=a.FormB where a.Quantity>coalesce(r.Quantity, 0) and a.BaseId=" + base.currentAct.Id.ToString(), null) != null)
            {
                // The UTM setting DenySendActOffQuantityMoreGood makes this a hard stop. Without
                // it the user may choose to send anyway.
                if (Requisites.Utm.DenySendActOffQuantityMoreGood)
                {
                    Messages.Error(this, "Запрет отправки акта списания, у которого количество списания превышает остаток");
                    return null;
                }
                if (Messages.Question(this, "Внимание!!! Количество списания товара больше остатка\nПродолжить отправку акта?") == DialogResult.No)
                {
                    return null;
                }
            }
            // The same envelope is used for both schema versions: the sender's FSRAR_ID, version
            // "1.0", and an empty body filled below.
            Documents documents = new Documents {
                Owner = new SenderInfo {
                    FSRAR_ID = Requisites.FsrarId
                },
                Version = "1.0",
                Document = new DocBody()
            };
            // isActXsd4 picks the v4 body builder. Otherwise the v3 builder is used. Each returns
            // a ResultFunc, and a false Result shows its Mess and returns null.
            if (Requisites.Utm.isActXsd4)
            {
                ResultFunc actWriteOffV4 = DbFunc.GetActWriteOffV4(base.currentAct.Id);
                if (!actWriteOffV4.Result)
                {
                    Messages.Error(this, actWriteOffV4.Mess);
                    return null;
                }
                // Obj is cast to the type that matches the builder, and ItemElementName must name
                // the same choice so the body is tagged correctly.
                ActWriteOffType_v4 item = (ActWriteOffType_v4) actWriteOffV4.Obj;
                documents.Document.Item = item;
                documents.Document.ItemElementName = ItemChoiceType.ActWriteOff_v4;
                return documents;
            }
            ResultFunc func2 = DbFunc.GetActWriteOffV3(base.currentAct.Id);
            if (!func2.Result)
            {
                Messages.Error(this, func2.Mess);
                return null;
            }
            ActWriteOffType_v3 actWriteOffType_v = (ActWriteOffType_v3) func2.Obj;
            documents.Document.Item = actWriteOffType_v;
            documents.Document.ItemElementName = ItemChoiceType.ActWriteOff_v3;
            return documents;
        }

        /// <summary>
        /// Builds a charge-on (v2) envelope for base.currentAct after a series of checks. Some
        /// checks block outright and some only ask. Any refusal or "No" returns null.
        /// </summary>
        private Documents GetActChargeOnV2()
        {
            ActChargeOnType_v2 header = DbFunc.GetActChargeOnV2(base.currentAct.Id);
            // A missing act or one with no positions is rejected as an empty document.
            if ((header == null) || (header.Content.Length == 0))
            {
                Messages.Error(this, Resources.EmptyDoc);
                return null;
            }
            // The act date may be at most 3 days before today. Example: if today is the 10th, a
            // date of the 7th passes and the 6th is rejected. Only dates are compared, not times.
            if (header.Header.ActDate.Date < DateTime.Now.Date.AddDays(-3.0))
            {
                Messages.Warning(this, "Дата акта меньше текущей даты более, чем на 3 дня");
                return null;
            }
            // This prompt counts positions. The one after the loop counts the summed quantity.
            if ((header.Content.Length > 100) && (Messages.Question(this, "Ограничение постановки на баланс более 100 позиций\nПродолжить отправку акта?") == DialogResult.No))
            {
                return null;
            }
            string str = string.Empty;
            decimal num = 0M;
            // The loop rejects any position with zero or negative quantity at once. It also totals
            // the quantities and lists the Identity of each position whose mark codes are present
            // but fewer or more than its quantity. Positions with MarkCodeInfo null are not
            // listed.
            foreach (ActChargeOnPositionType1 type1 in header.Content)
            {
                if (type1.Quantity <= decimal.Zero)
                {
                    Messages.Error(this, "Нулевое количество в позиции " + type1.Identity);
                    return null;
                }
                num += type1.Quantity;
                if ((type1.MarkCodeInfo != null) && (type1.Quantity != type1.MarkCodeInfo.Length))
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        str = str + ", ";
                    }
                    str = str + type1.Identity;
                }
            }
            // Example: three positions of 40 sum to 120, which exceeds 100 and asks again. The
            // Пересортица charge-on type is exempt from this quantity prompt.
            if (((num > 100M) && (header.Header.TypeChargeOn != TypeChargeOn.Пересортица)) && (Messages.Question(this, "Ограничение постановки на баланс более 100 позиций\nПродолжить отправку акта?") == DialogResult.No))
            {
                return null;
            }
            // The mismatch list is comma-separated, such as "2, 5". The user may still send.
            if (!string.IsNullOrEmpty(str) && (Messages.Question(this, ("ВНИМАНИЕ! Кол-во продукции и кодов марок не совпадает в позициях №: " + str) + "\nОтправить акт???") == DialogResult.No))
            {
                return null;
            }
            // Пересортица acts must name the registration number of a write-off act. Other types
            // skip this rule.
            if ((header.Header.TypeChargeOn == TypeChargeOn.Пересортица) && string.IsNullOrEmpty(header.Header.ActWriteOff))
            {
                Messages.Warning(this, "Регистрационный номер акта списания обязателен к заполнения для акта постановки на баланс по типу 'Пересортица'");
                return null;
            }
            // The checked header object is placed into the envelope as it is, tagged
            // ActChargeOn_v2.
            Documents documents = new Documents {
                Owner = new SenderInfo {
                    FSRAR_ID = Requisites.FsrarId
                },
                Version = "1.0",
                Document = new DocBody {
                    Item = header,
                    ItemElementName = ItemChoiceType.ActChargeOn_v2
                }
            };
            return documents;
        }

        /// <summary>
        /// Sets up the spec tab when it is selected. The splitter position comes from saved
        /// settings, or else sits 150 pixels above the bottom (height 600 gives 450). Column
        /// visibility follows base.currentAct.Type, so currentAct must be set before the tab opens.
        /// </summary>
        private void tabControlMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.tabControlMain.SelectedTab.TabIndex == 1)
            {
                // Type 0 shows DateBottling and the InformAB button. Every other type shows
                // BottlingDate and the button for choosing form 2 instead.
                if (base.currentAct.Type == 0)
                {
                    this.splitContainer1.Panel2.Visible = true;
                    if (Settings.Default.SplitterAct != 0)
                    {
                        this.splitContainer1.SplitterDistance = Settings.Default.SplitterAct;
                    }
                    else
                    {
                        this.splitContainer1.SplitterDistance = this.splitContainer1.Height - 150;
                    }
                    this.colActSpecDateBottling.Visible = true;
                    this.colActSpecBottlingDate.Visible = false;
                    this.colActSpecInformAB.Visible = true;
                    this.colActSpecChoiseForm2.Visible = false;
                }
                else
                {
                    this.splitContainer1.Panel2.Visible = true;
                    if (Settings.Default.SplitterAct != 0)
                    {
                        this.splitContainer1.SplitterDistance = Settings.Default.SplitterAct;
                    }
                    else
                    {
                        this.splitContainer1.SplitterDistance = this.splitContainer1.Height - 150;
                    }
                    this.colActSpecDateBottling.Visible = false;
                    this.colActSpecBottlingDate.Visible = true;
                    this.colActSpecInformAB.Visible = false;
                    this.colActSpecChoiseForm2.Visible = true;
                }
            }
        }

        /// <summary>
        /// Shows or hides fields that apply only to some write-off type choices. It also marks the
        /// panel as modified, because any change of the combo is an unsaved edit.
        /// </summary>
        private void cbTypeWriteOff_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The write-off reg number box appears only for a type 0 act with item 2 selected.
            if ((base.currentAct.Type == 0) && (this.cbTypeWriteOff.SelectedIndex == 2))
            {
                this.labelRegNumActOff.Visible = true;
                this.tbRegNumberActOff.Visible = true;
            }
            else
            {
                this.labelRegNumActOff.Visible = false;
                this.tbRegNumberActOff.Visible = false;
            }
            // The price column appears only for a type 1 act with item 8 selected. Prices typed
            // there are saved by tableActSpec_CellValueChanged.
            if ((base.currentAct.Type == 1) && (this.cbTypeWriteOff.SelectedIndex == 8))
            {
                this.colActSpecPrice.Visible = true;
            }
            else
            {
                this.colActSpecPrice.Visible = false;
            }
            base.isModify = true;
        }

        /// <summary>
        /// Handles the button columns of the spec grid: editing form A/B data, and picking a form 2
        /// from received waybills.
        /// </summary>
        private void tableActSpec_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // The TypeInformAB cell picks which dialog form to open. "0" opens the key form
                // (FormA and LastFormB). Anything else opens the full registration form built from
                // the row's cells. When btnAdd is disabled, the second argument opens the dialog
                // read-only.
                if (e.ColumnIndex == this.colActSpecInformAB.Index)
                {
                    DInformAB danb;
                    if (this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTypeInformAB.Index].Value.ToString().Equals("0"))
                    {
                        danb = new DInformAB(new InformABKeyType { FormA = this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecARegId.Index].Value.ToString(), LastFormB = this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBRegId.Index].Value.ToString() }, !this.btnAdd.Enabled);
                    }
                    else
                    {
                        InformABRegType informABReg = new InformABRegType {
                            InformA = new InformARegType()
                        };
                        decimal result = 0M;
                        // If the quantity does not parse, the new object's default quantity is
                        // kept. Dates that do not parse fall back to now.
                        if (decimal.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecABQuantity.Index].Value?.ToString() + string.Empty, out result))
                        {
                            informABReg.InformA.Quantity = result;
                        }
                        DateTime time = DateTime.Now;
                        if (DateTime.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecDateBottling.Index].Value?.ToString() + string.Empty, out time))
                        {
                            informABReg.InformA.BottlingDate = time;
                        }
                        else
                        {
                            informABReg.InformA.BottlingDate = DateTime.Now;
                        }
                        informABReg.InformA.TTNNumber = this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTTNNumber.Index].Value?.ToString() + string.Empty;
                        if (DateTime.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTTNDate.Index].Value?.ToString() + string.Empty, out time))
                        {
                            informABReg.InformA.TTNDate = time;
                        }
                        else
                        {
                            informABReg.InformA.TTNDate = DateTime.Now;
                        }
                        // EGAIS fix date and number are filled only when the cell holds a real
                        // date later than DateTime.MinValue. Otherwise they keep their defaults,
                        // which the save below stores as NULL.
                        if (this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecEgaisDate.Index].Value != null)
                        {
                            if (DateTime.TryParse(this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecEgaisDate.Index].Value?.ToString() + string.Empty, out time) && (time > DateTime.MinValue))
                            {
                                informABReg.InformA.EGAISFixDate = time;
                                informABReg.InformA.EGAISFixNumber = this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecEgaisNumber.Index].Value?.ToString() + string.Empty;
                            }
                        }
                        danb = new DInformAB(informABReg, !this.btnAdd.Enabled, this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString() + string.Empty);
                    }
                    // Results are kept only on OK while editing is allowed (btnAdd enabled). In
                    // read-only mode the dialog's values are thrown away.
                    if ((danb.ShowDialog() == DialogResult.OK) && this.btnAdd.Enabled)
                    {
                        // GetInformABType true means the key form was used and is stored as type
                        // 0; false means registration data, type 1. The grid and ActChargeSpec are
                        // both updated so they stay in step.
                        this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTypeInformAB.Index].Value = danb.GetInformABType() ? 0 : 1;
                        if (danb.GetInformABType())
                        {
                            InformABKeyType informABKey = danb.GetInformABKey();
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecARegId.Index].Value = informABKey.FormA;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBRegId.Index].Value = informABKey.LastFormB;
                            DbFunc.ExecuteNonQuery("update ActChargeSpec set InformABType=0, FormA=@FormA, FormB=@FormB where BaseId=" + base.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString(), new SqlParameter[] { new SqlParameter("@FormA", informABKey.FormA), new SqlParameter("@FormB", informABKey.LastFormB) });
                        }
                        else
                        {
                            InformABRegType type = danb.GetInformABReg();
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecABQuantity.Index].Value = type.InformA.Quantity;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecDateBottling.Index].Value = type.InformA.BottlingDate;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTTNNumber.Index].Value = type.InformA.TTNNumber;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecTTNDate.Index].Value = type.InformA.TTNDate;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecEgaisDate.Index].Value = type.InformA.EGAISFixDate;
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecEgaisNumber.Index].Value = type.InformA.EGAISFixNumber;
                            // A null EGAIS number and a MinValue EGAIS date are stored as DBNull
                            // rather than as values.
                            DbFunc.ExecuteNonQuery("update ActChargeSpec set InformABType=1, ABQuantity=@ABQuantity, BottlingDate=@BottlingDate, TTNNumber=@TTNNumber, TTNDate=@TTNDate, EgaisNumber=@EgaisNumber, EgaisDate=@EgaisDate where BaseId=" + base.currentAct.Id.ToString() + " and [Identity]=" + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecNumber.Index].Value?.ToString(), new SqlParameter[] { new SqlParameter("@ABQuantity", type.InformA.Quantity), new SqlParameter("@BottlingDate", type.InformA.BottlingDate), new SqlParameter("@TTNNumber", type.InformA.TTNNumber), new SqlParameter("@TTNDate", type.InformA.TTNDate), new SqlParameter("@EgaisNumber", type.InformA.EGAISFixNumber ?? ((object) DBNull.Value)), new SqlParameter("@EgaisDate", (type.InformA.EGAISFixDate == DateTime.MinValue) ? ((object) DBNull.Value) : ((object) type.InformA.EGAISFixDate)) });
                        }
                    }
                }
                else if (e.ColumnIndex == this.colActSpecChoiseForm2.Index)
                {
                    // The form 2 picker opens only if the marks grid is empty or the act has no
                    // mark code exactly 150 characters long. Otherwise the click does nothing.
                    if ((this.tableMarks.RowCount <= 0) || (DbFunc.GetObject("select top 1 posid from MarkCode where BaseId=" + base.currentAct.Id.ToString() + " and len(MarkCode)=150", null) == null))
                    {
                        // Lists waybills with DocType 0 and Status 5 for this UTM that hold the
                        // row's alcohol code, newest shipping date first. Single quotes in the
                        // code are doubled so the value stays one SQL literal.
                        DUniversnalTable table = new DUniversnalTable(this, "select w.Number НомерТТН, convert(nvarchar,w.Date,104) ДатаТТН, convert(nvarchar,w.ShippingDate,104) ДатаПоставки, coalesce(c.shortname, w.ClientRegIdSender) Отправитель, sp.RealQuantity Количество, sp.Price Цена, sp.RegId Справка1, ibsp.InformBRegId Справка2, convert(nvarchar,coalesce(f1.RealBottlingDate, f1.BottlingDate),104) ДатаРозлива from WayBill w left join Clients c ON w.ClientRegIdSender=c.ClientRegId INNER JOIN DocSpec sp ON w.Id=sp.DocId and w.DocType=0 and w.utmid=" + Requisites.UtmId.ToString() + " and w.Status=5 and sp.AlcCode='" + (this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString() + string.Empty).Replace("'", "''") + "' LEFT JOIN TTNInformBReg AS ib ON ib.BaseId=w.id LEFT JOIN TTNInformBRegContent AS ibsp ON ibsp.[Identity] = sp.[Identity] AND ibsp.BaseId = ib.Id LEFT JOIN Form1 f1 ON sp.RegId=f1.InformRegId order by w.ShippingDate desc", false);
                        table.SetTitle("Выбор справки для " + this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString());
                        if (table.ShowDialog() == DialogResult.OK)
                        {
                            // Column 7 of the result is the Справка2 column (InformBRegId), which
                            // becomes the row's FormB. It may be NULL when the waybill has no form
                            // B.
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecBRegId.Index].Value = table.GetValue(7);
                            // This is the same stock lookup as in tableActSpec_CellValueChanged,
                            // so the Good cell matches the chosen form 2. An empty choice sums all
                            // rests for the alcohol code.
                            string cmdText = "select coalesce(sum(quantity),0) from RestsTmp r where r.UtmId=" + Requisites.UtmId.ToString() + " and r.AlcCode=@AlcCode";
                            if (!string.IsNullOrEmpty(table.GetValue(7)))
                            {
                                cmdText = cmdText + " and r.F2RegId=@F2RegId";
                            }
                            this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecGood.Index].Value = DbFunc.GetObject(cmdText, new SqlParameter[] { new SqlParameter("@AlcCode", this.tableActSpec.Rows[e.RowIndex].Cells[this.colActSpecAlcCode.Index].Value?.ToString() + string.Empty), new SqlParameter("@F2RegId", table.GetValue(7) + string.Empty) }) ?? 0;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Deletes the selected act after confirmation, asking for a password in some cases, and
        /// then reloads the act list.
        /// </summary>
        private void btnDelAct_Click(object sender, EventArgs e)
        {
            if (this.tableActs.CurrentRow != null)
            {
                if (Messages.Question(this, Resources.QuestionDelDoc) == DialogResult.Yes)
                {
                    EnumStatusActCharge charge;
                    // If the status cell does not parse as EnumStatusActCharge, the method returns
                    // without a message.
                    if (!Enum.TryParse<EnumStatusActCharge>(this.tableActs.CurrentRow.Cells[this.colActStatus.Index].Value.ToString(), out charge))
                    {
                        return;
                    }
                    // A password is needed when the UTM setting DelWithPass is on, or when the
                    // status is anything other than NoAct, ActOperationReject or ActReject.
                    // Cancelling or a wrong password returns without a message.
                    if (Requisites.Utm.DelWithPass || (((charge != EnumStatusActCharge.NoAct) && (charge != EnumStatusActCharge.ActOperationReject)) && (charge != EnumStatusActCharge.ActReject)))
                    {
                        InputDialog dialog = new InputDialog("Введите пароль", true, null);
                        if (dialog.ShowDialog() == DialogResult.OK)
                        {
                            if (!dialog.GetPassword().Equals(Requisites.Pass))
                            {
                                return;
                            }
                        }
                        else
                        {
                            return;
                        }
                    }
                    int num = 0;
                    // Only a failed DelAct shows an error. The list is reloaded in every case,
                    // even when the Id did not parse.
                    if (int.TryParse(this.tableActs.CurrentRow.Cells[this.colActId.Index].Value.ToString(), out num) && !DbFunc.DelAct(num))
                    {
                        Messages.Error(this, Resources.ErrorDelDoc);
                    }
                    this.FillTableActs();
                }
            }
        }

        /// <summary>
        /// Fills the display columns of each new act-list row from its raw codes: status and type
        /// descriptions, the write-off or charge-on subtype, and excise flag and source document
        /// names. When UseColorTTN is set it also colours the Id cell by status.
        /// </summary>
        private void tableActs_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            EnumStatusActCharge charge;
            if (Enum.TryParse<EnumStatusActCharge>(this.tableActs.Rows[e.RowIndex].Cells[this.colActStatus.Index].Value.ToString(), out charge))
            {
                this.tableActs.Rows[e.RowIndex].Cells[this.colActStatusView.Index].Value = UtilEnums<EnumStatusActCharge>.GetDescription(charge.ToString());
            }
            EnumActCharge charge2;
            if (Enum.TryParse<EnumActCharge>(this.tableActs.Rows[e.RowIndex].Cells[this.colActType.Index].Value.ToString(), out charge2))
            {
                this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeView.Index].Value = UtilEnums<EnumActCharge>.GetDescription(charge2.ToString());
            }
            // The same TypeWriteOff cell is read as a TypeWriteOff1 value for Off acts and as a
            // TypeChargeOn value for On acts. Other act types leave the view cell unset.
            if (charge2 == EnumActCharge.Off)
            {
                int result = 0;
                if (int.TryParse(this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeWriteOff.Index].Value.ToString(), out result))
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeWriteOffView.Index].Value = (TypeWriteOff1) result;
                }
            }
            if (charge2 == EnumActCharge.On)
            {
                int num2 = 0;
                if (int.TryParse(this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeWriteOff.Index].Value.ToString(), out num2))
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeWriteOffView.Index].Value = (TypeChargeOn) num2;
                }
            }
            // For Off acts, a TypeAp of 0 shows the non-excise label. Any other value, including
            // one that fails to parse, shows the excise label. Non-Off acts get an empty string.
            if (charge2 == EnumActCharge.Off)
            {
                int num3 = 0;
                if (int.TryParse(this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeAp.Index].Value.ToString(), out num3) && (num3 == 0))
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeApView.Index].Value = "Неакцизный товар";
                }
                else
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeApView.Index].Value = "Акцизный товар";
                }
            }
            else
            {
                this.tableActs.Rows[e.RowIndex].Cells[this.colActTypeApView.Index].Value = string.Empty;
            }
            // The numeric ExtType is replaced in the same cell by a document name for 0, 1 and 3.
            // Other numbers stay as they are, and text that is not a number is left untouched.
            int num4 = 0;
            if (int.TryParse(this.tableActs.Rows[e.RowIndex].Cells[this.colActExtType.Index].Value?.ToString() + string.Empty, out num4))
            {
                switch (num4)
                {
                    case 0:
                        this.tableActs.Rows[e.RowIndex].Cells[this.colActExtType.Index].Value = "Приходная накладная";
                        break;

                    case 1:
                        this.tableActs.Rows[e.RowIndex].Cells[this.colActExtType.Index].Value = "Расходная накладная";
                        break;

                    case 3:
                        this.tableActs.Rows[e.RowIndex].Cells[this.colActExtType.Index].Value = "Кассовый документ";
                        break;
                }
            }
            // Colours by status: NoAct orange, sent or accepted light steel blue, operation
            // accepted green, rejected states OrangeRed. Other statuses keep the default colour.
            if (Requisites.UseColorTTN)
            {
                if (charge == EnumStatusActCharge.NoAct)
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActId.Index].Style.BackColor = Color.Orange;
                }
                else if ((charge == EnumStatusActCharge.ActSended) || (charge == EnumStatusActCharge.ActAccepted))
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActId.Index].Style.BackColor = Color.LightSteelBlue;
                }
                else if (charge == EnumStatusActCharge.ActOperationAccepted)
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActId.Index].Style.BackColor = Color.MediumSeaGreen;
                }
                else if ((charge == EnumStatusActCharge.ActReject) || (charge == EnumStatusActCharge.ActOperationReject))
                {
                    this.tableActs.Rows[e.RowIndex].Cells[this.colActId.Index].Style.BackColor = Color.OrangeRed;
                }
            }
        }
    }
}
