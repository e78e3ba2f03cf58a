/*
 * Brings the SQL Server schema from the version stored in the Params row 'BaseVersion' up to
 * VersionBase by running a fixed chain of DDL and data-migration statements through DbFunc. Update
 * reads the stored version and enters the switch at the case carrying that number. Each case ends
 * with goto to the next case, so every step from the stored version to the last case runs in
 * order. Most statements stop the whole run with false when DbFunc.ExecuteNonQuery returns -2,
 * while a few let failure pass. The stored version is rewritten only after the chain finishes, so
 * a failed run starts again from the same version on the next call.
 */
using System;
using System.Windows.Forms;
using talveRia;
using libMain.Database;
using talveRia.Utils;
using System.Data.SqlClient;

namespace EGAIS.Utils
{
    /// <summary>
    /// Обновление базы
    /// </summary>
    public static partial class Updater
    {
        /// <summary>
        /// Обновить базу до последней версии выполняя построчный скрипт
        /// </summary>
        /// <returns>Флаг успешности выполнения</returns>
        public static bool Update()
        {
            // s is reused for every statement. Each step assigns a fresh text before calling
            // DbFunc, so nothing carries over from one step to the next. The exceptions are steps
            // that build one statement in two parts with += after resetting s to an empty string.
            string s;

            // GetBaseVersion returns the stored version as an object. A null result is treated as
            // "the Params table has no 'BaseVersion' row yet", and the else branch below creates
            // that row with the value 0.
            object o = DbFunc.GetBaseVersion();
            // 0 is the fallback when the row is missing or its text does not parse. No case in the
            // switch carries 0, and the lowest case is 48, so such a base runs no step at all and
            // is only stamped with VersionBase at the end. The same holds for any stored version
            // below 48, for example 30.
            int BaseVersion = 0;
            if (o != null)
            {
                try
                {
                    // The stored value goes through ToString and then int.Parse: "57" gives 57.
                    // Text such as "57a", or an empty value, throws and lands in the catch, which
                    // leaves BaseVersion at 0.
                    BaseVersion = int.Parse(o.ToString());
                    Log.Add("Текущая версия базы " + BaseVersion.ToString());
                }
                catch (System.Exception e)
                {
                    // The bad value is only written to the log. The method carries on with
                    // BaseVersion 0, so no step runs, and the closing block overwrites the bad
                    // text with VersionBase whenever VersionBase is above 0.
                    Log.Add("Некорректная версия базы " + o, e.Message);
                }
            }
            else
            {
                // The row has to exist because the closing UPDATE changes an existing
                // PARAM='BaseVersion' row and does not create one; without this insert the final
                // version would never be stored. The inserted value 0 matches the BaseVersion
                // fallback.
                s = "insert into Params(PARAM, VALUE) values ('BaseVersion', 0)";
                // Every call in this method follows the same convention. A return of -2 from
                // DbFunc.ExecuteNonQuery counts as failure, and Update returns false at once. The
                // stored version is left untouched, so the next call re-enters the chain at the
                // same case and runs again the statements of this attempt that already succeeded.
                if (DbFunc.ExecuteNonQuery(s, null) == -2)
                    return false;
            }

            // The stored version selects the first case, and each case ends with goto case to the
            // next number, so a base at version N runs every step from N through 226 in order.
            // Example: a stored 224 runs cases 224, 225 and 226, reaches break, and is then
            // stamped with VersionBase. No step inside the chain is skipped. A new step therefore
            // goes at the end under its own number, and the case that is last now must goto it
            // instead of breaking.
            switch (BaseVersion)
            {
                // The oldest version this chain handles. The step creates HistFormB, which case 56
                // drops again, so a base that enters here finishes without that table.
                case 48:
                    s = "CREATE TABLE [HistFormB](" +
                             "[InformBRegId] [nvarchar](50) NOT NULL," +
                             "[HistFormBDate] [datetime] NOT NULL," +
                             "[DocType] [nvarchar](50) NOT NULL," +
                             "[DocId] [nvarchar](50) NOT NULL," +
                             "[Operation] [nvarchar](50) NOT NULL," +
                             "[Quantity] [float] NOT NULL," +
                             "[OperDate] [datetime] NOT NULL," +
                             "TransportId nvarchar(40),fname nvarchar(255))";
                    // CREATE TABLE fails when the table is already there, for instance after an
                    // earlier partial run. That failure returns -2 here and stops the update
                    // inside this case.
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // C# does not let control fall from one non-empty case section into the next,
                    // so goto case is what continues the chain. Every case below ends the same way
                    // until the final break.
                    goto case 49;
                case 49:
                    // DenyDelete is added as a nullable bit without a default, so existing
                    // ReplyRests rows hold NULL in it.
                    s = "ALTER TABLE ReplyRests add [DenyDelete] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // IncomingDate defaults to getdate(), so an insert that omits it records the
                    // time of the insert. Later steps extend this table: case 68 adds result, case
                    // 108 adds error and case 179 adds HostName.
                    s = "CREATE TABLE [LogIncoming]([IncomingDate] [datetime] NOT NULL default(getdate()),DocType nvarchar(40) not null,utmid [smallint] not null,TransportId nvarchar(40),fname nvarchar(255) not null)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 50;
                case 50:
                    // ARegId is added nullable, so existing ActWriteOffSpec rows keep NULL in it.
                    // Case 216 later copies this column into ActChargeSpec.FormA.
                    s = "ALTER TABLE ActWriteOffSpec add [ARegId] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Adding a NOT NULL column to a table that already has rows needs a default.
                    // With default(0), every existing Utms row receives 0. No name is given, so
                    // the default constraint gets a name generated by SQL Server.
                    s = "ALTER TABLE Utms add [TimeOutActAccept] [smallint] not null default(0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 51;
                case 51:
                    // Widens HistFormB.Operation to 255 characters. HistoryFormBSpec.Operation,
                    // created in case 56 when this table is replaced, uses the same width.
                    s = "ALTER TABLE HistFormB alter column Operation [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 52;
                case 52:
                    // fname is added nullable, so existing ActChargeOn rows keep NULL in it.
                    s = "ALTER TABLE ActChargeOn add [fname] [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 53;
                case 53:
                    // The statement is built in two parts: an IF EXISTS test on sys.columns and
                    // the ALTER it guards. The column is dropped only while ActChargeSpec still
                    // has ClientRegIdProducer, so the step also passes on a base without it and
                    // when it is rerun.
                    s = "";
                    s += "if exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[dbo].[ActChargeSpec]')" +
                        "AND name = N'ClientRegIdProducer') ";
                    s += "ALTER TABLE ActChargeSpec drop column [ClientRegIdProducer]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 54;
                case 54:
                    // Number is added nullable, and the next statement fills it from [identity],
                    // so every existing ActChargeOn row gets its own value as its number. The
                    // order matters: the UPDATE names Number and would fail before the column
                    // exists. Case 215 later drops [Identity] itself.
                    s = "ALTER TABLE ActChargeOn add [Number] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update ActChargeOn set Number=[identity]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 55;
                case 55:
                    // Widens Params.Value to 255 characters. In case 95 this column supplies the
                    // text of the 'ExternalDb' row, which moves into Utms.ExtConnStr.
                    s = "ALTER TABLE [Params] alter column Value [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 56;
                case 56:
                    s = "";
                    // History moves from the flat HistFormB into a header table HistoryFormB, with
                    // an IDENTITY Id and one row per received history, and a detail table
                    // HistoryFormBSpec linked back through BaseId.
                    s += "IF NOT EXISTS (SELECT * FROM sys.objects " +
                            "WHERE object_id = OBJECT_ID(N'[dbo].[HistoryFormBSpec]') AND type in (N'U')) ";
                    s += "CREATE TABLE [HistoryFormB](" +
                             "[Id] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                             "[InformBRegId] [nvarchar](50) NOT NULL," +
                             "[HistFormBDate] [datetime] NOT NULL," +
                             "TransportId nvarchar(40),fname nvarchar(255),utmId int not null)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "";
                    s += "IF NOT EXISTS (SELECT * FROM sys.objects " +
                            "WHERE object_id = OBJECT_ID(N'[dbo].[HistoryFormBSpec]') AND type in (N'U')) ";
                    // The IF NOT EXISTS test on HistoryFormBSpec means a rerun of this step does
                    // not try to create the detail table a second time.
                    s += "CREATE TABLE [HistoryFormBSpec](" +
                             "[BaseId] [int] NOT NULL," +
                             "[DocType] [nvarchar](50) NOT NULL," +
                             "[DocId] [nvarchar](50) NOT NULL," +
                             "[Operation] [nvarchar](255) NOT NULL," +
                             "[Quantity] [float] NOT NULL," +
                             "[OperDate] [datetime] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // HistFormB is dropped without its rows being copied into the new tables, so
                    // history stored there does not survive this step.
                    s = "drop table HistFormB";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // AlcProducers is dropped with no existence test. On a base without that table
                    // the DROP returns -2 and the update stops in this case.
                    s = "drop table AlcProducers";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 57;
                case 57:
                    // Id is a plain primary key without IDENTITY. Every later insert into ExtQuery
                    // therefore supplies its id explicitly, 1 to 21 in the steps below, and an
                    // insert whose id is already present fails on the key.
                    s = "CREATE TABLE [ExtQuery]([Id] [int] NOT NULL PRIMARY KEY,[Query] [nvarchar](500) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 58;
                case 58:
                    // IF NOT EXISTS leaves an ApLinks table that is already present as it is. The
                    // clustered key on (AlcCode, Article) allows one link per pair; case 115
                    // rebuilds this key after widening its columns.
                    s = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[ApLinks]') AND type in (N'U')) " +
                        "CREATE TABLE [dbo].[ApLinks](" +
	                "[AlcCode] [nvarchar](64) NOT NULL," +
	                "[Article] [nvarchar](30) NOT NULL," +
	                "[Koef] [float] NOT NULL," +
	                "[GoodName] [nvarchar](100) NOT NULL," +
                    "CONSTRAINT [PK_ApLinks] PRIMARY KEY CLUSTERED" +
                    " ([AlcCode] ASC, [Article] ASC)" +
                    " WITH (PAD_INDEX  = OFF, STATISTICS_NORECOMPUTE  = OFF, IGNORE_DUP_KEY = OFF, ALLOW_ROW_LOCKS  = ON, ALLOW_PAGE_LOCKS  = ON) ON [PRIMARY]" +
                    ") ON [PRIMARY]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 59;
                case 59:
                    // RepProduced uses a column named [Identity] as its IDENTITY primary key. Its
                    // child tables, the foreign keys added in case 78 and the mark table of case
                    // 194 all reference that column, because the table has no id column.
                    s = "CREATE TABLE [RepProduced](" +
                             "[Identity] [int] IDENTITY(1,1) NOT NULL PRIMARY KEY," +
                             "[Date] [datetime] NOT NULL," +
                             "[Number] [nvarchar](50) NOT NULL," +
                             "[Note] [nvarchar](200)," +
                             "[ProducedDate] [datetime] NOT NULL," +
                             "[Producer] [nvarchar](50)  NOT NULL," +
                             "[Type] [smallint] NOT NULL," +
                             "[TransportId] [nvarchar](40) NULL," +
                             "[FName] [nvarchar](255) NULL," +
                             "[UtmId] [smallint] NOT NULL," +
                             "[Status] [smallint] NOT NULL" +
                             ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The child tables of RepProduced point to a report through BaseId =
                    // RepProduced.[Identity] and number their own lines with a separate [Identity]
                    // column.
                    s = "CREATE TABLE [RepProducedResource](" +
                             "[BaseId] [int] NOT NULL," +
                             "[AlcVolume] [money]," +
                             "[ProductCode] [nvarchar](64) NOT NULL," +
                             "[Quantity] [money] NOT NULL," +
                             "[Identity] [smallint] NOT NULL" +
                             ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The key is added as its own statement after the CREATE. The pair (BaseId,
                    // Identity) keeps each line number unique within one report.
                    s = "ALTER TABLE [RepProducedResource]" +
                        "ADD CONSTRAINT [PK_RepProducedResource] PRIMARY KEY ([BaseId],[Identity])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [RepProducedSpec](" +
                             "[BaseId] [int] NOT NULL," +
                             "[Identity] [smallint] NOT NULL," +
                             "[Comment1] [nvarchar](200)," +
                             "[Comment2] [nvarchar](200)," +
                             "[Comment3] [nvarchar](200)," +
                             "[Party] [nvarchar](50) NOT NULL," +
                             "[Product] [nvarchar](64) NOT NULL," +
                             "[Quantity] [money] NOT NULL" +
                             ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedSpec]" +
                        "ADD CONSTRAINT [PK_RepProducedSpec] PRIMARY KEY ([BaseId],[Identity])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 60;
                case 60:
                    // RepProducedResource is dropped together with its rows and recreated with the
                    // key on (BaseId, ProductCode), which allows one resource line per product per
                    // report. Nothing is copied across. Case 65 replaces the table once more, with
                    // the key back on (BaseId, Identity).
                    s = "drop table RepProducedResource";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [RepProducedResource](" +
                             "[BaseId] [int] NOT NULL," +
                             "[AlcVolume] [money]," +
                             "[ProductCode] [nvarchar](64) NOT NULL," +
                             "[Quantity] [money] NOT NULL" +
                             ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedResource]" +
                        "ADD CONSTRAINT [PK_RepProducedResource] PRIMARY KEY ([BaseId],[ProductCode])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 61;
                case 61:
                    // Each new NOT NULL column gets a named default, so existing ApLinks rows
                    // receive 0 in IsMain, Capacity and AlcVolume. Because the defaults have fixed
                    // names, later statements can refer to them by name.
                    s = "ALTER TABLE ApLinks add [IsMain] [bit] NOT NULL CONSTRAINT DF_ApLinks_IsMain DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [Capacity] [money] NOT NULL CONSTRAINT DF_ApLinks_Capacity DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [AlcVolume] [money] NOT NULL CONSTRAINT DF_ApLinks_AlcVolume DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Attaches a default of 1 to the existing Koef column. A default only affects
                    // later inserts that leave Koef out, and existing rows keep their values. Case
                    // 144 sets the remaining NULLs to 1 before it makes Koef NOT NULL.
                    s = "ALTER TABLE ApLinks ADD CONSTRAINT [DF_APLinks_Koef] DEFAULT ((1)) FOR [Koef]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The remaining ApLinks columns added in this case are nullable without
                    // defaults, so they start as NULL for existing links.
                    s = "ALTER TABLE ApLinks add [ProductVCode] [nvarchar](10)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [Country] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [ManufImpName] [nvarchar](500)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [ManufImpINN] [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ApLinks add [ManufImpKPP] [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 62;
                case 62:
                    // BaseID links a ticket to the document it answers. It starts nullable and
                    // empty. Case 78 fills it per DocType, deletes the tickets it cannot place and
                    // then makes the column NOT NULL.
                    s = "Alter table Tickets add BaseID int null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Indexes tickets by (Doctype, BaseID) so the tickets of one document can be
                    // looked up. Case 78 has to drop this index and create it again around its NOT
                    // NULL change to BaseId.
                    s = "CREATE INDEX [IX_Tickets_Doc] ON [Tickets] (Doctype ASC, BaseID asc)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // DocId is added to WayBillAct as a nullable int, so existing acts hold NULL
                    // in it.
                    s = "Alter Table WayBillAct ADD [DocId] int NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Guarded creation of a country directory keyed by Code3D. The whole statement
                    // is skipped when Countries already exists, so existing country rows stay as
                    // they are.
                    s = "IF NOT EXISTS (SELECT * FROM sys.objects WHERE object_id = OBJECT_ID(N'[dbo].[Countries]') AND type in (N'U')) " +
                        "CREATE TABLE [Countries](" +
	                    "[FullName] [nvarchar](200) NOT NULL," +
	                    "[Shortname] [nvarchar](100) NULL," +
	                    "[Code2l] [nchar](2) NOT NULL," +
	                    "[Code3L] [nchar](3) NOT NULL," +
	                    "[Code3D] [nvarchar](3) NOT NULL," +
                        "CONSTRAINT [PK_Countries] PRIMARY KEY" +
                        "([Code3D] ))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 63;
                case 63:
                    // The same guarded drop as in case 53. On a base that already went through
                    // case 53 the IF EXISTS test is false and nothing happens.
                    s = "if exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[dbo].[ActChargeSpec]')" +
                        "AND name = N'ClientRegIdProducer') alter table ActChargeSpec DROP COLUMN ClientRegIdProducer";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Widens Clients.State to nvarchar(50).
                    s = "ALTER TABLE Clients alter column State [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    
                    // Clients is moving to a new surrogate key, and a table can carry only one
                    // primary key, so the old key must go before PK_Clients is added. Each of the
                    // two constraint names is dropped only if sysobjects has it, so either name,
                    // or neither, lets the step continue.
                    s = "if exists (select * from sysobjects where name=N'PK__Clients__0000000000000262') " +
                            "ALTER TABLE [Clients] DROP CONSTRAINT [PK__Clients__0000000000000262]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "if exists (select * from sysobjects where name=N'PK__Clients') " +
                            "ALTER TABLE [Clients] DROP CONSTRAINT [PK__Clients]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Adding an IDENTITY column to a table that already has rows numbers those
                    // rows, so every client has an ID before the primary key is placed on it.
                    s = "Alter table Clients ADD ID int not null identity (1,1)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The new key is placed on ID only once the old primary key is gone.
                    s = "Alter table Clients ADD CONSTRAINT [PK_Clients] PRIMARY KEY ([ID])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // With the key moved to ID, this unique index keeps ClientRegId from
                    // repeating. If two clients already share a ClientRegId, the CREATE fails and
                    // the update stops here.
                    s = "CREATE UNIQUE INDEX [IX_Clients_ClientRegId] ON [Clients] ([ClientRegId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;                    
                    // Each address row belongs to one client through BaseId, which refers to the
                    // new Clients.ID. Country is required here, and the free-text description is
                    // required as well.
                    s = "CREATE TABLE [ClientAddress](" +
                            "[BaseId] [int] NOT NULL,"+
                            "[Country] [nvarchar](3) NOT NULL,"+
                            "[Index] [nvarchar](50),"+
                            "[RegionCode] [nvarchar](2),"+
                            "[area] [nvarchar](50),"+
                            "[city] [nvarchar](50),"+
                            "[place] [nvarchar](50),"+
                            "[street] [nvarchar](50),"+
                            "[house] [nvarchar](50),"+
                            "[building] [nvarchar](50),"+
                            "[liter] [nvarchar](50),"+
                        "[description] [nvarchar](2000) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // ON DELETE CASCADE removes a client's addresses together with the client, and
                    // ON UPDATE CASCADE follows any change of Clients.ID. The next statement
                    // indexes BaseId because SQL Server does not create an index for a foreign key
                    // by itself.
                    s = "ALTER TABLE [ClientAddress] ADD CONSTRAINT [IX_ClientAddress_BaseId] FOREIGN KEY([BaseId]) REFERENCES [Clients] ([ID]) ON DELETE CASCADE	ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE NONCLUSTERED INDEX [IX_ClientAddress_BaseID] ON [ClientAddress]([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 64;
                case 64:
                    // type starts nullable. Case 65 fills it for every client and then makes it
                    // NOT NULL.
                    s = "Alter table Clients ADD type smallint";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "Alter table Clients ADD license [nvarchar](500)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 65;
                case 65:
                    // UnitType on Ap is nullable, so existing rows hold NULL in it.
                    s = "Alter table Ap ADD UnitType [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "Alter table Clients ADD TSNUM [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Form1 takes over the FormAB rows that had IsA=1. Id is an IDENTITY key, so
                    // each copied row gets a new number instead of its FormAB id.
                    s = "CREATE TABLE [Form1](" +
                            "[Id] [int] IDENTITY(1,1) NOT NULL," +
                            "[InformRegId] [nvarchar](50) NOT NULL," +
                            "[DocNumber] [nvarchar](50) NOT NULL," +
                            "[Client] [nvarchar](50) NOT NULL," +
                            "[AlcCode] [nvarchar](64) NOT NULL," +
                            "[DocDate] [datetime] NOT NULL," +
                            "[BottlingDate] [datetime]," +
                            "[Quantity] [float] NOT NULL," +
                            "[EGAISDate] [datetime]," +
                            "[EGAISNumber] [nvarchar](50)," +
                            "[RealBottlingDate] [datetime]," +
                            "[GTD] [nvarchar](50)," +
                            "[DateEntry] [datetime]," +
                            "MarkType [nvarchar](50)," +
                            "CONSTRAINT [PK__Form1] PRIMARY KEY ([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The unique index is created before the copy. If the FormAB rows being moved
                    // repeat an InformRegId, the INSERT fails and the update stops with nothing
                    // yet deleted from FormAB.
                    s = "CREATE UNIQUE INDEX [IX_Form1_InformRegId] ON [Form1] ([InformRegId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Column mapping: TTNNumber → DocNumber, ClientIdShipper → Client, TTNDate →
                    // DocDate. A NULL EGAISDate is replaced by the current date and a NULL
                    // EGAISNumber by an empty string. MarkType is not copied and stays NULL.
                    s = "insert into Form1([InformRegId],[DocNumber],[Client],[AlcCode],[DocDate],[BottlingDate],[Quantity],[EGAISDate],[EGAISNumber],[RealBottlingDate],[GTD],[DateEntry])" +
                        "select InformRegId, TTNNumber, ClientIdShipper, AlcCode, TTNDate, BottlingDate, Quantity, coalesce(EGAISDate, getdate()), coalesce(EGAISNumber, ''), RealBottlingDate, GTD, DateEntry from FormAB where IsA=1";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Deleting only after the copy has succeeded keeps the data. With the two
                    // statements swapped, the IsA=1 rows would be lost.
                    s = "delete from FormAB where IsA=1";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // These four columns now live only in Form1, so they are dropped from FormAB
                    // once its IsA=1 rows have moved out.
                    s = "alter table FormAB DROP COLUMN GTD";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table FormAB DROP COLUMN DateEntry";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table FormAB DROP COLUMN EGAISDate";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table FormAB DROP COLUMN EGAISNumber";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // MarkInfo.DocType is remapped while IsA still exists, because the mapping
                    // depends on IsA and IsA is dropped a few statements later. Trace: DocType 0
                    // with IsA 0 becomes 4, DocType 0 with IsA 1 becomes 8, then DocType 1 becomes
                    // 9. The new values 4 and 8 are not 1, so the third update cannot touch rows
                    // changed by the first two.
                    s = "update MarkInfo set DocType=4 where DocType=0 and IsA=0";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update MarkInfo set DocType=8 where DocType=0 and IsA=1";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update MarkInfo set DocType=9 where DocType=1";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // A column with a bound default cannot be dropped, and the default on IsA may
                    // carry a generated name. The batch looks that name up through
                    // syscolumns.cdefault, builds an ALTER … DROP CONSTRAINT text and runs it with
                    // exec. If IsA has no default, @sql stays NULL, the test NULL > '' is not
                    // true, and nothing is executed.
                    s = "declare @sql nvarchar(500)\n" +
                        "select @sql= N'ALter table FormAB Drop constraint ' +  o.name from syscolumns c inner join sysobjects o on c.cdefault = o.id " +
                        "where c.name='IsA' and c.id = OBJECT_ID('FormAB')\n" +
                        "if @sql>'' exec (@sql)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The same lookup and drop, this time for the default on MarkInfo.IsA.
                    s = "declare @sql nvarchar(500)\n" +
                        "select @sql= N'ALter table MarkInfo Drop constraint ' +  o.name from syscolumns c inner join sysobjects o on c.cdefault = o.id " +
                        "where c.name='IsA' and c.id = OBJECT_ID('MarkInfo')\n" +
                        "if @sql>'' exec (@sql)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // These drops succeed only because the defaults on IsA were removed just
                    // above. Together with the MarkInfo drop, they remove the last use of IsA.
                    s = "alter table FormAB DROP COLUMN IsA";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table MarkInfo DROP COLUMN IsA";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // BottlingDate is dropped from FormAB. Form1 keeps its own BottlingDate
                    // column, which was filled by the copy above.
                    s = "alter table FormAB DROP COLUMN BottlingDate";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // DocId replaces FormABId in four steps: add the column, copy the values, drop
                    // the old column, then require a value. The NOT NULL change succeeds only if
                    // every MarkInfo row had a FormABId to copy; a single NULL makes it fail and
                    // stops the update.
                    s = "Alter table MarkInfo ADD DocId int";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update MarkInfo set docid=FormABId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table MarkInfo DROP COLUMN FormABId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE MarkInfo alter column DocId int not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Clients are classified in a fixed order. Country '643' with a 12-character
                    // INN gets 0, Country '643' with a 10-character INN gets 3, and the four
                    // listed countries get 1. Every client still NULL after that gets 2. Example:
                    // Country '112' gets 1, while Country '643' with an 11-character INN matches
                    // none of the first three and gets 2.
                    s = "update Clients set [type]=0 where Country='643' and LEN(INN)=12";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Clients set [type]=3 where Country='643' and LEN(INN)=10";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Clients set [type]=1 where Country in ('398', '112', '051', '417')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Clients set [type]=2 where type is null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // After the four updates every row has a type, so the column can become NOT
                    // NULL without failing.
                    s = "ALTER TABLE Clients alter column [type] smallint not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // This is the third shape of RepProducedResource. The table is dropped with
                    // its rows and recreated with the key on (BaseId, Identity) plus a RegForm2
                    // column. Case 209 later adds PosId to this key.
                    s = "DROP TABLE [RepProducedResource]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [RepProducedResource](" +
                             "[BaseId] [int] NOT NULL," +
                             "[Identity] [smallint] NOT NULL," +
                             "[ProductCode] [nvarchar](64) NOT NULL," +
                             "[Quantity] [money] NOT NULL," +
                             "[RegForm2] [nvarchar](50)," +
                             "CONSTRAINT [PK_RepProducedResource] PRIMARY KEY ([BaseId],[Identity])" +
                             ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Drops ImporterRegId and ProducerRegId from ReplyRestsSpec; the values in
                    // them are lost.
                    s = "alter table ReplyRestsSpec DROP COLUMN ImporterRegId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table ReplyRestsSpec DROP COLUMN ProducerRegId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Three free nullable text fields of 100 characters are added to WayBill, one
                    // statement each.
                    s = "Alter table WayBill ADD VarField1 [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "Alter table WayBill ADD VarField2 [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "Alter table WayBill ADD VarField3 [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Header/detail pair: RepInformF1Reg has an IDENTITY id, and each
                    // RepInformF1RegSpec row links to it through BaseId.
                    s = "CREATE TABLE [RepInformF1Reg](" +
                             "[id] [int] IDENTITY(1,1) NOT NULL," +
                             "[Identity] [nvarchar](50)," +
                             "[RepRegId] [nvarchar](50) NOT NULL," +
                             "[Client] [nvarchar](50) NOT NULL," +
                             "[TransportId] [nvarchar](40) NULL," +
                             "[FName] [nvarchar](255) NULL," +
                             "CONSTRAINT [PK_RepInformF1Reg] PRIMARY KEY ([id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [RepInformF1RegSpec](" +
                             "[BaseId] [int] NOT NULL," +
                             "[InformF1RegId] [nvarchar](50) NOT NULL," +
                             "[Identity] [nvarchar](50) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // This is the header/detail pattern used throughout the chain. A cascading
                    // foreign key from BaseId to the header id deletes, or renumbers along with,
                    // the header's lines. It is followed by a separate index on BaseId, because
                    // SQL Server does not index foreign-key columns by itself.
                    s = "ALTER TABLE [RepInformF1RegSpec] " +
                            "ADD CONSTRAINT [IX_RepInformF1RegSpec_RepInformF1Reg] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [RepInformF1Reg]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_RepInformF1RegSpec_BaseId] ON [RepInformF1RegSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // RepRegId on RepProduced is the value case 78 matches to attach
                    // RepInformF1Reg rows and tickets to their report.
                    s = "Alter table RepProduced ADD RepRegId [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // NoAnswerTTN and NoAnswerTTNSpec follow the same header/detail pattern. Case
                    // 75 empties both tables before giving the header a required utmid.
                    s = "CREATE TABLE [NoAnswerTTN](" +
                             "[id] [int] IDENTITY(1,1) NOT NULL," +
                             "[Consignee] [nvarchar](50) NOT NULL," +
                             "[ReplyDate] [datetime] NOT NULL," +
                            "CONSTRAINT [PK_NoAnswerTTN] PRIMARY KEY ([id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [NoAnswerTTNSpec](" +
                             "[BaseId] [int] NOT NULL," +
                             "[WbRegID] [nvarchar](50) NOT NULL," +
                             "[ttnNumber] [nvarchar](50) NOT NULL," +
                             "[ttnDate] [datetime] NOT NULL," +
                             "[Shipper] [nvarchar](50) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [NoAnswerTTNSpec] " +
                            "ADD CONSTRAINT [IX_NoAnswerTTNSpec_NoAnswerTTN] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [NoAnswerTTN]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_NoAnswerTTNSpec_BaseId] ON [NoAnswerTTNSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // RegNumberActOff is added to ActChargeOn as nullable text.
                    s = "Alter table ActChargeOn ADD RegNumberActOff [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 66;
                case 66:
                    // Lets both EGAIS columns of Form1 hold NULL from this version on.
                    s = "ALTER TABLE Form1 alter column [EGAISDate] datetime null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Form1 alter column [EGAISNumber] [nvarchar](50) null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 67;
                case 67:
                    // TransferToFromShop header with an IDENTITY id. Its detail rows carry
                    // ProductCode, Quantity and InformF2 per line and are linked and indexed the
                    // usual way.
                    s = "CREATE TABLE [TransferToFromShop](" +
                             "[id] [int] IDENTITY(1,1) NOT NULL," +
                             "[Note] [nvarchar](500)," +
                             "[Number] [nvarchar](50) NOT NULL," +
                             "[Date] [datetime] NOT NULL," +
                             "[TransportId] [nvarchar](40) NULL," +
                             "[FName] [nvarchar](255) NULL," +
                             "[UtmId] [smallint] NOT NULL," +
                             "[Status] [smallint] NOT NULL," +
                             "[Type] [smallint] NOT NULL," +
                            "CONSTRAINT [PK_TransferToFromShop] PRIMARY KEY ([id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [TransferToFromShopSpec](" +
                             "[BaseId] [int] NOT NULL," +
                             "[Identity] [smallint] NOT NULL," +
                             "[ProductCode] [nvarchar](50) NOT NULL," +
                             "[Quantity] [float] NOT NULL," +
                             "[InformF2] [nvarchar](50) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [TransferToFromShopSpec] " +
                            "ADD CONSTRAINT [IX_TransferToFromShopSpec_TransferToFromShop] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [TransferToFromShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_TransferToFromShopSpec_BaseId] ON [TransferToFromShopSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // IDENTITY(11,1) starts RestsShop ids at 11, so the first row inserted gets 11
                    // and the next one 12.
                    s = "CREATE TABLE [RestsShop](" +
                            "[id] [int] IDENTITY(11,1) NOT NULL," +
                            "[RestsDate] [datetime] NOT NULL," +
                            "[utmid] [smallint] NOT NULL," +
                            "CONSTRAINT [PK_ReplyRestsShop] PRIMARY KEY ([id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // RestsShopSpec holds Quantity per AlcCode for one RestsShop header. It has no
                    // key of its own, so repeated AlcCodes within a header are allowed.
                    s = "CREATE TABLE [RestsShopSpec](" +
                            "[BaseId] [int] NOT NULL," +
                            "[Quantity] [float] NOT NULL," +
                            "[AlcCode] [nvarchar](64) NOT NULL" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RestsShopSpec] " +
                            "ADD CONSTRAINT [IX_RestsShopSpec_RestsShop] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [RestsShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_RestsShopSpec_BaseId] ON [RestsShopSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // RegId on ActChargeOn is what case 78 matches against
                    // ActInventoryInformBReg.ActRegId and against Tickets.RegID.
                    s = "Alter table ActChargeOn ADD RegId [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // XsdVersion is added to WayBill as a nullable smallint.
                    s = "Alter table WayBill ADD XsdVersion [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // ActBalansShop header and ActBalansShopSpec lines keyed by (BaseId,
                    // Identity). The spec references the header with cascade and gets its own
                    // index on BaseId.
                    s = "CREATE TABLE [ActBalansShop](" +
                            "[Id] [int] IDENTITY(1,1) NOT NULL," +
                            "[ActDate] [datetime] NOT NULL," +
                            "[Note] [nvarchar](500)," +
                            "[status] [smallint] NOT NULL," +
                            "[Type] [smallint] NOT NULL," +
                            "[TypeWriteOff] [smallint]," +
                            "[TransportId] [nvarchar](40) NULL," +
                            "[utmid] [smallint] NOT NULL," +
                            "[fname] [nvarchar](255) NULL," +
                            "[Number] [nvarchar](50) NOT NULL," +
                            "[RegNumberActOff] [nvarchar](50) NULL," +
                            "[RegId] [nvarchar](50) NULL," +
                            "CONSTRAINT [PK_ActBalansShop] PRIMARY KEY " +
                            "([Id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [ActBalansShopSpec](" +
                            "[BaseId] [int] NOT NULL," +
                            "[Identity] [int] NOT NULL," +
                            "[AlcCode] [nvarchar](64) NOT NULL," +
                            "[Quantity] [float] NOT NULL," +
                            "CONSTRAINT [PK_ActBalansShopSpec] PRIMARY KEY " +
                            "([BaseId],[Identity])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ActBalansShopSpec] " +
                            "ADD CONSTRAINT [IX_ActBalansShopSpec_ActBalansShop] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [ActBalansShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_ActBalansShopSpec_BaseId] ON [ActBalansShopSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 68;
                case 68:
                    // result is nullable, so LogIncoming rows written before this step hold NULL
                    // in it. Case 146 deletes only rows with result=0, which leaves those NULL
                    // rows in place.
                    s = "Alter table LogIncoming ADD result [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 69;
                case 69:
                    // Widens Clients.Description to 2000. Case 70 runs the same change again; on a
                    // column that already has this type it changes nothing.
                    s = "ALTER TABLE Clients alter column [Description] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 70;
                case 70:
                    s = "ALTER TABLE Clients alter column [Description] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Description and Params are added, and Query is widened to 2000 before the
                    // inserts below and the later ones. Query texts longer than 500 characters,
                    // such as the one stored for id 21, would otherwise fail and stop the update.
                    s = "ALTER TABLE ExtQuery add [Description] [nvarchar](200)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ExtQuery add [Params] [nvarchar](200)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ExtQuery alter column [Query] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Removing id 1 first lets the insert below succeed even when a row with that
                    // id is already present. Ids 2 and 3 get no such delete, so an existing row
                    // with either id makes its insert fail.
                    s = "delete from ExtQuery where id=1";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The query text is stored here, not run. Inside the T-SQL literal a doubled
                    // apostrophe stands for a single one, so the stored text reads
                    // PROPID='Sys.Alcohol'. The Params column is left NULL for this row.
                    s = @"insert into ExtQuery(id, Query, Description) values(1, 'select C.ARTICLE, c.Name, decode(C.IDMEASUREMENT, 2, 1, nvl(AU.RATE, 0)) vol, nvl(cp.propval, 0) alc, SC.CODE code from smcard c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2 left join smcardproperties cp ON C.ARTICLE=CP.ARTICLE and CP.PROPID=''Sys.Alcohol'', saspiritcode sc where C.IDSPIRITCODE=SC.ID','Справочник алкогольной продукции. Поля: артикул, наименование, ёмкость, % спирта, КАП. Далее ваши поля для справки')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The stored query names its parameter :ddate, and the Params text describes
                    // that parameter. Several later texts use positional ? placeholders instead.
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(2, 'select d.id, d.createdat, d.docstate, l.name from smdocuments d, smstorelocations l where d.createdat=:ddate and d.doctype=''CS'' and D.LOCATIONFROM=L.ID', 'Продажи за определённую дату', 'ddate - Дата документа продажи')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(3, 'select C.ARTICLE, sp.quantity from smcard c, saspiritcode sc, smspec sp where C.IDSPIRITCODE=SC.ID and SC.ISBEER=1 and sp.doctype=''CS'' and sp.article=c.article and sp.docid=:docnum', 'Артикулы проданного пива. Первое поле номер документа', 'docnum - Номер документа продажи')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 71;
                case 71:
                    // QueryQrCode and QueryQrCodeSpec form another header/detail pair. The spec
                    // key is (BaseId, Id), and Barcode is widened to 150 in case 157.
                    s = "CREATE TABLE [QueryQrCode](" +
                            "[id] [int] IDENTITY(1,1) NOT NULL," +
                            "[QueryNumber] [nvarchar](20) NOT NULL," +
                            "[Date] [datetime] NOT NULL," +
                            "[Note] [nvarchar](50)," +
                            "[Type] [smallint] NOT NULL," +
                            "[TransportId] [nvarchar](40) NULL," +
                            "[UtmId] [smallint] NOT NULL," +
                            "[FName] [nvarchar](255)," +
                            "[Status] [smallint] NOT NULL," +
                            "CONSTRAINT [PK_QueryQrCode] PRIMARY KEY" +
                            "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [QueryQrCodeSpec](" +
                            "[BaseId] [int] NOT NULL," +
                            "[Id] [smallint] NOT NULL," +
                            "[Number] [nvarchar](9) NOT NULL," +
                            "[Rank] [nvarchar](3) NOT NULL," +
                            "[Type] [smallint] NOT NULL," +
                            "[Barcode] [nvarchar](68)," +
                            "CONSTRAINT [PK_QueryQrCodeSpec] PRIMARY KEY" +
	                        "([BaseId],[Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [QueryQrCodeSpec] " +
                            "ADD CONSTRAINT [IX_QueryQrCodeSpec_QueryQrCode] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [QueryQrCode]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_QueryQrCodeSpec_BaseId] ON [QueryQrCodeSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 72;
                case 72:
                    // GTD date and number columns are added to Form1 as nullable.
                    s = "ALTER TABLE Form1 add [GTDDate] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Form1 add [GTDNUMBER] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // versionWb is added to both Clients and ClientChanges, so a client and its
                    // change records carry the same field.
                    s = "ALTER TABLE Clients add [versionWb] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ClientChanges add [versionWb] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // BottlingDate is added to TTNInformBRegContent as text. Case 142 later
                    // converts it to datetime.
                    s = "ALTER TABLE TTNInformBRegContent add [BottlingDate] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RepInformF1RegSpec add [InformF2RegId] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 73;
                case 73:
                    // The same generated-name lookup as in case 65, here for the default on
                    // DocSpec.RealQuantity. The default has to go first, because a column with a
                    // bound default cannot change its type.
                    s = "declare @sql nvarchar(500)\n" +
                        "select @sql= N'ALter table DocSpec Drop constraint ' +  o.name from syscolumns c inner join sysobjects o on c.cdefault = o.id " +
                        "where c.name='RealQuantity' and c.id = OBJECT_ID('DocSpec')\n" +
                        "if @sql>'' exec (@sql)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Fails if any DocSpec row holds NULL in RealQuantity, which stops the update.
                    s = "ALTER TABLE DocSpec alter column [RealQuantity] [money] NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // A sysobjects lookup for a default with this name guards the add, so a rerun
                    // does not try to attach DF_DocSpec_RealQuantity a second time. The default of
                    // 0 then fills RealQuantity in later inserts that omit it.
                    s = "IF NOT EXISTS (SELECT * FROM dbo.sysobjects WHERE id = OBJECT_ID(N'[DF_DocSpec_RealQuantity]') AND type = 'D') " +
                        "ALTER TABLE [DocSpec] ADD  CONSTRAINT [DF_DocSpec_RealQuantity]  DEFAULT ((0)) FOR [RealQuantity]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Quantity gets the same money NOT NULL type, but no default is dropped or
                    // added for it.
                    s = "ALTER TABLE DocSpec alter column [Quantity] [money] NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 74;
                case 74:
                    s = "ALTER TABLE WayBill add [ExtTtn] [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Stored query texts for ids 4 and 5. Both are rewritten later by UPDATEs
                    // keyed on id: id 4 in case 147 and id 5 in case 154.
                    s = "insert into ExtQuery(id, Query, Description, Params) values(4, 'select D.ID, C.NAME, D.CREATEDAT, l.name, D.TOTALSUM from smdocuments d, smstorelocations l, smclientinfo c where D.DOCTYPE=''WI'' and D.CREATEDAT=:ddate and D.LOCATIONTO=L.ID and D.CLIENTINDEX=C.ID', 'Внутренние приходные накладные. Номер документа - первое поле', 'ddate - Дата документа')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "insert into ExtQuery(id, Query, Description, Params) values(5, 'select D.ID, C.NAME, D.CREATEDAT, l.name, D.TOTALSUM from smdocuments d, smstorelocations l, smclientinfo c where D.DOCTYPE=''WO'' and D.CREATEDAT=:ddate and D.LOCATIONFROM=L.ID and D.CLIENTINDEX=C.ID', 'Внутренние расходные накладные. Номер документа - первое поле', 'ddate - Дата документа')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 75;
                case 75:
                    // Both NoAnswerTTN tables are emptied, detail rows first. With the header
                    // empty, utmid can be added nullable and changed to NOT NULL straight away; on
                    // a table with rows the second change would fail on the NULLs.
                    s = "delete from NoAnswerTTNSpec";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from NoAnswerTTN";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE NoAnswerTTN add utmid [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE NoAnswerTTN alter column utmid [smallint] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 76;
                // Cases 76 and 77 share one body, so a base at either version runs the same
                // statements from here on.
                case 76:
                case 77:
                    s = "ALTER TABLE WayBill add CancelAcceptNum [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE QueryQrCodeSpec add Comment [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 78;
                case 78:
                    // TTNInformBReg gets BaseId, the id of the WayBill it registers. This opens a
                    // run of similar changes in this case. Each adds BaseId nullable, fills it
                    // from matching parent rows, deletes and logs the rows left without a match,
                    // then makes it NOT NULL, indexes it and adds a cascading foreign key. NOT
                    // NULL fails while NULLs remain, and the foreign key fails while orphans
                    // remain.
                    if (DbFunc.ExecuteNonQuery("ALTER TABLE TTNInformBReg add BaseId [int]", null) == -2)
                        return false;
                    // A registration matches a waybill when utmid, sender, number and date agree
                    // and the identity values agree. coalesce turns NULL into '', so two NULL
                    // identities count as equal.
                    s = "update ib set ib.BaseId = w.ID from waybill w inner join TTNInformBReg ib " +
                        "on coalesce(w.[identity],'') = coalesce(ib.[identity],'') and w.utmid=ib.utmid " +
                        "and w.ClientRegIdSender = ib.ClientRegIdSender and w.Number = ib.WBNUMBER " +
                        "AND w.date = ib.WBDate";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Rows with no matching waybill are removed. The value ExecuteNonQuery returns
                    // is logged as the number of deleted rows, for example «Удалено 3 регистраций
                    // движения».
                    s = "delete from TTNInformBReg where BaseId is null";
                    int c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " регистраций движения");
                    s = "ALTER TABLE TTNInformBReg alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_TTNInformBReg_BaseID on TTNInformBReg (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // With this cascade, deleting a WayBill also deletes its registrations, and
                    // renumbering it carries over to them.
                    s = "ALTER TABLE [TTNInformBReg] " +
                        "ADD CONSTRAINT [FK_TTNInformBReg_Waybill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Waybill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // WayBillAct is linked by way of TTNInformBReg. The act's WBRegId and utmid
                    // find the registration, and the registration's BaseId, filled just above,
                    // supplies the waybill id. This is why TTNInformBReg has to be handled first.
                    s = "ALTER TABLE WayBillAct add BaseId [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update wa set wa.BaseId = w.baseid from TTNInformBReg w inner join WayBillAct wa on wa.WBRegId=w.WBRegId and wa.utmid=w.UtmId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from WayBillAct where BaseId is null";
                    c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " актов подтверждения");
                    s = "ALTER TABLE WayBillAct alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_WayBillAct_BaseID on WayBillAct (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [WayBillAct] " +
                        "ADD CONSTRAINT [FK_WayBillAct_Waybill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Waybill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Inventory registrations attach to ActChargeOn where ActRegId equals RegId
                    // within the same utmid. The same add, fill, delete, require, index and key
                    // sequence follows.
                    s = "ALTER TABLE ActInventoryInformBReg add BaseId [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update wa set wa.BaseId = w.id from ActChargeOn w inner join ActInventoryInformBReg wa on wa.ActRegId=w.RegId and wa.utmid=w.UtmId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from ActInventoryInformBReg where BaseId is null";
                    c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " ActInventoryInformBReg");
                    s = "ALTER TABLE ActInventoryInformBReg alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_ActInventoryInformBReg_BaseID on ActInventoryInformBReg (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ActInventoryInformBReg] " +
                        "ADD CONSTRAINT [FK_ActInventoryInformBReg_ActChargeOn] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [ActChargeOn]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // ConfirmTicket reaches its waybill the same way as WayBillAct: through
                    // TTNInformBReg, by WBRegId and utmid.
                    s = "ALTER TABLE ConfirmTicket add BaseId [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.BaseId from TTNInformBReg w inner join ConfirmTicket t on t.WBRegId=w.WBRegId and t.utmid=w.UtmId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from ConfirmTicket where BaseId is null";
                    c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " ConfirmTicket");
                    s = "ALTER TABLE ConfirmTicket alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_ConfirmTicket_BaseID on ConfirmTicket (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ConfirmTicket] " +
                        "ADD CONSTRAINT [FK_ConfirmTicket_WayBill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [WayBill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    

