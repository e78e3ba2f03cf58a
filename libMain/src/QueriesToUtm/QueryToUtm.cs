using System;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using libMain.Database;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.Utils;
using talveRia.xsdV2;

namespace libMain.QueriesToUtm
{
    /// <summary>
    /// Sends documents and queries to EGAIS through UTM. The document is saved in Requisites.FOut, sent by
    /// POST {UtmAddress}opt/in/&lt;type&gt; (field xml_file), the UTM reply is saved in Requisites.FIn. Each send
    /// is written to Requests (type, value, result code, file, url and reply signature); the sent document
    /// gets status "sent" and TransportId = reply url.
    /// </summary>
    public static class QueryToUtm
    {
        #region Queries

        /// <summary>
        /// Alcohol product directory query (parameters КОД, ИНН...).
        /// </summary>
        public static ResultFunc QueryAP(Parameter[] parameters, string fsrarId)
        {
            return SendQuery(ItemChoiceType.QueryAP, parameters, fsrarId);
        }

        /// <summary>
        /// Organisation directory query (parameters ИНН, СИО).
        /// </summary>
        public static ResultFunc QueryClient(Parameter[] parameters, string fsrarId)
        {
            return SendQuery(ItemChoiceType.QueryClients_v2, parameters, fsrarId);
        }

        /// <summary>
        /// Register 1 rests query (warehouse).
        /// </summary>
        public static ResultFunc QueryRests(string fsrarId)
        {
            return SendQuery(ItemChoiceType.QueryRests_v2, null, fsrarId);
        }

        /// <summary>
        /// Register 2 rests query (shop floor).
        /// </summary>
        public static ResultFunc SendQueryRestsShop(string fsrarId)
        {
            return SendQuery(ItemChoiceType.RequestShopRests, null, fsrarId);
        }

        /// <summary>
        /// Current UTM unprocessed waybills query.
        /// </summary>
        public static ResultFunc SendQueryNoAnswerTTN()
        {
            return SendQuery(ItemChoiceType.QueryNATTN, new[] { new Parameter { Name = "КОД", Value = Requisites.FsrarId } }, Requisites.FsrarId);
        }

        /// <summary>
        /// Repeated waybill query by its registration number.
        /// </summary>
        public static ResultFunc QueryResendDoc(string wbRegId, string fsrarId)
        {
            return SendQuery(ItemChoiceType.QueryResendDoc, new[] { new Parameter { Name = "WBREGID", Value = wbRegId } }, fsrarId);
        }

        /// <summary>
        /// Query for register 3 marks held under form B.
        /// </summary>
        public static ResultFunc QueryRestBCode(string formBRegId, string fsrarId)
        {
            return SendQuery(ItemChoiceType.QueryRestBCode, new[] { new Parameter { Name = "ФОРМА2", Value = formBRegId } }, fsrarId);
        }

        /// <summary>
        /// Query for the movement history of form B.
        /// </summary>
        public static ResultFunc QueryHistFromB(string fsrarId, string formBRegId)
        {
            return SendQuery(ItemChoiceType.QueryFormBHistory, new[] { new Parameter { Name = "RFB", Value = formBRegId } }, fsrarId);
        }

        /// <summary>
        /// Alcohol code register movement history query for a month.
        /// </summary>
        public static ResultFunc QueryHistoryShop(string alcCode, string year, string month)
        {
            return SendQuery(ItemChoiceType.QueryHistoryRestShop, new[]
            {
                new Parameter { Name = "КОД", Value = alcCode },
                new Parameter { Name = "ГОД", Value = year },
                new Parameter { Name = "МЕСЯЦ", Value = month }
            }, Requisites.FsrarId);
        }

        /// <summary>
        /// Query for form A/B by its number: type - QueryFormA, QueryFormB or query_form_1 (QueryFormF2).
        /// </summary>
        public static ResultFunc QueryFormAB(ItemChoiceType type, string formRegId, string fsrarId)
        {
            object item = type == ItemChoiceType.QueryFormA || type == ItemChoiceType.QueryFormB
                ? new QueryFormAB { FormRegId = formRegId }
                : (object)new QueryFormF1F2 { FormRegId = formRegId };
            return Send(NewDocuments(fsrarId, item, type), formRegId, out _, out _);
        }

