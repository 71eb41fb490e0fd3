namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    partial class WizardForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnHelp = new System.Windows.Forms.Button();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.wizard = new AeroWizard.StepWizardControl();
            this.wizardPageBegin = new AeroWizard.WizardPage();
            this.panel27 = new System.Windows.Forms.Panel();
            this.label27 = new System.Windows.Forms.Label();
            this.panel28 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.wizardPageNewOrder = new AeroWizard.WizardPage();
            this.label121 = new System.Windows.Forms.Label();
            this.label120 = new System.Windows.Forms.Label();
            this.label119 = new System.Windows.Forms.Label();
            this.textBoxMail = new System.Windows.Forms.TextBox();
            this.label118 = new System.Windows.Forms.Label();
            this.textBoxPhone = new System.Windows.Forms.MaskedTextBox();
            this.wizardPageEtzpDate = new AeroWizard.WizardPage();
            this.label128 = new System.Windows.Forms.Label();
            this.dtpEtzpDate = new System.Windows.Forms.DateTimePicker();
            this.cbIgnoreEtzpDate = new System.Windows.Forms.CheckBox();
            this.wizardPageMSP = new AeroWizard.WizardPage();
            this.label123 = new System.Windows.Forms.Label();
            this.label122 = new System.Windows.Forms.Label();
            this.fileMspBalance = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label127 = new System.Windows.Forms.Label();
            this.fileMspBalancereceipt = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label125 = new System.Windows.Forms.Label();
            this.fileMspPersonalCount = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label126 = new System.Windows.Forms.Label();
            this.fileMspPersonalCountReciept = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label124 = new System.Windows.Forms.Label();
            this.fileMspDeclaration = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label129 = new System.Windows.Forms.Label();
            this.btnDownloadDeclaration = new System.Windows.Forms.Button();
            this.wizardPageConfirmRekvizits = new AeroWizard.WizardPage();
            this.label136 = new System.Windows.Forms.Label();
            this.filesControlRekvizitsConfirm = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.wizardPageOrgMapFile = new AeroWizard.WizardPage();
            this.panel9 = new System.Windows.Forms.Panel();
            this.label19 = new System.Windows.Forms.Label();
            this.btnDownloadOrgMapBlank = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label21 = new System.Windows.Forms.Label();
            this.fileMapWithoutSign2 = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label22 = new System.Windows.Forms.Label();
            this.fileMapWithSign2 = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.wizardPageOgrnFile = new AeroWizard.WizardPage();
            this.panel47 = new System.Windows.Forms.Panel();
            this.label94 = new System.Windows.Forms.Label();
            this.panel48 = new System.Windows.Forms.Panel();
            this.label95 = new System.Windows.Forms.Label();
            this.txtOgrn = new System.Windows.Forms.TextBox();
            this.label98 = new System.Windows.Forms.Label();
            this.label100 = new System.Windows.Forms.Label();
            this.txtOgrnSerial = new System.Windows.Forms.TextBox();
            this.label99 = new System.Windows.Forms.Label();
            this.txtOgrnNumber = new System.Windows.Forms.TextBox();
            this.label101 = new System.Windows.Forms.Label();
            this.txtOgrnIssuer = new System.Windows.Forms.TextBox();
            this.label97 = new System.Windows.Forms.Label();
            this.dtOgrnDate = new System.Windows.Forms.DateTimePicker();
            this.panel49 = new System.Windows.Forms.Panel();
            this.label96 = new System.Windows.Forms.Label();
            this.fileOgrn = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.pictureBox11 = new System.Windows.Forms.PictureBox();
            this.lblOgrnExample = new System.Windows.Forms.Label();
            this.wizardPagePhis = new AeroWizard.WizardPage();
            this.label47 = new System.Windows.Forms.Label();
            this.label135 = new System.Windows.Forms.Label();
            this.txtFio = new System.Windows.Forms.TextBox();
            this.label132 = new System.Windows.Forms.Label();
            this.txtPassportType = new System.Windows.Forms.TextBox();
            this.cbUserPassportSnMask = new System.Windows.Forms.ComboBox();
            this.label133 = new System.Windows.Forms.Label();
            this.txtUserPassportSn = new System.Windows.Forms.MaskedTextBox();
            this.label130 = new System.Windows.Forms.Label();
            this.txtUserPassportIssuer = new System.Windows.Forms.TextBox();
            this.label131 = new System.Windows.Forms.Label();
            this.dtUserPassportDate = new System.Windows.Forms.DateTimePicker();
            this.label134 = new System.Windows.Forms.Label();
            this.filePasport = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.chkCheckUserPassport = new System.Windows.Forms.CheckBox();
            this.btnSavePassport = new System.Windows.Forms.Button();
            this.wizardPageCompanyBossFile = new AeroWizard.WizardPage();
            this.panel10 = new System.Windows.Forms.Panel();
            this.label39 = new System.Windows.Forms.Label();
            this.label36 = new System.Windows.Forms.Label();
            this.fileMapBossPowerDoc2 = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label48 = new System.Windows.Forms.Label();
            this.fileMapUstav2 = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.panel7 = new System.Windows.Forms.Panel();
            this.fileBossPowerDoc = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.wizardPageCompany = new AeroWizard.WizardPage();
            this.panel4 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtContragentFullName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtContragenShortName = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label6 = new System.Windows.Forms.Label();
            this.txtContragenInn = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label7 = new System.Windows.Forms.Label();
            this.txtContragenKPP = new System.Windows.Forms.TextBox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label8 = new System.Windows.Forms.Label();
            this.txtContragenOrderSystem = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtContragenLegalAdr = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblOrderNumber = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.wizardPageCheckMap = new AeroWizard.WizardPage();
            this.panel5 = new System.Windows.Forms.Panel();
            this.label88 = new System.Windows.Forms.Label();
            this.panel29 = new System.Windows.Forms.Panel();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label23 = new System.Windows.Forms.Label();
            this.wizardPageBankInfo = new AeroWizard.WizardPage();
            this.label69 = new System.Windows.Forms.Label();
            this.label72 = new System.Windows.Forms.Label();
            this.txtMapBankName = new System.Windows.Forms.TextBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtMapCurrentAccount = new System.Windows.Forms.TextBox();
            this.label65 = new System.Windows.Forms.Label();
            this.txtMapCorAccount = new System.Windows.Forms.TextBox();
            this.label64 = new System.Windows.Forms.Label();
            this.txtMapBankBic = new System.Windows.Forms.TextBox();
            this.wizardPageFizikPayInfo = new AeroWizard.WizardPage();
            this.label52 = new System.Windows.Forms.Label();
            this.lblRegFamily = new System.Windows.Forms.Label();
            this.txtRegLastName = new System.Windows.Forms.TextBox();
            this.lblRegName = new System.Windows.Forms.Label();
            this.txtRegFirstName = new System.Windows.Forms.TextBox();
            this.lblRegPatronimic = new System.Windows.Forms.Label();
            this.txtRegPatronimic = new System.Windows.Forms.TextBox();
            this.label62 = new System.Windows.Forms.Label();
            this.txtRegInn = new System.Windows.Forms.TextBox();
            this.lblINN = new System.Windows.Forms.Label();
            this.linkGetINN = new System.Windows.Forms.LinkLabel();
            this.label55 = new System.Windows.Forms.Label();
            this.chkConfirmInfo = new System.Windows.Forms.CheckBox();
            this.wizardPageRegAddress = new AeroWizard.WizardPage();
            this.label37 = new System.Windows.Forms.Label();
            this.grpRegAddress = new System.Windows.Forms.GroupBox();
            this.label56 = new System.Windows.Forms.Label();
            this.cmbRegRegion = new System.Windows.Forms.ComboBox();
            this.label17 = new System.Windows.Forms.Label();
            this.txtRegIndex = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtRegCity = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.txtRegArea = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.txtRegSettlement = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtRegStreet = new System.Windows.Forms.TextBox();
            this.label59 = new System.Windows.Forms.Label();
            this.txtRegHouse = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txtRegBuilding = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.txtRegApartment = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.wizardPageDeliveryAddress = new AeroWizard.WizardPage();
            this.label13 = new System.Windows.Forms.Label();
            this.txtIndex = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.txtCity = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.txtAddressText = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.cmbUserDncS = new System.Windows.Forms.ComboBox();
            this.wizardPageReginsterInSystem = new AeroWizard.WizardPage();
            this.panel25 = new System.Windows.Forms.Panel();
            this.label24 = new System.Windows.Forms.Label();
            this.panel43 = new System.Windows.Forms.Panel();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.lblAboutBill = new System.Windows.Forms.Label();
            this.wizardPageWaitingBill = new AeroWizard.WizardPage();
            this.panel26 = new System.Windows.Forms.Panel();
            this.label26 = new System.Windows.Forms.Label();
            this.panel30 = new System.Windows.Forms.Panel();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.label35 = new System.Windows.Forms.Label();
            this.wizardPageBill = new AeroWizard.WizardPage();
            this.panel35 = new System.Windows.Forms.Panel();
            this.pictureBox7 = new System.Windows.Forms.PictureBox();
            this.lblBillExists = new System.Windows.Forms.Label();
            this.panel33 = new System.Windows.Forms.Panel();
            this.label92 = new System.Windows.Forms.Label();
            this.lblPaymentStatus = new System.Windows.Forms.Label();
            this.fileScanBill = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.panel31 = new System.Windows.Forms.Panel();
            this.pictureBox5 = new System.Windows.Forms.PictureBox();
            this.label38 = new System.Windows.Forms.Label();
            this.wizardPageComplectation = new AeroWizard.WizardPage();
            this.panel36 = new System.Windows.Forms.Panel();
            this.label41 = new System.Windows.Forms.Label();
            this.panel37 = new System.Windows.Forms.Panel();
            this.pictureBox8 = new System.Windows.Forms.PictureBox();
            this.label42 = new System.Windows.Forms.Label();
            this.panel38 = new System.Windows.Forms.Panel();
            this.pictureBox9 = new System.Windows.Forms.PictureBox();
            this.label43 = new System.Windows.Forms.Label();
            this.panel39 = new System.Windows.Forms.Panel();
            this.pictureBox10 = new System.Windows.Forms.PictureBox();
            this.label44 = new System.Windows.Forms.Label();
            this.wizardPageComplectationFree = new AeroWizard.WizardPage();
            this.panel61 = new System.Windows.Forms.Panel();
            this.label116 = new System.Windows.Forms.Label();
            this.panel57 = new System.Windows.Forms.Panel();
            this.pictureBox12 = new System.Windows.Forms.PictureBox();
            this.label25 = new System.Windows.Forms.Label();
            this.panel58 = new System.Windows.Forms.Panel();
            this.pictureBox14 = new System.Windows.Forms.PictureBox();
            this.label40 = new System.Windows.Forms.Label();
            this.panel60 = new System.Windows.Forms.Panel();
            this.pictureBox15 = new System.Windows.Forms.PictureBox();
            this.label115 = new System.Windows.Forms.Label();
            this.wizardPageUserDocsSigner = new AeroWizard.WizardPage();
            this.panel24 = new System.Windows.Forms.Panel();
            this.label34 = new System.Windows.Forms.Label();
            this.panel23 = new System.Windows.Forms.Panel();
            this.chkCustomBoss = new System.Windows.Forms.CheckBox();
            this.label33 = new System.Windows.Forms.Label();
            this.txtOrderContagentBossName = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.label31 = new System.Windows.Forms.Label();
            this.txtOrderContagentBossTitle = new System.Windows.Forms.TextBox();
            this.label93 = new System.Windows.Forms.Label();
            this.txtOrderContagentBossCity = new System.Windows.Forms.TextBox();
            this.label91 = new System.Windows.Forms.Label();
            this.cmbOrderContagentBossPowerDocName = new System.Windows.Forms.ComboBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtOrderContagentBossPowerDocName = new System.Windows.Forms.TextBox();
            this.label30 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.fileOrderContagentBossPowerDoc = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.chkPowerSignByEP = new System.Windows.Forms.CheckBox();
            this.chkCheckBoss = new System.Windows.Forms.CheckBox();
            this.wizardPageUser = new AeroWizard.WizardPage();
            this.panel41 = new System.Windows.Forms.Panel();
            this.label45 = new System.Windows.Forms.Label();
            this.olvFast = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumnButton = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnFiles = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnUser = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnUserStatus = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnProductName = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnAction = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvSKP = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.panel42 = new System.Windows.Forms.Panel();
            this.label46 = new System.Windows.Forms.Label();
            this.panel40 = new System.Windows.Forms.Panel();
            this.btnEditUser = new System.Windows.Forms.Button();
            this.btnSendToCheck = new System.Windows.Forms.Button();
            this.btnOpenTemplateFromResourse = new System.Windows.Forms.Button();
            this.btnDocuments = new System.Windows.Forms.Button();
            this.panel8 = new System.Windows.Forms.Panel();
            this.fileUserAppPdf = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.fileUserWarrantPdf = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.fileUserPassportScan = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.fileUserWarrantScan = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.fileUserAppScan = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.wizardPageEnd = new AeroWizard.WizardPage();
            this.panel45 = new System.Windows.Forms.Panel();
            this.label89 = new System.Windows.Forms.Label();
            this.panel46 = new System.Windows.Forms.Panel();
            this.pictureBox6 = new System.Windows.Forms.PictureBox();
            this.label90 = new System.Windows.Forms.Label();
            this.TabsInstallCert = new System.Windows.Forms.TablessControl();
            this.tabWaiting = new System.Windows.Forms.TabPage();
            this.panel11 = new System.Windows.Forms.Panel();
            this.label49 = new System.Windows.Forms.Label();
            this.tabInstallCert = new System.Windows.Forms.TabPage();
            this.panel12 = new System.Windows.Forms.Panel();
            this.label50 = new System.Windows.Forms.Label();
            this.picCertPrinted = new System.Windows.Forms.PictureBox();
            this.lblCertPrinted = new System.Windows.Forms.Label();
            this.picCertInstalled = new System.Windows.Forms.PictureBox();
            this.lblCertInstalled = new System.Windows.Forms.Label();
            this.picCertTested = new System.Windows.Forms.PictureBox();
            this.lblCertTested = new System.Windows.Forms.Label();
            this.panel13 = new System.Windows.Forms.Panel();
            this.label51 = new System.Windows.Forms.Label();
            this.btnInstallCertificate = new System.Windows.Forms.Button();
            this.timerRefreshUsers = new System.Windows.Forms.Timer(this.components);
            this.timerRefreshOrder = new System.Windows.Forms.Timer(this.components);
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).BeginInit();
            this.wizardPageBegin.SuspendLayout();
            this.panel27.SuspendLayout();
            this.panel28.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.wizardPageNewOrder.SuspendLayout();
            this.wizardPageEtzpDate.SuspendLayout();
            this.wizardPageMSP.SuspendLayout();
            this.wizardPageConfirmRekvizits.SuspendLayout();
            this.wizardPageOrgMapFile.SuspendLayout();
            this.panel9.SuspendLayout();
            this.panel6.SuspendLayout();
            this.wizardPageOgrnFile.SuspendLayout();
            this.panel47.SuspendLayout();
            this.panel48.SuspendLayout();
            this.panel49.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
            this.wizardPagePhis.SuspendLayout();
            this.wizardPageCompanyBossFile.SuspendLayout();
            this.panel10.SuspendLayout();
            this.panel7.SuspendLayout();
            this.wizardPageCompany.SuspendLayout();
            this.panel4.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel3.SuspendLayout();
            this.wizardPageCheckMap.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel29.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.wizardPageBankInfo.SuspendLayout();
            this.wizardPageFizikPayInfo.SuspendLayout();
            this.wizardPageRegAddress.SuspendLayout();
            this.grpRegAddress.SuspendLayout();
            this.wizardPageDeliveryAddress.SuspendLayout();
            this.wizardPageReginsterInSystem.SuspendLayout();
            this.panel25.SuspendLayout();
            this.panel43.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.wizardPageWaitingBill.SuspendLayout();
            this.panel26.SuspendLayout();
            this.panel30.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.wizardPageBill.SuspendLayout();
            this.panel35.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).BeginInit();
            this.panel33.SuspendLayout();
            this.panel31.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).BeginInit();
            this.wizardPageComplectation.SuspendLayout();
            this.panel36.SuspendLayout();
            this.panel37.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).BeginInit();
            this.panel38.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).BeginInit();
            this.panel39.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).BeginInit();
            this.wizardPageComplectationFree.SuspendLayout();
            this.panel61.SuspendLayout();
            this.panel57.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).BeginInit();
            this.panel58.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).BeginInit();
            this.panel60.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).BeginInit();
            this.wizardPageUserDocsSigner.SuspendLayout();
            this.panel24.SuspendLayout();
            this.panel23.SuspendLayout();
            this.wizardPageUser.SuspendLayout();
            this.panel41.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvFast)).BeginInit();
            this.panel42.SuspendLayout();
            this.panel40.SuspendLayout();
            this.panel8.SuspendLayout();
            this.wizardPageEnd.SuspendLayout();
            this.panel45.SuspendLayout();
            this.panel46.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).BeginInit();
            this.TabsInstallCert.SuspendLayout();
            this.tabWaiting.SuspendLayout();
            this.panel11.SuspendLayout();
            this.tabInstallCert.SuspendLayout();
            this.panel12.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCertPrinted)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCertInstalled)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCertTested)).BeginInit();
            this.panel13.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnHelp
            // 
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnHelp.Location = new System.Drawing.Point(12, 582);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(100, 28);
            this.btnHelp.TabIndex = 0;
            this.btnHelp.Text = "Справка";
            this.btnHelp.UseVisualStyleBackColor = true;
            this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
            // 
            // btnRefresh
            // 
            this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRefresh.Location = new System.Drawing.Point(118, 582);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(100, 28);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Обновить";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // wizard
            // 
            this.wizard.BackButtonText = "< &Назад";
            this.wizard.CancelButtonText = "&Отмена";
            this.wizard.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizard.FinishButtonText = "&Завершить";
            this.wizard.Location = new System.Drawing.Point(0, 0);
            this.wizard.Name = "wizard";
            this.wizard.NextButtonText = "&Далее >";
            this.wizard.Pages.Add(this.wizardPageBegin);
            this.wizard.Pages.Add(this.wizardPageNewOrder);
            this.wizard.Pages.Add(this.wizardPageEtzpDate);
            this.wizard.Pages.Add(this.wizardPageMSP);
            this.wizard.Pages.Add(this.wizardPageConfirmRekvizits);
            this.wizard.Pages.Add(this.wizardPageOrgMapFile);
            this.wizard.Pages.Add(this.wizardPageOgrnFile);
            this.wizard.Pages.Add(this.wizardPagePhis);
            this.wizard.Pages.Add(this.wizardPageCompanyBossFile);
            this.wizard.Pages.Add(this.wizardPageCompany);
            this.wizard.Pages.Add(this.wizardPageCheckMap);
            this.wizard.Pages.Add(this.wizardPageBankInfo);
            this.wizard.Pages.Add(this.wizardPageFizikPayInfo);
            this.wizard.Pages.Add(this.wizardPageRegAddress);
            this.wizard.Pages.Add(this.wizardPageDeliveryAddress);
            this.wizard.Pages.Add(this.wizardPageReginsterInSystem);
            this.wizard.Pages.Add(this.wizardPageWaitingBill);
            this.wizard.Pages.Add(this.wizardPageBill);
            this.wizard.Pages.Add(this.wizardPageComplectation);
            this.wizard.Pages.Add(this.wizardPageComplectationFree);
            this.wizard.Pages.Add(this.wizardPageUserDocsSigner);
            this.wizard.Pages.Add(this.wizardPageUser);
            this.wizard.Pages.Add(this.wizardPageEnd);
            this.wizard.ShowProgressInTaskbarIcon = true;
            this.wizard.Size = new System.Drawing.Size(960, 620);
            this.wizard.StepListFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.wizard.TabIndex = 2;
            this.wizard.Title = "Кабинет заявки";
            this.wizard.Cancelling += new System.ComponentModel.CancelEventHandler(this.wizard_Cancelling);
            this.wizard.Finished += new System.EventHandler(this.wizard_Finished);
            this.wizard.SelectedPageChanged += new System.EventHandler(this.wizard_SelectedPageChanged);
            // 
            // wizardPageBegin
            // 
            this.wizardPageBegin.Controls.Add(this.panel27);
            this.wizardPageBegin.Controls.Add(this.panel28);
            this.wizardPageBegin.Controls.Add(this.label18);
            this.wizardPageBegin.Name = "wizardPageBegin";
            this.wizardPageBegin.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageBegin, "Начало");
            this.wizardPageBegin.TabIndex = 0;
            this.wizardPageBegin.Text = "Начало";
            // 
            // panel27
            // 
            this.panel27.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel27.Controls.Add(this.label27);
            this.panel27.Location = new System.Drawing.Point(3, 3);
            this.panel27.Name = "panel27";
            this.panel27.Size = new System.Drawing.Size(754, 64);
            this.panel27.TabIndex = 0;
            // 
            // label27
            // 
            this.label27.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label27.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label27.Location = new System.Drawing.Point(0, 0);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(754, 64);
            this.label27.TabIndex = 0;
            this.label27.Text = "Уважаемый Пользователь!";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel28
            // 
            this.panel28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel28.Controls.Add(this.pictureBox1);
            this.panel28.Controls.Add(this.label20);
            this.panel28.Location = new System.Drawing.Point(3, 75);
            this.panel28.Name = "panel28";
            this.panel28.Size = new System.Drawing.Size(754, 120);
            this.panel28.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Location = new System.Drawing.Point(3, 3);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(32, 32);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // label20
            // 
            this.label20.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label20.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label20.Location = new System.Drawing.Point(45, 3);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(706, 114);
            this.label20.TabIndex = 1;
            this.label20.Text = "В кабинете заявки Вы вводите данные организации, вкладываете необходимые документы, следите за оплатой счета и создаете пользователей сертификатов. Ход работы с заявкой отображается в списке шагов слева.";
            // 
            // label18
            // 
            this.label18.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label18.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label18.Location = new System.Drawing.Point(8, 205);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(744, 30);
            this.label18.TabIndex = 2;
            this.label18.Text = "Для продолжения нажмите кнопку \"Далее\".";
            // 
            // wizardPageNewOrder
            // 
            this.wizardPageNewOrder.AllowNext = false;
            this.wizardPageNewOrder.Controls.Add(this.label121);
            this.wizardPageNewOrder.Controls.Add(this.label120);
            this.wizardPageNewOrder.Controls.Add(this.label119);
            this.wizardPageNewOrder.Controls.Add(this.textBoxMail);
            this.wizardPageNewOrder.Controls.Add(this.label118);
            this.wizardPageNewOrder.Controls.Add(this.textBoxPhone);
            this.wizardPageNewOrder.Name = "wizardPageNewOrder";
            this.wizardPageNewOrder.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageNewOrder, "Новая заявка");
            this.wizardPageNewOrder.TabIndex = 1;
            this.wizardPageNewOrder.Text = "Новая заявка";
            this.wizardPageNewOrder.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageNewOrder_Commit);
            // 
            // label121
            // 
            this.label121.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label121.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label121.Location = new System.Drawing.Point(3, 3);
            this.label121.Name = "label121";
            this.label121.Size = new System.Drawing.Size(754, 64);
            this.label121.TabIndex = 0;
            this.label121.Text = "Создание новой заявки";
            this.label121.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label120
            // 
            this.label120.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label120.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label120.Location = new System.Drawing.Point(8, 75);
            this.label120.Name = "label120";
            this.label120.Size = new System.Drawing.Size(744, 50);
            this.label120.TabIndex = 1;
            this.label120.Text = "Укажите адрес электронной почты и контактный телефон и нажмите кнопку \"Далее\" для создания заявки.";
            // 
            // label119
            // 
            this.label119.AutoSize = true;
            this.label119.Location = new System.Drawing.Point(8, 143);
            this.label119.Name = "label119";
            this.label119.Size = new System.Drawing.Size(192, 15);
            this.label119.TabIndex = 2;
            this.label119.Text = "Адрес электронной почты:";
            // 
            // textBoxMail
            // 
            this.textBoxMail.Location = new System.Drawing.Point(260, 140);
            this.textBoxMail.Name = "textBoxMail";
            this.textBoxMail.Size = new System.Drawing.Size(300, 23);
            this.textBoxMail.TabIndex = 3;
            this.textBoxMail.TextChanged += new System.EventHandler(this.textBoxMail_TextChanged);
            // 
            // label118
            // 
            this.label118.AutoSize = true;
            this.label118.Location = new System.Drawing.Point(8, 173);
            this.label118.Name = "label118";
            this.label118.Size = new System.Drawing.Size(152, 15);
            this.label118.TabIndex = 4;
            this.label118.Text = "Контактный телефон:";
            // 
            // textBoxPhone
            // 
            this.textBoxPhone.Location = new System.Drawing.Point(260, 170);
            this.textBoxPhone.Name = "textBoxPhone";
            this.textBoxPhone.Size = new System.Drawing.Size(300, 23);
            this.textBoxPhone.TabIndex = 5;
            this.textBoxPhone.TextChanged += new System.EventHandler(this.textBoxMail_TextChanged);
            // 
            // wizardPageEtzpDate
            // 
            this.wizardPageEtzpDate.Controls.Add(this.label128);
            this.wizardPageEtzpDate.Controls.Add(this.dtpEtzpDate);
            this.wizardPageEtzpDate.Controls.Add(this.cbIgnoreEtzpDate);
            this.wizardPageEtzpDate.Name = "wizardPageEtzpDate";
            this.wizardPageEtzpDate.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageEtzpDate, "Дата торгов");
            this.wizardPageEtzpDate.TabIndex = 2;
            this.wizardPageEtzpDate.Text = "Дата торгов";
            this.wizardPageEtzpDate.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageEtzpDate_Commit);
            // 
            // label128
            // 
            this.label128.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label128.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label128.Location = new System.Drawing.Point(3, 3);
            this.label128.Name = "label128";
            this.label128.Size = new System.Drawing.Size(754, 64);
            this.label128.TabIndex = 0;
            this.label128.Text = "Укажите дату окончания торгов";
            this.label128.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // dtpEtzpDate
            // 
            this.dtpEtzpDate.Location = new System.Drawing.Point(8, 80);
            this.dtpEtzpDate.Name = "dtpEtzpDate";
            this.dtpEtzpDate.Size = new System.Drawing.Size(200, 23);
            this.dtpEtzpDate.TabIndex = 1;
            // 
            // cbIgnoreEtzpDate
            // 
            this.cbIgnoreEtzpDate.AutoSize = true;
            this.cbIgnoreEtzpDate.Location = new System.Drawing.Point(8, 115);
            this.cbIgnoreEtzpDate.Name = "cbIgnoreEtzpDate";
            this.cbIgnoreEtzpDate.Size = new System.Drawing.Size(276, 19);
            this.cbIgnoreEtzpDate.TabIndex = 2;
            this.cbIgnoreEtzpDate.Text = "Дата окончания торгов неизвестна";
            this.cbIgnoreEtzpDate.UseVisualStyleBackColor = true;
            this.cbIgnoreEtzpDate.CheckedChanged += new System.EventHandler(this.cbIgnoreEtzpDate_CheckedChanged);
            // 
            // wizardPageMSP
            // 
            this.wizardPageMSP.Controls.Add(this.label123);
            this.wizardPageMSP.Controls.Add(this.label122);
            this.wizardPageMSP.Controls.Add(this.fileMspBalance);
            this.wizardPageMSP.Controls.Add(this.label127);
            this.wizardPageMSP.Controls.Add(this.fileMspBalancereceipt);
            this.wizardPageMSP.Controls.Add(this.label125);
            this.wizardPageMSP.Controls.Add(this.fileMspPersonalCount);
            this.wizardPageMSP.Controls.Add(this.label126);
            this.wizardPageMSP.Controls.Add(this.fileMspPersonalCountReciept);
            this.wizardPageMSP.Controls.Add(this.label124);
            this.wizardPageMSP.Controls.Add(this.fileMspDeclaration);
            this.wizardPageMSP.Controls.Add(this.label129);
            this.wizardPageMSP.Controls.Add(this.btnDownloadDeclaration);
            this.wizardPageMSP.Name = "wizardPageMSP";
            this.wizardPageMSP.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageMSP, "Документы МСП");
            this.wizardPageMSP.TabIndex = 3;
            this.wizardPageMSP.Text = "Документы МСП";
            this.wizardPageMSP.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageMSP_Commit);
            // 
            // label123
            // 
            this.label123.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label123.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label123.Location = new System.Drawing.Point(3, 3);
            this.label123.Name = "label123";
            this.label123.Size = new System.Drawing.Size(754, 64);
            this.label123.TabIndex = 0;
            this.label123.Text = "Вложите отсканированные копии документов субъекта малого и среднего предпринимательства (МСП)";
            this.label123.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label122
            // 
            this.label122.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label122.Location = new System.Drawing.Point(8, 75);
            this.label122.Name = "label122";
            this.label122.Size = new System.Drawing.Size(744, 20);
            this.label122.TabIndex = 1;
            this.label122.Text = "Бухгалтерский баланс за предыдущий год:";
            // 
            // fileMspBalance
            // 
            this.fileMspBalance.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMspBalance.DeleteButtonVisible = false;
            this.fileMspBalance.DeleteButtonVisibleInRunTime = true;
            this.fileMspBalance.DeleteFileEnabled = true;
            this.fileMspBalance.Location = new System.Drawing.Point(8, 95);
            this.fileMspBalance.Name = "fileMspBalance";
            this.fileMspBalance.NameLabelText = "";
            this.fileMspBalance.PrintButtonEnabled = true;
            this.fileMspBalance.PrintButtonVisible = false;
            this.fileMspBalance.SaveButtonEnabled = true;
            this.fileMspBalance.SaveButtonVisible = false;
            this.fileMspBalance.SignButtonEnabled = true;
            this.fileMspBalance.SignButtonVisible = false;
            this.fileMspBalance.Size = new System.Drawing.Size(744, 33);
            this.fileMspBalance.TabIndex = 2;
            this.fileMspBalance.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspBalance_Attach);
            this.fileMspBalance.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Dettach);
            this.fileMspBalance.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label127
            // 
            this.label127.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label127.Location = new System.Drawing.Point(8, 133);
            this.label127.Name = "label127";
            this.label127.Size = new System.Drawing.Size(744, 20);
            this.label127.TabIndex = 3;
            this.label127.Text = "Квитанция о приеме бухгалтерского баланса в ФНС:";
            // 
            // fileMspBalancereceipt
            // 
            this.fileMspBalancereceipt.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMspBalancereceipt.DeleteButtonVisible = false;
            this.fileMspBalancereceipt.DeleteButtonVisibleInRunTime = true;
            this.fileMspBalancereceipt.DeleteFileEnabled = true;
            this.fileMspBalancereceipt.Location = new System.Drawing.Point(8, 153);
            this.fileMspBalancereceipt.Name = "fileMspBalancereceipt";
            this.fileMspBalancereceipt.NameLabelText = "";
            this.fileMspBalancereceipt.PrintButtonEnabled = true;
            this.fileMspBalancereceipt.PrintButtonVisible = false;
            this.fileMspBalancereceipt.SaveButtonEnabled = true;
            this.fileMspBalancereceipt.SaveButtonVisible = false;
            this.fileMspBalancereceipt.SignButtonEnabled = true;
            this.fileMspBalancereceipt.SignButtonVisible = false;
            this.fileMspBalancereceipt.Size = new System.Drawing.Size(744, 33);
            this.fileMspBalancereceipt.TabIndex = 4;
            this.fileMspBalancereceipt.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspBalancereceipt_Attach);
            this.fileMspBalancereceipt.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Dettach);
            this.fileMspBalancereceipt.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label125
            // 
            this.label125.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label125.Location = new System.Drawing.Point(8, 191);
            this.label125.Name = "label125";
            this.label125.Size = new System.Drawing.Size(744, 20);
            this.label125.TabIndex = 5;
            this.label125.Text = "Среднесписочный состав коллектива за предыдущий год:";
            // 
            // fileMspPersonalCount
            // 
            this.fileMspPersonalCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMspPersonalCount.DeleteButtonVisible = false;
            this.fileMspPersonalCount.DeleteButtonVisibleInRunTime = true;
            this.fileMspPersonalCount.DeleteFileEnabled = true;
            this.fileMspPersonalCount.Location = new System.Drawing.Point(8, 211);
            this.fileMspPersonalCount.Name = "fileMspPersonalCount";
            this.fileMspPersonalCount.NameLabelText = "";
            this.fileMspPersonalCount.PrintButtonEnabled = true;
            this.fileMspPersonalCount.PrintButtonVisible = false;
            this.fileMspPersonalCount.SaveButtonEnabled = true;
            this.fileMspPersonalCount.SaveButtonVisible = false;
            this.fileMspPersonalCount.SignButtonEnabled = true;
            this.fileMspPersonalCount.SignButtonVisible = false;
            this.fileMspPersonalCount.Size = new System.Drawing.Size(744, 33);
            this.fileMspPersonalCount.TabIndex = 6;
            this.fileMspPersonalCount.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspPersonalCount_Attach);
            this.fileMspPersonalCount.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Dettach);
            this.fileMspPersonalCount.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label126
            // 
            this.label126.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label126.Location = new System.Drawing.Point(8, 249);
            this.label126.Name = "label126";
            this.label126.Size = new System.Drawing.Size(744, 20);
            this.label126.TabIndex = 7;
            this.label126.Text = "Квитанция о приеме среднесписочного состава коллектива в ФНС:";
            // 
            // fileMspPersonalCountReciept
            // 
            this.fileMspPersonalCountReciept.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMspPersonalCountReciept.DeleteButtonVisible = false;
            this.fileMspPersonalCountReciept.DeleteButtonVisibleInRunTime = true;
            this.fileMspPersonalCountReciept.DeleteFileEnabled = true;
            this.fileMspPersonalCountReciept.Location = new System.Drawing.Point(8, 269);
            this.fileMspPersonalCountReciept.Name = "fileMspPersonalCountReciept";
            this.fileMspPersonalCountReciept.NameLabelText = "";
            this.fileMspPersonalCountReciept.PrintButtonEnabled = true;
            this.fileMspPersonalCountReciept.PrintButtonVisible = false;
            this.fileMspPersonalCountReciept.SaveButtonEnabled = true;
            this.fileMspPersonalCountReciept.SaveButtonVisible = false;
            this.fileMspPersonalCountReciept.SignButtonEnabled = true;
            this.fileMspPersonalCountReciept.SignButtonVisible = false;
            this.fileMspPersonalCountReciept.Size = new System.Drawing.Size(744, 33);
            this.fileMspPersonalCountReciept.TabIndex = 8;
            this.fileMspPersonalCountReciept.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspPersonalCountReciept_Attach);
            this.fileMspPersonalCountReciept.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Dettach);
            this.fileMspPersonalCountReciept.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label124
            // 
            this.label124.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label124.Location = new System.Drawing.Point(8, 307);
            this.label124.Name = "label124";
            this.label124.Size = new System.Drawing.Size(744, 20);
            this.label124.TabIndex = 9;
            this.label124.Text = "Декларация о соответствии участника закупки критериям отнесения к субъектам МСП:";
            // 
            // fileMspDeclaration
            // 
            this.fileMspDeclaration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMspDeclaration.DeleteButtonVisible = false;
            this.fileMspDeclaration.DeleteButtonVisibleInRunTime = true;
            this.fileMspDeclaration.DeleteFileEnabled = true;
            this.fileMspDeclaration.Location = new System.Drawing.Point(8, 327);
            this.fileMspDeclaration.Name = "fileMspDeclaration";
            this.fileMspDeclaration.NameLabelText = "";
            this.fileMspDeclaration.PrintButtonEnabled = true;
            this.fileMspDeclaration.PrintButtonVisible = false;
            this.fileMspDeclaration.SaveButtonEnabled = true;
            this.fileMspDeclaration.SaveButtonVisible = false;
            this.fileMspDeclaration.SignButtonEnabled = true;
            this.fileMspDeclaration.SignButtonVisible = false;
            this.fileMspDeclaration.Size = new System.Drawing.Size(744, 33);
            this.fileMspDeclaration.TabIndex = 10;
            this.fileMspDeclaration.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Attach);
            this.fileMspDeclaration.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMspDeclaration_Dettach);
            this.fileMspDeclaration.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label129
            // 
            this.label129.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label129.Location = new System.Drawing.Point(8, 370);
            this.label129.Name = "label129";
            this.label129.Size = new System.Drawing.Size(540, 36);
            this.label129.TabIndex = 11;
            this.label129.Text = "Скачайте шаблон декларации, заполните его, подпишите и вложите отсканированную копию.";
            // 
            // btnDownloadDeclaration
            // 
            this.btnDownloadDeclaration.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownloadDeclaration.Location = new System.Drawing.Point(557, 370);
            this.btnDownloadDeclaration.Name = "btnDownloadDeclaration";
            this.btnDownloadDeclaration.Size = new System.Drawing.Size(195, 30);
            this.btnDownloadDeclaration.TabIndex = 12;
            this.btnDownloadDeclaration.Text = "Скачать шаблон декларации";
            this.btnDownloadDeclaration.UseVisualStyleBackColor = true;
            this.btnDownloadDeclaration.Click += new System.EventHandler(this.btnDownloadDeclaration_Click);
            // 
            // wizardPageConfirmRekvizits
            // 
            this.wizardPageConfirmRekvizits.Controls.Add(this.label136);
            this.wizardPageConfirmRekvizits.Controls.Add(this.filesControlRekvizitsConfirm);
            this.wizardPageConfirmRekvizits.Name = "wizardPageConfirmRekvizits";
            this.wizardPageConfirmRekvizits.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageConfirmRekvizits, "Подтверждение реквизитов");
            this.wizardPageConfirmRekvizits.TabIndex = 4;
            this.wizardPageConfirmRekvizits.Text = "Подтверждение реквизитов";
            this.wizardPageConfirmRekvizits.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageConfirmRekvizits_Commit);
            // 
            // label136
            // 
            this.label136.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label136.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label136.Location = new System.Drawing.Point(3, 3);
            this.label136.Name = "label136";
            this.label136.Size = new System.Drawing.Size(754, 64);
            this.label136.TabIndex = 0;
            this.label136.Text = "Вложите документ, подтверждающий реквизиты организации";
            this.label136.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // filesControlRekvizitsConfirm
            // 
            this.filesControlRekvizitsConfirm.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filesControlRekvizitsConfirm.DeleteButtonVisible = false;
            this.filesControlRekvizitsConfirm.DeleteButtonVisibleInRunTime = true;
            this.filesControlRekvizitsConfirm.DeleteFileEnabled = true;
            this.filesControlRekvizitsConfirm.Location = new System.Drawing.Point(8, 80);
            this.filesControlRekvizitsConfirm.Name = "filesControlRekvizitsConfirm";
            this.filesControlRekvizitsConfirm.NameLabelText = "";
            this.filesControlRekvizitsConfirm.PrintButtonEnabled = true;
            this.filesControlRekvizitsConfirm.PrintButtonVisible = false;
            this.filesControlRekvizitsConfirm.SaveButtonEnabled = true;
            this.filesControlRekvizitsConfirm.SaveButtonVisible = true;
            this.filesControlRekvizitsConfirm.SignButtonEnabled = true;
            this.filesControlRekvizitsConfirm.SignButtonVisible = false;
            this.filesControlRekvizitsConfirm.Size = new System.Drawing.Size(744, 33);
            this.filesControlRekvizitsConfirm.TabIndex = 1;
            this.filesControlRekvizitsConfirm.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.filesControlRekvizitsConfirm_Attach);
            this.filesControlRekvizitsConfirm.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.filesControlRekvizitsConfirm_Dettach);
            this.filesControlRekvizitsConfirm.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.filesControlRekvizitsConfirm_Open);
            this.filesControlRekvizitsConfirm.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.filesControlRekvizitsConfirm_SaveAs);
            // 
            // wizardPageOrgMapFile
            // 
            this.wizardPageOrgMapFile.Controls.Add(this.panel9);
            this.wizardPageOrgMapFile.Controls.Add(this.btnDownloadOrgMapBlank);
            this.wizardPageOrgMapFile.Controls.Add(this.panel6);
            this.wizardPageOrgMapFile.Name = "wizardPageOrgMapFile";
            this.wizardPageOrgMapFile.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageOrgMapFile, "Карта предприятия");
            this.wizardPageOrgMapFile.TabIndex = 5;
            this.wizardPageOrgMapFile.Text = "Карта предприятия";
            this.wizardPageOrgMapFile.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageOrgMapFile_Commit);
            // 
            // panel9
            // 
            this.panel9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel9.Controls.Add(this.label19);
            this.panel9.Location = new System.Drawing.Point(3, 3);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(754, 64);
            this.panel9.TabIndex = 0;
            // 
            // label19
            // 
            this.label19.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label19.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label19.Location = new System.Drawing.Point(0, 0);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(754, 64);
            this.label19.TabIndex = 0;
            this.label19.Text = "Скачайте шаблон карты предприятия, заполните его и подпишите у руководителя организации";
            this.label19.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDownloadOrgMapBlank
            // 
            this.btnDownloadOrgMapBlank.Location = new System.Drawing.Point(8, 75);
            this.btnDownloadOrgMapBlank.Name = "btnDownloadOrgMapBlank";
            this.btnDownloadOrgMapBlank.Size = new System.Drawing.Size(280, 30);
            this.btnDownloadOrgMapBlank.TabIndex = 1;
            this.btnDownloadOrgMapBlank.Text = "Скачать шаблон карты предприятия";
            this.btnDownloadOrgMapBlank.UseVisualStyleBackColor = true;
            this.btnDownloadOrgMapBlank.Click += new System.EventHandler(this.btnDownloadOrgMapBlank_Click);
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.Controls.Add(this.label21);
            this.panel6.Controls.Add(this.fileMapWithoutSign2);
            this.panel6.Controls.Add(this.label22);
            this.panel6.Controls.Add(this.fileMapWithSign2);
            this.panel6.Location = new System.Drawing.Point(3, 115);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(754, 125);
            this.panel6.TabIndex = 2;
            // 
            // label21
            // 
            this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label21.Location = new System.Drawing.Point(5, 5);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(744, 20);
            this.label21.TabIndex = 0;
            this.label21.Text = "Форма документа \"Карта предприятия\" в формате Word:";
            // 
            // fileMapWithoutSign2
            // 
            this.fileMapWithoutSign2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMapWithoutSign2.DeleteButtonVisible = false;
            this.fileMapWithoutSign2.DeleteButtonVisibleInRunTime = true;
            this.fileMapWithoutSign2.DeleteFileEnabled = true;
            this.fileMapWithoutSign2.Location = new System.Drawing.Point(5, 25);
            this.fileMapWithoutSign2.Name = "fileMapWithoutSign2";
            this.fileMapWithoutSign2.NameLabelText = "";
            this.fileMapWithoutSign2.PrintButtonEnabled = true;
            this.fileMapWithoutSign2.PrintButtonVisible = false;
            this.fileMapWithoutSign2.SaveButtonEnabled = true;
            this.fileMapWithoutSign2.SaveButtonVisible = false;
            this.fileMapWithoutSign2.SignButtonEnabled = true;
            this.fileMapWithoutSign2.SignButtonVisible = false;
            this.fileMapWithoutSign2.Size = new System.Drawing.Size(744, 33);
            this.fileMapWithoutSign2.TabIndex = 1;
            this.fileMapWithoutSign2.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMapWithoutSign2_Attach);
            this.fileMapWithoutSign2.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_map);
            this.fileMapWithoutSign2.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label22
            // 
            this.label22.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label22.Location = new System.Drawing.Point(5, 65);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(744, 20);
            this.label22.TabIndex = 2;
            this.label22.Text = "Отсканированная копия подписанного экземпляра \"Карты предприятия\":";
            // 
            // fileMapWithSign2
            // 
            this.fileMapWithSign2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMapWithSign2.DeleteButtonVisible = false;
            this.fileMapWithSign2.DeleteButtonVisibleInRunTime = true;
            this.fileMapWithSign2.DeleteFileEnabled = true;
            this.fileMapWithSign2.Location = new System.Drawing.Point(5, 85);
            this.fileMapWithSign2.Name = "fileMapWithSign2";
            this.fileMapWithSign2.NameLabelText = "";
            this.fileMapWithSign2.PrintButtonEnabled = true;
            this.fileMapWithSign2.PrintButtonVisible = false;
            this.fileMapWithSign2.SaveButtonEnabled = true;
            this.fileMapWithSign2.SaveButtonVisible = false;
            this.fileMapWithSign2.SignButtonEnabled = true;
            this.fileMapWithSign2.SignButtonVisible = false;
            this.fileMapWithSign2.Size = new System.Drawing.Size(744, 33);
            this.fileMapWithSign2.TabIndex = 3;
            this.fileMapWithSign2.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMapWithSign2_Attach);
            this.fileMapWithSign2.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_map);
            this.fileMapWithSign2.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // wizardPageOgrnFile
            // 
            this.wizardPageOgrnFile.Controls.Add(this.panel47);
            this.wizardPageOgrnFile.Controls.Add(this.panel48);
            this.wizardPageOgrnFile.Controls.Add(this.panel49);
            this.wizardPageOgrnFile.Name = "wizardPageOgrnFile";
            this.wizardPageOgrnFile.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageOgrnFile, "ОГРН");
            this.wizardPageOgrnFile.TabIndex = 6;
            this.wizardPageOgrnFile.Text = "ОГРН";
            this.wizardPageOgrnFile.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageOgrnFile_Commit);
            this.wizardPageOgrnFile.Leave += new System.EventHandler(this.wizardPageOgrnFile_Leave);
            // 
            // panel47
            // 
            this.panel47.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel47.Controls.Add(this.label94);
            this.panel47.Location = new System.Drawing.Point(3, 3);
            this.panel47.Name = "panel47";
            this.panel47.Size = new System.Drawing.Size(754, 64);
            this.panel47.TabIndex = 0;
            // 
            // label94
            // 
            this.label94.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label94.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label94.Location = new System.Drawing.Point(0, 0);
            this.label94.Name = "label94";
            this.label94.Size = new System.Drawing.Size(754, 64);
            this.label94.TabIndex = 0;
            this.label94.Text = "Введите данные свидетельства о государственной регистрации (ОГРН) и вложите его отсканированную копию";
            this.label94.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel48
            // 
            this.panel48.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel48.Controls.Add(this.label95);
            this.panel48.Controls.Add(this.txtOgrn);
            this.panel48.Controls.Add(this.label98);
            this.panel48.Controls.Add(this.label100);
            this.panel48.Controls.Add(this.txtOgrnSerial);
            this.panel48.Controls.Add(this.label99);
            this.panel48.Controls.Add(this.txtOgrnNumber);
            this.panel48.Controls.Add(this.label101);
            this.panel48.Controls.Add(this.txtOgrnIssuer);
            this.panel48.Controls.Add(this.label97);
            this.panel48.Controls.Add(this.dtOgrnDate);
            this.panel48.Location = new System.Drawing.Point(3, 70);
            this.panel48.Name = "panel48";
            this.panel48.Size = new System.Drawing.Size(754, 160);
            this.panel48.TabIndex = 1;
            // 
            // label95
            // 
            this.label95.AutoSize = true;
            this.label95.Location = new System.Drawing.Point(5, 8);
            this.label95.Name = "label95";
            this.label95.Size = new System.Drawing.Size(40, 15);
            this.label95.TabIndex = 0;
            this.label95.Text = "ОГРН:";
            // 
            // txtOgrn
            // 
            this.txtOgrn.Location = new System.Drawing.Point(255, 5);
            this.txtOgrn.Name = "txtOgrn";
            this.txtOgrn.Size = new System.Drawing.Size(200, 23);
            this.txtOgrn.TabIndex = 1;
            // 
            // label98
            // 
            this.label98.AutoSize = true;
            this.label98.Location = new System.Drawing.Point(465, 8);
            this.label98.Name = "label98";
            this.label98.Size = new System.Drawing.Size(128, 15);
            this.label98.TabIndex = 2;
            this.label98.Text = "(13 или 15 цифр)";
            // 
            // label100
            // 
            this.label100.AutoSize = true;
            this.label100.Location = new System.Drawing.Point(5, 38);
            this.label100.Name = "label100";
            this.label100.Size = new System.Drawing.Size(272, 15);
            this.label100.TabIndex = 3;
            this.label100.Text = "Серия свидетельства о регистрации:";
            // 
            // txtOgrnSerial
            // 
            this.txtOgrnSerial.Location = new System.Drawing.Point(255, 35);
            this.txtOgrnSerial.Name = "txtOgrnSerial";
            this.txtOgrnSerial.Size = new System.Drawing.Size(200, 23);
            this.txtOgrnSerial.TabIndex = 4;
            // 
            // label99
            // 
            this.label99.AutoSize = true;
            this.label99.Location = new System.Drawing.Point(5, 68);
            this.label99.Name = "label99";
            this.label99.Size = new System.Drawing.Size(272, 15);
            this.label99.TabIndex = 5;
            this.label99.Text = "Номер свидетельства о регистрации:";
            // 
            // txtOgrnNumber
            // 
            this.txtOgrnNumber.Location = new System.Drawing.Point(255, 65);
            this.txtOgrnNumber.Name = "txtOgrnNumber";
            this.txtOgrnNumber.Size = new System.Drawing.Size(200, 23);
            this.txtOgrnNumber.TabIndex = 6;
            // 
            // label101
            // 
            this.label101.AutoSize = true;
            this.label101.Location = new System.Drawing.Point(5, 98);
            this.label101.Name = "label101";
            this.label101.Size = new System.Drawing.Size(256, 15);
            this.label101.TabIndex = 7;
            this.label101.Text = "Название регистрирующего органа:";
            // 
            // txtOgrnIssuer
            // 
            this.txtOgrnIssuer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOgrnIssuer.Location = new System.Drawing.Point(255, 95);
            this.txtOgrnIssuer.Name = "txtOgrnIssuer";
            this.txtOgrnIssuer.Size = new System.Drawing.Size(494, 23);
            this.txtOgrnIssuer.TabIndex = 8;
            // 
            // label97
            // 
            this.label97.AutoSize = true;
            this.label97.Location = new System.Drawing.Point(5, 128);
            this.label97.Name = "label97";
            this.label97.Size = new System.Drawing.Size(208, 15);
            this.label97.TabIndex = 9;
            this.label97.Text = "Дата выдачи свидетельства:";
            // 
            // dtOgrnDate
            // 
            this.dtOgrnDate.Location = new System.Drawing.Point(255, 125);
            this.dtOgrnDate.Name = "dtOgrnDate";
            this.dtOgrnDate.Size = new System.Drawing.Size(200, 23);
            this.dtOgrnDate.TabIndex = 10;
            // 
            // panel49
            // 
            this.panel49.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel49.Controls.Add(this.label96);
            this.panel49.Controls.Add(this.fileOgrn);
            this.panel49.Controls.Add(this.pictureBox11);
            this.panel49.Controls.Add(this.lblOgrnExample);
            this.panel49.Location = new System.Drawing.Point(3, 235);
            this.panel49.Name = "panel49";
            this.panel49.Size = new System.Drawing.Size(754, 90);
            this.panel49.TabIndex = 2;
            // 
            // label96
            // 
            this.label96.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label96.Location = new System.Drawing.Point(5, 5);
            this.label96.Name = "label96";
            this.label96.Size = new System.Drawing.Size(744, 20);
            this.label96.TabIndex = 0;
            this.label96.Text = "Отсканированная копия документа \"ОГРН\":";
            // 
            // fileOgrn
            // 
            this.fileOgrn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileOgrn.DeleteButtonVisible = false;
            this.fileOgrn.DeleteButtonVisibleInRunTime = true;
            this.fileOgrn.DeleteFileEnabled = true;
            this.fileOgrn.Location = new System.Drawing.Point(5, 25);
            this.fileOgrn.Name = "fileOgrn";
            this.fileOgrn.NameLabelText = "";
            this.fileOgrn.PrintButtonEnabled = true;
            this.fileOgrn.PrintButtonVisible = true;
            this.fileOgrn.SaveButtonEnabled = true;
            this.fileOgrn.SaveButtonVisible = true;
            this.fileOgrn.SignButtonEnabled = true;
            this.fileOgrn.SignButtonVisible = false;
            this.fileOgrn.Size = new System.Drawing.Size(744, 33);
            this.fileOgrn.TabIndex = 1;
            this.fileOgrn.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOgrn_Attach);
            this.fileOgrn.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOgrn_Dettach);
            this.fileOgrn.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            this.fileOgrn.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Print);
            this.fileOgrn.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_SaveAs);
            // 
            // pictureBox11
            // 
            this.pictureBox11.Location = new System.Drawing.Point(5, 65);
            this.pictureBox11.Name = "pictureBox11";
            this.pictureBox11.Size = new System.Drawing.Size(16, 16);
            this.pictureBox11.TabIndex = 2;
            this.pictureBox11.TabStop = false;
            // 
            // lblOgrnExample
            // 
            this.lblOgrnExample.AutoSize = true;
            this.lblOgrnExample.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblOgrnExample.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOgrnExample.ForeColor = System.Drawing.Color.Blue;
            this.lblOgrnExample.Location = new System.Drawing.Point(25, 65);
            this.lblOgrnExample.Name = "lblOgrnExample";
            this.lblOgrnExample.Size = new System.Drawing.Size(224, 15);
            this.lblOgrnExample.TabIndex = 3;
            this.lblOgrnExample.Text = "Посмотреть образец документа";
            this.lblOgrnExample.Click += new System.EventHandler(this.lblOgrnExample_Click);
            // 
            // wizardPagePhis
            // 
            this.wizardPagePhis.Controls.Add(this.label47);
            this.wizardPagePhis.Controls.Add(this.label135);
            this.wizardPagePhis.Controls.Add(this.txtFio);
            this.wizardPagePhis.Controls.Add(this.label132);
            this.wizardPagePhis.Controls.Add(this.txtPassportType);
            this.wizardPagePhis.Controls.Add(this.cbUserPassportSnMask);
            this.wizardPagePhis.Controls.Add(this.label133);
            this.wizardPagePhis.Controls.Add(this.txtUserPassportSn);
            this.wizardPagePhis.Controls.Add(this.label130);
            this.wizardPagePhis.Controls.Add(this.txtUserPassportIssuer);
            this.wizardPagePhis.Controls.Add(this.label131);
            this.wizardPagePhis.Controls.Add(this.dtUserPassportDate);
            this.wizardPagePhis.Controls.Add(this.label134);
            this.wizardPagePhis.Controls.Add(this.filePasport);
            this.wizardPagePhis.Controls.Add(this.chkCheckUserPassport);
            this.wizardPagePhis.Controls.Add(this.btnSavePassport);
            this.wizardPagePhis.Name = "wizardPagePhis";
            this.wizardPagePhis.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPagePhis, "Паспортные данные");
            this.wizardPagePhis.TabIndex = 7;
            this.wizardPagePhis.Text = "Паспортные данные";
            this.wizardPagePhis.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPagePhis_Commit);
            this.wizardPagePhis.Leave += new System.EventHandler(this.wizardPagePhis_Leave);
            // 
            // label47
            // 
            this.label47.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label47.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label47.Location = new System.Drawing.Point(3, 3);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(754, 64);
            this.label47.TabIndex = 0;
            this.label47.Text = "Введите ФИО и паспортные данные, вложите отсканированный разворот паспорта с фотографией";
            this.label47.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label135
            // 
            this.label135.AutoSize = true;
            this.label135.Location = new System.Drawing.Point(8, 78);
            this.label135.Name = "label135";
            this.label135.Size = new System.Drawing.Size(32, 15);
            this.label135.TabIndex = 1;
            this.label135.Text = "ФИО:";
            // 
            // txtFio
            // 
            this.txtFio.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtFio.Location = new System.Drawing.Point(260, 75);
            this.txtFio.Name = "txtFio";
            this.txtFio.Size = new System.Drawing.Size(490, 23);
            this.txtFio.TabIndex = 2;
            // 
            // label132
            // 
            this.label132.AutoSize = true;
            this.label132.Location = new System.Drawing.Point(8, 108);
            this.label132.Name = "label132";
            this.label132.Size = new System.Drawing.Size(112, 15);
            this.label132.TabIndex = 3;
            this.label132.Text = "Тип документа:";
            // 
            // txtPassportType
            // 
            this.txtPassportType.Location = new System.Drawing.Point(260, 105);
            this.txtPassportType.Name = "txtPassportType";
            this.txtPassportType.ReadOnly = true;
            this.txtPassportType.Size = new System.Drawing.Size(240, 23);
            this.txtPassportType.TabIndex = 4;
            this.txtPassportType.Visible = false;
            // 
            // cbUserPassportSnMask
            // 
            this.cbUserPassportSnMask.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbUserPassportSnMask.FormattingEnabled = true;
            this.cbUserPassportSnMask.Location = new System.Drawing.Point(260, 105);
            this.cbUserPassportSnMask.Name = "cbUserPassportSnMask";
            this.cbUserPassportSnMask.Size = new System.Drawing.Size(240, 23);
            this.cbUserPassportSnMask.TabIndex = 5;
            this.cbUserPassportSnMask.SelectedIndexChanged += new System.EventHandler(this.cbUserPassportSnMask_SelectedIndexChanged);
            // 
            // label133
            // 
            this.label133.AutoSize = true;
            this.label133.Location = new System.Drawing.Point(8, 138);
            this.label133.Name = "label133";
            this.label133.Size = new System.Drawing.Size(112, 15);
            this.label133.TabIndex = 6;
            this.label133.Text = "Серия и номер:";
            // 
            // txtUserPassportSn
            // 
            this.txtUserPassportSn.Location = new System.Drawing.Point(260, 135);
            this.txtUserPassportSn.Mask = "0000 000 000";
            this.txtUserPassportSn.Name = "txtUserPassportSn";
            this.txtUserPassportSn.ResetOnSpace = false;
            this.txtUserPassportSn.Size = new System.Drawing.Size(240, 23);
            this.txtUserPassportSn.TabIndex = 7;
            // 
            // label130
            // 
            this.label130.AutoSize = true;
            this.label130.Location = new System.Drawing.Point(8, 168);
            this.label130.Name = "label130";
            this.label130.Size = new System.Drawing.Size(144, 15);
            this.label130.TabIndex = 8;
            this.label130.Text = "Кем выдан паспорт:";
            // 
            // txtUserPassportIssuer
            // 
            this.txtUserPassportIssuer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtUserPassportIssuer.Location = new System.Drawing.Point(260, 165);
            this.txtUserPassportIssuer.Name = "txtUserPassportIssuer";
            this.txtUserPassportIssuer.Size = new System.Drawing.Size(490, 23);
            this.txtUserPassportIssuer.TabIndex = 9;
            // 
            // label131
            // 
            this.label131.AutoSize = true;
            this.label131.Location = new System.Drawing.Point(8, 198);
            this.label131.Name = "label131";
            this.label131.Size = new System.Drawing.Size(168, 15);
            this.label131.TabIndex = 10;
            this.label131.Text = "Дата выдачи паспорта:";
            // 
            // dtUserPassportDate
            // 
            this.dtUserPassportDate.Location = new System.Drawing.Point(260, 195);
            this.dtUserPassportDate.Name = "dtUserPassportDate";
            this.dtUserPassportDate.Size = new System.Drawing.Size(200, 23);
            this.dtUserPassportDate.TabIndex = 11;
            // 
            // label134
            // 
            this.label134.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label134.Location = new System.Drawing.Point(8, 235);
            this.label134.Name = "label134";
            this.label134.Size = new System.Drawing.Size(744, 20);
            this.label134.TabIndex = 12;
            this.label134.Text = "Отсканированный разворот паспорта с фотографией:";
            // 
            // filePasport
            // 
            this.filePasport.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.filePasport.DeleteButtonVisible = false;
            this.filePasport.DeleteButtonVisibleInRunTime = true;
            this.filePasport.DeleteFileEnabled = true;
            this.filePasport.Location = new System.Drawing.Point(8, 255);
            this.filePasport.Name = "filePasport";
            this.filePasport.NameLabelText = "";
            this.filePasport.PrintButtonEnabled = true;
            this.filePasport.PrintButtonVisible = false;
            this.filePasport.SaveButtonEnabled = true;
            this.filePasport.SaveButtonVisible = false;
            this.filePasport.SignButtonEnabled = true;
            this.filePasport.SignButtonVisible = false;
            this.filePasport.Size = new System.Drawing.Size(744, 33);
            this.filePasport.TabIndex = 13;
            this.filePasport.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.filePasport_Attach);
            this.filePasport.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_map);
            this.filePasport.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // chkCheckUserPassport
            // 
            this.chkCheckUserPassport.AutoSize = true;
            this.chkCheckUserPassport.Location = new System.Drawing.Point(8, 303);
            this.chkCheckUserPassport.Name = "chkCheckUserPassport";
            this.chkCheckUserPassport.Size = new System.Drawing.Size(164, 19);
            this.chkCheckUserPassport.TabIndex = 14;
            this.chkCheckUserPassport.Text = "Данные подтверждаю";
            this.chkCheckUserPassport.UseVisualStyleBackColor = true;
            // 
            // btnSavePassport
            // 
            this.btnSavePassport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSavePassport.Location = new System.Drawing.Point(622, 298);
            this.btnSavePassport.Name = "btnSavePassport";
            this.btnSavePassport.Size = new System.Drawing.Size(130, 30);
            this.btnSavePassport.TabIndex = 15;
            this.btnSavePassport.Text = "Сохранить";
            this.btnSavePassport.UseVisualStyleBackColor = true;
            this.btnSavePassport.Click += new System.EventHandler(this.btnSavePassport_Click);
            // 
            // wizardPageCompanyBossFile
            // 
            this.wizardPageCompanyBossFile.Controls.Add(this.panel10);
            this.wizardPageCompanyBossFile.Controls.Add(this.label36);
            this.wizardPageCompanyBossFile.Controls.Add(this.fileMapBossPowerDoc2);
            this.wizardPageCompanyBossFile.Controls.Add(this.label48);
            this.wizardPageCompanyBossFile.Controls.Add(this.fileMapUstav2);
            this.wizardPageCompanyBossFile.Controls.Add(this.panel7);
            this.wizardPageCompanyBossFile.Name = "wizardPageCompanyBossFile";
            this.wizardPageCompanyBossFile.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageCompanyBossFile, "Полномочия руководителя");
            this.wizardPageCompanyBossFile.TabIndex = 8;
            this.wizardPageCompanyBossFile.Text = "Полномочия руководителя";
            this.wizardPageCompanyBossFile.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageCompanyBossFile_Commit);
            // 
            // panel10
            // 
            this.panel10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel10.Controls.Add(this.label39);
            this.panel10.Location = new System.Drawing.Point(3, 3);
            this.panel10.Name = "panel10";
            this.panel10.Size = new System.Drawing.Size(754, 64);
            this.panel10.TabIndex = 0;
            // 
            // label39
            // 
            this.label39.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label39.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label39.Location = new System.Drawing.Point(0, 0);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(754, 64);
            this.label39.TabIndex = 0;
            this.label39.Text = "Вложите документ, подтверждающий полномочия руководителя, и устав организации";
            this.label39.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label36
            // 
            this.label36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label36.Location = new System.Drawing.Point(8, 75);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(744, 36);
            this.label36.TabIndex = 1;
            this.label36.Text = "Документ, подтверждающий полномочия руководителя (например Решение учредителя, Протокол Собрания участников, Доверенность, Решение совета директоров и т.п.):";
            // 
            // fileMapBossPowerDoc2
            // 
            this.fileMapBossPowerDoc2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMapBossPowerDoc2.DeleteButtonVisible = false;
            this.fileMapBossPowerDoc2.DeleteButtonVisibleInRunTime = true;
            this.fileMapBossPowerDoc2.DeleteFileEnabled = true;
            this.fileMapBossPowerDoc2.Location = new System.Drawing.Point(8, 111);
            this.fileMapBossPowerDoc2.Name = "fileMapBossPowerDoc2";
            this.fileMapBossPowerDoc2.NameLabelText = "";
            this.fileMapBossPowerDoc2.PrintButtonEnabled = true;
            this.fileMapBossPowerDoc2.PrintButtonVisible = false;
            this.fileMapBossPowerDoc2.SaveButtonEnabled = true;
            this.fileMapBossPowerDoc2.SaveButtonVisible = false;
            this.fileMapBossPowerDoc2.SignButtonEnabled = true;
            this.fileMapBossPowerDoc2.SignButtonVisible = false;
            this.fileMapBossPowerDoc2.Size = new System.Drawing.Size(744, 33);
            this.fileMapBossPowerDoc2.TabIndex = 2;
            this.fileMapBossPowerDoc2.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMapBossPowerDoc2_Attach);
            this.fileMapBossPowerDoc2.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_map);
            this.fileMapBossPowerDoc2.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // label48
            // 
            this.label48.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label48.Location = new System.Drawing.Point(8, 155);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(744, 20);
            this.label48.TabIndex = 3;
            this.label48.Text = "Устав организации:";
            // 
            // fileMapUstav2
            // 
            this.fileMapUstav2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileMapUstav2.DeleteButtonVisible = false;
            this.fileMapUstav2.DeleteButtonVisibleInRunTime = true;
            this.fileMapUstav2.DeleteFileEnabled = true;
            this.fileMapUstav2.Location = new System.Drawing.Point(8, 175);
            this.fileMapUstav2.Name = "fileMapUstav2";
            this.fileMapUstav2.NameLabelText = "";
            this.fileMapUstav2.PrintButtonEnabled = true;
            this.fileMapUstav2.PrintButtonVisible = false;
            this.fileMapUstav2.SaveButtonEnabled = true;
            this.fileMapUstav2.SaveButtonVisible = false;
            this.fileMapUstav2.SignButtonEnabled = true;
            this.fileMapUstav2.SignButtonVisible = false;
            this.fileMapUstav2.Size = new System.Drawing.Size(744, 33);
            this.fileMapUstav2.TabIndex = 4;
            this.fileMapUstav2.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileMapUstav2_Attach);
            this.fileMapUstav2.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_map);
            this.fileMapUstav2.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // panel7
            // 
            this.panel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel7.Controls.Add(this.fileBossPowerDoc);
            this.panel7.Location = new System.Drawing.Point(3, 220);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(754, 45);
            this.panel7.TabIndex = 5;
            this.panel7.Visible = false;
            // 
            // fileBossPowerDoc
            // 
            this.fileBossPowerDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileBossPowerDoc.DeleteButtonVisible = false;
            this.fileBossPowerDoc.DeleteButtonVisibleInRunTime = true;
            this.fileBossPowerDoc.DeleteFileEnabled = true;
            this.fileBossPowerDoc.Location = new System.Drawing.Point(5, 5);
            this.fileBossPowerDoc.Name = "fileBossPowerDoc";
            this.fileBossPowerDoc.NameLabelText = "";
            this.fileBossPowerDoc.PrintButtonEnabled = true;
            this.fileBossPowerDoc.PrintButtonVisible = false;
            this.fileBossPowerDoc.SaveButtonEnabled = true;
            this.fileBossPowerDoc.SaveButtonVisible = false;
            this.fileBossPowerDoc.SignButtonEnabled = true;
            this.fileBossPowerDoc.SignButtonVisible = false;
            this.fileBossPowerDoc.Size = new System.Drawing.Size(744, 33);
            this.fileBossPowerDoc.TabIndex = 0;
            // 
            // wizardPageCompany
            // 
            this.wizardPageCompany.Controls.Add(this.panel4);
            this.wizardPageCompany.Controls.Add(this.label4);
            this.wizardPageCompany.Controls.Add(this.label1);
            this.wizardPageCompany.Controls.Add(this.txtContragentFullName);
            this.wizardPageCompany.Controls.Add(this.label3);
            this.wizardPageCompany.Controls.Add(this.txtContragenShortName);
            this.wizardPageCompany.Controls.Add(this.tableLayoutPanel1);
            this.wizardPageCompany.Controls.Add(this.label2);
            this.wizardPageCompany.Controls.Add(this.txtContragenLegalAdr);
            this.wizardPageCompany.Controls.Add(this.label10);
            this.wizardPageCompany.Controls.Add(this.lblOrderNumber);
            this.wizardPageCompany.Controls.Add(this.label5);
            this.wizardPageCompany.Name = "wizardPageCompany";
            this.wizardPageCompany.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageCompany, "Данные организации");
            this.wizardPageCompany.TabIndex = 9;
            this.wizardPageCompany.Text = "Данные организации";
            this.wizardPageCompany.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageCompany_Commit);
            this.wizardPageCompany.Enter += new System.EventHandler(this.wizardPageCompany_Enter);
            this.wizardPageCompany.Leave += new System.EventHandler(this.wizardPageCompany_Leave);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.Controls.Add(this.label9);
            this.panel4.Location = new System.Drawing.Point(3, 3);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(754, 64);
            this.panel4.TabIndex = 0;
            // 
            // label9
            // 
            this.label9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(0, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(754, 64);
            this.label9.TabIndex = 0;
            this.label9.Text = "Данные Вашей организации в информационной системе УЦ";
            this.label9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label4.Location = new System.Drawing.Point(8, 70);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(168, 15);
            this.label4.TabIndex = 1;
            this.label4.Text = "Реквизиты организации";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 93);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(160, 15);
            this.label1.TabIndex = 2;
            this.label1.Text = "Полное наименование:";
            // 
            // txtContragentFullName
            // 
            this.txtContragentFullName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragentFullName.Location = new System.Drawing.Point(260, 90);
            this.txtContragentFullName.Name = "txtContragentFullName";
            this.txtContragentFullName.ReadOnly = true;
            this.txtContragentFullName.Size = new System.Drawing.Size(490, 23);
            this.txtContragentFullName.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(8, 123);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(200, 15);
            this.label3.TabIndex = 4;
            this.label3.Text = "Сокращенное наименование:";
            // 
            // txtContragenShortName
            // 
            this.txtContragenShortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragenShortName.Location = new System.Drawing.Point(260, 120);
            this.txtContragenShortName.Name = "txtContragenShortName";
            this.txtContragenShortName.ReadOnly = true;
            this.txtContragenShortName.Size = new System.Drawing.Size(490, 23);
            this.txtContragenShortName.TabIndex = 5;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel3, 2, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(3, 150);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(754, 40);
            this.tableLayoutPanel1.TabIndex = 6;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label6);
            this.panel1.Controls.Add(this.txtContragenInn);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(245, 34);
            this.panel1.TabIndex = 0;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(3, 8);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(32, 15);
            this.label6.TabIndex = 0;
            this.label6.Text = "ИНН:";
            // 
            // txtContragenInn
            // 
            this.txtContragenInn.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragenInn.Location = new System.Drawing.Point(80, 5);
            this.txtContragenInn.Name = "txtContragenInn";
            this.txtContragenInn.ReadOnly = true;
            this.txtContragenInn.Size = new System.Drawing.Size(160, 23);
            this.txtContragenInn.TabIndex = 1;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.label7);
            this.panel2.Controls.Add(this.txtContragenKPP);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 3);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(245, 34);
            this.panel2.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(3, 8);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(32, 15);
            this.label7.TabIndex = 0;
            this.label7.Text = "КПП:";
            // 
            // txtContragenKPP
            // 
            this.txtContragenKPP.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragenKPP.Location = new System.Drawing.Point(80, 5);
            this.txtContragenKPP.Name = "txtContragenKPP";
            this.txtContragenKPP.ReadOnly = true;
            this.txtContragenKPP.Size = new System.Drawing.Size(160, 23);
            this.txtContragenKPP.TabIndex = 1;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label8);
            this.panel3.Controls.Add(this.txtContragenOrderSystem);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 3);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(245, 34);
            this.panel3.TabIndex = 2;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(3, 8);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(88, 15);
            this.label8.TabIndex = 0;
            this.label8.Text = "Тип заявки:";
            // 
            // txtContragenOrderSystem
            // 
            this.txtContragenOrderSystem.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragenOrderSystem.Location = new System.Drawing.Point(80, 5);
            this.txtContragenOrderSystem.Name = "txtContragenOrderSystem";
            this.txtContragenOrderSystem.ReadOnly = true;
            this.txtContragenOrderSystem.Size = new System.Drawing.Size(160, 23);
            this.txtContragenOrderSystem.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 201);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(144, 15);
            this.label2.TabIndex = 7;
            this.label2.Text = "Юридический адрес:";
            // 
            // txtContragenLegalAdr
            // 
            this.txtContragenLegalAdr.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtContragenLegalAdr.Location = new System.Drawing.Point(260, 198);
            this.txtContragenLegalAdr.Multiline = true;
            this.txtContragenLegalAdr.Name = "txtContragenLegalAdr";
            this.txtContragenLegalAdr.ReadOnly = true;
            this.txtContragenLegalAdr.Size = new System.Drawing.Size(490, 46);
            this.txtContragenLegalAdr.TabIndex = 8;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(8, 258);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(104, 15);
            this.label10.TabIndex = 9;
            this.label10.Text = "Номер заявки:";
            // 
            // lblOrderNumber
            // 
            this.lblOrderNumber.AutoSize = true;
            this.lblOrderNumber.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblOrderNumber.Location = new System.Drawing.Point(260, 258);
            this.lblOrderNumber.Name = "lblOrderNumber";
            this.lblOrderNumber.Size = new System.Drawing.Size(20, 15);
            this.lblOrderNumber.TabIndex = 10;
            this.lblOrderNumber.Text = "";
            // 
            // label5
            // 
            this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label5.Location = new System.Drawing.Point(8, 290);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(744, 40);
            this.label5.TabIndex = 11;
            this.label5.Text = "Если данные организации указаны неверно, воспользуйтесь кнопкой \"Справка\" для связи с УЦ.";
            // 
            // wizardPageCheckMap
            // 
            this.wizardPageCheckMap.Controls.Add(this.panel5);
            this.wizardPageCheckMap.Controls.Add(this.panel29);
            this.wizardPageCheckMap.Name = "wizardPageCheckMap";
            this.wizardPageCheckMap.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageCheckMap, "Проверка карты");
            this.wizardPageCheckMap.TabIndex = 10;
            this.wizardPageCheckMap.Text = "Проверка карты";
            this.wizardPageCheckMap.Enter += new System.EventHandler(this.wizardPageCheckMap_Enter);
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.Controls.Add(this.label88);
            this.panel5.Location = new System.Drawing.Point(3, 3);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(754, 64);
            this.panel5.TabIndex = 0;
            // 
            // label88
            // 
            this.label88.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label88.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label88.Location = new System.Drawing.Point(0, 0);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(754, 64);
            this.label88.TabIndex = 0;
            this.label88.Text = "Карта предприятия отправлена на проверку";
            this.label88.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel29
            // 
            this.panel29.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel29.Controls.Add(this.pictureBox2);
            this.panel29.Controls.Add(this.label23);
            this.panel29.Location = new System.Drawing.Point(3, 75);
            this.panel29.Name = "panel29";
            this.panel29.Size = new System.Drawing.Size(754, 80);
            this.panel29.TabIndex = 1;
            // 
            // pictureBox2
            // 
            this.pictureBox2.Location = new System.Drawing.Point(3, 3);
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.Size = new System.Drawing.Size(32, 32);
            this.pictureBox2.TabIndex = 0;
            this.pictureBox2.TabStop = false;
            // 
            // label23
            // 
            this.label23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label23.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label23.Location = new System.Drawing.Point(45, 3);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(706, 74);
            this.label23.TabIndex = 1;
            this.label23.Text = "Дождитесь окончания проверки карты предприятия. Переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageBankInfo
            // 
            this.wizardPageBankInfo.Controls.Add(this.label69);
            this.wizardPageBankInfo.Controls.Add(this.label72);
            this.wizardPageBankInfo.Controls.Add(this.txtMapBankName);
            this.wizardPageBankInfo.Controls.Add(this.label63);
            this.wizardPageBankInfo.Controls.Add(this.txtMapCurrentAccount);
            this.wizardPageBankInfo.Controls.Add(this.label65);
            this.wizardPageBankInfo.Controls.Add(this.txtMapCorAccount);
            this.wizardPageBankInfo.Controls.Add(this.label64);
            this.wizardPageBankInfo.Controls.Add(this.txtMapBankBic);
            this.wizardPageBankInfo.Name = "wizardPageBankInfo";
            this.wizardPageBankInfo.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageBankInfo, "Банковские реквизиты");
            this.wizardPageBankInfo.TabIndex = 11;
            this.wizardPageBankInfo.Text = "Банковские реквизиты";
            this.wizardPageBankInfo.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageBankInfo_Commit);
            // 
            // label69
            // 
            this.label69.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label69.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label69.Location = new System.Drawing.Point(3, 3);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(754, 64);
            this.label69.TabIndex = 0;
            this.label69.Text = "Введите банковские реквизиты организации";
            this.label69.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label72
            // 
            this.label72.AutoSize = true;
            this.label72.Location = new System.Drawing.Point(8, 78);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(152, 15);
            this.label72.TabIndex = 1;
            this.label72.Text = "Наименование банка:";
            // 
            // txtMapBankName
            // 
            this.txtMapBankName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtMapBankName.Location = new System.Drawing.Point(260, 75);
            this.txtMapBankName.Name = "txtMapBankName";
            this.txtMapBankName.Size = new System.Drawing.Size(490, 23);
            this.txtMapBankName.TabIndex = 2;
            // 
            // label63
            // 
            this.label63.AutoSize = true;
            this.label63.Location = new System.Drawing.Point(8, 108);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(120, 15);
            this.label63.TabIndex = 3;
            this.label63.Text = "Расчетный счет:";
            // 
            // txtMapCurrentAccount
            // 
            this.txtMapCurrentAccount.Location = new System.Drawing.Point(260, 105);
            this.txtMapCurrentAccount.Name = "txtMapCurrentAccount";
            this.txtMapCurrentAccount.Size = new System.Drawing.Size(300, 23);
            this.txtMapCurrentAccount.TabIndex = 4;
            // 
            // label65
            // 
            this.label65.AutoSize = true;
            this.label65.Location = new System.Drawing.Point(8, 138);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(184, 15);
            this.label65.TabIndex = 5;
            this.label65.Text = "Корреспондентский счет:";
            // 
            // txtMapCorAccount
            // 
            this.txtMapCorAccount.Location = new System.Drawing.Point(260, 135);
            this.txtMapCorAccount.Name = "txtMapCorAccount";
            this.txtMapCorAccount.Size = new System.Drawing.Size(300, 23);
            this.txtMapCorAccount.TabIndex = 6;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(8, 168);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(32, 15);
            this.label64.TabIndex = 7;
            this.label64.Text = "БИК:";
            // 
            // txtMapBankBic
            // 
            this.txtMapBankBic.Location = new System.Drawing.Point(260, 165);
            this.txtMapBankBic.Name = "txtMapBankBic";
            this.txtMapBankBic.Size = new System.Drawing.Size(200, 23);
            this.txtMapBankBic.TabIndex = 8;
            // 
            // wizardPageFizikPayInfo
            // 
            this.wizardPageFizikPayInfo.AllowNext = false;
            this.wizardPageFizikPayInfo.Controls.Add(this.label52);
            this.wizardPageFizikPayInfo.Controls.Add(this.lblRegFamily);
            this.wizardPageFizikPayInfo.Controls.Add(this.txtRegLastName);
            this.wizardPageFizikPayInfo.Controls.Add(this.lblRegName);
            this.wizardPageFizikPayInfo.Controls.Add(this.txtRegFirstName);
            this.wizardPageFizikPayInfo.Controls.Add(this.lblRegPatronimic);
            this.wizardPageFizikPayInfo.Controls.Add(this.txtRegPatronimic);
            this.wizardPageFizikPayInfo.Controls.Add(this.label62);
            this.wizardPageFizikPayInfo.Controls.Add(this.txtRegInn);
            this.wizardPageFizikPayInfo.Controls.Add(this.lblINN);
            this.wizardPageFizikPayInfo.Controls.Add(this.linkGetINN);
            this.wizardPageFizikPayInfo.Controls.Add(this.label55);
            this.wizardPageFizikPayInfo.Controls.Add(this.chkConfirmInfo);
            this.wizardPageFizikPayInfo.Name = "wizardPageFizikPayInfo";
            this.wizardPageFizikPayInfo.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageFizikPayInfo, "Данные физического лица");
            this.wizardPageFizikPayInfo.TabIndex = 12;
            this.wizardPageFizikPayInfo.Text = "Данные физического лица";
            this.wizardPageFizikPayInfo.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageFizikPayInfo_Commit);
            // 
            // label52
            // 
            this.label52.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label52.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label52.Location = new System.Drawing.Point(3, 3);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(754, 64);
            this.label52.TabIndex = 0;
            this.label52.Text = "Введите ФИО и ИНН физического лица";
            this.label52.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblRegFamily
            // 
            this.lblRegFamily.AutoSize = true;
            this.lblRegFamily.Location = new System.Drawing.Point(8, 78);
            this.lblRegFamily.Name = "lblRegFamily";
            this.lblRegFamily.Size = new System.Drawing.Size(64, 15);
            this.lblRegFamily.TabIndex = 1;
            this.lblRegFamily.Text = "Фамилия:";
            // 
            // txtRegLastName
            // 
            this.txtRegLastName.Location = new System.Drawing.Point(260, 75);
            this.txtRegLastName.Name = "txtRegLastName";
            this.txtRegLastName.Size = new System.Drawing.Size(300, 23);
            this.txtRegLastName.TabIndex = 2;
            // 
            // lblRegName
            // 
            this.lblRegName.AutoSize = true;
            this.lblRegName.Location = new System.Drawing.Point(8, 108);
            this.lblRegName.Name = "lblRegName";
            this.lblRegName.Size = new System.Drawing.Size(32, 15);
            this.lblRegName.TabIndex = 3;
            this.lblRegName.Text = "Имя:";
            // 
            // txtRegFirstName
            // 
            this.txtRegFirstName.Location = new System.Drawing.Point(260, 105);
            this.txtRegFirstName.Name = "txtRegFirstName";
            this.txtRegFirstName.Size = new System.Drawing.Size(300, 23);
            this.txtRegFirstName.TabIndex = 4;
            // 
            // lblRegPatronimic
            // 
            this.lblRegPatronimic.AutoSize = true;
            this.lblRegPatronimic.Location = new System.Drawing.Point(8, 138);
            this.lblRegPatronimic.Name = "lblRegPatronimic";
            this.lblRegPatronimic.Size = new System.Drawing.Size(72, 15);
            this.lblRegPatronimic.TabIndex = 5;
            this.lblRegPatronimic.Text = "Отчество:";
            // 
            // txtRegPatronimic
            // 
            this.txtRegPatronimic.Location = new System.Drawing.Point(260, 135);
            this.txtRegPatronimic.Name = "txtRegPatronimic";
            this.txtRegPatronimic.Size = new System.Drawing.Size(300, 23);
            this.txtRegPatronimic.TabIndex = 6;
            // 
            // label62
            // 
            this.label62.AutoSize = true;
            this.label62.Location = new System.Drawing.Point(8, 168);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(32, 15);
            this.label62.TabIndex = 7;
            this.label62.Text = "ИНН:";
            // 
            // txtRegInn
            // 
            this.txtRegInn.Location = new System.Drawing.Point(260, 165);
            this.txtRegInn.Name = "txtRegInn";
            this.txtRegInn.Size = new System.Drawing.Size(200, 23);
            this.txtRegInn.TabIndex = 8;
            // 
            // lblINN
            // 
            this.lblINN.Location = new System.Drawing.Point(260, 165);
            this.lblINN.Name = "lblINN";
            this.lblINN.Size = new System.Drawing.Size(200, 23);
            this.lblINN.TabIndex = 9;
            this.lblINN.Text = "";
            this.lblINN.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.lblINN.Visible = false;
            // 
            // linkGetINN
            // 
            this.linkGetINN.AutoSize = true;
            this.linkGetINN.Location = new System.Drawing.Point(470, 168);
            this.linkGetINN.Name = "linkGetINN";
            this.linkGetINN.Size = new System.Drawing.Size(100, 15);
            this.linkGetINN.TabIndex = 10;
            this.linkGetINN.TabStop = true;
            this.linkGetINN.Text = "Узнать свой ИНН";
            this.linkGetINN.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkGetINN_LinkClicked);
            // 
            // label55
            // 
            this.label55.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label55.Location = new System.Drawing.Point(8, 205);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(744, 40);
            this.label55.TabIndex = 11;
            this.label55.Text = "После ввода данных поставьте отметку \"Данные подтверждаю\" и нажмите кнопку \"Далее\".";
            // 
            // chkConfirmInfo
            // 
            this.chkConfirmInfo.AutoSize = true;
            this.chkConfirmInfo.Location = new System.Drawing.Point(8, 250);
            this.chkConfirmInfo.Name = "chkConfirmInfo";
            this.chkConfirmInfo.Size = new System.Drawing.Size(164, 19);
            this.chkConfirmInfo.TabIndex = 12;
            this.chkConfirmInfo.Text = "Данные подтверждаю";
            this.chkConfirmInfo.UseVisualStyleBackColor = true;
            this.chkConfirmInfo.CheckedChanged += new System.EventHandler(this.chkConfirmInfo_CheckedChanged);
            this.chkConfirmInfo.Click += new System.EventHandler(this.chkConfirmInfo_Click);
            // 
            // wizardPageRegAddress
            // 
            this.wizardPageRegAddress.Controls.Add(this.label37);
            this.wizardPageRegAddress.Controls.Add(this.grpRegAddress);
            this.wizardPageRegAddress.Controls.Add(this.label54);
            this.wizardPageRegAddress.Name = "wizardPageRegAddress";
            this.wizardPageRegAddress.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageRegAddress, "Адрес регистрации");
            this.wizardPageRegAddress.TabIndex = 13;
            this.wizardPageRegAddress.Text = "Адрес регистрации";
            this.wizardPageRegAddress.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageRegAddress_Commit);
            // 
            // label37
            // 
            this.label37.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label37.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label37.Location = new System.Drawing.Point(3, 3);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(754, 64);
            this.label37.TabIndex = 0;
            this.label37.Text = "Введите адрес регистрации (по паспорту)";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // grpRegAddress
            // 
            this.grpRegAddress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.grpRegAddress.Controls.Add(this.label56);
            this.grpRegAddress.Controls.Add(this.cmbRegRegion);
            this.grpRegAddress.Controls.Add(this.label17);
            this.grpRegAddress.Controls.Add(this.txtRegIndex);
            this.grpRegAddress.Controls.Add(this.label57);
            this.grpRegAddress.Controls.Add(this.txtRegCity);
            this.grpRegAddress.Controls.Add(this.label16);
            this.grpRegAddress.Controls.Add(this.txtRegArea);
            this.grpRegAddress.Controls.Add(this.label58);
            this.grpRegAddress.Controls.Add(this.txtRegSettlement);
            this.grpRegAddress.Controls.Add(this.label15);
            this.grpRegAddress.Controls.Add(this.txtRegStreet);
            this.grpRegAddress.Controls.Add(this.label59);
            this.grpRegAddress.Controls.Add(this.txtRegHouse);
            this.grpRegAddress.Controls.Add(this.label60);
            this.grpRegAddress.Controls.Add(this.txtRegBuilding);
            this.grpRegAddress.Controls.Add(this.label61);
            this.grpRegAddress.Controls.Add(this.txtRegApartment);
            this.grpRegAddress.Location = new System.Drawing.Point(3, 70);
            this.grpRegAddress.Name = "grpRegAddress";
            this.grpRegAddress.Size = new System.Drawing.Size(754, 300);
            this.grpRegAddress.TabIndex = 1;
            this.grpRegAddress.TabStop = false;
            this.grpRegAddress.Text = "Адрес регистрации";
            // 
            // label56
            // 
            this.label56.AutoSize = true;
            this.label56.Location = new System.Drawing.Point(8, 28);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(56, 15);
            this.label56.TabIndex = 0;
            this.label56.Text = "Регион:";
            // 
            // cmbRegRegion
            // 
            this.cmbRegRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRegRegion.FormattingEnabled = true;
            this.cmbRegRegion.Location = new System.Drawing.Point(255, 25);
            this.cmbRegRegion.Name = "cmbRegRegion";
            this.cmbRegRegion.Size = new System.Drawing.Size(400, 23);
            this.cmbRegRegion.TabIndex = 1;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(8, 58);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(128, 15);
            this.label17.TabIndex = 2;
            this.label17.Text = "Почтовый индекс:";
            // 
            // txtRegIndex
            // 
            this.txtRegIndex.Location = new System.Drawing.Point(255, 55);
            this.txtRegIndex.Name = "txtRegIndex";
            this.txtRegIndex.Size = new System.Drawing.Size(200, 23);
            this.txtRegIndex.TabIndex = 3;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(8, 88);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(48, 15);
            this.label57.TabIndex = 4;
            this.label57.Text = "Город:";
            // 
            // txtRegCity
            // 
            this.txtRegCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegCity.Location = new System.Drawing.Point(255, 85);
            this.txtRegCity.Name = "txtRegCity";
            this.txtRegCity.Size = new System.Drawing.Size(490, 23);
            this.txtRegCity.TabIndex = 5;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 118);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(48, 15);
            this.label16.TabIndex = 6;
            this.label16.Text = "Район:";
            // 
            // txtRegArea
            // 
            this.txtRegArea.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegArea.Location = new System.Drawing.Point(255, 115);
            this.txtRegArea.Name = "txtRegArea";
            this.txtRegArea.Size = new System.Drawing.Size(490, 23);
            this.txtRegArea.TabIndex = 7;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(8, 148);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(136, 15);
            this.label58.TabIndex = 8;
            this.label58.Text = "Населенный пункт:";
            // 
            // txtRegSettlement
            // 
            this.txtRegSettlement.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegSettlement.Location = new System.Drawing.Point(255, 145);
            this.txtRegSettlement.Name = "txtRegSettlement";
            this.txtRegSettlement.Size = new System.Drawing.Size(490, 23);
            this.txtRegSettlement.TabIndex = 9;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(8, 178);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(48, 15);
            this.label15.TabIndex = 10;
            this.label15.Text = "Улица:";
            // 
            // txtRegStreet
            // 
            this.txtRegStreet.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtRegStreet.Location = new System.Drawing.Point(255, 175);
            this.txtRegStreet.Name = "txtRegStreet";
            this.txtRegStreet.Size = new System.Drawing.Size(490, 23);
            this.txtRegStreet.TabIndex = 11;
            // 
            // label59
            // 
            this.label59.AutoSize = true;
            this.label59.Location = new System.Drawing.Point(8, 208);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(32, 15);
            this.label59.TabIndex = 12;
            this.label59.Text = "Дом:";
            // 
            // txtRegHouse
            // 
            this.txtRegHouse.Location = new System.Drawing.Point(255, 205);
            this.txtRegHouse.Name = "txtRegHouse";
            this.txtRegHouse.Size = new System.Drawing.Size(100, 23);
            this.txtRegHouse.TabIndex = 13;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(8, 238);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(56, 15);
            this.label60.TabIndex = 14;
            this.label60.Text = "Корпус:";
            // 
            // txtRegBuilding
            // 
            this.txtRegBuilding.Location = new System.Drawing.Point(255, 235);
            this.txtRegBuilding.Name = "txtRegBuilding";
            this.txtRegBuilding.Size = new System.Drawing.Size(100, 23);
            this.txtRegBuilding.TabIndex = 15;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(8, 268);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(72, 15);
            this.label61.TabIndex = 16;
            this.label61.Text = "Квартира:";
            // 
            // txtRegApartment
            // 
            this.txtRegApartment.Location = new System.Drawing.Point(255, 265);
            this.txtRegApartment.Name = "txtRegApartment";
            this.txtRegApartment.Size = new System.Drawing.Size(100, 23);
            this.txtRegApartment.TabIndex = 17;
            // 
            // label54
            // 
            this.label54.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label54.Location = new System.Drawing.Point(8, 380);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(744, 20);
            this.label54.TabIndex = 2;
            this.label54.Text = "Поля \"Регион\" и \"Почтовый индекс\" обязательны для заполнения.";
            // 
            // wizardPageDeliveryAddress
            // 
            this.wizardPageDeliveryAddress.Controls.Add(this.label13);
            this.wizardPageDeliveryAddress.Controls.Add(this.txtIndex);
            this.wizardPageDeliveryAddress.Controls.Add(this.label12);
            this.wizardPageDeliveryAddress.Controls.Add(this.txtCity);
            this.wizardPageDeliveryAddress.Controls.Add(this.label11);
            this.wizardPageDeliveryAddress.Controls.Add(this.txtAddressText);
            this.wizardPageDeliveryAddress.Controls.Add(this.label14);
            this.wizardPageDeliveryAddress.Controls.Add(this.cmbUserDncS);
            this.wizardPageDeliveryAddress.Name = "wizardPageDeliveryAddress";
            this.wizardPageDeliveryAddress.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageDeliveryAddress, "Адрес доставки");
            this.wizardPageDeliveryAddress.TabIndex = 14;
            this.wizardPageDeliveryAddress.Text = "Адрес доставки";
            this.wizardPageDeliveryAddress.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageDeliveryAddress_Commit);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 18);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(128, 15);
            this.label13.TabIndex = 0;
            this.label13.Text = "Почтовый индекс:";
            // 
            // txtIndex
            // 
            this.txtIndex.Location = new System.Drawing.Point(260, 15);
            this.txtIndex.Name = "txtIndex";
            this.txtIndex.Size = new System.Drawing.Size(200, 23);
            this.txtIndex.TabIndex = 1;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(8, 48);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(48, 15);
            this.label12.TabIndex = 2;
            this.label12.Text = "Город:";
            // 
            // txtCity
            // 
            this.txtCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtCity.Location = new System.Drawing.Point(260, 45);
            this.txtCity.Name = "txtCity";
            this.txtCity.Size = new System.Drawing.Size(490, 23);
            this.txtCity.TabIndex = 3;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(8, 78);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(48, 15);
            this.label11.TabIndex = 4;
            this.label11.Text = "Адрес:";
            // 
            // txtAddressText
            // 
            this.txtAddressText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtAddressText.Location = new System.Drawing.Point(260, 75);
            this.txtAddressText.Multiline = true;
            this.txtAddressText.Name = "txtAddressText";
            this.txtAddressText.Size = new System.Drawing.Size(490, 60);
            this.txtAddressText.TabIndex = 5;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 148);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(56, 15);
            this.label14.TabIndex = 6;
            this.label14.Text = "Регион:";
            // 
            // cmbUserDncS
            // 
            this.cmbUserDncS.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbUserDncS.FormattingEnabled = true;
            this.cmbUserDncS.Location = new System.Drawing.Point(260, 145);
            this.cmbUserDncS.Name = "cmbUserDncS";
            this.cmbUserDncS.Size = new System.Drawing.Size(400, 23);
            this.cmbUserDncS.TabIndex = 7;
            // 
            // wizardPageReginsterInSystem
            // 
            this.wizardPageReginsterInSystem.Controls.Add(this.panel25);
            this.wizardPageReginsterInSystem.Controls.Add(this.panel43);
            this.wizardPageReginsterInSystem.Name = "wizardPageReginsterInSystem";
            this.wizardPageReginsterInSystem.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageReginsterInSystem, "Регистрация");
            this.wizardPageReginsterInSystem.TabIndex = 15;
            this.wizardPageReginsterInSystem.Text = "Регистрация";
            // 
            // panel25
            // 
            this.panel25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel25.Controls.Add(this.label24);
            this.panel25.Location = new System.Drawing.Point(3, 3);
            this.panel25.Name = "panel25";
            this.panel25.Size = new System.Drawing.Size(754, 64);
            this.panel25.TabIndex = 0;
            // 
            // label24
            // 
            this.label24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label24.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label24.Location = new System.Drawing.Point(0, 0);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(754, 64);
            this.label24.TabIndex = 0;
            this.label24.Text = "Регистрация в информационной системе УЦ";
            this.label24.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel43
            // 
            this.panel43.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel43.Controls.Add(this.pictureBox3);
            this.panel43.Controls.Add(this.lblAboutBill);
            this.panel43.Location = new System.Drawing.Point(3, 75);
            this.panel43.Name = "panel43";
            this.panel43.Size = new System.Drawing.Size(754, 120);
            this.panel43.TabIndex = 1;
            // 
            // pictureBox3
            // 
            this.pictureBox3.Location = new System.Drawing.Point(3, 3);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(32, 32);
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // lblAboutBill
            // 
            this.lblAboutBill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblAboutBill.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblAboutBill.Location = new System.Drawing.Point(45, 3);
            this.lblAboutBill.Name = "lblAboutBill";
            this.lblAboutBill.Size = new System.Drawing.Size(706, 114);
            this.lblAboutBill.TabIndex = 1;
            this.lblAboutBill.Text = "Переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageWaitingBill
            // 
            this.wizardPageWaitingBill.Controls.Add(this.panel26);
            this.wizardPageWaitingBill.Controls.Add(this.panel30);
            this.wizardPageWaitingBill.Name = "wizardPageWaitingBill";
            this.wizardPageWaitingBill.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageWaitingBill, "Ожидание счета");
            this.wizardPageWaitingBill.TabIndex = 16;
            this.wizardPageWaitingBill.Text = "Ожидание счета";
            // 
            // panel26
            // 
            this.panel26.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel26.Controls.Add(this.label26);
            this.panel26.Location = new System.Drawing.Point(3, 3);
            this.panel26.Name = "panel26";
            this.panel26.Size = new System.Drawing.Size(754, 64);
            this.panel26.TabIndex = 0;
            // 
            // label26
            // 
            this.label26.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label26.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label26.Location = new System.Drawing.Point(0, 0);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(754, 64);
            this.label26.TabIndex = 0;
            this.label26.Text = "Ожидание выставления счета";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel30
            // 
            this.panel30.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel30.Controls.Add(this.pictureBox4);
            this.panel30.Controls.Add(this.label35);
            this.panel30.Location = new System.Drawing.Point(3, 75);
            this.panel30.Name = "panel30";
            this.panel30.Size = new System.Drawing.Size(754, 80);
            this.panel30.TabIndex = 1;
            // 
            // pictureBox4
            // 
            this.pictureBox4.Location = new System.Drawing.Point(3, 3);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(32, 32);
            this.pictureBox4.TabIndex = 0;
            this.pictureBox4.TabStop = false;
            // 
            // label35
            // 
            this.label35.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label35.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label35.Location = new System.Drawing.Point(45, 3);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(706, 74);
            this.label35.TabIndex = 1;
            this.label35.Text = "Счет на оплату выбранного продукта формируется. Переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageBill
            // 
            this.wizardPageBill.Controls.Add(this.panel35);
            this.wizardPageBill.Controls.Add(this.panel33);
            this.wizardPageBill.Controls.Add(this.panel31);
            this.wizardPageBill.Name = "wizardPageBill";
            this.wizardPageBill.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageBill, "Счет на оплату");
            this.wizardPageBill.TabIndex = 17;
            this.wizardPageBill.Text = "Счет на оплату";
            // 
            // panel35
            // 
            this.panel35.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel35.Controls.Add(this.pictureBox7);
            this.panel35.Controls.Add(this.lblBillExists);
            this.panel35.Location = new System.Drawing.Point(3, 3);
            this.panel35.Name = "panel35";
            this.panel35.Size = new System.Drawing.Size(754, 64);
            this.panel35.TabIndex = 0;
            // 
            // pictureBox7
            // 
            this.pictureBox7.Location = new System.Drawing.Point(3, 16);
            this.pictureBox7.Name = "pictureBox7";
            this.pictureBox7.Size = new System.Drawing.Size(32, 32);
            this.pictureBox7.TabIndex = 0;
            this.pictureBox7.TabStop = false;
            // 
            // lblBillExists
            // 
            this.lblBillExists.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.lblBillExists.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblBillExists.Location = new System.Drawing.Point(45, 0);
            this.lblBillExists.Name = "lblBillExists";
            this.lblBillExists.Size = new System.Drawing.Size(706, 64);
            this.lblBillExists.TabIndex = 1;
            this.lblBillExists.Text = "Вам выставлен счет на оплату";
            this.lblBillExists.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel33
            // 
            this.panel33.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel33.Controls.Add(this.label92);
            this.panel33.Controls.Add(this.lblPaymentStatus);
            this.panel33.Controls.Add(this.fileScanBill);
            this.panel33.Location = new System.Drawing.Point(3, 75);
            this.panel33.Name = "panel33";
            this.panel33.Size = new System.Drawing.Size(754, 85);
            this.panel33.TabIndex = 1;
            // 
            // label92
            // 
            this.label92.AutoSize = true;
            this.label92.Location = new System.Drawing.Point(5, 8);
            this.label92.Name = "label92";
            this.label92.Size = new System.Drawing.Size(112, 15);
            this.label92.TabIndex = 0;
            this.label92.Text = "Статус оплаты:";
            // 
            // lblPaymentStatus
            // 
            this.lblPaymentStatus.AutoSize = true;
            this.lblPaymentStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblPaymentStatus.ForeColor = System.Drawing.Color.Maroon;
            this.lblPaymentStatus.Location = new System.Drawing.Point(120, 8);
            this.lblPaymentStatus.Name = "lblPaymentStatus";
            this.lblPaymentStatus.Size = new System.Drawing.Size(120, 15);
            this.lblPaymentStatus.TabIndex = 1;
            this.lblPaymentStatus.Text = "Ожидание оплаты";
            // 
            // fileScanBill
            // 
            this.fileScanBill.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileScanBill.DeleteButtonVisible = false;
            this.fileScanBill.DeleteButtonVisibleInRunTime = true;
            this.fileScanBill.DeleteFileEnabled = true;
            this.fileScanBill.Location = new System.Drawing.Point(5, 40);
            this.fileScanBill.Name = "fileScanBill";
            this.fileScanBill.NameLabelText = "";
            this.fileScanBill.PrintButtonEnabled = true;
            this.fileScanBill.PrintButtonVisible = false;
            this.fileScanBill.SaveButtonEnabled = true;
            this.fileScanBill.SaveButtonVisible = false;
            this.fileScanBill.SignButtonEnabled = true;
            this.fileScanBill.SignButtonVisible = false;
            this.fileScanBill.Size = new System.Drawing.Size(744, 33);
            this.fileScanBill.TabIndex = 2;
            this.fileScanBill.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            this.fileScanBill.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Print);
            this.fileScanBill.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_SaveAs);
            // 
            // panel31
            // 
            this.panel31.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel31.Controls.Add(this.pictureBox5);
            this.panel31.Controls.Add(this.label38);
            this.panel31.Location = new System.Drawing.Point(3, 170);
            this.panel31.Name = "panel31";
            this.panel31.Size = new System.Drawing.Size(754, 60);
            this.panel31.TabIndex = 2;
            // 
            // pictureBox5
            // 
            this.pictureBox5.Location = new System.Drawing.Point(3, 3);
            this.pictureBox5.Name = "pictureBox5";
            this.pictureBox5.Size = new System.Drawing.Size(32, 32);
            this.pictureBox5.TabIndex = 0;
            this.pictureBox5.TabStop = false;
            // 
            // label38
            // 
            this.label38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label38.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label38.Location = new System.Drawing.Point(45, 3);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(706, 54);
            this.label38.TabIndex = 1;
            this.label38.Text = "После поступления оплаты переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageComplectation
            // 
            this.wizardPageComplectation.Controls.Add(this.panel36);
            this.wizardPageComplectation.Controls.Add(this.panel37);
            this.wizardPageComplectation.Controls.Add(this.panel38);
            this.wizardPageComplectation.Controls.Add(this.panel39);
            this.wizardPageComplectation.Name = "wizardPageComplectation";
            this.wizardPageComplectation.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageComplectation, "Комплектация");
            this.wizardPageComplectation.TabIndex = 18;
            this.wizardPageComplectation.Text = "Комплектация";
            // 
            // panel36
            // 
            this.panel36.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel36.Controls.Add(this.label41);
            this.panel36.Location = new System.Drawing.Point(3, 3);
            this.panel36.Name = "panel36";
            this.panel36.Size = new System.Drawing.Size(754, 64);
            this.panel36.TabIndex = 0;
            // 
            // label41
            // 
            this.label41.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label41.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label41.Location = new System.Drawing.Point(0, 0);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(754, 64);
            this.label41.TabIndex = 0;
            this.label41.Text = "Комплектация заказа";
            this.label41.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel37
            // 
            this.panel37.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel37.Controls.Add(this.pictureBox8);
            this.panel37.Controls.Add(this.label42);
            this.panel37.Location = new System.Drawing.Point(3, 75);
            this.panel37.Name = "panel37";
            this.panel37.Size = new System.Drawing.Size(754, 50);
            this.panel37.TabIndex = 1;
            // 
            // pictureBox8
            // 
            this.pictureBox8.Location = new System.Drawing.Point(3, 3);
            this.pictureBox8.Name = "pictureBox8";
            this.pictureBox8.Size = new System.Drawing.Size(32, 32);
            this.pictureBox8.TabIndex = 0;
            this.pictureBox8.TabStop = false;
            // 
            // label42
            // 
            this.label42.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label42.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label42.Location = new System.Drawing.Point(45, 3);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(706, 44);
            this.label42.TabIndex = 1;
            this.label42.Text = "Оплата по счету поступила.";
            // 
            // panel38
            // 
            this.panel38.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel38.Controls.Add(this.pictureBox9);
            this.panel38.Controls.Add(this.label43);
            this.panel38.Location = new System.Drawing.Point(3, 130);
            this.panel38.Name = "panel38";
            this.panel38.Size = new System.Drawing.Size(754, 50);
            this.panel38.TabIndex = 2;
            // 
            // pictureBox9
            // 
            this.pictureBox9.Location = new System.Drawing.Point(3, 3);
            this.pictureBox9.Name = "pictureBox9";
            this.pictureBox9.Size = new System.Drawing.Size(32, 32);
            this.pictureBox9.TabIndex = 0;
            this.pictureBox9.TabStop = false;
            // 
            // label43
            // 
            this.label43.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label43.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label43.Location = new System.Drawing.Point(45, 3);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(706, 44);
            this.label43.TabIndex = 1;
            this.label43.Text = "Выполняется комплектация заказа.";
            // 
            // panel39
            // 
            this.panel39.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel39.Controls.Add(this.pictureBox10);
            this.panel39.Controls.Add(this.label44);
            this.panel39.Location = new System.Drawing.Point(3, 185);
            this.panel39.Name = "panel39";
            this.panel39.Size = new System.Drawing.Size(754, 50);
            this.panel39.TabIndex = 3;
            // 
            // pictureBox10
            // 
            this.pictureBox10.Location = new System.Drawing.Point(3, 3);
            this.pictureBox10.Name = "pictureBox10";
            this.pictureBox10.Size = new System.Drawing.Size(32, 32);
            this.pictureBox10.TabIndex = 0;
            this.pictureBox10.TabStop = false;
            // 
            // label44
            // 
            this.label44.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label44.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label44.Location = new System.Drawing.Point(45, 3);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(706, 44);
            this.label44.TabIndex = 1;
            this.label44.Text = "Переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageComplectationFree
            // 
            this.wizardPageComplectationFree.Controls.Add(this.panel61);
            this.wizardPageComplectationFree.Controls.Add(this.panel57);
            this.wizardPageComplectationFree.Controls.Add(this.panel58);
            this.wizardPageComplectationFree.Controls.Add(this.panel60);
            this.wizardPageComplectationFree.Name = "wizardPageComplectationFree";
            this.wizardPageComplectationFree.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageComplectationFree, "Комплектация");
            this.wizardPageComplectationFree.TabIndex = 19;
            this.wizardPageComplectationFree.Text = "Комплектация";
            // 
            // panel61
            // 
            this.panel61.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel61.Controls.Add(this.label116);
            this.panel61.Location = new System.Drawing.Point(3, 3);
            this.panel61.Name = "panel61";
            this.panel61.Size = new System.Drawing.Size(754, 64);
            this.panel61.TabIndex = 0;
            // 
            // label116
            // 
            this.label116.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label116.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label116.Location = new System.Drawing.Point(0, 0);
            this.label116.Name = "label116";
            this.label116.Size = new System.Drawing.Size(754, 64);
            this.label116.TabIndex = 0;
            this.label116.Text = "Комплектация заказа";
            this.label116.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel57
            // 
            this.panel57.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel57.Controls.Add(this.pictureBox12);
            this.panel57.Controls.Add(this.label25);
            this.panel57.Location = new System.Drawing.Point(3, 75);
            this.panel57.Name = "panel57";
            this.panel57.Size = new System.Drawing.Size(754, 50);
            this.panel57.TabIndex = 1;
            // 
            // pictureBox12
            // 
            this.pictureBox12.Location = new System.Drawing.Point(3, 3);
            this.pictureBox12.Name = "pictureBox12";
            this.pictureBox12.Size = new System.Drawing.Size(32, 32);
            this.pictureBox12.TabIndex = 0;
            this.pictureBox12.TabStop = false;
            // 
            // label25
            // 
            this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label25.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label25.Location = new System.Drawing.Point(45, 3);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(706, 44);
            this.label25.TabIndex = 1;
            this.label25.Text = "Заявка зарегистрирована в информационной системе УЦ.";
            // 
            // panel58
            // 
            this.panel58.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel58.Controls.Add(this.pictureBox14);
            this.panel58.Controls.Add(this.label40);
            this.panel58.Location = new System.Drawing.Point(3, 130);
            this.panel58.Name = "panel58";
            this.panel58.Size = new System.Drawing.Size(754, 50);
            this.panel58.TabIndex = 2;
            // 
            // pictureBox14
            // 
            this.pictureBox14.Location = new System.Drawing.Point(3, 3);
            this.pictureBox14.Name = "pictureBox14";
            this.pictureBox14.Size = new System.Drawing.Size(32, 32);
            this.pictureBox14.TabIndex = 0;
            this.pictureBox14.TabStop = false;
            // 
            // label40
            // 
            this.label40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label40.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label40.Location = new System.Drawing.Point(45, 3);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(706, 44);
            this.label40.TabIndex = 1;
            this.label40.Text = "Выполняется комплектация заказа.";
            // 
            // panel60
            // 
            this.panel60.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel60.Controls.Add(this.pictureBox15);
            this.panel60.Controls.Add(this.label115);
            this.panel60.Location = new System.Drawing.Point(3, 185);
            this.panel60.Name = "panel60";
            this.panel60.Size = new System.Drawing.Size(754, 50);
            this.panel60.TabIndex = 3;
            // 
            // pictureBox15
            // 
            this.pictureBox15.Location = new System.Drawing.Point(3, 3);
            this.pictureBox15.Name = "pictureBox15";
            this.pictureBox15.Size = new System.Drawing.Size(32, 32);
            this.pictureBox15.TabIndex = 0;
            this.pictureBox15.TabStop = false;
            // 
            // label115
            // 
            this.label115.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label115.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label115.Location = new System.Drawing.Point(45, 3);
            this.label115.Name = "label115";
            this.label115.Size = new System.Drawing.Size(706, 44);
            this.label115.TabIndex = 1;
            this.label115.Text = "Переход на следующий шаг произойдет автоматически.";
            // 
            // wizardPageUserDocsSigner
            // 
            this.wizardPageUserDocsSigner.Controls.Add(this.panel24);
            this.wizardPageUserDocsSigner.Controls.Add(this.panel23);
            this.wizardPageUserDocsSigner.Name = "wizardPageUserDocsSigner";
            this.wizardPageUserDocsSigner.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageUserDocsSigner, "Подписант документов");
            this.wizardPageUserDocsSigner.TabIndex = 20;
            this.wizardPageUserDocsSigner.Text = "Подписант документов";
            this.wizardPageUserDocsSigner.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageUserDocsSigner_Commit);
            this.wizardPageUserDocsSigner.Enter += new System.EventHandler(this.wizardPageUserDocsSigner_Enter);
            this.wizardPageUserDocsSigner.Leave += new System.EventHandler(this.wizardPageUserDocsSigner_Leave);
            // 
            // panel24
            // 
            this.panel24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel24.Controls.Add(this.label34);
            this.panel24.Location = new System.Drawing.Point(3, 3);
            this.panel24.Name = "panel24";
            this.panel24.Size = new System.Drawing.Size(754, 64);
            this.panel24.TabIndex = 0;
            // 
            // label34
            // 
            this.label34.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label34.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label34.Location = new System.Drawing.Point(0, 0);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(754, 64);
            this.label34.TabIndex = 0;
            this.label34.Text = "Укажите данные лица, подписывающего документы от имени организации (подписанта)";
            this.label34.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel23
            // 
            this.panel23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel23.Controls.Add(this.chkCustomBoss);
            this.panel23.Controls.Add(this.label33);
            this.panel23.Controls.Add(this.txtOrderContagentBossName);
            this.panel23.Controls.Add(this.label32);
            this.panel23.Controls.Add(this.label31);
            this.panel23.Controls.Add(this.txtOrderContagentBossTitle);
            this.panel23.Controls.Add(this.label93);
            this.panel23.Controls.Add(this.txtOrderContagentBossCity);
            this.panel23.Controls.Add(this.label91);
            this.panel23.Controls.Add(this.cmbOrderContagentBossPowerDocName);
            this.panel23.Controls.Add(this.label29);
            this.panel23.Controls.Add(this.txtOrderContagentBossPowerDocName);
            this.panel23.Controls.Add(this.label30);
            this.panel23.Controls.Add(this.label28);
            this.panel23.Controls.Add(this.fileOrderContagentBossPowerDoc);
            this.panel23.Controls.Add(this.chkPowerSignByEP);
            this.panel23.Controls.Add(this.chkCheckBoss);
            this.panel23.Location = new System.Drawing.Point(3, 70);
            this.panel23.Name = "panel23";
            this.panel23.Size = new System.Drawing.Size(754, 340);
            this.panel23.TabIndex = 1;
            // 
            // chkCustomBoss
            // 
            this.chkCustomBoss.AutoSize = true;
            this.chkCustomBoss.Location = new System.Drawing.Point(5, 5);
            this.chkCustomBoss.Name = "chkCustomBoss";
            this.chkCustomBoss.Size = new System.Drawing.Size(228, 19);
            this.chkCustomBoss.TabIndex = 0;
            this.chkCustomBoss.Text = "Указать другого подписанта";
            this.chkCustomBoss.UseVisualStyleBackColor = true;
            this.chkCustomBoss.CheckedChanged += new System.EventHandler(this.chkCustomBoss_CheckedChanged);
            // 
            // label33
            // 
            this.label33.AutoSize = true;
            this.label33.Location = new System.Drawing.Point(5, 38);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(120, 15);
            this.label33.TabIndex = 1;
            this.label33.Text = "ФИО подписанта:";
            // 
            // txtOrderContagentBossName
            // 
            this.txtOrderContagentBossName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderContagentBossName.Location = new System.Drawing.Point(255, 35);
            this.txtOrderContagentBossName.Name = "txtOrderContagentBossName";
            this.txtOrderContagentBossName.Size = new System.Drawing.Size(494, 23);
            this.txtOrderContagentBossName.TabIndex = 2;
            // 
            // label32
            // 
            this.label32.AutoSize = true;
            this.label32.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label32.Location = new System.Drawing.Point(255, 60);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(272, 15);
            this.label32.TabIndex = 3;
            this.label32.Text = "(фамилия, имя, отчество полностью)";
            // 
            // label31
            // 
            this.label31.AutoSize = true;
            this.label31.Location = new System.Drawing.Point(5, 83);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(168, 15);
            this.label31.TabIndex = 4;
            this.label31.Text = "Должность подписанта:";
            // 
            // txtOrderContagentBossTitle
            // 
            this.txtOrderContagentBossTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderContagentBossTitle.Location = new System.Drawing.Point(255, 80);
            this.txtOrderContagentBossTitle.Name = "txtOrderContagentBossTitle";
            this.txtOrderContagentBossTitle.Size = new System.Drawing.Size(494, 23);
            this.txtOrderContagentBossTitle.TabIndex = 5;
            // 
            // label93
            // 
            this.label93.AutoSize = true;
            this.label93.Location = new System.Drawing.Point(5, 113);
            this.label93.Name = "label93";
            this.label93.Size = new System.Drawing.Size(320, 15);
            this.label93.TabIndex = 6;
            this.label93.Text = "Город, где зарегистрирована организация:";
            // 
            // txtOrderContagentBossCity
            // 
            this.txtOrderContagentBossCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderContagentBossCity.Location = new System.Drawing.Point(255, 110);
            this.txtOrderContagentBossCity.Name = "txtOrderContagentBossCity";
            this.txtOrderContagentBossCity.Size = new System.Drawing.Size(494, 23);
            this.txtOrderContagentBossCity.TabIndex = 7;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(5, 143);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(184, 15);
            this.label91.TabIndex = 8;
            this.label91.Text = "Действует на основании:";
            // 
            // cmbOrderContagentBossPowerDocName
            // 
            this.cmbOrderContagentBossPowerDocName.FormattingEnabled = true;
            this.cmbOrderContagentBossPowerDocName.Location = new System.Drawing.Point(255, 140);
            this.cmbOrderContagentBossPowerDocName.Name = "cmbOrderContagentBossPowerDocName";
            this.cmbOrderContagentBossPowerDocName.Size = new System.Drawing.Size(240, 23);
            this.cmbOrderContagentBossPowerDocName.TabIndex = 9;
            // 
            // label29
            // 
            this.label29.AutoSize = true;
            this.label29.Location = new System.Drawing.Point(5, 173);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(160, 15);
            this.label29.TabIndex = 10;
            this.label29.Text = "Реквизиты документа:";
            // 
            // txtOrderContagentBossPowerDocName
            // 
            this.txtOrderContagentBossPowerDocName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.txtOrderContagentBossPowerDocName.Location = new System.Drawing.Point(255, 170);
            this.txtOrderContagentBossPowerDocName.Name = "txtOrderContagentBossPowerDocName";
            this.txtOrderContagentBossPowerDocName.Size = new System.Drawing.Size(494, 23);
            this.txtOrderContagentBossPowerDocName.TabIndex = 11;
            // 
            // label30
            // 
            this.label30.AutoSize = true;
            this.label30.ForeColor = System.Drawing.SystemColors.GrayText;
            this.label30.Location = new System.Drawing.Point(255, 195);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(432, 15);
            this.label30.TabIndex = 12;
            this.label30.Text = "(номер и дата доверенности или информация о документе)";
            // 
            // label28
            // 
            this.label28.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label28.Location = new System.Drawing.Point(5, 220);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(744, 20);
            this.label28.TabIndex = 13;
            this.label28.Text = "Сканированная копия документа, на основании которого действует подписант:";
            // 
            // fileOrderContagentBossPowerDoc
            // 
            this.fileOrderContagentBossPowerDoc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileOrderContagentBossPowerDoc.DeleteButtonVisible = false;
            this.fileOrderContagentBossPowerDoc.DeleteButtonVisibleInRunTime = true;
            this.fileOrderContagentBossPowerDoc.DeleteFileEnabled = true;
            this.fileOrderContagentBossPowerDoc.Location = new System.Drawing.Point(5, 240);
            this.fileOrderContagentBossPowerDoc.Name = "fileOrderContagentBossPowerDoc";
            this.fileOrderContagentBossPowerDoc.NameLabelText = "";
            this.fileOrderContagentBossPowerDoc.PrintButtonEnabled = true;
            this.fileOrderContagentBossPowerDoc.PrintButtonVisible = false;
            this.fileOrderContagentBossPowerDoc.SaveButtonEnabled = true;
            this.fileOrderContagentBossPowerDoc.SaveButtonVisible = false;
            this.fileOrderContagentBossPowerDoc.SignButtonEnabled = true;
            this.fileOrderContagentBossPowerDoc.SignButtonVisible = false;
            this.fileOrderContagentBossPowerDoc.Size = new System.Drawing.Size(744, 33);
            this.fileOrderContagentBossPowerDoc.TabIndex = 14;
            this.fileOrderContagentBossPowerDoc.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOrderContagentBossPowerDoc_Attach);
            this.fileOrderContagentBossPowerDoc.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach_boss);
            this.fileOrderContagentBossPowerDoc.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
            // 
            // chkPowerSignByEP
            // 
            this.chkPowerSignByEP.AutoSize = true;
            this.chkPowerSignByEP.Location = new System.Drawing.Point(5, 280);
            this.chkPowerSignByEP.Name = "chkPowerSignByEP";
            this.chkPowerSignByEP.Size = new System.Drawing.Size(412, 19);
            this.chkPowerSignByEP.TabIndex = 15;
            this.chkPowerSignByEP.Text = "Необходима подпись документа электронной подписью";
            this.chkPowerSignByEP.UseVisualStyleBackColor = true;
            this.chkPowerSignByEP.Visible = false;
            this.chkPowerSignByEP.Click += new System.EventHandler(this.chkPowerSignByEP_Click);
            // 
            // chkCheckBoss
            // 
            this.chkCheckBoss.AutoSize = true;
            this.chkCheckBoss.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.chkCheckBoss.Location = new System.Drawing.Point(5, 310);
            this.chkCheckBoss.Name = "chkCheckBoss";
            this.chkCheckBoss.Size = new System.Drawing.Size(252, 19);
            this.chkCheckBoss.TabIndex = 16;
            this.chkCheckBoss.Text = "Данные подписанта подтверждаю";
            this.chkCheckBoss.UseVisualStyleBackColor = true;
            this.chkCheckBoss.CheckedChanged += new System.EventHandler(this.chkCheckBoss_CheckedChanged);
            // 
            // wizardPageUser
            // 
            this.wizardPageUser.AllowNext = false;
            this.wizardPageUser.Controls.Add(this.panel41);
            this.wizardPageUser.Controls.Add(this.olvFast);
            this.wizardPageUser.Controls.Add(this.panel42);
            this.wizardPageUser.Controls.Add(this.panel40);
            this.wizardPageUser.Controls.Add(this.panel8);
            this.wizardPageUser.Name = "wizardPageUser";
            this.wizardPageUser.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageUser, "Пользователи");
            this.wizardPageUser.TabIndex = 21;
            this.wizardPageUser.Text = "Пользователи";
            this.wizardPageUser.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageUser_Commit);
            this.wizardPageUser.Enter += new System.EventHandler(this.wizardPageUser_Enter);
            this.wizardPageUser.Leave += new System.EventHandler(this.wizardPageUser_Leave);
            // 
            // panel41
            // 
            this.panel41.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel41.Controls.Add(this.label45);
            this.panel41.Location = new System.Drawing.Point(3, 3);
            this.panel41.Name = "panel41";
            this.panel41.Size = new System.Drawing.Size(754, 64);
            this.panel41.TabIndex = 0;
            // 
            // label45
            // 
            this.label45.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label45.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label45.Location = new System.Drawing.Point(0, 0);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(754, 64);
            this.label45.TabIndex = 0;
            this.label45.Text = "Пользователи сертификатов заявки";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // olvFast
            // 
            this.olvFast.AllColumns.Add(this.olvColumnButton);
            this.olvFast.AllColumns.Add(this.olvColumnFiles);
            this.olvFast.AllColumns.Add(this.olvColumnUser);
            this.olvFast.AllColumns.Add(this.olvColumnUserStatus);
            this.olvFast.AllColumns.Add(this.olvColumnProductName);
            this.olvFast.AllColumns.Add(this.olvColumnAction);
            this.olvFast.AllColumns.Add(this.olvSKP);
            this.olvFast.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.olvFast.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnButton,
            this.olvColumnFiles,
            this.olvColumnUser,
            this.olvColumnUserStatus,
            this.olvColumnProductName,
            this.olvColumnAction,
            this.olvSKP});
            this.olvFast.EmptyListMsg = "Список пользователей пуст";
            this.olvFast.FullRowSelect = true;
            this.olvFast.GridLines = true;
            this.olvFast.HideSelection = false;
            this.olvFast.Location = new System.Drawing.Point(3, 70);
            this.olvFast.MultiSelect = false;
            this.olvFast.Name = "olvFast";
            this.olvFast.ShowGroups = false;
            this.olvFast.ShowItemToolTips = true;
            this.olvFast.Size = new System.Drawing.Size(754, 295);
            this.olvFast.TabIndex = 1;
            this.olvFast.UseCompatibleStateImageBehavior = false;
            this.olvFast.UseHyperlinks = true;
            this.olvFast.View = System.Windows.Forms.View.Details;
            this.olvFast.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.olvFast_CellClick);
            this.olvFast.IsHyperlink += new System.EventHandler<BrightIdeasSoftware.IsHyperlinkEventArgs>(this.olvFast_IsHyperlink);
            this.olvFast.SelectedIndexChanged += new System.EventHandler(this.olvFast_SelectedIndexChanged);
            // 
            // olvColumnButton
            // 
            this.olvColumnButton.AspectName = "Button";
            this.olvColumnButton.IsEditable = false;
            this.olvColumnButton.Text = "";
            this.olvColumnButton.Width = 30;
            // 
            // olvColumnFiles
            // 
            this.olvColumnFiles.AspectName = "Files";
            this.olvColumnFiles.Hyperlink = true;
            this.olvColumnFiles.IsEditable = false;
            this.olvColumnFiles.Text = "Документы";
            this.olvColumnFiles.Width = 90;
            // 
            // olvColumnUser
            // 
            this.olvColumnUser.AspectName = "User";
            this.olvColumnUser.IsEditable = false;
            this.olvColumnUser.Text = "Пользователь";
            this.olvColumnUser.Width = 150;
            // 
            // olvColumnUserStatus
            // 
            this.olvColumnUserStatus.AspectName = "UserStatus";
            this.olvColumnUserStatus.IsEditable = false;
            this.olvColumnUserStatus.Text = "Статус";
            this.olvColumnUserStatus.Width = 180;
            // 
            // olvColumnProductName
            // 
            this.olvColumnProductName.AspectName = "Product";
            this.olvColumnProductName.IsEditable = false;
            this.olvColumnProductName.Text = "Продукт";
            this.olvColumnProductName.Width = 140;
            // 
            // olvColumnAction
            // 
            this.olvColumnAction.AspectName = "Action";
            this.olvColumnAction.Hyperlink = true;
            this.olvColumnAction.IsEditable = false;
            this.olvColumnAction.Text = "Действие";
            this.olvColumnAction.Width = 90;
            // 
            // olvSKP
            // 
            this.olvSKP.AspectName = "SKPNumber";
            this.olvSKP.IsEditable = false;
            this.olvSKP.Text = "№ СКП";
            this.olvSKP.Width = 70;
            // 
            // panel42
            // 
            this.panel42.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel42.Controls.Add(this.label46);
            this.panel42.Location = new System.Drawing.Point(3, 368);
            this.panel42.Name = "panel42";
            this.panel42.Size = new System.Drawing.Size(754, 40);
            this.panel42.TabIndex = 2;
            // 
            // label46
            // 
            this.label46.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label46.Location = new System.Drawing.Point(0, 0);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(754, 40);
            this.label46.TabIndex = 0;
            this.label46.Text = "Для ввода или просмотра данных пользователя щелкните ссылку в колонке \"Действие\", для просмотра документов пользователя - ссылку в колонке \"Документы\".";
            // 
            // panel40
            // 
            this.panel40.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel40.Controls.Add(this.btnEditUser);
            this.panel40.Controls.Add(this.btnSendToCheck);
            this.panel40.Controls.Add(this.btnOpenTemplateFromResourse);
            this.panel40.Controls.Add(this.btnDocuments);
            this.panel40.Location = new System.Drawing.Point(3, 412);
            this.panel40.Name = "panel40";
            this.panel40.Size = new System.Drawing.Size(754, 40);
            this.panel40.TabIndex = 3;
            // 
            // btnEditUser
            // 
            this.btnEditUser.Enabled = false;
            this.btnEditUser.Location = new System.Drawing.Point(0, 5);
            this.btnEditUser.Name = "btnEditUser";
            this.btnEditUser.Size = new System.Drawing.Size(150, 30);
            this.btnEditUser.TabIndex = 0;
            this.btnEditUser.Text = "Редактировать";
            this.btnEditUser.UseVisualStyleBackColor = true;
            this.btnEditUser.Click += new System.EventHandler(this.btnEditUser_Click);
            // 
            // btnSendToCheck
            // 
            this.btnSendToCheck.Enabled = false;
            this.btnSendToCheck.Location = new System.Drawing.Point(156, 5);
            this.btnSendToCheck.Name = "btnSendToCheck";
            this.btnSendToCheck.Size = new System.Drawing.Size(200, 30);
            this.btnSendToCheck.TabIndex = 1;
            this.btnSendToCheck.Text = "Отправить на проверку";
            this.btnSendToCheck.UseVisualStyleBackColor = true;
            this.btnSendToCheck.Click += new System.EventHandler(this.btnSendToCheck_Click);
            // 
            // btnOpenTemplateFromResourse
            // 
            this.btnOpenTemplateFromResourse.Location = new System.Drawing.Point(362, 5);
            this.btnOpenTemplateFromResourse.Name = "btnOpenTemplateFromResourse";
            this.btnOpenTemplateFromResourse.Size = new System.Drawing.Size(236, 30);
            this.btnOpenTemplateFromResourse.TabIndex = 3;
            this.btnOpenTemplateFromResourse.Text = "Шаблон заявления на ЭДО СФ";
            this.btnOpenTemplateFromResourse.UseVisualStyleBackColor = true;
            this.btnOpenTemplateFromResourse.Click += new System.EventHandler(this.btnOpenTemplateFromResourse_Click);
            // 
            // btnDocuments
            // 
            this.btnDocuments.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDocuments.Location = new System.Drawing.Point(604, 5);
            this.btnDocuments.Name = "btnDocuments";
            this.btnDocuments.Size = new System.Drawing.Size(150, 30);
            this.btnDocuments.TabIndex = 2;
            this.btnDocuments.Text = "Документы заявки";
            this.btnDocuments.UseVisualStyleBackColor = true;
            this.btnDocuments.Click += new System.EventHandler(this.btnDocuments_Click);
            // 
            // panel8
            // 
            this.panel8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel8.Controls.Add(this.fileUserAppPdf);
            this.panel8.Controls.Add(this.fileUserWarrantPdf);
            this.panel8.Controls.Add(this.fileUserPassportScan);
            this.panel8.Controls.Add(this.fileUserWarrantScan);
            this.panel8.Controls.Add(this.fileUserAppScan);
            this.panel8.Location = new System.Drawing.Point(3, 70);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(754, 200);
            this.panel8.TabIndex = 4;
            this.panel8.Visible = false;
            // 
            // fileUserAppPdf
            // 
            this.fileUserAppPdf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUserAppPdf.DeleteButtonVisible = false;
            this.fileUserAppPdf.DeleteButtonVisibleInRunTime = true;
            this.fileUserAppPdf.DeleteFileEnabled = true;
            this.fileUserAppPdf.Location = new System.Drawing.Point(5, 3);
            this.fileUserAppPdf.Name = "fileUserAppPdf";
            this.fileUserAppPdf.NameLabelText = "";
            this.fileUserAppPdf.PrintButtonEnabled = true;
            this.fileUserAppPdf.PrintButtonVisible = false;
            this.fileUserAppPdf.SaveButtonEnabled = true;
            this.fileUserAppPdf.SaveButtonVisible = false;
            this.fileUserAppPdf.SignButtonEnabled = true;
            this.fileUserAppPdf.SignButtonVisible = false;
            this.fileUserAppPdf.Size = new System.Drawing.Size(744, 33);
            this.fileUserAppPdf.TabIndex = 0;
            // 
            // fileUserWarrantPdf
            // 
            this.fileUserWarrantPdf.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUserWarrantPdf.DeleteButtonVisible = false;
            this.fileUserWarrantPdf.DeleteButtonVisibleInRunTime = true;
            this.fileUserWarrantPdf.DeleteFileEnabled = true;
            this.fileUserWarrantPdf.Location = new System.Drawing.Point(5, 41);
            this.fileUserWarrantPdf.Name = "fileUserWarrantPdf";
            this.fileUserWarrantPdf.NameLabelText = "";
            this.fileUserWarrantPdf.PrintButtonEnabled = true;
            this.fileUserWarrantPdf.PrintButtonVisible = false;
            this.fileUserWarrantPdf.SaveButtonEnabled = true;
            this.fileUserWarrantPdf.SaveButtonVisible = false;
            this.fileUserWarrantPdf.SignButtonEnabled = true;
            this.fileUserWarrantPdf.SignButtonVisible = false;
            this.fileUserWarrantPdf.Size = new System.Drawing.Size(744, 33);
            this.fileUserWarrantPdf.TabIndex = 1;
            // 
            // fileUserPassportScan
            // 
            this.fileUserPassportScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUserPassportScan.DeleteButtonVisible = false;
            this.fileUserPassportScan.DeleteButtonVisibleInRunTime = true;
            this.fileUserPassportScan.DeleteFileEnabled = true;
            this.fileUserPassportScan.Location = new System.Drawing.Point(5, 79);
            this.fileUserPassportScan.Name = "fileUserPassportScan";
            this.fileUserPassportScan.NameLabelText = "";
            this.fileUserPassportScan.PrintButtonEnabled = true;
            this.fileUserPassportScan.PrintButtonVisible = false;
            this.fileUserPassportScan.SaveButtonEnabled = true;
            this.fileUserPassportScan.SaveButtonVisible = false;
            this.fileUserPassportScan.SignButtonEnabled = true;
            this.fileUserPassportScan.SignButtonVisible = false;
            this.fileUserPassportScan.Size = new System.Drawing.Size(744, 33);
            this.fileUserPassportScan.TabIndex = 2;
            // 
            // fileUserWarrantScan
            // 
            this.fileUserWarrantScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUserWarrantScan.DeleteButtonVisible = false;
            this.fileUserWarrantScan.DeleteButtonVisibleInRunTime = true;
            this.fileUserWarrantScan.DeleteFileEnabled = true;
            this.fileUserWarrantScan.Location = new System.Drawing.Point(5, 117);
            this.fileUserWarrantScan.Name = "fileUserWarrantScan";
            this.fileUserWarrantScan.NameLabelText = "";
            this.fileUserWarrantScan.PrintButtonEnabled = true;
            this.fileUserWarrantScan.PrintButtonVisible = false;
            this.fileUserWarrantScan.SaveButtonEnabled = true;
            this.fileUserWarrantScan.SaveButtonVisible = false;
            this.fileUserWarrantScan.SignButtonEnabled = true;
            this.fileUserWarrantScan.SignButtonVisible = false;
            this.fileUserWarrantScan.Size = new System.Drawing.Size(744, 33);
            this.fileUserWarrantScan.TabIndex = 3;
            // 
            // fileUserAppScan
            // 
            this.fileUserAppScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileUserAppScan.DeleteButtonVisible = false;
            this.fileUserAppScan.DeleteButtonVisibleInRunTime = true;
            this.fileUserAppScan.DeleteFileEnabled = true;
            this.fileUserAppScan.Location = new System.Drawing.Point(5, 155);
            this.fileUserAppScan.Name = "fileUserAppScan";
            this.fileUserAppScan.NameLabelText = "";
            this.fileUserAppScan.PrintButtonEnabled = true;
            this.fileUserAppScan.PrintButtonVisible = false;
            this.fileUserAppScan.SaveButtonEnabled = true;
            this.fileUserAppScan.SaveButtonVisible = false;
            this.fileUserAppScan.SignButtonEnabled = true;
            this.fileUserAppScan.SignButtonVisible = false;
            this.fileUserAppScan.Size = new System.Drawing.Size(744, 33);
            this.fileUserAppScan.TabIndex = 4;
            // 
            // wizardPageEnd
            // 
            this.wizardPageEnd.Controls.Add(this.panel45);
            this.wizardPageEnd.Controls.Add(this.panel46);
            this.wizardPageEnd.Controls.Add(this.TabsInstallCert);
            this.wizardPageEnd.Name = "wizardPageEnd";
            this.wizardPageEnd.Size = new System.Drawing.Size(760, 460);
            this.wizard.SetStepText(this.wizardPageEnd, "Завершение");
            this.wizardPageEnd.TabIndex = 22;
            this.wizardPageEnd.Text = "Завершение";
            this.wizardPageEnd.Enter += new System.EventHandler(this.wizardPageEnd_Enter);
            // 
            // panel45
            // 
            this.panel45.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel45.Controls.Add(this.label89);
            this.panel45.Location = new System.Drawing.Point(3, 3);
            this.panel45.Name = "panel45";
            this.panel45.Size = new System.Drawing.Size(754, 64);
            this.panel45.TabIndex = 0;
            // 
            // label89
            // 
            this.label89.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label89.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label89.Location = new System.Drawing.Point(0, 0);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(754, 64);
            this.label89.TabIndex = 0;
            this.label89.Text = "Работа с заявкой завершена";
            this.label89.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel46
            // 
            this.panel46.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel46.Controls.Add(this.pictureBox6);
            this.panel46.Controls.Add(this.label90);
            this.panel46.Location = new System.Drawing.Point(3, 75);
            this.panel46.Name = "panel46";
            this.panel46.Size = new System.Drawing.Size(754, 60);
            this.panel46.TabIndex = 1;
            // 
            // pictureBox6
            // 
            this.pictureBox6.Location = new System.Drawing.Point(3, 3);
            this.pictureBox6.Name = "pictureBox6";
            this.pictureBox6.Size = new System.Drawing.Size(32, 32);
            this.pictureBox6.TabIndex = 0;
            this.pictureBox6.TabStop = false;
            // 
            // label90
            // 
            this.label90.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label90.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label90.Location = new System.Drawing.Point(45, 3);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(706, 54);
            this.label90.TabIndex = 1;
            this.label90.Text = "Для обновления состояния заявки нажмите кнопку \"Обновить\".";
            // 
            // TabsInstallCert
            // 
            this.TabsInstallCert.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.TabsInstallCert.Controls.Add(this.tabWaiting);
            this.TabsInstallCert.Controls.Add(this.tabInstallCert);
            this.TabsInstallCert.Location = new System.Drawing.Point(3, 160);
            this.TabsInstallCert.Name = "TabsInstallCert";
            this.TabsInstallCert.SelectedIndex = 0;
            this.TabsInstallCert.Size = new System.Drawing.Size(754, 250);
            this.TabsInstallCert.TabIndex = 2;
            this.TabsInstallCert.Visible = false;
            // 
            // tabWaiting
            // 
            this.tabWaiting.Controls.Add(this.panel11);
            this.tabWaiting.Location = new System.Drawing.Point(4, 24);
            this.tabWaiting.Name = "tabWaiting";
            this.tabWaiting.Padding = new System.Windows.Forms.Padding(3);
            this.tabWaiting.Size = new System.Drawing.Size(746, 222);
            this.tabWaiting.TabIndex = 0;
            this.tabWaiting.Text = "Ожидание";
            this.tabWaiting.UseVisualStyleBackColor = true;
            // 
            // panel11
            // 
            this.panel11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel11.Controls.Add(this.label49);
            this.panel11.Location = new System.Drawing.Point(3, 3);
            this.panel11.Name = "panel11";
            this.panel11.Size = new System.Drawing.Size(740, 64);
            this.panel11.TabIndex = 0;
            // 
            // label49
            // 
            this.label49.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label49.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label49.Location = new System.Drawing.Point(0, 0);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(740, 64);
            this.label49.TabIndex = 0;
            this.label49.Text = "Ожидание выпуска сертификата";
            this.label49.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tabInstallCert
            // 
            this.tabInstallCert.Controls.Add(this.panel12);
            this.tabInstallCert.Controls.Add(this.picCertPrinted);
            this.tabInstallCert.Controls.Add(this.lblCertPrinted);
            this.tabInstallCert.Controls.Add(this.picCertInstalled);
            this.tabInstallCert.Controls.Add(this.lblCertInstalled);
            this.tabInstallCert.Controls.Add(this.picCertTested);
            this.tabInstallCert.Controls.Add(this.lblCertTested);
            this.tabInstallCert.Controls.Add(this.panel13);
            this.tabInstallCert.Controls.Add(this.btnInstallCertificate);
            this.tabInstallCert.Location = new System.Drawing.Point(4, 24);
            this.tabInstallCert.Name = "tabInstallCert";
            this.tabInstallCert.Padding = new System.Windows.Forms.Padding(3);
            this.tabInstallCert.Size = new System.Drawing.Size(746, 222);
            this.tabInstallCert.TabIndex = 1;
            this.tabInstallCert.Text = "Установка сертификата";
            this.tabInstallCert.UseVisualStyleBackColor = true;
            // 
            // panel12
            // 
            this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel12.Controls.Add(this.label50);
            this.panel12.Location = new System.Drawing.Point(3, 3);
            this.panel12.Name = "panel12";
            this.panel12.Size = new System.Drawing.Size(740, 40);
            this.panel12.TabIndex = 0;
            // 
            // label50
            // 
            this.label50.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label50.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label50.Location = new System.Drawing.Point(0, 0);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(740, 40);
            this.label50.TabIndex = 0;
            this.label50.Text = "Установка сертификата";
            this.label50.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picCertPrinted
            // 
            this.picCertPrinted.Location = new System.Drawing.Point(8, 50);
            this.picCertPrinted.Name = "picCertPrinted";
            this.picCertPrinted.Size = new System.Drawing.Size(16, 16);
            this.picCertPrinted.TabIndex = 1;
            this.picCertPrinted.TabStop = false;
            // 
            // lblCertPrinted
            // 
            this.lblCertPrinted.AutoSize = true;
            this.lblCertPrinted.Location = new System.Drawing.Point(30, 51);
            this.lblCertPrinted.Name = "lblCertPrinted";
            this.lblCertPrinted.Size = new System.Drawing.Size(168, 15);
            this.lblCertPrinted.TabIndex = 2;
            this.lblCertPrinted.Text = "Сертификат распечатан";
            // 
            // picCertInstalled
            // 
            this.picCertInstalled.Location = new System.Drawing.Point(8, 75);
            this.picCertInstalled.Name = "picCertInstalled";
            this.picCertInstalled.Size = new System.Drawing.Size(16, 16);
            this.picCertInstalled.TabIndex = 3;
            this.picCertInstalled.TabStop = false;
            // 
            // lblCertInstalled
            // 
            this.lblCertInstalled.AutoSize = true;
            this.lblCertInstalled.Location = new System.Drawing.Point(30, 76);
            this.lblCertInstalled.Name = "lblCertInstalled";
            this.lblCertInstalled.Size = new System.Drawing.Size(264, 15);
            this.lblCertInstalled.TabIndex = 4;
            this.lblCertInstalled.Text = "Сертификат установлен в контейнер";
            // 
            // picCertTested
            // 
            this.picCertTested.Location = new System.Drawing.Point(8, 100);
            this.picCertTested.Name = "picCertTested";
            this.picCertTested.Size = new System.Drawing.Size(16, 16);
            this.picCertTested.TabIndex = 5;
            this.picCertTested.TabStop = false;
            // 
            // lblCertTested
            // 
            this.lblCertTested.AutoSize = true;
            this.lblCertTested.Location = new System.Drawing.Point(30, 101);
            this.lblCertTested.Name = "lblCertTested";
            this.lblCertTested.Size = new System.Drawing.Size(192, 15);
            this.lblCertTested.TabIndex = 6;
            this.lblCertTested.Text = "Сертификат протестирован";
            // 
            // panel13
            // 
            this.panel13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.panel13.Controls.Add(this.label51);
            this.panel13.Location = new System.Drawing.Point(3, 125);
            this.panel13.Name = "panel13";
            this.panel13.Size = new System.Drawing.Size(740, 40);
            this.panel13.TabIndex = 7;
            // 
            // label51
            // 
            this.label51.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label51.Location = new System.Drawing.Point(0, 0);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(740, 40);
            this.label51.TabIndex = 0;
            this.label51.Text = "Для установки сертификата нажмите кнопку \"Установить сертификат\".";
            // 
            // btnInstallCertificate
            // 
            this.btnInstallCertificate.Location = new System.Drawing.Point(8, 170);
            this.btnInstallCertificate.Name = "btnInstallCertificate";
            this.btnInstallCertificate.Size = new System.Drawing.Size(250, 30);
            this.btnInstallCertificate.TabIndex = 8;
            this.btnInstallCertificate.Text = "Установить сертификат";
            this.btnInstallCertificate.UseVisualStyleBackColor = true;
            // 
            // timerRefreshUsers
            // 
            this.timerRefreshUsers.Interval = 30000;
            this.timerRefreshUsers.Tick += new System.EventHandler(this.timerRefreshUsers_Tick);
            // 
            // timerRefreshOrder
            // 
            this.timerRefreshOrder.Interval = 30000;
            this.timerRefreshOrder.Tick += new System.EventHandler(this.timerRefreshOrder_Tick);
            // 
            // openDialog
            // 
            // 
            // saveDialog
            // 
            this.saveDialog.Filter = "Все файлы|*.*";
            // 
            // WizardForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(960, 620);
            this.Controls.Add(this.btnHelp);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.wizard);
            this.MinimumSize = new System.Drawing.Size(976, 659);
            this.Name = "WizardForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Кабинет заявки";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.WizardForm_FormClosing);
            this.Shown += new System.EventHandler(this.WizardForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.wizard)).EndInit();
            this.wizardPageBegin.ResumeLayout(false);
            this.wizardPageBegin.PerformLayout();
            this.panel27.ResumeLayout(false);
            this.panel27.PerformLayout();
            this.panel28.ResumeLayout(false);
            this.panel28.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.wizardPageNewOrder.ResumeLayout(false);
            this.wizardPageNewOrder.PerformLayout();
            this.wizardPageEtzpDate.ResumeLayout(false);
            this.wizardPageEtzpDate.PerformLayout();
            this.wizardPageMSP.ResumeLayout(false);
            this.wizardPageMSP.PerformLayout();
            this.wizardPageConfirmRekvizits.ResumeLayout(false);
            this.wizardPageConfirmRekvizits.PerformLayout();
            this.wizardPageOrgMapFile.ResumeLayout(false);
            this.wizardPageOrgMapFile.PerformLayout();
            this.panel9.ResumeLayout(false);
            this.panel9.PerformLayout();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.wizardPageOgrnFile.ResumeLayout(false);
            this.wizardPageOgrnFile.PerformLayout();
            this.panel47.ResumeLayout(false);
            this.panel47.PerformLayout();
            this.panel48.ResumeLayout(false);
            this.panel48.PerformLayout();
            this.panel49.ResumeLayout(false);
            this.panel49.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
            this.wizardPagePhis.ResumeLayout(false);
            this.wizardPagePhis.PerformLayout();
            this.wizardPageCompanyBossFile.ResumeLayout(false);
            this.wizardPageCompanyBossFile.PerformLayout();
            this.panel10.ResumeLayout(false);
            this.panel10.PerformLayout();
            this.panel7.ResumeLayout(false);
            this.panel7.PerformLayout();
            this.wizardPageCompany.ResumeLayout(false);
            this.wizardPageCompany.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.wizardPageCheckMap.ResumeLayout(false);
            this.wizardPageCheckMap.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel29.ResumeLayout(false);
            this.panel29.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.wizardPageBankInfo.ResumeLayout(false);
            this.wizardPageBankInfo.PerformLayout();
            this.wizardPageFizikPayInfo.ResumeLayout(false);
            this.wizardPageFizikPayInfo.PerformLayout();
            this.wizardPageRegAddress.ResumeLayout(false);
            this.wizardPageRegAddress.PerformLayout();
            this.grpRegAddress.ResumeLayout(false);
            this.grpRegAddress.PerformLayout();
            this.wizardPageDeliveryAddress.ResumeLayout(false);
            this.wizardPageDeliveryAddress.PerformLayout();
            this.wizardPageReginsterInSystem.ResumeLayout(false);
            this.wizardPageReginsterInSystem.PerformLayout();
            this.panel25.ResumeLayout(false);
            this.panel25.PerformLayout();
            this.panel43.ResumeLayout(false);
            this.panel43.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.wizardPageWaitingBill.ResumeLayout(false);
            this.wizardPageWaitingBill.PerformLayout();
            this.panel26.ResumeLayout(false);
            this.panel26.PerformLayout();
            this.panel30.ResumeLayout(false);
            this.panel30.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.wizardPageBill.ResumeLayout(false);
            this.wizardPageBill.PerformLayout();
            this.panel35.ResumeLayout(false);
            this.panel35.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox7)).EndInit();
            this.panel33.ResumeLayout(false);
            this.panel33.PerformLayout();
            this.panel31.ResumeLayout(false);
            this.panel31.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox5)).EndInit();
            this.wizardPageComplectation.ResumeLayout(false);
            this.wizardPageComplectation.PerformLayout();
            this.panel36.ResumeLayout(false);
            this.panel36.PerformLayout();
            this.panel37.ResumeLayout(false);
            this.panel37.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox8)).EndInit();
            this.panel38.ResumeLayout(false);
            this.panel38.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox9)).EndInit();
            this.panel39.ResumeLayout(false);
            this.panel39.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox10)).EndInit();
            this.wizardPageComplectationFree.ResumeLayout(false);
            this.wizardPageComplectationFree.PerformLayout();
            this.panel61.ResumeLayout(false);
            this.panel61.PerformLayout();
            this.panel57.ResumeLayout(false);
            this.panel57.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox12)).EndInit();
            this.panel58.ResumeLayout(false);
            this.panel58.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox14)).EndInit();
            this.panel60.ResumeLayout(false);
            this.panel60.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox15)).EndInit();
            this.wizardPageUserDocsSigner.ResumeLayout(false);
            this.wizardPageUserDocsSigner.PerformLayout();
            this.panel24.ResumeLayout(false);
            this.panel24.PerformLayout();
            this.panel23.ResumeLayout(false);
            this.panel23.PerformLayout();
            this.wizardPageUser.ResumeLayout(false);
            this.wizardPageUser.PerformLayout();
            this.panel41.ResumeLayout(false);
            this.panel41.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvFast)).EndInit();
            this.panel42.ResumeLayout(false);
            this.panel42.PerformLayout();
            this.panel40.ResumeLayout(false);
            this.panel40.PerformLayout();
            this.panel8.ResumeLayout(false);
            this.panel8.PerformLayout();
            this.wizardPageEnd.ResumeLayout(false);
            this.wizardPageEnd.PerformLayout();
            this.panel45.ResumeLayout(false);
            this.panel45.PerformLayout();
            this.panel46.ResumeLayout(false);
            this.panel46.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox6)).EndInit();
            this.TabsInstallCert.ResumeLayout(false);
            this.TabsInstallCert.PerformLayout();
            this.tabWaiting.ResumeLayout(false);
            this.tabWaiting.PerformLayout();
            this.panel11.ResumeLayout(false);
            this.panel11.PerformLayout();
            this.tabInstallCert.ResumeLayout(false);
            this.tabInstallCert.PerformLayout();
            this.panel12.ResumeLayout(false);
            this.panel12.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picCertPrinted)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCertInstalled)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picCertTested)).EndInit();
            this.panel13.ResumeLayout(false);
            this.panel13.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.Button btnOpenTemplateFromResourse;
    }
}