                    // Tickets are linked per DocType. Each UPDATE matches one family of document
                    // types to the table that holds them, by RegID, TransportId or both, always
                    // within the same utmid. The updates run in sequence, so a ticket matched by
                    // several keeps the value of the last one; the first two both produce WayBill
                    // ids. Tickets whose DocType appears in none of the lists keep NULL and are
                    // deleted below.
                    s = "update t set t.BaseId = w.BaseId from TTNInformBReg w inner join Tickets t on t.RegID=w.WBRegId and t.utmid=w.UtmId and (t.DocType='WAYBILL_V2' or t.DocType='WAYBILL')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from WayBill w inner join Tickets t on t.TransportId=w.TransportId and t.utmid=w.UtmId and (t.DocType='WAYBILL_V2' or t.DocType='WAYBILL')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from ActChargeOn w inner join Tickets t on (t.RegID=w.RegId or t.TransportId=w.TransportId) and t.utmid=w.UtmId and (t.DocType='ACTWRITEOFF_V2' or t.DocType='ACTWRITEOFF' or t.DocType='ACTCHARGEON_V2' or t.DocType='ACTCHARGEON')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from ActBalansShop w inner join Tickets t on (t.RegID=w.RegId or t.TransportId=w.TransportId) and t.utmid=w.UtmId and (t.DocType='ACTCHARGEONSHOP_V2' or t.DocType='ACTWRITEOFFSHOP_V2' or t.DocType='ACTCHARGEONSHOP' or t.DocType='ACTWRITEOFFSHOP')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from WayBillAct w inner join Tickets t on (t.RegID=w.WBRegId or t.TransportId=w.TransportId) and t.utmid=w.UtmId and (t.DocType='WAYBILLTICKET' or t.DocType='WAYBILLACT')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // RepProduced is keyed by [Identity], so that column supplies BaseId here, and
                    // again in the RepInformF1Reg link further down.
                    s = "update t set t.BaseId = w.[Identity] from RepProduced w inner join Tickets t on (t.RegID=w.RepRegId or t.TransportId=w.TransportId) and t.utmid=w.UtmId and (t.DocType='REPPRODUCEDPRODUCTREJECT' or t.DocType='REPPRODUCEDPRODUCT')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from TransferToFromShop w inner join Tickets t on t.TransportId=w.TransportId and t.utmid=w.UtmId and (t.DocType='TRANSFERFROMSHOP' or t.DocType='TRANSFERTOSHOP')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Requests keep the transport id in their Url column, which is what a ticket's
                    // TransportId is compared with.
                    s = "update t set t.BaseId = w.id from Requests w inner join Tickets t on t.TransportId=w.Url and t.utmid=w.UtmId and (t.DocType='QUERYRESENDDOC' or t.DocType='QUERYNATTN' or t.DocType='REQUESTREPEALWB' or t.DocType='QUERYREJECTREPPRODUCED' or t.DocType='INFOVERSIONTTN')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.id from QueryQrCode w inner join Tickets t on t.TransportId=w.TransportId and t.utmid=w.UtmId and (t.DocType='QUERYBARCODE')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Every ticket still without BaseId is deleted, and the count is logged. This
                    // is what lets the column become NOT NULL below.
                    s = "delete from Tickets where BaseId is null";
                    c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " Tickets");

                    // The index on (Doctype, BaseID) from case 62 depends on BaseId, and a column
                    // used by an index cannot be altered. So the index is dropped if present,
                    // BaseId is made NOT NULL, and the index is created again.
                    s = "";
                    s += "IF EXISTS (SELECT * FROM sys.indexes " +
                            "WHERE object_id = OBJECT_ID(N'[Tickets]') AND name = N'IX_Tickets_Doc') ";
                    s += "DROP INDEX [Tickets].[IX_Tickets_Doc]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Tickets alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_Tickets_Doc] ON [Tickets] (Doctype ASC, BaseID asc)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // RepInformF1Reg reaches its report by RepRegId and by Client = Producer.
                    // Unmatched rows are deleted and counted before BaseId becomes required.
                    s = "ALTER TABLE RepInformF1Reg add BaseId [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update t set t.BaseId = w.[Identity] from RepProduced w inner join RepInformF1Reg t on t.RepRegId=w.RepRegId and t.Client=w.Producer";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from RepInformF1Reg where BaseId is null";
                    c = DbFunc.ExecuteNonQuery(s, null);
                    if (c == -2)
                        return false;
                    Log.Add("Удалено " + c.ToString() + " RepInformF1Reg");
                    s = "ALTER TABLE RepInformF1Reg alter column BaseId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_RepInformF1Reg_BaseID on RepInformF1Reg (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepInformF1Reg] " +
                        "ADD CONSTRAINT [FK_RepInformF1Reg_RepProduced] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [RepProduced]([Identity]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Widens Tickets.OperationComment to 1000; case 89 widens it again to 2000.
                    s = "alter table Tickets alter column OperationComment nvarchar(1000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // MarkCode rows whose BaseId names no ActChargeOn are deleted first, because
                    // adding a foreign key checks the existing rows and would fail on such
                    // orphans.
                    s = "delete from MarkCode where BaseId not in (select ID from ActChargeOn)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [MarkCode]  " +
                        "ADD  CONSTRAINT [FK_MarkCode_ActChargeOn] FOREIGN KEY([BaseId]) " +
                        "REFERENCES [ActChargeOn] ([id]) ON UPDATE CASCADE ON DELETE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_MarkCode_BaseID on MarkCode (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // These two keys tie both RepProduced child tables to RepProduced.[identity]
                    // with cascade, so deleting a report removes its spec and resource lines.
                    s = "ALTER TABLE [RepProducedSpec] " +
                        "ADD CONSTRAINT [FK_RepProducedSpec_RepProduced] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [RepProduced]([identity]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedResource] " +
                        "ADD CONSTRAINT [FK_RepProducedResource_RepProduced] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [RepProduced]([identity]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Checks header and CheckItems lines. The key (BaseId, barcode) allows each
                    // barcode once per check until case 224 drops it.
                    s = "CREATE TABLE [Checks]([id] [int] IDENTITY(1,1) NOT NULL,[kassa] [smallint] NOT NULL,[shift] [smallint] NOT NULL,[number] [smallint] NOT NULL,[datetime] [datetime] NOT NULL,[url] [nvarchar](200) NULL,[sign] [nvarchar](200) NULL,[utmId] [smallint] NOT NULL, CONSTRAINT [PK_Checks] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "CREATE TABLE [CheckItems]([BaseId] [int] NOT NULL,[Price] [money] NOT NULL,[barcode] [nvarchar](150) NOT NULL,[ean] [nvarchar](20) NULL, CONSTRAINT [PK_CheckItems] PRIMARY KEY ([BaseId],[barcode]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "create index IX_CheckItems_BaseID on CheckItems (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [CheckItems] " +
                        "ADD CONSTRAINT [FK_CheckItems_Checks] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Checks]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 79;
                case 79:
                    s = "";
                    // The sys.indexes lookup makes sure the index is created only once, even if
                    // this case runs again.
                    s += "IF NOT EXISTS (SELECT * FROM sys.indexes " +
                            "WHERE object_id = OBJECT_ID(N'[Tickets]') AND name = N'IX_Tickets_BaseID') ";
                    s += "create index IX_Tickets_BaseID on Tickets (DocType ASC,BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Checks add Type [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Cheques stored before the type column were sales.
                    s = "update Checks set Type=1 where Type is null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Type can be required only after the UPDATE above has given every existing
                    // check a value.
                    s = "ALTER TABLE Checks alter column Type [bit] NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // AlcCode is added to CheckItems as nullable. Case 177 calls
                    // DbFunc.SetAlccodeToChecks.
                    s = "ALTER TABLE CheckItems add AlcCode [nvarchar](64)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 80;
                case 80:
                    // Three nullable settings are added to Utms; existing rows hold NULL in them.
                    s = "ALTER TABLE Utms add LimTimeFrom [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add LimTimeTo [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add LicenseToDate [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 81;
                case 81:
                    // IsToShop on WayBill is nullable, so existing waybills hold NULL in it.
                    s = "ALTER TABLE WayBill add IsToShop [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // A named NOT NULL default, so existing Utms rows get 0 and the constraint has
                    // the fixed name DF_Utms_AutoTransToShop.
                    s = "ALTER TABLE Utms add AutoTransToShop [bit] NOT NULL CONSTRAINT DF_Utms_AutoTransToShop DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 82;
                case 82:
                    // Each repeal request belongs to one WayBill through BaseId. The index and the
                    // cascading key follow the usual pattern, so deleting a waybill removes its
                    // requests.
                    s = "CREATE TABLE [RequestRepealWB]([id] [int] IDENTITY(1,1) NOT NULL,[BaseId] [int] NOT NULL,[RequestNumber] [nvarchar](50) NOT NULL,[WBRegId] [nvarchar](50) NOT NULL,[Note] [nvarchar](2000) NULL," +
                        "[RequestDate] [datetime] NOT NULL,[Status] [smallint] NOT NULL," +
                        "[Type] [bit] NOT NULL,[TransportId] [nvarchar](50) NULL,[fname] [nvarchar](255) NULL, CONSTRAINT [PK_RequestRepealWB] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "create index IX_RequestRepealWB_BaseID on RequestRepealWB (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RequestRepealWB] ADD CONSTRAINT [FK_RequestRepealWB_WayBill] FOREIGN KEY ([BaseId]) " + 
                        "REFERENCES [WayBill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 83;
                case 83:
                    // Tickets stored outcomes as the texts 'Accepted' and 'Rejected'. These are
                    // rewritten to 1 and 0 first, because changing the column to bit fails on
                    // values that do not convert to bit. Example: 'Accepted' becomes 1 and
                    // 'Rejected' becomes 0, after which both columns become bit.
                    s = "update Tickets set ResultConclusion=1 where ResultConclusion='Accepted'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Tickets set ResultConclusion=0 where ResultConclusion='Rejected'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Tickets set OperationResult=1 where OperationResult='Accepted'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Tickets set OperationResult=0 where OperationResult='Rejected'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Any remaining value that does not convert to bit makes this change fail and
                    // stops the update.
                    s = "alter table Tickets alter column ResultConclusion bit";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Tickets alter column OperationResult bit";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // The same conversion for ConfirmTicket.IsConfirm, with the same mapping:
                    // 'Accepted' becomes 1 and 'Rejected' becomes 0.
                    s = "update ConfirmTicket set IsConfirm=1 where IsConfirm='Accepted'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update ConfirmTicket set IsConfirm=0 where IsConfirm='Rejected'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table ConfirmTicket alter column IsConfirm bit";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // IsAccepted holds the refusal flag (the acts grid shows it as «Отказ»), so an
                    // accepted act becomes 0.
                    s = "update WayBillAct set IsAccepted=0 where IsAccepted='Accepted'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update WayBillAct set IsAccepted=1 where IsAccepted='Rejected'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // After the two updates, IsAccepted is changed to bit. Status gets no rewrite
                    // before its own change, so only values that already convert to bit let it
                    // pass.
                    s = "alter table WayBillAct alter column IsAccepted bit";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table WayBillAct alter column [Status] bit";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 84;
                // Cases 84 and 85 share one body.
                case 84:
                case 85:
                    // Invent header with optional links to the charge-on and write-off acts it
                    // produces. InventSpec lines are keyed by (BaseId, Item). InventMark holds
                    // marks per position and gets its own key only in case 94.
                    s = "CREATE TABLE [Invent](" +
                            "[id] [int] IDENTITY(1,1) NOT NULL," +
                            "[Date] [datetime] NOT NULL," +
                            "[Note] [nvarchar](255)," +
                            "[Status] [smallint] NOT NULL," +
                            "[ActChargeOnId] [int], " +
                            "[ActWriteOffId] [int], " +
                            "[utmid] [smallint] NOT NULL, " +
                            "CONSTRAINT [PK_Invent] PRIMARY KEY " +
                            "([id])" +
                            ")";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [InventMark](" +
                            "[BaseId] [int] NOT NULL," +
                            "[PosId] [int] NOT NULL," +
                            "[AlcCode] [nvarchar](64) NOT NULL," +
                            "[MarkCode] [nvarchar](68) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [InventSpec](" +
                            "[BaseId] [int] NOT NULL," +
                            "[Item] [smallint] NOT NULL," +
                            "[AlcCode] [nvarchar](64) NOT NULL," +
                            "[Quantity] [money] NOT NULL," +
                            "[RealQuantity] [money] NOT NULL," +
                            "[Article] [nvarchar](30)," +
                            "CONSTRAINT [PK_InventSpec] PRIMARY KEY([BaseId],[Item]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [InventSpec] " +
                            "ADD CONSTRAINT [FK_InventSpec_Invent] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [Invent]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // InventMark is indexed on (BaseId, PosId), matching how marks are grouped by
                    // position, before its cascading key to Invent is added.
                    s = "create index IX_InventMark_BaseID on InventMark (BaseID ASC, PosId ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [InventMark] " +
                            "ADD CONSTRAINT [FK_InventMark_Invent] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [Invent]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 86;
                case 86:
                    // Add, fill with 0, then require: the UPDATE gives every existing inventory a
                    // TypeAp, so the NOT NULL change succeeds.
                    s = "ALTER TABLE Invent add TypeAp [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Invent set TypeAp=0";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Invent alter column TypeAp smallint NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 87;
                case 87:
                    // ActBalansShopMark holds marks per position of an ActBalansShop. It is
                    // indexed on (BaseId, PosId) and cascades from the header.
                    s = "CREATE TABLE [ActBalansShopMark](" +
                            "[BaseId] [int] NOT NULL," +
                            "[PosId] [int] NOT NULL," +
                            "[MarkCode] [nvarchar](68) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_ActBalansShopMark_BaseID on ActBalansShopMark (BaseID ASC, PosId ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ActBalansShopMark] " +
                            "ADD CONSTRAINT [FK_ActBalansShopMark_ActBalansShop] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [ActBalansShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 88;
                case 88:
                    // Index on TTNInformBRegContent.InformBRegId for lookups by that registration
                    // id.
                    s = "CREATE NONCLUSTERED INDEX IX_TTNInformBRegContent_InformBRegId ON [TTNInformBRegContent] ([InformBRegId])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 89;
                case 89:
                    // Widens both comment columns of Tickets to 2000 characters.
                    s = "alter table Tickets alter column [OperationComment] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Tickets alter column [ResultComment] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 90;
                case 90:
                    // A named NOT NULL default, so existing Utms rows receive 0.
                    s = "ALTER TABLE Utms add AutoSendTransToShop [bit] NOT NULL CONSTRAINT DF_Utms_AutoSendTransToShop1 DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 91;
                case 91:
                    // Existing inventories receive DocType 0 through the named default.
                    s = "ALTER TABLE Invent add DocType [smallint] NOT NULL CONSTRAINT DF_Invent_DocType DEFAULT (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 92;
                case 92:
                    // Stored classifier query for id 6. It takes no parameters, as its Params text
                    // says. The doubled apostrophes around the dot store the literal '.' in the
                    // query text.
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(6, 'select nvl(trunc(substr(tree,1,instr(tree,''.'',1)-1)),0),tree,name,id from sacardclass where id<>0 order by 1, nvl(trunc(substr(Classifier.GetTreeItem(tree,1),1,Length(Classifier.GetTreeItem(tree,1))-1)),0), nvl(trunc(substr(Classifier.GetTreeItem(tree,2),1,Length(Classifier.GetTreeItem(tree,2))-1)),0), nvl(trunc(substr(Classifier.GetTreeItem(tree,3),1,Length(Classifier.GetTreeItem(tree,3))-1)),0), tree', 'Классификатор товаров.  Поле1 - Номер главной группы (1.2. = 1; 2.4. = 2), Поле2 - Группа, Поле3 - название группы, Поле4 - Ид группы', 'Без параметров')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The stored query for id 7 matches classifier groups by prefix. The value
                    // bound to :g gets '%' appended, so a :g of 1.2. selects every group whose
                    // tree starts with 1.2.
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(7, 'select c.article, c.name, c.datatype, c.accepted, c.cardcomment from SMCARD c, SACARDCLASS t  where c.idclass=t.id and t.tree like :g || ''%''', 'Карточки товаров.  Поле1 - Артикул', ':g - Группа классификатор (1.2.)')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 93;
                case 93:
                    // DeclClientRegID is added to Ap as nullable text.
                    s = "ALTER TABLE Ap add DeclClientRegID [nvarchar](50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 94;
                case 94:
                    // Adds an IDENTITY primary key and an InsDate with default GetDate() in one
                    // statement. Existing marks are numbered by the identity and receive the time
                    // of this step as InsDate, because a default fills a NOT NULL column for
                    // existing rows.
                    s = "alter table inventmark add id int not null identity constraint PK_InventMark primary key, InsDate datetime not null constraint DF_InventMark_InsDate Default GetDate()";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 95;
                case 95:
                    // Connection settings move from one global Params row onto each Utms row.
                    // ExtConnStr is added nullable, and ExtConnType defaults to 0 for every
                    // existing row.
                    s = "ALTER TABLE Utms add ExtConnStr [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add ExtConnType [smallint] not null constraint DF_Utms_ExtConnType Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // If Params holds an 'ExternalDb' value, it is copied into ExtConnStr of every
                    // Utms row. The value is passed as a SqlParameter, so the text needs no
                    // quoting. A null result skips the copy, and the Params row is deleted either
                    // way.
                    object o1 = DbFunc.GetObject("select [value] from [Params] where Param='ExternalDb'", null);
                    if (o1 != null)
                    {
                        s = "update Utms set ExtConnStr=@ExtConnStr";
                        if (DbFunc.ExecuteNonQuery(s, new SqlParameter[] { new SqlParameter("@ExtConnStr", o1.ToString()) }) == -2)
                            return false;
                    }
                    s = "delete from [Params] where Param='ExternalDb'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 96;
                case 96:
                    // Stored query for id 8: it looks an article up by barcode through :barcode,
                    // with a capacity and alcohol column taken through the same left joins as
                    // query 1.
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(8, 'select c.article, c.name, decode(C.IDMEASUREMENT, 2, 1, nvl(AU.RATE, 0)) capacity, nvl(cp.propval, 0) alc from SMCARD c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2 left join smcardproperties cp ON C.ARTICLE=CP.ARTICLE and CP.PROPID=''Sys.Alcohol'', SMSTOREUNITS t where C.ARTICLE=T.ARTICLE and T.BARCODE=:barcode', 'Для поиска артикула по штрихкоду. Поля: Артикул, Наименование, Ёмкость, Процент спирта', ':barcode - Штрихкод')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 97;
                case 97:
                    // Files linked to a Form1 row through BaseId. The table is created without a
                    // primary key, which case 98 adds.
                    s = "CREATE TABLE [Form1LinkFiles](" +
                            "[id] [int] IDENTITY(1,1) NOT NULL," +
                            "[BaseId] [int] NOT NULL," +
                            "[FName] [nvarchar](255) NOT NULL," +
                            "[Comment] [nvarchar](255)," +
                            "[Print] [bit] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "create index IX_Form1LinkFiles_BaseID on Form1LinkFiles (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [Form1LinkFiles] " +
                            "ADD CONSTRAINT [FK_Form1LinkFiles_Form1] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [Form1]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 98;
                case 98:
                    // A primary key constraint is backed by an index of the same name. sys.indexes
                    // therefore shows whether PK_Form1LinkFiles already exists, and the ALTER runs
                    // only when it does not.
                    s = string.Empty;
                    s += "IF NOT EXISTS (SELECT * FROM sys.indexes " +
                            "WHERE object_id = OBJECT_ID(N'[Form1LinkFiles]') AND name = N'PK_Form1LinkFiles')";
                    s += "ALTER TABLE [Form1LinkFiles] " +
                            "ADD CONSTRAINT [PK_Form1LinkFiles] PRIMARY KEY ([id])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Existing files get Position 0 through the named default.
                    s = "ALTER TABLE Form1LinkFiles add Position [smallint] NOT NULL constraint DF_Form1LinkFiles_Position Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 99;
                case 99:
                    // TotalSum is added with a default of 0 and then computed per waybill as the
                    // sum of RealQuantity × Price over its DocSpec lines. Example: lines of 2 ×
                    // 100 and 3 × 50 give 350. Waybills with no DocSpec rows have no match in the
                    // inner join and keep 0.
                    s = "ALTER TABLE WayBill add TotalSum [money] not null constraint DF_WayBill_TotalSum Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update w set w.TotalSum=s.totalsum from WayBill w " +
                            "inner join (select docid, SUM(RealQuantity*Price) as totalsum from DocSpec group by docid) s on w.Id=s.DocId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 100;
                case 100:
                    // MarkScan defaults to 0 for existing waybills. WayBillMark stores scanned
                    // marks per waybill position, with the usual index and cascading key on
                    // BaseId.
                    s = "ALTER TABLE WayBill add MarkScan [smallint] not null constraint DF_WayBill_IsMarkScan Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add IsMarkScanWI [bit] not null constraint DF_Utms_IsMarkScanWI Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [WayBillMark]([id] [int] IDENTITY(1,1) NOT NULL,[BaseId] [int] NOT NULL,[PosId] [nvarchar](50) NOT NULL,[MarkCode] [nvarchar](68) NOT NULL, CONSTRAINT [PK_WayBillMark] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "create index IX_WayBillMark_BaseID on WayBillMark (BaseID ASC, PosId ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [WayBillMark] " +
                        "ADD CONSTRAINT [FK_WayBillMark_WayBill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [WayBill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 101;
                case 101:
                    // Each of these Utms settings carries a named NOT NULL default, so every
                    // existing row gets 0.
                    s = "ALTER TABLE Utms add AutoTransNoBeer [bit] not null constraint DF_Utms_AutoTransNoBeer Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 102;
                case 102:
                    s = "ALTER TABLE Checks add Comment [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 103;
                case 103:
                    // These four schedule settings do not stay long: case 109 copies them into the
                    // Schedule table and drops them. That step removes the two defaults by the
                    // names given here.
                    s = "ALTER TABLE Utms add QueryRestsEveryDay [smallint] not null constraint DF_Utms_QueryRestsEveryDay Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add QueryRestsShopEveryDay [smallint] not null constraint DF_Utms_QueryRestsShopEveryDay Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add QueryRestsTime [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add QueryRestsShopTime [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 104;
                case 104:
                    s = "ALTER TABLE Utms add DelWithPass [bit] not null constraint DF_Utms_DelWithPass Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 105;
                case 105:
                    // DeclarationSaleSpec pairs marks with AlcCodes. Case 204 empties it, adds
                    // UtmId and widens MarkCode.
                    s = "CREATE TABLE [DeclarationSaleSpec]([id] [int] IDENTITY(1,1) NOT NULL,[MarkCode] [nvarchar](68) NOT NULL," +
                        "[AlcCode] [nvarchar](64) NOT NULL, CONSTRAINT [PK_DeclarationSaleSpec] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 106;
                case 106:
                    // FName is added to Checks as nullable text.
                    s = "ALTER TABLE Checks add [FName] [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 107;
                case 107:
                    // IsLicense is added nullable to Clients here and to ClientChanges in case
                    // 108.
                    s = "ALTER TABLE Clients add [IsLicense] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 108;
                case 108:
                    // error columns of 300 characters are added to LogIncoming and QueryList. Case
                    // 217 widens the LogIncoming one to 1000.
                    s = "ALTER TABLE LogIncoming add [error] [nvarchar](300)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ClientChanges add [IsLicense] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE QueryList add [error] [nvarchar](300)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 109;
                case 109:
                    // Schedule holds one row per UTM and task type, enforced by the unique index
                    // on (UtmId, Type).
                    s = "CREATE TABLE [Schedule](" +
                            "[UtmId] [int] NOT NULL," +
                            "[Type] [smallint] NOT NULL," +
                            "[PeriodDay] [int] NOT NULL," +
                            "[LastStart] [datetime]," +
                            "[ErrorStart] [datetime]," +
                            "[FromTime] [datetime] NOT NULL," +
                            "[ToTime] [datetime])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE UNIQUE INDEX [IX_Schedule_UtmIdType] ON [Schedule] ([UtmId] ASC,[Type] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Copies the old per-UTM settings: rests go into Type 0 and shop rests into
                    // Type 1, only for UTMs whose period is not 0. Example: a Utms row with
                    // QueryRestsEveryDay 7 and QueryRestsShopEveryDay 0 yields one Schedule row,
                    // Type 0 with PeriodDay 7. The two inserts use different Type values, so the
                    // unique index cannot reject one because of the other.
                    s = "insert into Schedule(UtmId, [Type], PeriodDay, FromTime) " +
                            " select id, 0, QueryRestsEveryDay, QueryRestsTime from Utms where QueryRestsEveryDay<>0";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "insert into Schedule(UtmId, [Type], PeriodDay, FromTime) " +
                            " select id, 1, QueryRestsShopEveryDay, QueryRestsShopTime from Utms where QueryRestsShopEveryDay<>0";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // The named defaults are dropped first, because a column with a bound default
                    // cannot be dropped. Then the four old columns go.
                    s = "ALTER TABLE [Utms] DROP CONSTRAINT [DF_Utms_QueryRestsEveryDay]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [Utms] DROP CONSTRAINT [DF_Utms_QueryRestsShopEveryDay]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "alter table Utms DROP COLUMN QueryRestsEveryDay";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Utms DROP COLUMN QueryRestsShopEveryDay";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Utms DROP COLUMN QueryRestsTime";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table Utms DROP COLUMN QueryRestsShopTime";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 110;
                case 110:
                    // Existing Utms rows receive 180 in DelRestsByDay through the default.
                    s = "ALTER TABLE Utms add [DelRestsByDay] [smallint] not null constraint DF_Utms_DelRestsByDay Default (180)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 111;
                case 111:
                    // Both settings in cases 111 and 112 are NOT NULL bits with named defaults of
                    // 0.
                    s = "ALTER TABLE Utms add [ForciblyTransToShop] [bit] not null constraint DF_Utms_ForciblyTransToShop Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 112;
                case 112:
                    s = "ALTER TABLE Utms add [DenySendCheckDate] [bit] not null constraint DF_Utms_DenySendCheckDate Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 113;
                case 113:
                    // DocToSend lists documents per type, id and UTM. DocToSendLog records one
                    // outcome per row, and both tables have IDENTITY keys.
                    s = "CREATE TABLE [DocToSend]([id] [int] IDENTITY(1,1) NOT NULL,[DocType] [smallint]NOT NULL,[DocId] [int] NOT NULL,[UtmId] [int] NOT NULL, CONSTRAINT [PK_DocToSend] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [DocToSendLog]([id] [int] IDENTITY(1,1) NOT NULL,[Date] [datetime] NOT NULL,[UtmId] [int] NOT NULL,[Error] [nvarchar](100) NOT NULL,[Description] [nvarchar](500) NOT NULL, CONSTRAINT [PK_DocToSendLog] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 114;
                case 114:
                    s = "ALTER TABLE DocToSendLog add [Operation] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocToSendLog alter column [Description] [nvarchar](2000)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // isError defaults to 1, so log rows written before this step are marked as
                    // errors.
                    s = "ALTER TABLE DocToSendLog add [isError] [bit] not null constraint DF_DocToSendLog_isError Default (1)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 115;
                case 115:
                    // The key on (AlcCode, Article) is dropped because its columns cannot be
                    // altered while the primary key uses them. Article is widened to 64 and
                    // GoodName to 255, and then the same key is added again.
                    s = "alter table aplinks drop CONSTRAINT [PK_ApLinks]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table aplinks alter column alccode nvarchar(64) not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table aplinks alter column article nvarchar(64) not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table aplinks alter column Goodname nvarchar(255) not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table aplinks add CONSTRAINT [PK_ApLinks] PRIMARY KEY ([AlcCode],[Article])";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 116;
                case 116:
                    // Comment and DateChangeState are added to WayBill as nullable columns.
                    s = "ALTER TABLE WayBill add [Comment] nvarchar(255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBill add [DateChangeState] datetime";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // LogDoc records state changes per document. ChangeDate defaults to the insert
                    // time, and OldState may be NULL while NewState is required.
                    s = "CREATE TABLE [LogDoc]([id] [int] IDENTITY(1,1) NOT NULL,[ChangeDate] [datetime] NOT NULL default(getdate()),DocType [smallint] not null,DocId [int] not null,OldState [smallint],NewState [smallint] not null,fname nvarchar(255) not null,CONSTRAINT [PK_LogDoc] PRIMARY KEY ([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Existing repeal requests receive OldTtnState 5 through the named default.
                    s = "ALTER TABLE RequestRepealWB add [OldTtnState] [smallint] not null constraint DF_RequestRepealWB_OldTtnState Default (5)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 117;
                case 117:
                    // TTNHistoryF2Reg hangs off TTNInformBReg through BaseId with cascade. Its
                    // spec rows are keyed by (BaseId, Identity, lev), so one identity can appear
                    // at several levels.
                    s = "CREATE TABLE [TTNHistoryF2Reg]([Id] [int] IDENTITY(1,1) NOT NULL," +
                   "[TransportId] [nvarchar](40) NULL," +
                    "[utmid] [smallint] NOT NULL," +
                    "[fname] [nvarchar](255) NOT NULL," +
                    "[WBRegId] [nvarchar](50) NOT NULL," +
                    "[BaseId] [int] NOT NULL, CONSTRAINT [PK_TTNHistoryF2Reg] PRIMARY KEY " +
                    "([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_TTNHistoryF2Reg_BaseID on TTNHistoryF2Reg (BaseID ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [TTNHistoryF2Reg] " +
                        "ADD CONSTRAINT [FK_TTNHistoryF2Reg_TTNInformBReg] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [TTNInformBReg]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "CREATE TABLE [TTNHistoryF2RegSpec]([BaseId] [int] NOT NULL,[Identity] [nvarchar](50) NOT NULL,[lev] [smallint] NOT NULL," +
                    "[Form2] [nvarchar](50) NOT NULL,[parentForm2] [nvarchar](50) NULL,[Shipper] [nvarchar](50) NOT NULL," +
                    "[Consignee] [nvarchar](50) NOT NULL,[WBRegId] [nvarchar](50) NOT NULL,[amount] [money] NOT NULL," +
                    "CONSTRAINT [PK_TTNHistoryF2RegSpec] PRIMARY KEY " +
                    "([BaseId],[Identity],[lev]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [TTNHistoryF2RegSpec] " +
                    "ADD CONSTRAINT [IX_TTNHistoryF2RegSpec_TTNHistoryF2Reg] FOREIGN KEY ([BaseId]) " +
                    "REFERENCES [TTNHistoryF2Reg]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_TTNHistoryF2RegSpec_BaseId] ON [TTNHistoryF2RegSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // HistoryShop header with month and year stored as text of 2 and 4 characters.
                    // HistoryShopSpec lines follow the usual cascading pattern.
                    s = "CREATE TABLE [HistoryShop]([Id] [int] IDENTITY(1,1) NOT NULL ," +
                    "[AlcCode] [nvarchar](64) NOT NULL," +
                    "[ReplyDate] [DateTime] NOT NULL," +
                    "[monthReport] [nvarchar](2) NOT NULL," +
                    "[yearReport] [nvarchar](4) NOT NULL," +
                    "[TransportId] [nvarchar](40) NULL," +
                    "[utmid] [smallint] NOT NULL," +
                    "[fname] [nvarchar](255) NOT NULL, " +
                    "CONSTRAINT [PK_HistoryShop] PRIMARY KEY " +
                    "([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [HistoryShopSpec]([BaseId] [int] NOT NULL ," +
                    "[DocId] [nvarchar](50) NOT NULL, " +
                    "[DocType] [nvarchar](50) NOT NULL," +
                    "[OperDate] [DateTime] NOT NULL," +
                    "[Form2] [nvarchar](50) NOT NULL," +
                    "[Quantity] [money] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [HistoryShopSpec] " +
                    "ADD CONSTRAINT [IX_HistoryShopSpec_HistoryShop] FOREIGN KEY ([BaseId]) " +
                    "REFERENCES [HistoryShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_HistoryShopSpec_BaseId] ON [HistoryShopSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // RegId is added and then filled by DbFunc.SetRegIdToTransfers. That call's
                    // outcome is not checked, so the chain continues whatever it does.
                    s = "ALTER TABLE TransferToFromShop add [RegId] nvarchar(50)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    DbFunc.SetRegIdToTransfers();

                    goto case 118;
                case 118:
                    // Stored query for id 9, with a positional ? placeholder for the article where
                    // the earlier texts used named parameters.
                    s = @"insert into ExtQuery(id, Query, Description) values(9, 'select C.ARTICLE, c.Name, decode(C.IDMEASUREMENT, 2, 1, nvl(AU.RATE, 0)) vol, nvl(cp.propval, 0) alc, SC.CODE code from smcard c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2 left join smcardproperties cp ON C.ARTICLE=CP.ARTICLE and CP.PROPID=''Sys.Alcohol'', saspiritcode sc where C.IDSPIRITCODE=SC.ID and c.article=?','Справочник непривязанной алкогольной продукции. Поля: артикул, наименование, ёмкость, % спирта, КАП')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 119;
                case 119:
                    // RestId on Invent is a nullable int.
                    s = "ALTER TABLE Invent add [RestId] int";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 120;
                case 120:
                    // RestsShop gets a nullable DenyDelete flag, the same shape ReplyRests got in
                    // case 49.
                    s = "ALTER TABLE RestsShop add [DenyDelete] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 121;
                case 121:
                    s = "ALTER TABLE FormAB add [ExciseRate] [float]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 122;
                case 122:
                    // A named NOT NULL default of 0 on Utms, plus a nullable BaseWB int on
                    // TransferToFromShop.
                    s = "ALTER TABLE Utms add [WOReturnAutoTransferFromShop] [bit] not null constraint DF_Utms_WOReturnAutoTransferFromShop Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE TransferToFromShop add [BaseWB] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 123;
                case 123:
                    // Checks.kassa and number become int. Case 160 later turns kassa into
                    // nvarchar(20).
                    s = "ALTER TABLE Checks alter column kassa [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Checks alter column number [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 124;
                case 124:
                    // Two more Utms flags, each NOT NULL with a named default of 0.
                    s = "ALTER TABLE Utms add [DenySendActOffQuantityMoreGood] [bit] not null constraint DF_Utms_DenySendActOffQuantityMoreGood Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add [DenyAddDoubleAMToActOff] [bit] not null constraint DF_Utms_DenyAddDoubleAMToActOff Default (0)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 125;
                case 125:
                    s = "ALTER TABLE QueryList add [fname] [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 126;
                case 126:
                    // Declaration header per year, quarter, correction number and form for one
                    // UTM. DeclarationSpec holds the movement figures per product and producer;
                    // case 138 converts them from float to money.
                    s = "CREATE TABLE [Declaration]" +
                        "([Id] [int] IDENTITY(1,1) NOT NULL," +
                        "[Year] [smallint] NOT NULL," +
                        "[Quarter] [smallint] NOT NULL," +
                        "[CorrectNumber] [smallint] NOT NULL," +
                        "[Form] [smallint] NOT NULL," +
                        "[UtmId] [int] NOT NULL," +
                        "CONSTRAINT [PK_Declaration] PRIMARY KEY " +
                        "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [DeclarationSpec]" +
                        "([BaseId] [int] NOT NULL," +
                        "[ProductVCode] [nvarchar](100) NOT NULL," +
                        "[ProducerRegId] [nvarchar](20) NOT NULL," +
                        "[GoodStart] [float] NOT NULL," +
                        "[WIProducer] [float] NOT NULL," +
                        "[WISupplier] [float] NOT NULL," +
                        "[WIImport] [float] NOT NULL," +
                        "[WIBuyer] [float] NOT NULL," +
                        "[WIOther] [float] NOT NULL," +
                        "[WIMove] [float] NOT NULL," +
                        "[WIAll] [float] NOT NULL," +
                        "[Sale] [float] NOT NULL," +
                        "[WOOther] [float] NOT NULL," +
                        "[WOReturn] [float] NOT NULL," +
                        "[WOMove] [float] NOT NULL," +
                        "[WOAll] [float] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [DeclarationSpec] " +
                        "ADD CONSTRAINT [IX_DeclarationSpec_Declaration] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Declaration]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_DeclarationSpec_BaseId] ON [DeclarationSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 127;
                case 127:
                    // DeclarationSpecWI lists incoming waybills per product and producer for a
                    // declaration, linked to Declaration with cascade.
                    s = "CREATE TABLE [DeclarationSpecWI]" +
                        "([BaseId] [int] NOT NULL," +
                        "[ProductVCode] [nvarchar](100) NOT NULL," +
                        "[ProducerRegId] [nvarchar](20) NOT NULL," +
                        "[WSenderRegId] [nvarchar](20) NOT NULL," +
                        "[WDate] [DateTime] NOT NULL," +
                        "[WNumber] [nvarchar](100) NOT NULL," +
                        "[Quantity] [float] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [DeclarationSpecWI] " +
                        "ADD CONSTRAINT [IX_DeclarationSpecWI_Declaration] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Declaration]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_DeclarationSpecWI_BaseId] ON [DeclarationSpecWI] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 128;
                case 128:
                    // Seven nullable excise and alcohol-percentage columns are added to DocSpec,
                    // one statement each.
                    s = "ALTER TABLE DocSpec add [ExciseNumber] [nvarchar](64)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [ExciseDate] [DateTime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [ExciseSum] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [ExciseBS] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [alcPercent] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [alcPercentMin] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE DocSpec add [alcPercentMax] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 129;
                case 129:
                    // WayBillBoxInfo records boxes per waybill position and cascades from WayBill.
                    // WayBillMark gains BoxNumber, and its IsScanned flag defaults to 1, so marks
                    // stored before this step count as scanned.
                    s = "CREATE TABLE [WayBillBoxInfo]([Id] [int] IDENTITY(1,1) NOT NULL," +
                        "[BaseId] [int] NOT NULL," +
                        "[PosId] [nvarchar](50) NOT NULL," +
                        "[BoxNum] [nvarchar](255) NOT NULL," +
                        "[ParentId] [int] NOT NULL, CONSTRAINT [PK_DocSpecBoxInfo] PRIMARY KEY " +
                        "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [WayBillBoxInfo] " +
                        "ADD CONSTRAINT [IX_WayBillBoxInfo_WayBill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [WayBill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBillMark add [BoxNumber] [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBillMark add [IsScanned] [bit] not null" +
                            " constraint DF_WayBillMark_IsScanned Default (1)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 130;
                case 130:
                    // Attempt on QueryList and Article on ActBalansShopSpec start as NULL for
                    // existing rows.
                    s = "ALTER TABLE QueryList add [Attempt] [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "ALTER TABLE ActBalansShopSpec add [Article] [nvarchar](64)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 131;
                case 131:
                    // Changes ActWriteOffSpec.Quantity to money NOT NULL. A NULL quantity makes
                    // this fail and stops the update.
                    s = "ALTER TABLE ActWriteOffSpec alter column [Quantity] [money] NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 132;
                case 132:
                    // The nullable Utms and WayBillMark flags of cases 132 to 135 start as NULL
                    // for existing rows.
                    s = "ALTER TABLE WayBillMark add [IsTTN] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 133;
                case 133:
                    s = "ALTER TABLE Utms add [XSDVersion] [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 134;
                case 134:
                    s = "ALTER TABLE Utms add [ActShopDefNewDocRealiz] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 135;
                case 135:
                    s = "ALTER TABLE ActBalansShopSpec add [Price] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Ap add [Price] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add [CheckPriceWriteShopRealiz] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 136;
                case 136:
                    // RestsBarCode with RestsBarCodeSpec, and ActBarcode with its spec and mark
                    // tables. Each child links to its header by a cascading key on BaseId and is
                    // indexed on it.
                    s = "CREATE TABLE [RestsBarCode](" +
                            "[Id] [int] IDENTITY(1,1) NOT NULL,[Date] [datetime] NOT NULL,[AlcCode] [nvarchar](64)," +
                            "[Inform2RegId] [nvarchar](50) NOT NULL,[TransportId] [nvarchar](40) NOT NULL," +
                            "[utmid] [int] NOT NULL," +
                            "[fname] [nvarchar](255) NOT NULL, " +
                            "CONSTRAINT [PK_RestsBarCode] PRIMARY KEY " +
                            "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [RestsBarCodeSpec]" +
                        "([BaseId] [int] NOT NULL,[MarkInfo] [nvarchar](68) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RestsBarCodeSpec] " +
                        "ADD CONSTRAINT [IX_RestsBarCodeSpec_RestsBarCode] " +
                        "FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [RestsBarCode]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_RestsBarCodeSpec_BaseId] ON [RestsBarCodeSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "";
                    s += "CREATE TABLE [ActBarcode](" +
                            "[Id] [int] IDENTITY(1,1) NOT NULL ," +
                            "[ActDate] [datetime] NOT NULL ," +
                            "[Number] [nvarchar](50) NOT NULL ," +
                            "[Note] [nvarchar](500) NULL ," +
                            "[Status] [smallint] NOT NULL ," +
                            "[RegId] [nvarchar](50) NULL ," +
                            "[Type] [smallint] NOT NULL ," +
                            "[TransportId] [nvarchar](40) NULL ," +
                            "[utmid] [smallint] NOT NULL ," +
                            "[fname] [nvarchar](255) NULL, " +
                            "CONSTRAINT [PK_ActBarcode] PRIMARY KEY " +
                            "([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [ActBarcodeSpec](" +
                            "[BaseId] [int] NOT NULL ," +
                            "[Identity] [int] NOT NULL ," +
                            "[AlcCode] [nvarchar](64) NOT NULL ," +
                            "[Inform2RegId] [nvarchar](50) NOT NULL, " +
                            "CONSTRAINT [PK_ActBarcodeSpec] PRIMARY KEY " +
                            "([BaseId],[Identity]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ActBarcodeSpec] " +
                            "ADD CONSTRAINT [IX_ActBarcodeSpec_ActBarcode] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [ActBarcode]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_ActBarcodeSpec_BaseId] ON [ActBarcodeSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [ActBarcodeMark](" +
                            "[BaseId] [int] NOT NULL ," +
                            "[PosId] [int] NOT NULL ," +
                            "[MarkCode] [nvarchar](68) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_ActBarcodeMark_BaseID on ActBarcodeMark (BaseID ASC, [PosId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ActBarcodeMark] " +
                            "ADD CONSTRAINT [FK_ActBarcodeMark_ActBarcode] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [ActBarcode]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 137;
                case 137:
                    // Fills ClientRegIdImp on Ap from Form1 rows with the same AlcCode, only where
                    // it is still NULL. The result is not checked, so a failure here does not stop
                    // the update.
                    s = "update Ap set ClientRegIdImp=f1.Client from form1 f1 where ap.AlcCode=f1.AlcCode and ap.ClientRegIdImp is null";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 138;
                case 138:
                    // One row of declaration details per UTM, enforced by the primary key on
                    // UtmId.
                    s = "CREATE TABLE [DeclarationReq](" +
                        "[UtmId] [int] NOT NULL," +
                        "[Index] [int] NULL," +
                        "[city] [nvarchar](50) NULL," +
                        "[street] [nvarchar](50) NULL," +
                        "[area] [nvarchar](50) NULL," +
                        "[place] [nvarchar](50) NULL," +
                        "[house] [nvarchar](50) NULL," +
                        "[korpus] [nvarchar](50) NULL," +
                        "[room] [nvarchar](50) NULL," +
                        "[telefon] [nvarchar](50) NULL," +
                        "[email] [nvarchar](50) NULL," +
                        "[FamDir] [nvarchar](50) NULL," +
                        "[NameDir] [nvarchar](50) NULL," +
                        "[SecNameDir] [nvarchar](50) NULL," +
                        "[FamBuh] [nvarchar](50) NULL," +
                        "[NameBuh] [nvarchar](50) NULL," +
                        "[SecNameBuh] [nvarchar](50) NULL," +
                        "CONSTRAINT [PK_DeclarationReq] PRIMARY KEY " +
                        "(" +
                        "[UtmId]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The quantity columns of DeclarationSpecWI and DeclarationSpec change from
                    // float to money, one ALTER per column, and any single failure stops the
                    // update.
                    s = "ALTER TABLE DeclarationSpecWI alter column Quantity [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column GoodStart [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIProducer [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WISupplier [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIImport [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIBuyer [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIOther [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIMove [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WIAll [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column Sale [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WOOther [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WOReturn [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WOMove [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSpec alter column WOAll [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    
                    
                    // Rewrites the stored query for id 3 so it also returns the item price and
                    // takes ? instead of :docnum. It does so only while the text still begins as
                    // first stored in case 70, so a query changed since then is left as it is.
                    s = @"update ExtQuery set Query='select C.ARTICLE, sp.quantity, SP.itemPRICE from smcard c, saspiritcode sc, smspec sp where C.IDSPIRITCODE=SC.ID and SC.ISBEER=1 and sp.doctype=''CS'' and sp.article=c.article and sp.docid=?' where id=3 and Query like 'select C.ARTICLE, sp.quantity from smcard c%'";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 139;
                case 139:
                    // License start, end and issuer columns are added to Clients as nullable.
                    s = "ALTER TABLE Clients add [LicDateStart] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Clients add [LicDateEnd] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Clients add [LicWho] [nvarchar](200)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 140;
                case 140:
                    s = "ALTER TABLE ActWriteOffSpec add [Price] [money]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 141;
                case 141:
                    // The DROP ignores its result, so a base without RestsReg3 continues. The
                    // table is recreated empty either way.
                    s = "DROP TABLE [RestsReg3]";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = "CREATE TABLE [RestsReg3](" +
                        "[Id] [int] IDENTITY(1,1) NOT NULL," +
                        "[AlcCode] [nvarchar](64) NOT NULL," +
                        "[BRegId] [nvarchar](50) NOT NULL," +
                        "[MarkCode] [nvarchar](68) NOT NULL, " +
                        "CONSTRAINT [PK_RestsReg3] PRIMARY KEY " +
                        "([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add [NoTransAlcWithMark] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 142;
                case 142:
                    // Tries to change the text BottlingDate into datetime in place. If that fails,
                    // for instance because a stored text does not convert, the text is kept in a
                    // new BottlingDate1 column, the old column is dropped and BottlingDate is
                    // added again as datetime. Example: a base with only convertible values keeps
                    // its dates as datetime; otherwise BottlingDate1 holds the old text and
                    // BottlingDate is NULL for existing rows.
                    s = "ALTER TABLE TTNInformBRegContent alter column [BottlingDate] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                    {
                        s = "ALTER TABLE TTNInformBRegContent add [BottlingDate1] [nvarchar](50)";
                        if (DbFunc.ExecuteNonQuery(s, null) == -2)
                            return false;
                        s = "update [TTNInformBRegContent] set [BottlingDate1]=[BottlingDate]";
                        if (DbFunc.ExecuteNonQuery(s, null) == -2)
                            return false;
                        s = "alter table TTNInformBRegContent DROP COLUMN BottlingDate";
                        if (DbFunc.ExecuteNonQuery(s, null) == -2)
                            return false;
                        s = "ALTER TABLE TTNInformBRegContent add [BottlingDate] [datetime]";
                        if (DbFunc.ExecuteNonQuery(s, null) == -2)
                            return false;
                    }
                    goto case 143;
                case 143:
                    // Drops the index on RestsReg3.MarkCode if it exists. The existence test lets
                    // the step pass on bases that never had that index.
                    s = "";
                    s += "IF EXISTS (SELECT * FROM sys.indexes " +
                            "WHERE object_id = OBJECT_ID(N'[RestsReg3]') AND name = N'IX_RestsReg3_MarkCode') ";
                    s += "DROP INDEX [RestsReg3].[IX_RestsReg3_MarkCode]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 144;
                case 144:
                    // Widens Tickets.fname to 255 characters.
                    s = "ALTER TABLE Tickets alter column fname [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Koef is made NOT NULL after its NULLs are set to 1, the same value as the
                    // default added in case 61.
                    s = "update ApLinks set [Koef]=1 where koef is null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    DbFunc.ExecuteNonQuery(s, null);
                    s = "alter table ApLinks alter column [Koef] float not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 145;
                case 145:
                    // Stored query for id 10. Cases 147, 149 and 154 rewrite its text by id.
                    s = @"insert into ExtQuery(id, Query, Description) values(10, 'select s.article, S.QUANTITY, S.ITEMPRICE, W.SUPPLIERDOC, C.INN from smdocuments d, smspec s, smwaybillsin w, smclientinfo c where D.CLIENTINDEX=C.ID and d.doctype=s.doctype and D.ID=S.DOCID and S.CAUSETYPE = w.doctype and S.CAUSEID =w.id and s.doctype=''WO'' and s.docid=?','Импорт спецификации расходной накладной. Поля: артикул, количество, цена, накладная поставщика, ИНН поставщика')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 146;
                case 146:
                    // Removes LogIncoming rows with result 0 that are older than 45 days.
                    // GETDATE()-45 subtracts whole days, so a run at noon keeps rows from noon 45
                    // days back onward. Rows with NULL result are kept.
                    s = "delete from LogIncoming where [result]=0 and IncomingDate<GETDATE()-45";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 147;
                case 147:
                    // In this verbatim string "" yields one double quote, so the stored query
                    // gives its columns quoted names such as "Артикул". Inside the T-SQL literal,
                    // '''' stores '', an empty-string column in the stored query.
                    s = @"insert into ExtQuery(id, Query, Description) values(11, 'select S.SPECITEM ""№п/п"", '''' ""№п/п ЕГАИС"", S.ARTICLE ""Артикул"", C.NAME ""Наименование"", decode(C.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY) ""Кол-во"", decode(C.IDMEASUREMENT, 2, s.itemprice*10, s.itemprice) ""Цена"", decode(C.IDMEASUREMENT, 2, 1, nvl(AU.RATE, 0)) ""Ёмкость"", sc.code ""КАП"" from smspec s, smcard c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2, saspiritcode sc where S.DOCID=? and S.DOCTYPE=''WI'' and S.ARTICLE=C.ARTICLE and C.IDSPIRITCODE=SC.ID','Спецификация приходной накладной. Поля: №п/п, пусто, артикул, наименование, кол-во, цена, ёмкость, КАП')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // ExtTtnItem is added to DocSpec as a nullable smallint.
                    s = @"ALTER TABLE DocSpec add [ExtTtnItem] [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Rewrites query 10 by id. When card.IDMEASUREMENT is 2, quantity is divided
                    // by 10 and price multiplied by 10. Example: quantity 25 and price 4 become
                    // 2.5 and 40.
                    s = @"update ExtQuery set query='select s.article, decode(card.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY), decode(card.IDMEASUREMENT, 2, S.ITEMPRICE*10, S.ITEMPRICE), W.SUPPLIERDOC, C.INN from smdocuments d, smspec s, smwaybillsin w, smclientinfo c, smcard card where D.CLIENTINDEX=C.ID and d.doctype=s.doctype and D.ID=S.DOCID and S.CAUSETYPE = w.doctype and CARD.ARTICLE=S.ARTICLE and S.CAUSEID =w.id and s.doctype=''WO'' and s.docid=?' where id=10";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Query 4 is rewritten to take two ? values, the supplier document date and
                    // the supplier document number, and its Description is replaced to match.
                    s = @"update ExtQuery set query='select D.ID ""НОМЕР"", C.NAME ""Поставщик"", c.inn ""ИНН"", c.kpp ""КПП"", D.CREATEDAT ""Дата документа"", l.name ""Место хранения"", D.TOTALSUM ""Сумма документа"", w.supplierdoc ""№ поставщика"", w.supplierdoccreate ""Дата ТТН поставщика"", w.supplierinvoice, w.supplinvoicecreate from smdocuments d, smstorelocations l, smclientinfo c,smwaybillsin w where D.DOCTYPE=''WI'' and w.SUPPLIERDOCCREATE=? and D.LOCATIONTO=L.ID and D.CLIENTINDEX=C.ID and d.doctype = w.doctype and d.id =w.id and w.supplierdoc =?', Description='Внутренние приходные накладные. Поля: Номер документа, Поставщик, ИНН, КПП, доп. поля' where id=4";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 148;
                case 148:
                    // LinkToExtTtn is added to Utms as a nullable bit.
                    s = "ALTER TABLE Utms add [LinkToExtTtn] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 149;
                case 149:
                    // Both statements in this case ignore their results, so neither can stop the
                    // update. The first rewrites query 10 to reach the supplier waybill through a
                    // left join.
                    s = @"update ExtQuery set query='select s.article, decode(card.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY), decode(card.IDMEASUREMENT, 2, S.ITEMPRICE*10, S.ITEMPRICE), W.SUPPLIERDOC, C.INN from smdocuments d, smspec s left join smwaybillsin w ON S.CAUSETYPE=w.doctype and S.CAUSEID=w.id, smclientinfo c, smcard card where D.CLIENTINDEX=C.ID and d.doctype=s.doctype and D.ID=S.DOCID and CARD.ARTICLE=S.ARTICLE and s.doctype=''WO'' and s.docid=?' where id=10";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"delete from TTNInformBReg where id in (select MIN(id) from TTNInformBReg where BaseId in (select BaseId from TTNInformBReg group by BaseId having COUNT(BaseId)>1))";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 150;
                case 150:
                    // RestEgais is added, set to 0, made NOT NULL, and given a named default of 0.
                    // Only the last of these statements is checked; the others may fail without
                    // stopping the update.
                    s = @"ALTER TABLE Declaration add [RestId] int";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE DeclarationSpec add [RestEgais] float";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"update DeclarationSpec set RestEgais=0";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"alter table DeclarationSpec alter column [RestEgais] float not null";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = "ALTER TABLE DeclarationSpec ADD CONSTRAINT [DF_DeclarationSpec_RestEgais] DEFAULT ((0)) FOR [RestEgais]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE Declaration add [isDenyEdit] bit";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 151;
                case 151:
                    // Every statement in this case ignores its result. The case adds user and host
                    // columns to Requests and sets fname to nvarchar(255) in six tables.
                    s = @"ALTER TABLE Requests add [SystemUser] [nvarchar](250)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE Requests add [HostName] [nvarchar](100)";
                    DbFunc.ExecuteNonQuery(s, null);

                    s = @"ALTER TABLE WayBill alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE WayBillAct alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE TTNInformBReg alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE Requests alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE ConfirmTicket alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = @"ALTER TABLE ActInventoryInformBReg alter column fname [nvarchar](255)";
                    DbFunc.ExecuteNonQuery(s, null);

                    goto case 152;
                case 152:
                    // Stored query for id 12. Quantity is multiplied by 0.1 when IDMEASUREMENT is
                    // 2 and by 1 otherwise, and lines with zero quantity are left out.
                    s = @"insert into ExtQuery(id, Query, Description) values(12, 'select S.article, S.QUANTITY*decode(C.IDMEASUREMENT, 2, 0.1, 1) from smspec s, smcard c where s.article=c.article and S.DOCTYPE = ''RL'' AND S.DOCID = ? and S.QUANTITY<>0','Загрузка остатков в инвентаризацию из документа учётной системы. Поля: Артикул, Количество.')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 153;
                case 153:
                    // The result is ignored. Query 11 gains a Сумма column equal to the adjusted
                    // price times the adjusted quantity, and its Ёмкость for IDMEASUREMENT 2
                    // changes from 1 to 0.
                    s = @"update ExtQuery set query='select S.SPECITEM ""№п/п"", '''' ""№п/п ЕГАИС"", S.ARTICLE ""Артикул"", C.NAME ""Наименование"", decode(C.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY) ""Кол-во"", decode(C.IDMEASUREMENT, 2, s.itemprice*10, s.itemprice) ""Цена"", decode(C.IDMEASUREMENT, 2, 0, nvl(AU.RATE, 0)) ""Ёмкость"", sc.code ""КАП"", decode(C.IDMEASUREMENT, 2, s.itemprice*10, s.itemprice)*decode(C.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY) ""Сумма"" from smspec s, smcard c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2, saspiritcode sc where S.DOCID=? and S.DOCTYPE=''WI'' and S.ARTICLE=C.ARTICLE and C.IDSPIRITCODE=SC.ID', [Description]='Спецификация приходной накладной. Поля: №п/п, пусто, артикул, наименование, кол-во, цена, ёмкость, КАП, сумма' where id=11";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 154;
                case 154:
                    // The result is ignored. Query 5 switches from :ddate to ? and requires
                    // docstate above 1.
                    s = @"update ExtQuery set query='select D.ID ""№ документа"", C.NAME ""Получатель"", c.inn ""ИНН"", c.kpp ""КПП"", D.CREATEDAT ""Дата"", l.name ""Отправитель"", D.TOTALSUM ""Сумма"" from smdocuments d, smstorelocations l, smclientinfo c where D.DOCTYPE=''WO'' and D.CREATEDAT=? and D.LOCATIONFROM=L.ID and D.CLIENTINDEX=C.ID and d.docstate>1', [Description]='Внутренние расходные накладные. Поля: № документа, получатель, инн получателя, кпп получателя, дата, отправитель, сумма' where id=5";
                    DbFunc.ExecuteNonQuery(s, null);
                    // Query 13 mirrors query 11, but for documents of type 'WO'.
                    s = @"insert into ExtQuery(id, Query, Description) values(13, 'select S.SPECITEM ""№п/п"", '''' ""№п/п ЕГАИС"", S.ARTICLE ""Артикул"", C.NAME ""Наименование"", decode(C.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY) ""Кол-во"", decode(C.IDMEASUREMENT, 2, s.itemprice*10, s.itemprice) ""Цена"", decode(C.IDMEASUREMENT, 2, 0, nvl(AU.RATE, 0)) ""Ёмкость"", sc.code ""КАП"", decode(C.IDMEASUREMENT, 2, s.itemprice*10, s.itemprice)*decode(C.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY) ""Сумма"" from smspec s, smcard c left join smaltunits au on C.ARTICLE=AU.ARTICLE and AU.ALTUNIT=2, saspiritcode sc where S.DOCID=? and S.DOCTYPE=''WO'' and S.ARTICLE=C.ARTICLE and C.IDSPIRITCODE=SC.ID','Спецификация расходной накладной. Поля: №п/п, пусто, артикул, наименование, кол-во, цена, ёмкость, КАП, сумма')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Query 10 gains s.specitem as a new first column, and its Description is
                    // updated to list it.
                    s = @"update ExtQuery set query='select s.specitem, s.article, decode(card.IDMEASUREMENT, 2, S.QUANTITY/10, S.QUANTITY), decode(card.IDMEASUREMENT, 2, S.ITEMPRICE*10, S.ITEMPRICE), W.SUPPLIERDOC, C.INN from smdocuments d, smspec s left join smwaybillsin w ON S.CAUSETYPE=w.doctype and S.CAUSEID=w.id, smclientinfo c, smcard card where D.CLIENTINDEX=C.ID and d.doctype=s.doctype and D.ID=S.DOCID and CARD.ARTICLE=S.ARTICLE and s.doctype=''WO'' and s.docid=?', Description='Импорт спецификации расходной накладной. Поля: №п/п, артикул, количество, цена, накладная поставщика, ИНН поставщика' where id=10";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 155;

                case 155:
                    // Queries 14 and 15 list processes and then the PDF417 values of one process;
                    // query 15 takes the process id through ?.
                    s = @"insert into ExtQuery(id, Query, Description) values(14, 'Select P.ProcessID, nvl(I.StartTime,P.StartTime) ""Начало"", nvl(I.EndTime, P.CompletedTime) ""Окончание"", I.Location ""ИД МХ"", l.name ""Наименование"" from Supermag.SMProcess P, Supermag.SMProcessHeaderALCC I, smstorelocations l where I.ProcessType=P.ProcessType and I.ProcessID=P.ProcessID and P.ProcessType=''ALCC'' and l.id=I.Location','Импорт марок из документа. Поля: Ид документа')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"insert into ExtQuery(id, Query, Description) values(15, 'SELECT S.PDF417 FROM Supermag.SMProcessLogALCC S WHERE S.ProcessType=''ALCC'' and S.ProcessID=?','Спецификация марок из документа. Поля: PDF417')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 156;
                case 156:
                    // RunExtFuncSetLabel is added to Utms as a nullable bit.
                    s = @"ALTER TABLE Utms add [RunExtFuncSetLabel] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 157;
                case 157:
                    // Widens the stored mark-code columns to 150 characters. The CheckItems change
                    // ignores its result, so its failure does not stop the update; all the others
                    // are checked.
                    s = "ALTER TABLE ActBalansShopMark alter column MarkCode [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActBarcodeMark alter column MarkCode [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE CheckItems alter column barcode [nvarchar](150) NOT NULL";
                    DbFunc.ExecuteNonQuery(s, null);
                    s = "ALTER TABLE MarkCode alter column [MarkCode] [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE QueryQrCodeSpec alter column Barcode [nvarchar](150)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RestsBarCodeSpec alter column MarkInfo [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RestsReg3 alter column MarkCode [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBillMark alter column MarkCode [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 158;
                case 158:
                    // The same change as the QueryQrCodeSpec statement in case 157. On a column
                    // already at 150 it changes nothing.
                    s = "ALTER TABLE QueryQrCodeSpec alter column Barcode [nvarchar](150)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 159;
                case 159:
                    // LogEvent records events per object type and id, together with the user and
                    // host.
                    s = @"CREATE TABLE [LogEvent](
                        [Id] [int] IDENTITY(1,1) NOT NULL,
                        [SystemUser] [nvarchar](250) NULL,
                        [HostName] [nvarchar](100) NULL,
                        [ObjectType] [smallint] NOT NULL,
                        [ObjectId] [int] NOT NULL,
                        [EventDate] [datetime] NOT NULL,
                        [Comment] [nvarchar](250) NULL,
                        CONSTRAINT [PK_LogEvent] PRIMARY KEY ([Id])
                        )";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE ActBalansShop add [ExtDocNumber] [nvarchar](20) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE ActBalansShop add [ExtDocType] [smallint] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 160;
                case 160:
                    // kassa becomes text of up to 20 characters.
                    s = @"ALTER TABLE Checks alter column kassa [nvarchar](20) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 161;
                case 161:
                    // RestsShopTmp holds a copy of the latest shop rests per UTM and is indexed on
                    // UtmId.
                    s = "CREATE TABLE [RestsShopTmp]([UtmId] [int] NOT NULL, [Quantity] [float] NOT NULL,[AlcCode] [nvarchar](64) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_RestsShopTmp_UtmId] ON [RestsShopTmp] ([UtmId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The derived table picks MAX(id) of RestsShop per utmid, and only that
                    // header's spec rows are copied. Example: a UTM with RestsShop ids 12 and 15
                    // contributes only the lines of 15. A failure only shows a warning and the
                    // chain goes on, leaving RestsShopTmp without those rows.
                    s = "insert into RestsShopTmp(UtmId, AlcCode, Quantity) select r.utmid, s.AlcCode, s.Quantity from RestsShop r, RestsShopSpec s," +
                        "(select MAX(id) id, utmid from RestsShop group by utmid) rs where r.id=s.BaseId and " +
                        "rs.id=r.id order by utmid, AlcCode";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        Messages.Warning(null, "Ошибка заполнения расчётного остатка");
                    goto case 162;
                case 162:
                    // BarCode is added to InventSpec in case 162 and dropped again in case 163,
                    // which adds it to InventMark instead.
                    s = "ALTER TABLE InventSpec add [BarCode] [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 163;
                case 163:
                    s = "alter table InventSpec DROP COLUMN BarCode";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE InventMark add [BarCode] [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 164;
                case 164:
                    // The single-column index is replaced by one on (UtmId, AlcCode). The table is
                    // emptied before the refill, so the rows from case 161 are not copied twice.
                    s = "DROP INDEX [RestsShopTmp].[IX_RestsShopTmp_UtmId]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_RestsShopTmp_UtmIdAlcCode] ON [RestsShopTmp] ([UtmId] ASC, alccode ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "delete from RestsShopTmp";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "insert into RestsShopTmp(UtmId, AlcCode, Quantity) select r.utmid, s.AlcCode, s.Quantity from RestsShop r, RestsShopSpec s," +
                        "(select MAX(id) id, utmid from RestsShop group by utmid) rs where r.id=s.BaseId and " +
                        "rs.id=r.id order by utmid, AlcCode";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        Messages.Warning(null, "Ошибка заполнения расчётного остатка");
                    goto case 165;

                case 165:
                    // ArticleQuantity on ActBalansShopSpec and SendAutoActOffShop on Utms start as
                    // NULL. Case 168 drops SendAutoActOffShop again.
                    s = "ALTER TABLE ActBalansShopSpec add [ArticleQuantity] [float]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 166;
                case 166:
                    s = "ALTER TABLE Utms add [SendAutoActOffShop] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 167;
                case 167:
                    // Reports lists report files by name. The seed insert ignores its result.
                    s = "CREATE TABLE [Reports]([Id] [int] IDENTITY(1,1) NOT NULL, [Name] [nvarchar](100), [FileName] [nvarchar](100), CONSTRAINT [PK_Reports] PRIMARY KEY ([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "insert into Reports([Name], [FileName]) values('Дата окончания лицензий', 'LicDateExpired.frx')";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 168;
                case 168:
                    // UtmId is added nullable, filled by DbFunc.UpdateRestsReg3 (whose outcome is
                    // not checked), and then required. The NOT NULL change succeeds only if no
                    // RestsReg3 row is left with NULL.
                    s = @"ALTER TABLE RestsReg3 add [UtmId] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    DbFunc.UpdateRestsReg3();

                    s = @"ALTER TABLE RestsReg3 alter column UtmId [int] not null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // Drops Utms.SendAutoActOffShop, added in case 166.
                    s = @"ALTER TABLE Utms DROP COLUMN [SendAutoActOffShop]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 169;
                case 169:
                    // UtmGroups, plus a nullable Utms.GroupId. ON DELETE SET NULL means deleting a
                    // group leaves its UTMs without a group instead of deleting them.
                    s = "CREATE TABLE [UtmGroups]([Id] [int] IDENTITY(1,1) NOT NULL, [Name] [nvarchar](100), CONSTRAINT [PK_UtmGroups] PRIMARY KEY ([Id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE Utms add [GroupId] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE [Utms]  ADD CONSTRAINT [FK_Utms_UtmGroups] FOREIGN KEY([GroupId]) REFERENCES [UtmGroups] ([Id]) ON DELETE SET NULL ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 170;
                case 170:
                    // Stored query 16 returns the name and quantity for one article. nvl over the
                    // left join gives 0 when no stock row exists at storeloc 2.
                    s = @"insert into ExtQuery(id, Query, Description, Params) values(16, 'select c.name, nvl(G.QUANTITY,0) from smcard c left join smgoods g ON c.article=G.ARTICLE and g.storeloc=2 where c.article=?','Сверка остатков. Поля: Наименование, количество', ':article - артикул')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 171;
                case 171:
                    // The nullable columns added in cases 171 to 173 start as NULL for existing
                    // rows.
                    s = "ALTER TABLE Utms add [AutoTransNoAlc] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 172;
                case 172:
                    s = "ALTER TABLE InventSpec add [BRegId] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 173;
                case 173:
                    s = "ALTER TABLE DocToSend add [Value] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 174;
                case 174:
                    // Widens InventMark.MarkCode to 150 characters, in line with the other mark
                    // tables in case 157.
                    s = "ALTER TABLE InventMark alter column MarkCode [nvarchar](150) NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 175;
                case 175:
                    // RestId values move into the new RestShopId column, and then RestId is
                    // cleared. The order is fixed: clearing first would lose the values.
                    s = "ALTER TABLE Declaration add RestShopId int";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Declaration set RestShopId=RestId";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "update Declaration set RestId=null";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 176;
                case 176:
                    // AfterDate is added to DocToSend as a nullable datetime.
                    s = "ALTER TABLE DocToSend add [AfterDate] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 177;
                case 177:
                    // DbFunc.SetAlccodeToChecks runs without a check of its outcome, and the chain
                    // continues.
                    DbFunc.SetAlccodeToChecks();
                    goto case 178;
                case 178:
                    // External document fields on ActChargeOn and Article columns on both spec
                    // tables are added nullable.
                    s = "ALTER TABLE ActChargeOn add [ExtDocNumber] [nvarchar](20) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActChargeOn add [ExtDocType] [smallint] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActWriteOffSpec add [Article] [nvarchar](64) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActChargeSpec add [Article] [nvarchar](64) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 179;
                case 179:
                    // HostName is nullable with default host_name(), so new rows record the
                    // inserting machine while existing rows stay NULL; a default fills existing
                    // rows only for NOT NULL columns. RestsReg3.Date is NOT NULL, so existing rows
                    // receive the time of this step.
                    s = "ALTER TABLE LogIncoming " +
                        "add [HostName] [nvarchar](100)";
                    s += " CONSTRAINT DF_LogIncoming_HostName Default (host_name())";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RestsReg3 " +
                        "add [Date] [datetime] NOT NULL CONSTRAINT DF_RestsReg3_Date DEFAULT (getdate())";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 180;

                case 180:
                    // Address is added to Clients as nullable text.
                    s = "ALTER TABLE Clients add [Address] [nvarchar](255)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 181;
                case 181:
                    // Adds an IDENTITY Id to ClientAddress, which numbers existing rows. The
                    // result is ignored, so a base that already has Id continues.
                    s = "Alter table ClientAddress ADD Id int not null identity (1,1)";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 182;

                // Cases 182 and 183 share one body.
                case 182:
                case 183:
                    // Query 17 takes three ? values: the start and end of the print-time range and
                    // the value compared with the store property. Per the HAVING clause, a mark is
                    // returned when sum(decode(cc.opcode,1,1,3,-1)) equals 1. Example: two
                    // opcode-1 rows and one opcode-3 row give 1 and are returned.
                    s = @"insert into ExtQuery(id, Query, Description) values(17, 'select ci.pdf417 from smcashcheckitems ci left join smcashchecks cc on ci.locid=cc.locid and ci.desknum=cc.desknum and ci.znum=cc.znum and ci.checknum=cc.checknum where cc.printtime>=? and cc.printtime<=? and exists(select 1 from smstoreproperties prop where prop.propid=''EGAIS.FSRARID'' and prop.propval=? and prop.storeloc=cc.locid) group by ci.pdf417 having(sum(decode(cc.opcode,1,1,3,-1))=1)','Загрузка проданных акцизных марок. Поля: Акцизная марка')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 184;

                case 184:
                    // Queries 18 and 19 list processes of type 'MARK' for one store-property
                    // value, and then the marks of one process.
                    s = @"insert into ExtQuery(id, Query, Description) values(18, 'Select P.ProcessID, nvl(I.StartTime,P.StartTime) ""Начало"", nvl(I.EndTime, P.CompletedTime) ""Окончание"", I.Location ""ИДМХ"", l.name ""Наименование"" from Supermag.SMProcess P, Supermag.SMProcessHeaderMARK I, smstorelocations l, smstoreproperties f where I.ProcessType=P.ProcessType and I.ProcessID=P.ProcessID and P.ProcessType=''MARK'' and l.id=I.Location and l.id=f.storeloc and f.propid=''EGAIS.FSRARID'' and f.propval=?','Список процессов подсчёта марок. Поля: Ид процесса')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"insert into ExtQuery(id, Query, Description) values(19, 'SELECT mark FROM Supermag.SMProcessLogMARK S where s.processtype=''MARK'' and s.processid=?','Спецификация марок из процесса подсчёта марок. Поля: марка')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 185;

                case 185:
                    // Two nullable Utms flags in cases 185 and 186.
                    s = @"ALTER TABLE Utms add [DenySendOldTtn] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 186;

                case 186:
                    s = @"ALTER TABLE Utms add [DenyAcceptTtnNoMark] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 187;

                case 187:
                    // TransferToFromShopMark follows the mark-table pattern: BaseId and PosId, an
                    // index on both, and a cascading key to the header.
                    s = "CREATE TABLE [TransferToFromShopMark](" +
                        "[BaseId] [int] NOT NULL ," +
                        "[PosId] [int] NOT NULL ," +
                        "[MarkCode] [nvarchar](68) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_TransferToFromShopMark_BaseID on TransferToFromShopMark (BaseID ASC, [PosId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [TransferToFromShopMark] " +
                        "ADD CONSTRAINT [FK_TransferToFromShopMark_TransferToFromShop] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [TransferToFromShop]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 188;

                case 188:
                    // CheckProductVCodeExtTtn on Utms and bottlingDate on TransferToFromShopSpec
                    // start as NULL.
                    s = "ALTER TABLE Utms add [CheckProductVCodeExtTtn] [bit]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 189;

                case 189:
                    s = "ALTER TABLE TransferToFromShopSpec add [bottlingDate] [datetime]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 190;

                case 190:
                    // Query 20 takes three ? values, as its Description says. It yields the F2
                    // registration id when one exists and the spec's informbregid otherwise,
                    // through decode on NULL.
                    s = "insert into ExtQuery(id, Query, Description) values(20, 'select decode(f2.f2regid,null,spec.informbregid,f2.f2regid),spec.quantity from smegaisdocspec spec left join smegaisdocspecf2 f2 on spec.bornin=f2.bornin and spec.glid=f2.glid and spec.identity=f2.identity left join smegaisinformaregheader reg on spec.informaregid=reg.informaregid left join smegaisdocheader h on h.bornin=spec.bornin and h.glid=spec.glid where h.docstate=6 and h.ourfsrarid=? and spec.productalccode=? and trunc(reg.bottlingdate)=? order by 1 desc','Получить РФУ2 по дате розлива. Параметры: ФСРАРИД, Алкокод, Дата розлива. Поля: РФУ2, количество прихода')";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 191;

                case 191:
                    // Index on RestsReg3 (UtmId, BRegId). Case 219 replaces it with one that also
                    // covers Date.
                    s = "create index IX_RestsReg3_UtmIdBRegId on RestsReg3 (UtmId ASC, BRegId ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 192;

                case 192:
                    // ActR3Id and ActR3Id2 are added to Invent as nullable ints in two separate
                    // cases.
                    s = "ALTER TABLE Invent add [ActR3Id] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 193;

                case 193:
                    s = "ALTER TABLE Invent add [ActR3Id2] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 194;

                case 194:
                    // RepProducedMark references RepProduced.[Identity], the key column of that
                    // table, and cascades from it.
                    s = "CREATE TABLE [RepProducedMark](" +
                        "[BaseId] [int] NOT NULL ," +
                        "[PosId] [int] NOT NULL ," +
                        "[MarkCode] [nvarchar](150) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_RepProducedMark_BaseID on RepProducedMark (BaseID ASC, [PosId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedMark] " +
                        "ADD CONSTRAINT [FK_RepProducedMark_RepProduced] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [RepProduced]([Identity]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 195;

                case 195:
                    // Query 21 is inserted without a result check, so an existing id 21 does not
                    // stop the update.
                    s = @"insert into ExtQuery(id, Query, Description) values(21, 'select D.ID ""НОМЕР"", c.inn ""ИНН"", c.kpp ""КПП"", decode(c.inn,''0326565528'',w.supplierinvoice,w.supplierdoc) ""№ поставщика"", decode(c.inn,''0326565528'',w.supplinvoicecreate,w.supplierdoccreate) ""Дата документа поставщика"" from smdocuments d, smstorelocations l, smclientinfo c, smwaybillsin w where D.DOCTYPE=''WI'' and trunc(w.supplierdoccreate,''YYYY'') = trunc(sysdate,''YYYY'') and D.LOCATIONTO=L.ID and D.CLIENTINDEX=C.ID and d.doctype = w.doctype and d.id =w.id and d.docstate=2 and not exists(select 1 from smdocprops s where s.doctype = d.doctype and s.docid = d.id and s.paramname = ''CustomLabels.BIN.EGAIS'' and s.paramvalue = 1) and exists(select 1 from smdocprops s where s.doctype = d.doctype and s.docid = d.id and s.paramname = ''CustomLabels.BIN.EGAIS.READY'' and s.paramvalue = 1) and exists (select 1 from smstoreproperties p where p.propid=''EGAIS.FSRARID'' and p.storeloc=l.id and p.propval = ?) order by d.createdat desc, c.name','Автоподтверждение связанных ТТН. Параметры: ФСРАРИД. Поля: ID документа, ИНН, КПП поставщика, № ТТН поставщика, Дата документа поставщика')";
                    DbFunc.ExecuteNonQuery(s, null);
                    goto case 196;

                case 196:
                    // Each column in this case and in case 198 is added only if sys.columns lacks
                    // it, so these steps pass on bases that already have the columns.
                    s = @"if not exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[WayBillAct]')" +
                        "AND name = N'SystemUser') ";
                    s += @"ALTER TABLE WayBillAct add [SystemUser] [nvarchar](250)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = @"if not exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[WayBillAct]')" +
                        "AND name = N'HostName') ";
                    s += @"ALTER TABLE WayBillAct add [HostName] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 197;
                case 197:

                    // If adding PeriodDay succeeds, the base had the column under the name Period,
                    // so its values are copied into PeriodDay and Period is dropped, with both
                    // results unchecked. If the add fails, as it does when PeriodDay exists from
                    // case 109, both statements are skipped and the chain continues.
                    s = @"ALTER TABLE Schedule add [PeriodDay] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) != -2)
                    {

                        s = @"update Schedule set PeriodDay=Period";
                        DbFunc.ExecuteNonQuery(s, null);

                        s = @"alter table Schedule DROP COLUMN Period";
                        DbFunc.ExecuteNonQuery(s, null);
                    }
                    goto case 198;
                case 198:

                    s = @"if not exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[WayBill]')" +
                        "AND name = N'TranChangeOwnership') ";
                    s += @"ALTER TABLE WayBill add [TranChangeOwnership] [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = @"if not exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[DocSpec]')" +
                        "AND name = N'EAN13') ";
                    s += @"ALTER TABLE DocSpec add [EAN13] [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = @"if not exists(select * from sys.columns " +
                        "WHERE object_id = OBJECT_ID(N'[WayBillAct]')" +
                        "AND name = N'ChangeOwnership') ";
                    s += @"ALTER TABLE WayBillAct add [ChangeOwnership] [smallint]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 199;

                case 199:
                    // Drops FK_MarkCode_ActChargeSpec only where sysobjects has it. The
                    // FK_MarkCode_ActChargeOn key from case 78 stays in place.
                    s = "if exists (select * from sysobjects where name=N'FK_MarkCode_ActChargeSpec') ALTER TABLE [MarkCode] DROP CONSTRAINT [FK_MarkCode_ActChargeSpec]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 200;

                case 200:
                    // ProcessMark header and ProcessMarkSpec marks, linked and indexed the usual
                    // way.
                    s = "CREATE TABLE [ProcessMark](" +
                            "[id] [int] IDENTITY(1,1) NOT NULL," +
                            "[ProcDate] [datetime] NOT NULL, " +
                            "CONSTRAINT [PK_ProcessMark] PRIMARY KEY " +
                            "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "CREATE TABLE [ProcessMarkSpec](" +
                            "[BaseId] [int] NOT NULL," +
                            "[MarkCode] [nvarchar](150) NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "ALTER TABLE [ProcessMarkSpec] " +
                            "ADD CONSTRAINT [IX_ProcessMarkSpec_ProcessMark] FOREIGN KEY ([BaseId]) " +
                            "REFERENCES [ProcessMark]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "CREATE INDEX [IX_ProcessMarkSpec_BaseId] ON [ProcessMarkSpec] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 201;
                case 201:

                    // A unique index on (BaseId, ProductVCode, ProducerRegId) allows one spec line
                    // per product and producer in each declaration. Existing duplicates make the
                    // CREATE fail and stop the update.
                    s = @"CREATE UNIQUE INDEX [IX_DeclarationSpec_Spec] ON [DeclarationSpec] 
        ([BaseId] ASC, ProductVCode ASC, ProducerRegId ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 202;
                case 202:

                    // LicTypeOfActivity is added to Clients. DeclarationSpecWO mirrors
                    // DeclarationSpecWI from case 127.
                    s = @"ALTER TABLE Clients add [LicTypeOfActivity] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "CREATE TABLE [DeclarationSpecWO]" +
                        "([BaseId] [int] NOT NULL," +
                        "[ProductVCode] [nvarchar](100) NOT NULL," +
                        "[ProducerRegId] [nvarchar](20) NOT NULL," +
                        "[WSenderRegId] [nvarchar](20) NOT NULL," +
                        "[WDate] [DateTime] NOT NULL," +
                        "[WNumber] [nvarchar](100) NOT NULL," +
                        "[Quantity] [float] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [DeclarationSpecWO] " +
                        "ADD CONSTRAINT [IX_DeclarationSpecWO_Declaration] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [Declaration]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_DeclarationSpecWO_BaseId] ON [DeclarationSpecWO] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 203;

                case 203:
                    // Widens Clients.INN to nvarchar(20).
                    s = @"ALTER TABLE Clients alter column INN [nvarchar](20)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 204;

                case 204:
                    // DeclarationSaleSpec is emptied before UtmId is added, so no old row is left
                    // without a UTM. MarkCode is then widened to 150 and made nullable.
                    s = @"delete from DeclarationSaleSpec";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSaleSpec add [UtmId] [int]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = @"ALTER TABLE DeclarationSaleSpec alter column MarkCode [nvarchar](150)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 205;

                case 205:
                    // Route is dropped and rebuilt, and WayBill.RouteId is dropped and added again
                    // as nvarchar(100). The two drops ignore their results so bases without them
                    // continue; any old route rows are lost.
                    s = "DROP TABLE [Route]";
                    DbFunc.ExecuteNonQuery(s, null);

                    s = "alter table WayBill DROP COLUMN RouteId";
                    DbFunc.ExecuteNonQuery(s, null);

                    s = "CREATE TABLE [Route](" +
                        "[id] [int] IDENTITY(1,1) NOT NULL, " +
                        "[BaseId] [int] NOT NULL, " +
                        "[Number] [nvarchar](50) NOT NULL, " +
                        "[Date] [DateTime] NOT NULL, " +
                        "[Ownership] [smallint] NOT NULL, " +
                        "[RegId] [nvarchar](50) NOT NULL, " +
                        "[WBRegId] [nvarchar](50) NOT NULL, " +
                        "[ParentRouteId] [nvarchar](100) NOT NULL, " +
                        "[Quantity] [money] NOT NULL, " +
                        "[TranType] [smallint] NULL, " +
                        "[TranCOMPANY] [nvarchar](255) NULL, " +
                        "[TranCar] [nvarchar](255) NULL, " +
                        "[TranTRAILER] [nvarchar](255) NULL, " +
                        "[TranCUSTOMER] [nvarchar](255) NULL, " +
                        "[TranDRIVER] [nvarchar](255) NULL, " +
                        "[TranLOADPOINT] [nvarchar](2000) NULL, " +
                        "[TranUNLOADPOINT] [nvarchar](2000) NULL, " +
                        "[TranREDIRECT] [nvarchar](255) NULL, " +
                        "[TranFORWARDER] [nvarchar](255) NULL, " +
                        "[TransportId] [nvarchar](40) NULL," +
                        "[FName] [nvarchar](255) NULL, " +
                        "[Status] [smallint] NULL, " +
                        "CONSTRAINT [PK_Route] PRIMARY KEY " +
                        "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Each route belongs to one WayBill and cascades from it. BaseId is indexed
                    // separately.
                    s = "ALTER TABLE [Route] " +
                        "ADD CONSTRAINT [IX_Route_Waybill] FOREIGN KEY ([BaseId]) " +
                        "REFERENCES [WayBill]([id]) ON DELETE CASCADE ON UPDATE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE INDEX [IX_Route_BaseId] ON [Route] ([BaseId] ASC)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = @"ALTER TABLE WayBill add [RouteId] [nvarchar](100)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 206;
                case 206:
                    // Route.RegId becomes nullable, and case 207 adds an Error column of 2000
                    // characters.
                    s = "ALTER TABLE Route alter column RegId [nvarchar](50) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 207;
                case 207:
                    s = "ALTER TABLE Route add Error [nvarchar](2000) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 208;
                case 208:
                    // BoxNumber is added nullable to MarkCode and ActBalansShopMark, and in case
                    // 211 to InventMark.
                    s = "ALTER TABLE MarkCode add BoxNumber [nvarchar](255) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActBalansShopMark add BoxNumber [nvarchar](255) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 209;
                case 209:
                    // RepProducedResource is emptied first, because adding a NOT NULL column
                    // without a default works only on an empty table. The key is dropped and added
                    // again with PosId, giving (BaseId, Identity, PosId).
                    s = "delete from RepProducedResource";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedResource] DROP CONSTRAINT [PK_RepProducedResource]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    s = "ALTER TABLE RepProducedResource add PosId [smallint] NOT NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RepProducedResource] ADD  CONSTRAINT [PK_RepProducedResource] PRIMARY KEY ([BaseId],[Identity], PosId)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 210;
                case 210:

                    // Two nullable Utms flags.
                    s = "ALTER TABLE Utms add isAutoAccept [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add isAutoWriteOff [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 211;
                case 211:

                    s = "ALTER TABLE InventMark add BoxNumber [nvarchar](255) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 212;
                case 212:
                    // Cases 212 to 214 add nullable columns, so existing rows hold NULL.
                    s = "ALTER TABLE WayBill add ExtTtnType [nvarchar](2) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 213;
                case 213:
                    s = "ALTER TABLE Ap add ExpireDay [int] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 214;
                case 214:
                    s = "ALTER TABLE Utms add isCheckBottlingDate [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 215;
                case 215:
                    // Drops ActChargeOn.[Identity], the column copied into Number in case 54.
                    s = "alter table ActChargeOn DROP COLUMN [Identity]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 216;
                case 216:
                    // RestsTmp holds the latest ReplyRests lines per UTM, with one row per
                    // (AlcCode, F2RegId, UtmId).
                    s = "CREATE TABLE [RestsTmp](" +
                        "[AlcCode] [nvarchar](64) NOT NULL," +
                        "[Quantity] [float] NOT NULL," +
                        "[F1RegId] [nvarchar](50) NULL," +
                        "[F2RegId] [nvarchar](50) NOT NULL," +
                        "[UtmId] [int] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [RestsTmp] ADD CONSTRAINT [PK_RestsTmp] PRIMARY KEY ([AlcCode],[F2RegId],UtmId)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // MAX(id) per utmid picks the newest ReplyRests header of each UTM, and only
                    // its lines are copied. Lines that repeat an (AlcCode, InformBRegId) pair
                    // within one UTM collide on the key and make the insert fail. A failure only
                    // shows a warning.
                    s = "insert into RestsTmp(UtmId, AlcCode, Quantity, F1RegId, F2RegId) select r.utmid, s.AlcCode, s.Quantity, InformARegId, InformBRegId from " +
                        "ReplyRests r, ReplyRestsSpec s," +
                        "(select max(id) id, utmid from ReplyRests group by utmid) rr where r.id = s.BaseId and r.id = rr.id and r.utmid = rr.utmid order by r.utmid";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        Messages.Warning(null, "Ошибка заполнения расчётного остатка");

                    // Price and ArticleQuantity are added nullable to ActChargeSpec before the
                    // copy below, which fills Price.
                    s = "ALTER TABLE ActChargeSpec add Price [money] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActChargeSpec add ArticleQuantity [float] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // Copies every ActWriteOffSpec line into ActChargeSpec, mapping ARegId to
                    // FormA and BRegId to FormB. ArticleQuantity is not copied and stays NULL.
                    s = "insert into ActChargeSpec(BaseId, [Identity], AlcCode, Quantity, FormA, FormB, Price, Article)" +
                        " select BaseId, [Identity], AlcCode, Quantity, ARegId, BRegId, Price, Article from ActWriteOffSpec";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 217;
                case 217:
                    // Widens TransportId to nvarchar(100) in every table listed here, and
                    // LogIncoming.error to 1000. Each ALTER is checked, so any failure stops the
                    // update.
                    s = "ALTER TABLE LogIncoming alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE LogIncoming alter column error [nvarchar](1000) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBill alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActBalansShop alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActBarcode alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActChargeOn alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActInventoryInformBReg alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ConfirmTicket alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE HistoryFormB alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE HistoryShop alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE QueryQrCode alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RepInformF1Reg alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RepProduced alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RequestRepealWB alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RestsBarCode alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Route alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Tickets alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE TransferToFromShop alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE TTNHistoryF2Reg alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE TTNInformBReg alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE WayBillAct alter column TransportId [nvarchar](100) NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 218;

                case 218:
                    // TypeAp is added to ActChargeOn as a nullable bit.
                    s = "ALTER TABLE ActChargeOn add TypeAp [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 219;
                case 219:
                    // The primary key is dropped before its Id column, because a column under a
                    // key cannot be dropped. The UtmId/BRegId index is then rebuilt with Date as a
                    // third column.
                    s = "Alter table RestsReg3 drop constraint PK_RestsReg3";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "alter table RestsReg3 drop column Id";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "DROP INDEX [RestsReg3].[IX_RestsReg3_UtmIdBRegId]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "create index IX_RestsReg3_UtmIdBRegId on RestsReg3 (UtmId ASC, BRegId ASC, Date asc)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 220;

                case 220:
                    // ExpireDay is added to ActChargeSpec as a nullable int.
                    s = "ALTER TABLE ActChargeSpec add ExpireDay [int] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    goto case 221;
                case 221:
                    // ConnectTap header and ConnectTapSpec lines. The key cascades on delete only,
                    // with no ON UPDATE clause.
                    s = "CREATE TABLE [ConnectTap](" +
                        "[id] [int] IDENTITY(1,1) NOT NULL," +
                        "[DocDate] [datetime] NOT NULL," +
                        "[Kpp] [nvarchar](10) NULL," +
                        "[FiasId] [nvarchar](50) NULL," +
                        "[Status] [smallint] NOT NULL," +
                        "[Identity] [nvarchar](50) NULL," +
                        "[Error] [nvarchar](2000) NULL," +
                        "[OrgId] [int] NOT NULL," +
                        "[Comment] [nvarchar](100) NULL," +
                        "[AfterDate] [datetime] NULL," +
                        "CONSTRAINT [PK_egConnectTap] PRIMARY KEY " +
                        "([id]))";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "CREATE TABLE [ConnectTapSpec]" +
                        "([BaseId] [int] NOT NULL," +
                        "[Mark] [nvarchar](100) NOT NULL," +
                        "[ExpDay] [int] NOT NULL)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE [ConnectTapSpec] ADD  CONSTRAINT [FK_ConnectTapSpec_ConnectTap] FOREIGN KEY([BaseId]) REFERENCES [ConnectTap] ([id]) ON DELETE CASCADE";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;

                    // CrptToken is ntext and CrptTokenStart a nullable datetime on Utms.
                    s = "ALTER TABLE Utms add CrptToken [ntext]";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE Utms add CrptTokenStart [datetime] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 222;

                case 222:
                    // Version is NOT NULL with default 3, so every existing check receives 3.
                    // Quantity and Item on CheckItems start as NULL.
                    s = "ALTER TABLE Checks add Version [smallint] NOT NULL CONSTRAINT DF_Checks_Version DEFAULT (3)";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE CheckItems add Quantity [float] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE CheckItems add Item [smallint] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 223;
                case 223:

                    // isActXsd4 on Utms and QuantityMl on ActChargeSpec start as NULL.
                    s = "ALTER TABLE Utms add isActXsd4 [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE ActChargeSpec add QuantityMl [int] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 224;
                case 224:
                    // Drops the (BaseId, barcode) key of CheckItems, so the same barcode may
                    // appear more than once per check.
                    s = "ALTER TABLE CheckItems DROP CONSTRAINT PK_CheckItems";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 225;
                case 225:
                    // isHoReCa is added to Utms as a nullable bit.
                    s = "ALTER TABLE Utms add isHoReCa [bit] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    goto case 226;
                case 226:
                    // Vol is added as a nullable int to both RestsBarCodeSpec and RestsReg3.
                    s = "ALTER TABLE RestsBarCodeSpec add Vol [int] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    s = "ALTER TABLE RestsReg3 add Vol [int] NULL";
                    if (DbFunc.ExecuteNonQuery(s, null) == -2)
                        return false;
                    // The last step, where break leaves the switch. A new step added after case
                    // 226 must replace this break with goto case to it.
                    break;
            }

            // The version is stamped only when the stored one is lower, and only after every
            // checked statement has passed. A base already at or above VersionBase is not
            // rewritten.
            if (BaseVersion < VersionBase)
            {
                // The version goes into the text from an int, so no quoting is involved. The row
                // exists because the start of the method inserts it when it is missing.
                s = "update Params set VALUE=" + VersionBase.ToString() + " where PARAM='BaseVersion'";
                if (DbFunc.ExecuteNonQuery(s, null) == -2)
                    return false;
                Log.Add("БД обновлена до версии " + VersionBase.ToString());
            }

            // true means the chain finished, or had nothing to run, and the stored version is
            // current. Every failure returned false earlier.
            return true;
        }
    }
}