        /// <summary>
        /// Informs EGAIS of the waybill version in use (WayBill_v3, WayBill_v4).
        /// </summary>
        public static ResultFunc QueryInfoVersionTTN(string fsrarId, string version)
        {
            var info = new InfoVersionTTN { ClientId = fsrarId, WBTypeUsed = version };
            return Send(NewDocuments(fsrarId, info, ItemChoiceType.InfoVersionTTN), version, out _, out _);
        }

        /// <summary>
        /// Query to add a new product to the EGAIS directory.
        /// </summary>
        public static ResultFunc QueryNewProduct(RequestAddProducts product)
        {
            return Send(NewDocuments(product.ClientId, product, ItemChoiceType.RequestAddProducts), product.Content?.FullName, out _, out _);
        }

        #endregion

        #region Documents

        /// <summary>
        /// Waybill: "sent" status, TransportId, file, schema version.
        /// </summary>
        public static ResultFunc SendWayBill(Documents doc, int ttnId, int xsdVersion)
        {
            var res = Send(doc, ttnId.ToString(), out string file, out string url);
            if (!res.Result) return res;
            return Mark("update WayBill set Status=@status, TransportId=@url, fname=@fname, XsdVersion=@xsd, DateChangeState=getdate() where id=@id",
                file, url, ttnId, (int)EnumStatusTtn.TTNSended, new SqlParameter("@xsd", xsdVersion));
        }

        /// <summary>
        /// Waybill act (v1-4): WayBillAct record, waybill's act link, act status (accepted, rejected,
        /// discrepancy) and transfer to shop floor flag.
        /// </summary>
        public static ResultFunc SendWayBillAct(Documents doc, int ttnId, int xsdVersion, bool isCreateDocToShop)
        {
            string number, wbRegId, note;
            DateTime date;
            int accept;
            object changeOwnership = DBNull.Value;
            switch (doc.Document.Item)
            {
                case WayBillActType_v4 a:
                    number = a.Header.ACTNUMBER; date = a.Header.ActDate; wbRegId = a.Header.WBRegId; note = a.Header.Note; accept = (int)a.Header.IsAccept;
                    if (a.Transport != null) changeOwnership = (int)a.Transport.ChangeOwnership;
                    break;
                case WayBillActType_v3 a:
                    number = a.Header.ACTNUMBER; date = a.Header.ActDate; wbRegId = a.Header.WBRegId; note = a.Header.Note; accept = (int)a.Header.IsAccept;
                    break;
                case WayBillActType_v2 a:
                    number = a.Header.ACTNUMBER; date = a.Header.ActDate; wbRegId = a.Header.WBRegId; note = a.Header.Note; accept = (int)a.Header.IsAccept;
                    break;
                case WayBillActType a:
                    number = a.Header.ACTNUMBER; date = a.Header.ActDate; wbRegId = a.Header.WBRegId; note = a.Header.Note; accept = (int)a.Header.IsAccept;
                    break;
                default:
                    return new ResultFunc("Неизвестный тип акта к ТТН");
            }
            var res = Send(doc, wbRegId, out string file, out string url);
            if (!res.Result) return res;
            // IsAccepted is inverted: 0 - accepted, 1 - rejected or discrepancy.
            var actId = DbFunc.GetObject("insert into WayBillAct(ActNumber, ActDate, WBRegId, IsAccepted, Note, utmid, TransportId, fname, BaseId, SystemUser, HostName, ChangeOwnership)" +
                                         " values(@number, @date, @wbregid, @accepted, @note, @utmid, @url, @fname, @id, @user, @host, @owner); select @@IDENTITY",
                new[]
                {
                    new SqlParameter("@number", number), new SqlParameter("@date", date), new SqlParameter("@wbregid", (object)wbRegId ?? DBNull.Value),
                    new SqlParameter("@accepted", accept != 0), new SqlParameter("@note", (object)note ?? DBNull.Value), new SqlParameter("@utmid", Requisites.UtmId),
                    new SqlParameter("@url", url), new SqlParameter("@fname", file), new SqlParameter("@id", ttnId),
                    new SqlParameter("@user", Environment.UserDomainName + "\\" + Environment.UserName), new SqlParameter("@host", Environment.MachineName),
                    new SqlParameter("@owner", changeOwnership)
                });
            if (actId == null)
                return new ResultFunc("Акт отправлен, но не записан в базу. Ид ответа УТМ " + url);
            var statusAct = accept == 0 ? EnumStatusAct.ActAccepted : accept == 1 ? EnumStatusAct.ActReject : EnumStatusAct.ActBias;
            return Mark("update WayBill set ActId=@act, StatusAct=@status, IsToShop=@toshop, XsdVersion=coalesce(XsdVersion, @xsd) where id=@id",
                file, url, ttnId, (int)statusAct,
                new SqlParameter("@act", Convert.ToInt32(actId)), new SqlParameter("@toshop", isCreateDocToShop), new SqlParameter("@xsd", xsdVersion));
        }

