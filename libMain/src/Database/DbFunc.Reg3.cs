using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using talveRia.Enums;
using talveRia.MoreClass;
using talveRia.xsdV2;

namespace libMain.Database
{
    /// <summary>
    /// Register 3 (marks): acts fixing and unfixing marks (ActBarcode); connecting kegs to equipment
    /// for Chestny ZNAK (ConnectTap).
    /// </summary>
    public static partial class DbFunc
    {
        #region Fixing / unfixing acts

        /// <summary>
        /// New fixing act (type - EnumActBarcode) with status "not sent"; without a number, its Id is the number
        /// </summary>
        public static DocIdNumberType CreateNewActBarcode(DateTime date, string note, int type, string number)
        {
            var id = GetObject("insert into ActBarcode(ActDate, Number, Note, Status, Type, utmid) values(@date, @number, @note, @status, @type, @utmId); select @@IDENTITY",
                new[] { Param("@date", date), Param("@number", number ?? string.Empty), Param("@note", note), Param("@status", (int)EnumStatusActCharge.NoAct),
                        Param("@type", type), Param("@utmId", Requisites.UtmId) });
            if (id == null) return null;
            var act = new DocIdNumberType { Id = Convert.ToInt32(id), Number = number, Type = type, Status = (int)EnumStatusActCharge.NoAct };
            if (string.IsNullOrEmpty(number))
            {
                act.Number = act.Id.ToString();
                if (ExecuteNonQuery("update ActBarcode set Number=@number where Id=@id", Param("@number", act.Number), Param("@id", act.Id)) == -2) return null;
            }
            return act;
        }

        /// <summary>
        /// Act header (date, number, note); only for an unsent act
        /// </summary>
        public static ResultFunc SaveActBarcode(ActFixBarCode act, int id)
        {
            if (string.IsNullOrEmpty(act.Header.Number)) return new ResultFunc("Не заполнен номер документа");
            int n = ExecuteNonQuery("update ActBarcode set ActDate=@date, Number=@number, Note=@note where Id=@id and Status=@status",
                Param("@date", act.Header.ActDate), Param("@number", act.Header.Number), Param("@note", act.Header.Note), Param("@id", id),
                Param("@status", (int)EnumStatusActCharge.NoAct));
            if (n == -2) return new ResultFunc("Ошибка выполнения запроса");
            return n == 0 ? new ResultFunc("Документ запрещён для редактирования") : new ResultFunc();
        }

        /// <summary>
        /// Deletes an act; cascades to positions and marks
        /// </summary>
        public static bool DelActBarcode(int id)
        {
            return ExecuteNonQuery("delete from ActBarcode where Id=@id", Param("@id", id)) > 0;
        }

        /// <summary>
        /// Act copy (positions and marks) with today's date, a new number and status "not sent"; null on error
        /// </summary>
        public static DocIdNumberType CopyActR3(int id)
        {
            var rows = GetObjects("select Note, Type from ActBarcode where Id=@id", new[] { Param("@id", id) });
            if (rows == null || rows.Length == 0) return null;
            var act = CreateNewActBarcode(DateTime.Now, rows[0][0] as string, Convert.ToInt32(rows[0][1]), null);
            if (act == null) return null;
            if (ExecuteNonQuery("insert into ActBarcodeSpec(BaseId, [Identity], AlcCode, Inform2RegId) select @newId, [Identity], AlcCode, Inform2RegId from ActBarcodeSpec where BaseId=@id",
                    Param("@newId", act.Id), Param("@id", id)) == -2 ||
                ExecuteNonQuery("insert into ActBarcodeMark(BaseId, PosId, MarkCode) select @newId, PosId, MarkCode from ActBarcodeMark where BaseId=@id",
                    Param("@newId", act.Id), Param("@id", id)) == -2)
            {
                DelActBarcode(act.Id);
                return null;
            }
            return act;
        }

