namespace EGAIS
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.flowLayoutPanel3 = new System.Windows.Forms.FlowLayoutPanel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.MIFile = new System.Windows.Forms.ToolStripMenuItem();
            this.MIReports = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.MIExit = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRazdels = new System.Windows.Forms.ToolStripMenuItem();
            this.MITtn = new System.Windows.Forms.ToolStripMenuItem();
            this.MIFromAB = new System.Windows.Forms.ToolStripMenuItem();
            this.MIForm1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIForm2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIHistoryFormB = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.MIRegister1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRests = new System.Windows.Forms.ToolStripMenuItem();
            this.MIActs = new System.Windows.Forms.ToolStripMenuItem();
            this.MIInventoryR1 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRegister2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRestsShop = new System.Windows.Forms.ToolStripMenuItem();
            this.MIActChargeShop = new System.Windows.Forms.ToolStripMenuItem();
            this.MIInventory = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRegister3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRestsR3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIActReg3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRestsQrCodeF2 = new System.Windows.Forms.ToolStripMenuItem();
            this.MIMessPeresort = new System.Windows.Forms.ToolStripMenuItem();
            this.miConnectTap = new System.Windows.Forms.ToolStripMenuItem();
            this.MITransferToFromShop = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.MIDictionary = new System.Windows.Forms.ToolStripMenuItem();
            this.MIAP = new System.Windows.Forms.ToolStripMenuItem();
            this.MIKontragents = new System.Windows.Forms.ToolStripMenuItem();
            this.MIRepProducer = new System.Windows.Forms.ToolStripMenuItem();
            this.MIChecks = new System.Windows.Forms.ToolStripMenuItem();
            this.MICheckV3 = new System.Windows.Forms.ToolStripMenuItem();
            this.MICheckV4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.MIServices = new System.Windows.Forms.ToolStripMenuItem();
            this.MIInformBReg = new System.Windows.Forms.ToolStripMenuItem();
            this.MINoAnswerTTN = new System.Windows.Forms.ToolStripMenuItem();
            this.MIQueryQrCode = new System.Windows.Forms.ToolStripMenuItem();
            this.MIHistoryShop = new System.Windows.Forms.ToolStripMenuItem();
            this.miDeclaration = new System.Windows.Forms.ToolStripMenuItem();
            this.MIQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.MIFunc = new System.Windows.Forms.ToolStripMenuItem();
            this.MIService = new System.Windows.Forms.ToolStripMenuItem();
            this.MIServiceUtm = new System.Windows.Forms.ToolStripMenuItem();
            this.MIParameters = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.MITest = new System.Windows.Forms.ToolStripMenuItem();
            this.MIExternalDB = new System.Windows.Forms.ToolStripMenuItem();
            this.MIExtQuery = new System.Windows.Forms.ToolStripMenuItem();
            this.MILoadFromCe = new System.Windows.Forms.ToolStripMenuItem();
            this.MIImportFromRetail = new System.Windows.Forms.ToolStripMenuItem();
            this.MIDocSendLog = new System.Windows.Forms.ToolStripMenuItem();
            this.MIDocToSend = new System.Windows.Forms.ToolStripMenuItem();
            this.MIHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.MIHelpStr = new System.Windows.Forms.ToolStripMenuItem();
            this.MICheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.MIMainTrade = new System.Windows.Forms.ToolStripMenuItem();
            this.MICards = new System.Windows.Forms.ToolStripMenuItem();
            this.MISuppliers = new System.Windows.Forms.ToolStripMenuItem();
            this.MIClassif = new System.Windows.Forms.ToolStripMenuItem();
            this.MIClassidCards = new System.Windows.Forms.ToolStripMenuItem();
            this.MIClassifSuppliers = new System.Windows.Forms.ToolStripMenuItem();
            this.MIDirectory = new System.Windows.Forms.ToolStripMenuItem();
            this.MIWayBill = new System.Windows.Forms.ToolStripMenuItem();
            this.MIWayBillI = new System.Windows.Forms.ToolStripMenuItem();
            this.MILoadCash = new System.Windows.Forms.ToolStripMenuItem();
            this.iconTray = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusBar = new System.Windows.Forms.StatusStrip();
            this.toolStripLastQuery = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripLastQueryService = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabControlMain = new talveRia.CTabControl.CustomTabControl();
            this.menuStrip1.SuspendLayout();
            this.statusBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // flowLayoutPanel3
            // 
            this.flowLayoutPanel3.Dock = System.Windows.Forms.DockStyle.Right;
            this.flowLayoutPanel3.Location = new System.Drawing.Point(686, 16);
            this.flowLayoutPanel3.Name = "flowLayoutPanel3";
            this.flowLayoutPanel3.Size = new System.Drawing.Size(121, 94);
            this.flowLayoutPanel3.TabIndex = 1;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIFile,
            this.MIRazdels,
            this.MIFunc,
            this.MIService,
            this.MIHelp,
            this.MIMainTrade});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(905, 24);
            this.menuStrip1.TabIndex = 7;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // MIFile
            // 
            this.MIFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIReports,
            this.toolStripSeparator5,
            this.MIExit});
            this.MIFile.Name = "MIFile";
            this.MIFile.Size = new System.Drawing.Size(48, 20);
            this.MIFile.Text = "Файл";
            // 
            // MIReports
            // 
            this.MIReports.Name = "MIReports";
            this.MIReports.Size = new System.Drawing.Size(115, 22);
            this.MIReports.Text = "Отчёты";
            this.MIReports.Click += new System.EventHandler(this.MIReports_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(112, 6);
            // 
            // MIExit
            // 
            this.MIExit.Name = "MIExit";
            this.MIExit.Size = new System.Drawing.Size(115, 22);
            this.MIExit.Text = "Выход";
            this.MIExit.Click += new System.EventHandler(this.MIExit_Click);
            // 
            // MIRazdels
            // 
            this.MIRazdels.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MITtn,
            this.MIFromAB,
            this.toolStripSeparator1,
            this.MIRegister1,
            this.MIRegister2,
            this.MIRegister3,
            this.miConnectTap,
            this.MITransferToFromShop,
            this.toolStripSeparator2,
            this.MIDictionary,
            this.MIRepProducer,
            this.MIChecks,
            this.toolStripSeparator3,
            this.MIServices,
            this.MIQuery});
            this.MIRazdels.Name = "MIRazdels";
            this.MIRazdels.Size = new System.Drawing.Size(65, 20);
            this.MIRazdels.Text = "Разделы";
            // 
            // MITtn
            // 
            this.MITtn.Name = "MITtn";
            this.MITtn.Size = new System.Drawing.Size(273, 22);
            this.MITtn.Text = "Товарно-транспортные накладные";
            this.MITtn.Click += new System.EventHandler(this.MITtn_Click);
            // 
            // MIFromAB
            // 
            this.MIFromAB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIForm1,
            this.MIForm2,
            this.MIHistoryFormB});
            this.MIFromAB.Name = "MIFromAB";
            this.MIFromAB.Size = new System.Drawing.Size(273, 22);
            this.MIFromAB.Text = "Справки";
            // 
            // MIForm1
            // 
            this.MIForm1.Name = "MIForm1";
            this.MIForm1.Size = new System.Drawing.Size(215, 22);
            this.MIForm1.Text = "Справки форма 1 (А)";
            this.MIForm1.Click += new System.EventHandler(this.MIForm1_Click);
            // 
            // MIForm2
            // 
            this.MIForm2.Name = "MIForm2";
            this.MIForm2.Size = new System.Drawing.Size(215, 22);
            this.MIForm2.Text = "Справки форма 2 (Б)";
            this.MIForm2.Click += new System.EventHandler(this.MIInformAB_Click);
            // 
            // MIHistoryFormB
            // 
            this.MIHistoryFormB.Name = "MIHistoryFormB";
            this.MIHistoryFormB.Size = new System.Drawing.Size(215, 22);
            this.MIHistoryFormB.Text = "Движение по форме 2 (Б)";
            this.MIHistoryFormB.Click += new System.EventHandler(this.MIHistoryFormB_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(270, 6);
            // 
            // MIRegister1
            // 
            this.MIRegister1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIRests,
            this.MIActs,
            this.MIInventoryR1});
            this.MIRegister1.Name = "MIRegister1";
            this.MIRegister1.Size = new System.Drawing.Size(273, 22);
            this.MIRegister1.Text = "Регистр 1 (Склад)";
            // 
            // MIRests
            // 
            this.MIRests.Name = "MIRests";
            this.MIRests.Size = new System.Drawing.Size(257, 22);
            this.MIRests.Text = "Остатки";
            this.MIRests.Click += new System.EventHandler(this.MIRests_Click);
            // 
            // MIActs
            // 
            this.MIActs.Name = "MIActs";
            this.MIActs.Size = new System.Drawing.Size(257, 22);
            this.MIActs.Text = "Акт постановки/списания товара";
            this.MIActs.Click += new System.EventHandler(this.MIActs_Click);
            // 
            // MIInventoryR1
            // 
            this.MIInventoryR1.Name = "MIInventoryR1";
            this.MIInventoryR1.Size = new System.Drawing.Size(257, 22);
            this.MIInventoryR1.Text = "Инвентаризация";
            this.MIInventoryR1.Click += new System.EventHandler(this.MIInventoryR1_Click);
            // 
            // MIRegister2
            // 
            this.MIRegister2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIRestsShop,
            this.MIActChargeShop,
            this.MIInventory});
            this.MIRegister2.Name = "MIRegister2";
            this.MIRegister2.Size = new System.Drawing.Size(273, 22);
            this.MIRegister2.Text = "Регистр 2 (Торговый зал)";
            // 
            // MIRestsShop
            // 
            this.MIRestsShop.Name = "MIRestsShop";
            this.MIRestsShop.Size = new System.Drawing.Size(257, 22);
            this.MIRestsShop.Text = "Остатки";
            this.MIRestsShop.Click += new System.EventHandler(this.MIRestsShop_Click);
            // 
            // MIActChargeShop
            // 
            this.MIActChargeShop.Name = "MIActChargeShop";
            this.MIActChargeShop.Size = new System.Drawing.Size(257, 22);
            this.MIActChargeShop.Text = "Акт постановки/списания товара";
            this.MIActChargeShop.Click += new System.EventHandler(this.MIActChargeShop_Click);
            // 
            // MIInventory
            // 
            this.MIInventory.Name = "MIInventory";
            this.MIInventory.Size = new System.Drawing.Size(257, 22);
            this.MIInventory.Text = "Инвентаризация";
            this.MIInventory.Click += new System.EventHandler(this.MIInventory_Click);
            // 
            // MIRegister3
            // 
            this.MIRegister3.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIRestsR3,
            this.MIActReg3,
            this.MIRestsQrCodeF2,
            this.MIMessPeresort});
            this.MIRegister3.Name = "MIRegister3";
            this.MIRegister3.Size = new System.Drawing.Size(273, 22);
            this.MIRegister3.Text = "Регистр 3";
            // 
            // MIRestsR3
            // 
            this.MIRestsR3.Name = "MIRestsR3";
            this.MIRestsR3.Size = new System.Drawing.Size(242, 22);
            this.MIRestsR3.Text = "Остаток";
            this.MIRestsR3.Click += new System.EventHandler(this.MIRestsR3_Click);
            // 
            // MIActReg3
            // 
            this.MIActReg3.Name = "MIActReg3";
            this.MIActReg3.Size = new System.Drawing.Size(242, 22);
            this.MIActReg3.Text = "Акты (отмены) фиксации";
            this.MIActReg3.Click += new System.EventHandler(this.MIActReg3_Click);
            // 
            // MIRestsQrCodeF2
            // 
            this.MIRestsQrCodeF2.Name = "MIRestsQrCodeF2";
            this.MIRestsQrCodeF2.Size = new System.Drawing.Size(242, 22);
            this.MIRestsQrCodeF2.Text = "Остатки марок в разрезе РФУ2";
            this.MIRestsQrCodeF2.Click += new System.EventHandler(this.MIRestsQrCode_Click);
            // 
            // MIMessPeresort
            // 
            this.MIMessPeresort.Name = "MIMessPeresort";
            this.MIMessPeresort.Size = new System.Drawing.Size(242, 22);
            this.MIMessPeresort.Text = "Сообщения о пересорте";
            this.MIMessPeresort.Click += new System.EventHandler(this.MIMessPeresort_Click);
            // 
            // miConnectTap
            // 
            this.miConnectTap.Name = "miConnectTap";
            this.miConnectTap.Size = new System.Drawing.Size(273, 22);
            this.miConnectTap.Text = "Подключение кега к оборудованию";
            this.miConnectTap.Click += new System.EventHandler(this.miConnectTap_Click);
            // 
            // MITransferToFromShop
            // 
            this.MITransferToFromShop.Name = "MITransferToFromShop";
            this.MITransferToFromShop.Size = new System.Drawing.Size(273, 22);
            this.MITransferToFromShop.Text = "Перемещение между регистрами";
            this.MITransferToFromShop.Click += new System.EventHandler(this.MITransferToFromShop_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(270, 6);
            // 
            // MIDictionary
            // 
            this.MIDictionary.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIAP,
            this.MIKontragents});
            this.MIDictionary.Name = "MIDictionary";
            this.MIDictionary.Size = new System.Drawing.Size(273, 22);
            this.MIDictionary.Text = "Справочник";
            // 
            // MIAP
            // 
            this.MIAP.Name = "MIAP";
            this.MIAP.Size = new System.Drawing.Size(180, 22);
            this.MIAP.Text = "Алкопродукция";
            this.MIAP.Click += new System.EventHandler(this.MIAP_Click);
            // 
            // MIKontragents
            // 
            this.MIKontragents.Name = "MIKontragents";
            this.MIKontragents.Size = new System.Drawing.Size(180, 22);
            this.MIKontragents.Text = "Контрагенты";
            this.MIKontragents.Click += new System.EventHandler(this.MIKontragents_Click);
            // 
            // MIRepProducer
            // 
            this.MIRepProducer.Name = "MIRepProducer";
            this.MIRepProducer.Size = new System.Drawing.Size(273, 22);
            this.MIRepProducer.Text = "Отчёт о производстве продукции";
            this.MIRepProducer.Click += new System.EventHandler(this.MIRepProducer_Click);
            // 
            // MIChecks
            // 
            this.MIChecks.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MICheckV3,
            this.MICheckV4});
            this.MIChecks.Name = "MIChecks";
            this.MIChecks.Size = new System.Drawing.Size(273, 22);
            this.MIChecks.Text = "Отправка чеков";
            // 
            // MICheckV3
            // 
            this.MICheckV3.Name = "MICheckV3";
            this.MICheckV3.Size = new System.Drawing.Size(180, 22);
            this.MICheckV3.Text = "Чеки";
            this.MICheckV3.Click += new System.EventHandler(this.MIChecks_Click);
            // 
            // MICheckV4
            // 
            this.MICheckV4.Name = "MICheckV4";
            this.MICheckV4.Size = new System.Drawing.Size(180, 22);
            this.MICheckV4.Text = "Чеки v4";
            this.MICheckV4.Click += new System.EventHandler(this.MICheckV4_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(270, 6);
            // 
            // MIServices
            // 
            this.MIServices.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIInformBReg,
            this.MINoAnswerTTN,
            this.MIQueryQrCode,
            this.MIHistoryShop,
            this.miDeclaration});
            this.MIServices.Name = "MIServices";
            this.MIServices.Size = new System.Drawing.Size(273, 22);
            this.MIServices.Text = "Служебные";
            // 
            // MIInformBReg
            // 
            this.MIInformBReg.Name = "MIInformBReg";
            this.MIInformBReg.Size = new System.Drawing.Size(286, 22);
            this.MIInformBReg.Text = "Регистрация движения";
            this.MIInformBReg.Click += new System.EventHandler(this.MIInformBReg_Click);
            // 
            // MINoAnswerTTN
            // 
            this.MINoAnswerTTN.Name = "MINoAnswerTTN";
            this.MINoAnswerTTN.Size = new System.Drawing.Size(286, 22);
            this.MINoAnswerTTN.Text = "Необработанные ТТН";
            this.MINoAnswerTTN.Click += new System.EventHandler(this.MINoAnswerTTN_Click);
            // 
            // MIQueryQrCode
            // 
            this.MIQueryQrCode.Name = "MIQueryQrCode";
            this.MIQueryQrCode.Size = new System.Drawing.Size(286, 22);
            this.MIQueryQrCode.Text = "Запрос на получение акцизной марки";
            this.MIQueryQrCode.Click += new System.EventHandler(this.MIQueryQrCode_Click);
            // 
            // MIHistoryShop
            // 
            this.MIHistoryShop.Name = "MIHistoryShop";
            this.MIHistoryShop.Size = new System.Drawing.Size(286, 22);
            this.MIHistoryShop.Text = "История движение между регистрами";
            this.MIHistoryShop.Click += new System.EventHandler(this.MIHistoryShop_Click);
            // 
            // miDeclaration
            // 
            this.miDeclaration.Name = "miDeclaration";
            this.miDeclaration.Size = new System.Drawing.Size(286, 22);
            this.miDeclaration.Text = "Алкогольная декларация";
            this.miDeclaration.Click += new System.EventHandler(this.miDeclaration_Click);
            // 
            // MIQuery
            // 
            this.MIQuery.Name = "MIQuery";
            this.MIQuery.Size = new System.Drawing.Size(273, 22);
            this.MIQuery.Text = "Запросы к УТМ";
            this.MIQuery.Click += new System.EventHandler(this.MIQuery_Click);
            // 
            // MIFunc
            // 
            this.MIFunc.Name = "MIFunc";
            this.MIFunc.Size = new System.Drawing.Size(70, 20);
            this.MIFunc.Text = "Действия";
            // 
            // MIService
            // 
            this.MIService.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIServiceUtm,
            this.MIParameters,
            this.toolStripSeparator4,
            this.MITest,
            this.MIExternalDB,
            this.MIDocSendLog,
            this.MIDocToSend});
            this.MIService.Name = "MIService";
            this.MIService.Size = new System.Drawing.Size(59, 20);
            this.MIService.Text = "Сервис";
            // 
            // MIServiceUtm
            // 
            this.MIServiceUtm.Name = "MIServiceUtm";
            this.MIServiceUtm.Size = new System.Drawing.Size(258, 22);
            this.MIServiceUtm.Text = "Обслуживаемые УТМ";
            this.MIServiceUtm.Click += new System.EventHandler(this.MIServiceUtm_Click);
            // 
            // MIParameters
            // 
            this.MIParameters.Name = "MIParameters";
            this.MIParameters.Size = new System.Drawing.Size(258, 22);
            this.MIParameters.Text = "Параметры";
            this.MIParameters.Click += new System.EventHandler(this.MIParameters_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(255, 6);
            // 
            // MITest
            // 
            this.MITest.Name = "MITest";
            this.MITest.Size = new System.Drawing.Size(258, 22);
            this.MITest.Text = "Загрузить из файла XML";
            this.MITest.Click += new System.EventHandler(this.MITest_Click);
            // 
            // MIExternalDB
            // 
            this.MIExternalDB.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIExtQuery,
            this.MILoadFromCe,
            this.MIImportFromRetail});
            this.MIExternalDB.Name = "MIExternalDB";
            this.MIExternalDB.Size = new System.Drawing.Size(258, 22);
            this.MIExternalDB.Text = "Связанная БД";
            // 
            // MIExtQuery
            // 
            this.MIExtQuery.Name = "MIExtQuery";
            this.MIExtQuery.Size = new System.Drawing.Size(235, 22);
            this.MIExtQuery.Text = "Запросы в связанную БД";
            this.MIExtQuery.Click += new System.EventHandler(this.MIExtQuery_Click);
            // 
            // MILoadFromCe
            // 
            this.MILoadFromCe.Name = "MILoadFromCe";
            this.MILoadFromCe.Size = new System.Drawing.Size(235, 22);
            this.MILoadFromCe.Text = "Загрузить данные из CE";
            this.MILoadFromCe.Click += new System.EventHandler(this.MILoadFromCe_Click);
            // 
            // MIImportFromRetail
            // 
            this.MIImportFromRetail.Name = "MIImportFromRetail";
            this.MIImportFromRetail.Size = new System.Drawing.Size(235, 22);
            this.MIImportFromRetail.Text = "Загрузить из RetailDeclaration";
            this.MIImportFromRetail.Click += new System.EventHandler(this.MIImportFromRetail_Click);
            // 
            // MIDocSendLog
            // 
            this.MIDocSendLog.Name = "MIDocSendLog";
            this.MIDocSendLog.Size = new System.Drawing.Size(258, 22);
            this.MIDocSendLog.Text = "Журнал автоопераций";
            this.MIDocSendLog.Click += new System.EventHandler(this.MIDocSendLog_Click);
            // 
            // MIDocToSend
            // 
            this.MIDocToSend.Name = "MIDocToSend";
            this.MIDocToSend.Size = new System.Drawing.Size(258, 22);
            this.MIDocToSend.Text = "Очередь документов на отправку";
            this.MIDocToSend.Click += new System.EventHandler(this.MIDocToSend_Click);
            // 
            // MIHelp
            // 
            this.MIHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIHelpStr,
            this.MICheckUpdate});
            this.MIHelp.Name = "MIHelp";
            this.MIHelp.Size = new System.Drawing.Size(24, 20);
            this.MIHelp.Text = "?";
            // 
            // MIHelpStr
            // 
            this.MIHelpStr.Name = "MIHelpStr";
            this.MIHelpStr.Size = new System.Drawing.Size(204, 22);
            this.MIHelpStr.Text = "Справка";
            this.MIHelpStr.Click += new System.EventHandler(this.MIHelpStr_Click);
            // 
            // MICheckUpdate
            // 
            this.MICheckUpdate.Name = "MICheckUpdate";
            this.MICheckUpdate.Size = new System.Drawing.Size(204, 22);
            this.MICheckUpdate.Text = "Проверить обновления";
            this.MICheckUpdate.Click += new System.EventHandler(this.MICheckUpdate_Click);
            // 
            // MIMainTrade
            // 
            this.MIMainTrade.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MICards,
            this.MISuppliers,
            this.MIClassif,
            this.MIDirectory,
            this.MIWayBill,
            this.MILoadCash});
            this.MIMainTrade.Name = "MIMainTrade";
            this.MIMainTrade.Size = new System.Drawing.Size(82, 20);
            this.MIMainTrade.Text = "Товароучёт";
            this.MIMainTrade.Visible = false;
            // 
            // MICards
            // 
            this.MICards.Name = "MICards";
            this.MICards.Size = new System.Drawing.Size(169, 22);
            this.MICards.Text = "Номенклатура";
            this.MICards.Click += new System.EventHandler(this.MICards_Click);
            // 
            // MISuppliers
            // 
            this.MISuppliers.Name = "MISuppliers";
            this.MISuppliers.Size = new System.Drawing.Size(169, 22);
            this.MISuppliers.Text = "Поставщики";
            this.MISuppliers.Click += new System.EventHandler(this.MISuppliers_Click);
            // 
            // MIClassif
            // 
            this.MIClassif.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIClassidCards,
            this.MIClassifSuppliers});
            this.MIClassif.Name = "MIClassif";
            this.MIClassif.Size = new System.Drawing.Size(169, 22);
            this.MIClassif.Text = "Классификаторы";
            // 
            // MIClassidCards
            // 
            this.MIClassidCards.Name = "MIClassidCards";
            this.MIClassidCards.Size = new System.Drawing.Size(150, 22);
            this.MIClassidCards.Text = "Товаров";
            this.MIClassidCards.Click += new System.EventHandler(this.MIClassidCards_Click);
            // 
            // MIClassifSuppliers
            // 
            this.MIClassifSuppliers.Name = "MIClassifSuppliers";
            this.MIClassifSuppliers.Size = new System.Drawing.Size(150, 22);
            this.MIClassifSuppliers.Text = "Поставщиков";
            this.MIClassifSuppliers.Click += new System.EventHandler(this.MIClassifSuppliers_Click);
            // 
            // MIDirectory
            // 
            this.MIDirectory.Name = "MIDirectory";
            this.MIDirectory.Size = new System.Drawing.Size(169, 22);
            this.MIDirectory.Text = "Справочники";
            this.MIDirectory.Click += new System.EventHandler(this.MIDirectory_Click);
            // 
            // MIWayBill
            // 
            this.MIWayBill.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MIWayBillI});
            this.MIWayBill.Name = "MIWayBill";
            this.MIWayBill.Size = new System.Drawing.Size(169, 22);
            this.MIWayBill.Text = "Накладные";
            // 
            // MIWayBillI
            // 
            this.MIWayBillI.Name = "MIWayBillI";
            this.MIWayBillI.Size = new System.Drawing.Size(138, 22);
            this.MIWayBillI.Text = "Приходные";
            this.MIWayBillI.Click += new System.EventHandler(this.MIWayBillI_Click);
            // 
            // MILoadCash
            // 
            this.MILoadCash.Name = "MILoadCash";
            this.MILoadCash.Size = new System.Drawing.Size(169, 22);
            this.MILoadCash.Text = "Загрузка касс";
            this.MILoadCash.Click += new System.EventHandler(this.MILoadCash_Click);
            // 
            // iconTray
            // 
            this.iconTray.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.iconTray.BalloonTipTitle = "ЕГАИС";
            this.iconTray.Icon = ((System.Drawing.Icon)(resources.GetObject("iconTray.Icon")));
            this.iconTray.Text = "ЕГАИС";
            this.iconTray.MouseClick += new System.Windows.Forms.MouseEventHandler(this.notifyIcon1_MouseClick);
            // 
            // statusBar
            // 
            this.statusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLastQuery,
            this.toolStripSeparator,
            this.toolStripLastQueryService});
            this.statusBar.Location = new System.Drawing.Point(0, 484);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(905, 22);
            this.statusBar.TabIndex = 8;
            // 
            // toolStripLastQuery
            // 
            this.toolStripLastQuery.Name = "toolStripLastQuery";
            this.toolStripLastQuery.Size = new System.Drawing.Size(0, 17);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.toolStripSeparator.BorderStyle = System.Windows.Forms.Border3DStyle.Etched;
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(4, 17);
            // 
            // toolStripLastQueryService
            // 
            this.toolStripLastQueryService.Name = "toolStripLastQueryService";
            this.toolStripLastQueryService.Size = new System.Drawing.Size(0, 17);
            // 
            // tabControlMain
            // 
            this.tabControlMain.DisplayStyle = talveRia.CTabControl.TabStyle.Chrome;
            this.tabControlMain.DisplayStyleProvider.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.tabControlMain.DisplayStyleProvider.BorderColorHot = System.Drawing.SystemColors.ControlDark;
            this.tabControlMain.DisplayStyleProvider.BorderColorSelected = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(157)))), ((int)(((byte)(185)))));
            this.tabControlMain.DisplayStyleProvider.CloserColor = System.Drawing.Color.DarkGray;
            this.tabControlMain.DisplayStyleProvider.CloserColorActive = System.Drawing.Color.White;
            this.tabControlMain.DisplayStyleProvider.FocusTrack = false;
            this.tabControlMain.DisplayStyleProvider.HotTrack = true;
            this.tabControlMain.DisplayStyleProvider.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tabControlMain.DisplayStyleProvider.Opacity = 1F;
            this.tabControlMain.DisplayStyleProvider.Overlap = 16;
            this.tabControlMain.DisplayStyleProvider.Padding = new System.Drawing.Point(7, 5);
            this.tabControlMain.DisplayStyleProvider.Radius = 16;
            this.tabControlMain.DisplayStyleProvider.ShowTabCloser = true;
            this.tabControlMain.DisplayStyleProvider.TextColor = System.Drawing.SystemColors.ControlText;
            this.tabControlMain.DisplayStyleProvider.TextColorDisabled = System.Drawing.SystemColors.ControlDark;
            this.tabControlMain.DisplayStyleProvider.TextColorSelected = System.Drawing.SystemColors.ControlText;
            this.tabControlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlMain.HotTrack = true;
            this.tabControlMain.Location = new System.Drawing.Point(0, 24);
            this.tabControlMain.Name = "tabControlMain";
            this.tabControlMain.SelectedIndex = 0;
            this.tabControlMain.Size = new System.Drawing.Size(905, 482);
            this.tabControlMain.TabIndex = 6;
            this.tabControlMain.TabClosing += new System.EventHandler<System.Windows.Forms.TabControlCancelEventArgs>(this.mainTabControl_TabClosing);
            this.tabControlMain.SelectedIndexChanged += new System.EventHandler(this.tabControlMain_SelectedIndexChanged);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(905, 506);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.statusBar);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EgaisHelper";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.Resize += new System.EventHandler(this.MainForm_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.statusBar.ResumeLayout(false);
            this.statusBar.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel3;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem MIFile;
        private System.Windows.Forms.ToolStripMenuItem MIExit;
        private System.Windows.Forms.ToolStripMenuItem MIService;
        private System.Windows.Forms.ToolStripMenuItem MIParameters;
        private System.Windows.Forms.ToolStripMenuItem MIHelp;
        private System.Windows.Forms.ToolStripMenuItem MITest;
        private System.Windows.Forms.ToolStripMenuItem MIRazdels;
        private System.Windows.Forms.ToolStripMenuItem MIQuery;
        private talveRia.CTabControl.CustomTabControl tabControlMain;
        private System.Windows.Forms.NotifyIcon iconTray;
        private System.Windows.Forms.ToolStripMenuItem MIHelpStr;
        private System.Windows.Forms.ToolStripMenuItem MICheckUpdate;
        private System.Windows.Forms.ToolStripMenuItem MIMainTrade;
        private System.Windows.Forms.StatusStrip statusBar;
        private System.Windows.Forms.ToolStripStatusLabel toolStripLastQuery;
        private System.Windows.Forms.ToolStripMenuItem MICards;
        private System.Windows.Forms.ToolStripMenuItem MISuppliers;
        private System.Windows.Forms.ToolStripMenuItem MIClassif;
        private System.Windows.Forms.ToolStripMenuItem MIClassidCards;
        private System.Windows.Forms.ToolStripMenuItem MIClassifSuppliers;
        private System.Windows.Forms.ToolStripMenuItem MIDirectory;
        private System.Windows.Forms.ToolStripMenuItem MIWayBill;
        private System.Windows.Forms.ToolStripMenuItem MIWayBillI;
        private System.Windows.Forms.ToolStripMenuItem MIFunc;
        private System.Windows.Forms.ToolStripMenuItem MILoadCash;
        private System.Windows.Forms.ToolStripMenuItem MIServiceUtm;
        private System.Windows.Forms.ToolStripStatusLabel toolStripLastQueryService;
        private System.Windows.Forms.ToolStripStatusLabel toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem MIRepProducer;
        private System.Windows.Forms.ToolStripMenuItem MIDictionary;
        private System.Windows.Forms.ToolStripMenuItem MIKontragents;
        private System.Windows.Forms.ToolStripMenuItem MIAP;
        private System.Windows.Forms.ToolStripMenuItem MIFromAB;
        private System.Windows.Forms.ToolStripMenuItem MIForm1;
        private System.Windows.Forms.ToolStripMenuItem MIForm2;
        private System.Windows.Forms.ToolStripMenuItem MIRegister2;
        private System.Windows.Forms.ToolStripMenuItem MIHistoryFormB;
        private System.Windows.Forms.ToolStripMenuItem MIRestsShop;
        private System.Windows.Forms.ToolStripMenuItem MIActChargeShop;
        private System.Windows.Forms.ToolStripMenuItem MIChecks;
        private System.Windows.Forms.ToolStripMenuItem MITtn;
        private System.Windows.Forms.ToolStripMenuItem MIRegister1;
        private System.Windows.Forms.ToolStripMenuItem MIRests;
        private System.Windows.Forms.ToolStripMenuItem MIActs;
        private System.Windows.Forms.ToolStripMenuItem MITransferToFromShop;
        private System.Windows.Forms.ToolStripMenuItem MIServices;
        private System.Windows.Forms.ToolStripMenuItem MIInformBReg;
        private System.Windows.Forms.ToolStripMenuItem MINoAnswerTTN;
        private System.Windows.Forms.ToolStripMenuItem MIQueryQrCode;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem MIExternalDB;
        private System.Windows.Forms.ToolStripMenuItem MIExtQuery;
        private System.Windows.Forms.ToolStripMenuItem MILoadFromCe;
        private System.Windows.Forms.ToolStripMenuItem MIInventory;
        private System.Windows.Forms.ToolStripMenuItem miDeclaration;
        private System.Windows.Forms.ToolStripMenuItem MIDocSendLog;
        private System.Windows.Forms.ToolStripMenuItem MIHistoryShop;
        private System.Windows.Forms.ToolStripMenuItem MIRestsQrCodeF2;
        private System.Windows.Forms.ToolStripMenuItem MIImportFromRetail;
        private System.Windows.Forms.ToolStripMenuItem MIReports;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem MIInventoryR1;
        private System.Windows.Forms.ToolStripMenuItem MIRegister3;
        private System.Windows.Forms.ToolStripMenuItem MIActReg3;
        private System.Windows.Forms.ToolStripMenuItem MIMessPeresort;
        private System.Windows.Forms.ToolStripMenuItem MIRestsR3;
        private System.Windows.Forms.ToolStripMenuItem MIDocToSend;
        private System.Windows.Forms.ToolStripMenuItem miConnectTap;
        private System.Windows.Forms.ToolStripMenuItem MICheckV3;
        private System.Windows.Forms.ToolStripMenuItem MICheckV4;
    }
}