        /// <summary>
        /// Confirms or rejects a discrepancy act to an outgoing waybill: ConfirmTicket record.
        /// </summary>
        public static ResultFunc SendConfirmAct(Documents doc)
        {
            var ticket = (ConfirmTicketType)doc.Document.Item;
            var res = Send(doc, ticket.Header.WBRegId, out string file, out string url);
            if (!res.Result) return res;
            return Mark("insert into ConfirmTicket(TicketDate, TicketNumber, WBRegId, IsConfirm, Note, utmid, TransportId, fname, BaseId)" +
                        " select @date, @number, @wbregid, @confirm, @note, @utmid, @url, @fname, BaseId from TTNInformBReg where WBRegId=@wbregid and utmid=@utmid",
                file, url, 0, 0,
                new SqlParameter("@date", ticket.Header.TicketDate),
                new SqlParameter("@number", (object)ticket.Header.TicketNumber ?? DBNull.Value), new SqlParameter("@wbregid", ticket.Header.WBRegId),
                new SqlParameter("@confirm", ticket.Header.IsConfirm == ConclusionType.Accept), new SqlParameter("@note", (object)ticket.Header.Note ?? DBNull.Value),
                new SqlParameter("@utmid", Requisites.UtmId));
        }

        /// <summary>
        /// Reply to a contractor's query to repeal an outgoing waybill: confirmation record (Type=1) in RequestRepealWB,
        /// Status: 1 accept, 0 reject.
        /// </summary>
        public static ResultFunc SendConfirmRepealWB(ConfirmRepealWB repeal)
        {
            var res = Send(NewDocuments(Requisites.FsrarId, repeal, ItemChoiceType.ConfirmRepealWB), repeal.Header.WBRegId, out string file, out string url);
            if (!res.Result) return res;
            return Mark("insert into RequestRepealWB(BaseId, RequestNumber, WBRegId, Note, RequestDate, Status, Type, TransportId, fname)" +
                        " select BaseId, @number, @wbregid, @note, @date, @status, 1, @url, @fname from TTNInformBReg where WBRegId=@wbregid and utmid=@utmid",
                file, url, 0, repeal.Header.IsConfirm == ConclusionType2.Accept ? 1 : 0,
                new SqlParameter("@number", repeal.Header.ConfirmNumber), new SqlParameter("@wbregid", repeal.Header.WBRegId),
                new SqlParameter("@note", (object)repeal.Header.Note ?? DBNull.Value), new SqlParameter("@date", repeal.Header.ConfirmDate),
                new SqlParameter("@utmid", Requisites.UtmId));
        }

        /// <summary>
        /// Query to repeal an incoming waybill's acceptance: query (Type=0) in RequestRepealWB with the former
        /// waybill status; the waybill gets «Запрос на отмену проведения».
        /// </summary>
        public static ResultFunc SendCancelTTNAccept(string wbRegId)
        {
            var now = DateTime.Now;
            var request = new RequestRepealWB
            {
                ClientId = Requisites.FsrarId,
                RequestNumber = now.ToString("ddMMyyyy_HHmmss"),
                RequestDate = new DateTime(now.Ticks - now.Ticks % TimeSpan.TicksPerSecond),
                WBRegId = wbRegId
            };
            var res = Send(NewDocuments(Requisites.FsrarId, request, ItemChoiceType.RequestRepealWB), wbRegId, out string file, out string url);
            if (!res.Result) return res;
            var wb = new SqlParameter("@wbregid", wbRegId);
            var utm = new SqlParameter("@utmid", Requisites.UtmId);
            res = Mark("insert into RequestRepealWB(BaseId, RequestNumber, WBRegId, RequestDate, Status, Type, TransportId, fname, OldTtnState)" +
                       " select w.id, @number, @wbregid, @date, @status, 0, @url, @fname, coalesce(w.Status, 0) from WayBill w inner join TTNInformBReg i on i.BaseId=w.id" +
                       " where i.WBRegId=@wbregid and i.utmid=@utmid",
                file, url, 0, (int)EnumStatusDocument.Sended,
                new SqlParameter("@number", request.RequestNumber), new SqlParameter("@date", request.RequestDate), wb, utm);
            if (!res.Result) return res;
            return Mark("update WayBill set Status=@status, DateChangeState=getdate() where id in (select BaseId from TTNInformBReg where WBRegId=@wbregid and utmid=@utmid)",
                file, url, 0, (int)EnumStatusTtn.TTNRepealWB, new SqlParameter("@wbregid", wbRegId), new SqlParameter("@utmid", Requisites.UtmId));
        }