        /// <summary>
        /// Act fixing marks on register 3 (ActFixBarCode), for sending
        /// </summary>
        public static ResultFunc GetActFixBarcode(int id)
        {
            var err = ActBarcodeRead(id, EnumActBarcode.On, out var h, out var positions);
            if (err != null) return new ResultFunc(err);
            return new ResultFunc((object)new ActFixBarCode
            {
                Identity = id.ToString(),
                Header = new ActFixBarCodeHeader { Number = h[0].ToString(), ActDate = (DateTime)h[1], Note = h[2] as string },
                Content = positions.Select(p => new ActFixBarCodePositionType { Identity = (string)p[0], Inform2RegId = (string)p[1], MarkInfo = (string[])p[2] }).ToArray()
            });
        }

        /// <summary>
        /// Act unfixing marks on register 3 (ActUnFixBarCode), for sending
        /// </summary>
        public static ResultFunc GetActUnFixBarcode(int id)
        {
            var err = ActBarcodeRead(id, EnumActBarcode.Off, out var h, out var positions);
            if (err != null) return new ResultFunc(err);
            return new ResultFunc((object)new ActUnFixBarCode
            {
                Identity = id.ToString(),
                Header = new ActUnFixBarCodeHeader { Number = h[0].ToString(), ActDate = (DateTime)h[1], Note = h[2] as string },
                Content = positions.Select(p => new ActUnFixBarCodePositionType { Identity = (string)p[0], Inform2RegId = (string)p[1], MarkInfo = (string[])p[2] }).ToArray()
            });
        }

        /// <summary>
        /// Header (number, date, note) and positions with marks (position Id, form B, marks) of such an act;
        /// positions without marks are not sent. Error text or null.
        /// </summary>
        private static string ActBarcodeRead(int id, EnumActBarcode type, out object[] header, out List<object[]> positions)
        {
            positions = new List<object[]>();
            var rows = GetObjects("select Number, ActDate, Note from ActBarcode where Id=@id and Type=@type", new[] { Param("@id", id), Param("@type", (int)type) });
            header = rows != null && rows.Length > 0 ? rows[0] : null;
            if (header == null) return (type == EnumActBarcode.On ? "Акт фиксации" : "Акт отмены фиксации") + " не найден, Ид " + id;
            var spec = GetObjects("select [Identity], Inform2RegId from ActBarcodeSpec where BaseId=@id order by [Identity]", new[] { Param("@id", id) });
            var marks = GetObjects("select PosId, MarkCode from ActBarcodeMark where BaseId=@id", new[] { Param("@id", id) });
            if (spec == null || marks == null) return "Ошибка чтения спецификации акта";
            foreach (var s in spec)
            {
                var codes = marks.Where(m => Convert.ToInt32(m[0]) == Convert.ToInt32(s[0])).Select(m => m[1].ToString()).ToArray();
                if (codes.Length == 0) continue;
                if (string.IsNullOrEmpty(s[1] as string)) return "Не заполнена справка 2 (РФУ2) в позиции " + s[0];
                positions.Add(new object[] { s[0].ToString(), s[1].ToString(), codes });
            }
            return null;
        }

        #endregion

        #region Connecting kegs to equipment

        /// <summary>
        /// New keg connection document with status "editing" for the current UTM; document Id or -1
        /// </summary>
        public static int SaveConnectTap(DateTime date, string comment, string kpp, string fiasId)
        {
            var id = GetObject("insert into ConnectTap(DocDate, Kpp, FiasId, Status, OrgId, Comment) values(@date, @kpp, @fiasId, @status, @orgId, @comment); select @@IDENTITY",
                new[] { Param("@date", date), Param("@kpp", kpp), Param("@fiasId", fiasId), Param("@status", (int)EnumStatusCrptDoc.EDIT),
                        Param("@orgId", Requisites.UtmId), Param("@comment", comment) });
            return id == null ? -1 : Convert.ToInt32(id);
        }

        #endregion
    }
}