        /// <summary>
        /// Transport waybill (route) to a waybill.
        /// </summary>
        public static ResultFunc SendRoute(Documents doc, int routeId)
        {
            return SendAndMark(doc, "update Route set Status=@status, TransportId=@url, FName=@fname where id=@id", routeId);
        }

        /// <summary>
        /// Cancels a transport waybill: the route gets status «Запрос на отмену», its TransportId stays.
        /// </summary>
        public static ResultFunc SendCancelRoute(Documents doc, string routeId)
        {
            var res = Send(doc, routeId, out string file, out string url);
            if (!res.Result) return res;
            return Mark("update Route set Status=@status where id=@id", file, url, int.Parse(routeId), (int)EnumStatusDocument.QueryCancel);
        }

        /// <summary>
        /// Putting on balance / write-off act (register 1).
        /// </summary>
        public static ResultFunc SendAct(Documents doc, int actId)
        {
            return SendAndMark(doc, "update ActChargeOn set status=@status, TransportId=@url, fname=@fname where id=@id", actId);
        }

        /// <summary>
        /// Putting on balance / write-off act (register 2).
        /// </summary>
        public static ResultFunc SendActShop(Documents doc, int actId)
        {
            return SendAndMark(doc, "update ActBalansShop set status=@status, TransportId=@url, fname=@fname where Id=@id", actId);
        }

        /// <summary>
        /// Act fixing / unfixing marks (register 3).
        /// </summary>
        public static ResultFunc SendActBarcode(Documents doc, int actId)
        {
            return SendAndMark(doc, "update ActBarcode set Status=@status, TransportId=@url, fname=@fname where Id=@id", actId);
        }

        /// <summary>
        /// Transfer to / from the shop floor.
        /// </summary>
        public static ResultFunc SendTransfer(Documents doc, int transferId)
        {
            return SendAndMark(doc, "update TransferToFromShop set Status=@status, TransportId=@url, FName=@fname where id=@id", transferId);
        }

        /// <summary>
        /// Mark information query (QueryBarcode).
        /// </summary>
        public static ResultFunc SendQueryQr(Documents doc, int queryId)
        {
            return SendAndMark(doc, "update QueryQrCode set Status=@status, TransportId=@url, FName=@fname where id=@id", queryId);
        }

        /// <summary>
        /// Production report
        /// </summary>
        public static ResultFunc SendRepProduced(Documents doc, int repId)
        {
            return SendAndMark(doc, "update RepProduced set Status=@status, TransportId=@url, FName=@fname where [Identity]=@id", repId);
        }

        /// <summary>
        /// Cheque v4: stores the UTM reply url and signature.
        /// </summary>
        public static ResultFunc SendCheckV4(Documents doc, string checkId)
        {
            var res = Send(doc, checkId, out string file, out string url);
            if (!res.Result) return res;
            return Mark("update Checks set url=@url, sign=@sign, FName=@fname where id=@id", file, url, int.Parse(checkId), 0,
                new SqlParameter("@sign", (object)((UtmReply)res.Obj).Sign_ReplyId ?? DBNull.Value));
        }

        /// <summary>
        /// Query to cancel an act of putting on balance (isChargeOn) or a write-off act by its registration number.
        /// </summary>
        public static ResultFunc SendCancelAct(string number, DateTime date, string regId, bool isChargeOn)
        {
            Documents doc = isChargeOn
                ? NewDocuments(Requisites.FsrarId, new RequestRepealACO { ClientId = Requisites.FsrarId, RequestNumber = number, RequestDate = date, ACORegId = regId }, ItemChoiceType.RequestRepealACO)
                : NewDocuments(Requisites.FsrarId, new RequestRepealAWO { ClientId = Requisites.FsrarId, RequestNumber = number, RequestDate = date, AWORegId = regId }, ItemChoiceType.RequestRepealAWO);
            return Send(doc, regId, out _, out _);
        }

        #endregion

        private static ResultFunc SendQuery(ItemChoiceType type, Parameter[] parameters, string fsrarId)
        {
            string value = parameters == null ? null : string.Join("; ", parameters.Select(p => p.Name + "=" + p.Value));
            return Send(NewDocuments(fsrarId, new QueryParameters { Parameters = parameters }, type), value, out _, out _);
        }

        private static Documents NewDocuments(string fsrarId, object item, ItemChoiceType type)
        {
            return new Documents
            {
                Owner = new SenderInfo { FSRAR_ID = fsrarId },
                Version = "1.0",
                Document = new DocBody { Item = item, ItemElementName = type }
            };
        }

        private static ResultFunc SendAndMark(Documents doc, string sql, int id)
        {
            var res = Send(doc, id.ToString(), out string file, out string url);
            return res.Result ? Mark(sql, file, url, id, (int)EnumStatusDocument.Sended) : res;
        }

        /// <summary>
        /// Records the send in the DB (params @status, @url, @fname, @id and own); Obj - UTM reply url.
        /// </summary>
        private static ResultFunc Mark(string sql, string file, string url, int id, int status, params SqlParameter[] more)
        {
            var parameters = new[]
            {
                new SqlParameter("@status", status), new SqlParameter("@url", url), new SqlParameter("@fname", file), new SqlParameter("@id", id)
            }.Concat(more).Where(p => sql.Contains(p.ParameterName)).ToArray();
            if (DbFunc.ExecuteNonQuery(sql, parameters) == (int)EnumExecGetObject.ERROR)
                return new ResultFunc("Документ отправлен, но отметка об отправке не записана в базу. Ид ответа УТМ " + url);
            return new ResultFunc((object)url);
        }

        /// <summary>
        /// Saves the document in FOut, sends it to UTM, logs the query in Requests. Error - UTM error text
        /// (reply &lt;error&gt;) or transfer error; success: Obj - UTM reply, file - document file, url - its UTM id.
        /// </summary>
        private static ResultFunc Send(Documents doc, string value, out string file, out string url)
        {
            file = url = null;
            string element = ElementName(doc.Document.ItemElementName);
            // The UTM path is the document element name, except for form B history.
            string docType = element == "QueryFormBHistory" ? "QueryHistoryFormB" : element;
            string name = docType + DateTime.Now.ToString("_ddMMyyyy_HHmmss_fff");
            string fileName = name + ".xml";
            for (int i = 1; File.Exists(Requisites.FOut + fileName); i++)
                fileName = name + "_" + i + ".xml";
            file = Requisites.FOut + fileName;
            string replyFile = Requisites.FIn + "Reply_" + fileName;
            try
            {
                UtilsMore.CheckPath(file);
                using (var writer = new StreamWriter(file, false, new UTF8Encoding(false)))
                {
                    new XmlSerializer(typeof(Documents)).Serialize(writer, doc);
                }
            }
            catch (Exception e)
            {
                Log.Add("Ошибка формирования документа " + file, e.Message);
                return new ResultFunc("Ошибка формирования документа " + element + ": " + e.Message);
            }

            int queryId = DbFunc.NewRequestClient(element, value);
            string address = Requisites.UtmAddress + "opt/in/" + docType;
            ResultFunc res = Requisites.UseCurl
                ? UtilCurl.CurlRun(" -F \"xml_file=@" + file + "\" " + address, replyFile)
                : UtilCurl.PutFile(address, file, replyFile);
            UtmReply reply = null;
            if (res.Result)
            {
                reply = ParseXml<bool>.GetReturnQueryClient(replyFile);
                if (string.IsNullOrEmpty(reply.Url))
                    res = new ResultFunc(reply.Sign_ReplyId);
            }
            DbFunc.UpdateResultCode(res.Result ? 0 : 1, queryId, file);
            if (!res.Result)
            {
                Log.Add("Ошибка отправки " + file + " в УТМ " + address, res.Mess);
                return res;
            }
            DbFunc.UpdateUrlSign(reply, queryId);
            url = reply.Url;
            return new ResultFunc((object)reply);
        }

        private static string ElementName(ItemChoiceType type)
        {
            var attr = (XmlEnumAttribute)Attribute.GetCustomAttribute(typeof(ItemChoiceType).GetField(type.ToString()), typeof(XmlEnumAttribute));
            return attr != null ? attr.Name : type.ToString();
        }
    }
}
