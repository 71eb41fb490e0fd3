namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class EdoSfForm
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EdoSfForm));
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.directorySearcher1 = new System.DirectoryServices.DirectorySearcher();
			this.stepWizardEdo = new AeroWizard.StepWizardControl();
			this.wizardPageMchd = new AeroWizard.WizardPage();
			this.label11 = new System.Windows.Forms.Label();
			this.lblSuccess = new System.Windows.Forms.Label();
			this.rdbLoadMchdByFile = new System.Windows.Forms.RadioButton();
			this.rdbLoadMchdByGuid = new System.Windows.Forms.RadioButton();
			this.grpMchdFiles = new System.Windows.Forms.GroupBox();
			this.btnAddMchd = new System.Windows.Forms.Button();
			this.label9 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.txtMchdSig = new System.Windows.Forms.TextBox();
			this.btnLoadSigMchd = new System.Windows.Forms.Button();
			this.txtFileMchd = new System.Windows.Forms.TextBox();
			this.btnLoadFileMchd = new System.Windows.Forms.Button();
			this.grpMchdGuid = new System.Windows.Forms.GroupBox();
			this.txtGUIDMchd = new System.Windows.Forms.TextBox();
			this.label4 = new System.Windows.Forms.Label();
			this.btnCheckAndLoadMCHD = new System.Windows.Forms.Button();
			this.wizardPageBegin = new AeroWizard.WizardPage();
			this.label7 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.labelRegards = new System.Windows.Forms.Label();
			this.rbPaperDocSign = new System.Windows.Forms.RadioButton();
			this.rbOnlineSign = new System.Windows.Forms.RadioButton();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.wizardPageSigner = new AeroWizard.WizardPage();
			this.txtOrderContagentBossCity = new System.Windows.Forms.TextBox();
			this.label93 = new System.Windows.Forms.Label();
			this.chkCheckBoss = new System.Windows.Forms.CheckBox();
			this.panel23 = new System.Windows.Forms.Panel();
			this.cmbOrderContagentBossPowerDocName = new System.Windows.Forms.ComboBox();
			this.fileOrderContagentBossPowerDoc = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.label91 = new System.Windows.Forms.Label();
			this.label28 = new System.Windows.Forms.Label();
			this.label29 = new System.Windows.Forms.Label();
			this.label30 = new System.Windows.Forms.Label();
			this.txtOrderContagentBossPowerDocName = new System.Windows.Forms.TextBox();
			this.label31 = new System.Windows.Forms.Label();
			this.txtOrderContagentBossTitle = new System.Windows.Forms.TextBox();
			this.label32 = new System.Windows.Forms.Label();
			this.txtOrderContagentBossName = new System.Windows.Forms.TextBox();
			this.label33 = new System.Windows.Forms.Label();
			this.panel24 = new System.Windows.Forms.Panel();
			this.label34 = new System.Windows.Forms.Label();
			this.wizardPageApplication = new AeroWizard.WizardPage();
			this.fileApplicationEdoBlankFirst = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.btnRefreshDoc = new System.Windows.Forms.Button();
			this.labelsignStatus = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.btnSign = new System.Windows.Forms.Button();
			this.pdfViewEdo = new PdfiumViewer.PdfViewer();
			this.wizardPageAppScan = new AeroWizard.WizardPage();
			this.label25 = new System.Windows.Forms.Label();
			this.label19 = new System.Windows.Forms.Label();
			this.fileApplicationEdoScan = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.label5 = new System.Windows.Forms.Label();
			this.btnUpdateDocsP13 = new System.Windows.Forms.Button();
			this.fileApplicationEdoBlank = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.wizardPageCheckDocuments = new AeroWizard.WizardPage();
			this.label56 = new System.Windows.Forms.Label();
			this.wizardPageWaitPaperDocs = new AeroWizard.WizardPage();
			this.panel21 = new System.Windows.Forms.Panel();
			this.label57 = new System.Windows.Forms.Label();
			this.wizardPageWait = new AeroWizard.WizardPage();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.label21 = new System.Windows.Forms.Label();
			this.label24 = new System.Windows.Forms.Label();
			this.wizardPageFinish = new AeroWizard.WizardPage();
			this.label51 = new System.Windows.Forms.Label();
			this.pictureBox11 = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.stepWizardEdo)).BeginInit();
			this.wizardPageMchd.SuspendLayout();
			this.grpMchdFiles.SuspendLayout();
			this.grpMchdGuid.SuspendLayout();
			this.wizardPageBegin.SuspendLayout();
			this.wizardPageSigner.SuspendLayout();
			this.panel23.SuspendLayout();
			this.panel24.SuspendLayout();
			this.wizardPageApplication.SuspendLayout();
			this.wizardPageAppScan.SuspendLayout();
			this.wizardPageCheckDocuments.SuspendLayout();
			this.wizardPageWaitPaperDocs.SuspendLayout();
			this.panel21.SuspendLayout();
			this.wizardPageWait.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.wizardPageFinish.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).BeginInit();
			this.SuspendLayout();
			// 
			// imageList1
			// 
			this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// directorySearcher1
			// 
			this.directorySearcher1.ClientTimeout = System.TimeSpan.Parse("-00:00:01");
			this.directorySearcher1.ServerPageTimeLimit = System.TimeSpan.Parse("-00:00:01");
			this.directorySearcher1.ServerTimeLimit = System.TimeSpan.Parse("-00:00:01");
			// 
			// stepWizardEdo
			// 
			this.stepWizardEdo.BackButtonText = "< &Назад";
			this.stepWizardEdo.CancelButtonText = "&Отмена";
			this.stepWizardEdo.FinishButtonText = "&Завершить";
			this.stepWizardEdo.Location = new System.Drawing.Point(0, 0);
			this.stepWizardEdo.Name = "stepWizardEdo";
			this.stepWizardEdo.NextButtonText = "&Далее >";
			this.stepWizardEdo.Pages.Add(this.wizardPageMchd);
			this.stepWizardEdo.Pages.Add(this.wizardPageBegin);
			this.stepWizardEdo.Pages.Add(this.wizardPageSigner);
			this.stepWizardEdo.Pages.Add(this.wizardPageApplication);
			this.stepWizardEdo.Pages.Add(this.wizardPageAppScan);
			this.stepWizardEdo.Pages.Add(this.wizardPageCheckDocuments);
			this.stepWizardEdo.Pages.Add(this.wizardPageWaitPaperDocs);
			this.stepWizardEdo.Pages.Add(this.wizardPageWait);
			this.stepWizardEdo.Pages.Add(this.wizardPageFinish);
			this.stepWizardEdo.ShowProgressInTaskbarIcon = true;
			this.stepWizardEdo.Size = new System.Drawing.Size(941, 623);
			this.stepWizardEdo.StepListFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
			this.stepWizardEdo.TabIndex = 0;
			this.stepWizardEdo.Title = "Регистрация участника ЭДО СФ";
			this.stepWizardEdo.SelectedPageChanged += new System.EventHandler(this.stepWizardEdo_SelectedPageChanged);
			this.stepWizardEdo.Click += new System.EventHandler(this.chkCheckBoss_Click);
			// 
			// wizardPageMchd
			// 
			this.wizardPageMchd.AllowNext = false;
			this.wizardPageMchd.Controls.Add(this.label11);
			this.wizardPageMchd.Controls.Add(this.lblSuccess);
			this.wizardPageMchd.Controls.Add(this.rdbLoadMchdByFile);
			this.wizardPageMchd.Controls.Add(this.rdbLoadMchdByGuid);
			this.wizardPageMchd.Controls.Add(this.grpMchdFiles);
			this.wizardPageMchd.Controls.Add(this.grpMchdGuid);
			this.wizardPageMchd.Name = "wizardPageMchd";
			this.wizardPageMchd.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageMchd, "МЧД");
			this.wizardPageMchd.TabIndex = 1;
			this.wizardPageMchd.Text = "МЧД";
			this.wizardPageMchd.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageMchd_Commit);
			// 
			// label11
			// 
			this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label11.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label11.Location = new System.Drawing.Point(12, 19);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(707, 59);
			this.label11.TabIndex = 9;
			this.label11.Text = "Для работы в ЭДО СФ с квалифицированным сертификатом, выданным на физическое лиц" +
    "о, необходимо загрузить МЧД и подпись под ней";
			// 
			// lblSuccess
			// 
			this.lblSuccess.AutoSize = true;
			this.lblSuccess.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblSuccess.ForeColor = System.Drawing.Color.Green;
			this.lblSuccess.Location = new System.Drawing.Point(266, 415);
			this.lblSuccess.Name = "lblSuccess";
			this.lblSuccess.Size = new System.Drawing.Size(247, 32);
			this.lblSuccess.TabIndex = 7;
			this.lblSuccess.Text = "Данные загружены";
			// 
			// rdbLoadMchdByFile
			// 
			this.rdbLoadMchdByFile.AutoSize = true;
			this.rdbLoadMchdByFile.Checked = true;
			this.rdbLoadMchdByFile.Location = new System.Drawing.Point(17, 90);
			this.rdbLoadMchdByFile.Name = "rdbLoadMchdByFile";
			this.rdbLoadMchdByFile.Size = new System.Drawing.Size(303, 19);
			this.rdbLoadMchdByFile.TabIndex = 6;
			this.rdbLoadMchdByFile.TabStop = true;
			this.rdbLoadMchdByFile.Text = "Загрузить файл МЧД в формате XML и ее подпись";
			this.rdbLoadMchdByFile.UseVisualStyleBackColor = true;
			// 
			// rdbLoadMchdByGuid
			// 
			this.rdbLoadMchdByGuid.AutoSize = true;
			this.rdbLoadMchdByGuid.Enabled = false;
			this.rdbLoadMchdByGuid.Location = new System.Drawing.Point(17, 305);
			this.rdbLoadMchdByGuid.Name = "rdbLoadMchdByGuid";
			this.rdbLoadMchdByGuid.Size = new System.Drawing.Size(224, 19);
			this.rdbLoadMchdByGuid.TabIndex = 5;
			this.rdbLoadMchdByGuid.Text = "Загрузить МЧД по ее номеру (GUID)";
			this.rdbLoadMchdByGuid.UseVisualStyleBackColor = true;
			this.rdbLoadMchdByGuid.CheckedChanged += new System.EventHandler(this.rdbLoadMchdByGuid_CheckedChanged);
			// 
			// grpMchdFiles
			// 
			this.grpMchdFiles.Controls.Add(this.btnAddMchd);
			this.grpMchdFiles.Controls.Add(this.label9);
			this.grpMchdFiles.Controls.Add(this.label8);
			this.grpMchdFiles.Controls.Add(this.txtMchdSig);
			this.grpMchdFiles.Controls.Add(this.btnLoadSigMchd);
			this.grpMchdFiles.Controls.Add(this.txtFileMchd);
			this.grpMchdFiles.Controls.Add(this.btnLoadFileMchd);
			this.grpMchdFiles.Location = new System.Drawing.Point(42, 115);
			this.grpMchdFiles.Name = "grpMchdFiles";
			this.grpMchdFiles.Size = new System.Drawing.Size(688, 174);
			this.grpMchdFiles.TabIndex = 4;
			this.grpMchdFiles.TabStop = false;
			this.grpMchdFiles.Text = "Загрузка МЧД";
			// 
			// btnAddMchd
			// 
			this.btnAddMchd.Location = new System.Drawing.Point(249, 121);
			this.btnAddMchd.Name = "btnAddMchd";
			this.btnAddMchd.Size = new System.Drawing.Size(194, 38);
			this.btnAddMchd.TabIndex = 9;
			this.btnAddMchd.Text = "Загрузить данные МЧД";
			this.btnAddMchd.UseVisualStyleBackColor = true;
			this.btnAddMchd.Click += new System.EventHandler(this.btnAddMchd_Click);
			// 
			// label9
			// 
			this.label9.AutoSize = true;
			this.label9.Location = new System.Drawing.Point(29, 84);
			this.label9.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label9.Name = "label9";
			this.label9.Size = new System.Drawing.Size(112, 15);
			this.label9.TabIndex = 8;
			this.label9.Text = "Подпись (SIG, SGN)";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Location = new System.Drawing.Point(17, 37);
			this.label8.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(124, 15);
			this.label8.TabIndex = 7;
			this.label8.Text = "Файл в формате XML";
			// 
			// txtMchdSig
			// 
			this.txtMchdSig.Location = new System.Drawing.Point(144, 81);
			this.txtMchdSig.Margin = new System.Windows.Forms.Padding(1);
			this.txtMchdSig.Name = "txtMchdSig";
			this.txtMchdSig.Size = new System.Drawing.Size(411, 23);
			this.txtMchdSig.TabIndex = 5;
			// 
			// btnLoadSigMchd
			// 
			this.btnLoadSigMchd.Location = new System.Drawing.Point(558, 78);
			this.btnLoadSigMchd.Margin = new System.Windows.Forms.Padding(2);
			this.btnLoadSigMchd.Name = "btnLoadSigMchd";
			this.btnLoadSigMchd.Size = new System.Drawing.Size(119, 27);
			this.btnLoadSigMchd.TabIndex = 6;
			this.btnLoadSigMchd.Text = "Загрузить";
			this.btnLoadSigMchd.UseVisualStyleBackColor = true;
			this.btnLoadSigMchd.Click += new System.EventHandler(this.btnLoadSigMchd_Click);
			// 
			// txtFileMchd
			// 
			this.txtFileMchd.Location = new System.Drawing.Point(144, 34);
			this.txtFileMchd.Margin = new System.Windows.Forms.Padding(1);
			this.txtFileMchd.Name = "txtFileMchd";
			this.txtFileMchd.Size = new System.Drawing.Size(411, 23);
			this.txtFileMchd.TabIndex = 3;
			// 
			// btnLoadFileMchd
			// 
			this.btnLoadFileMchd.Location = new System.Drawing.Point(558, 31);
			this.btnLoadFileMchd.Margin = new System.Windows.Forms.Padding(2);
			this.btnLoadFileMchd.Name = "btnLoadFileMchd";
			this.btnLoadFileMchd.Size = new System.Drawing.Size(119, 27);
			this.btnLoadFileMchd.TabIndex = 4;
			this.btnLoadFileMchd.Text = "Загрузить";
			this.btnLoadFileMchd.UseVisualStyleBackColor = true;
			this.btnLoadFileMchd.Click += new System.EventHandler(this.btnLoadFileMchd_Click);
			// 
			// grpMchdGuid
			// 
			this.grpMchdGuid.Controls.Add(this.txtGUIDMchd);
			this.grpMchdGuid.Controls.Add(this.label4);
			this.grpMchdGuid.Controls.Add(this.btnCheckAndLoadMCHD);
			this.grpMchdGuid.Enabled = false;
			this.grpMchdGuid.Location = new System.Drawing.Point(42, 330);
			this.grpMchdGuid.Name = "grpMchdGuid";
			this.grpMchdGuid.Size = new System.Drawing.Size(688, 72);
			this.grpMchdGuid.TabIndex = 3;
			this.grpMchdGuid.TabStop = false;
			this.grpMchdGuid.Text = "Загрузка МЧД по GUID";
			// 
			// txtGUIDMchd
			// 
			this.txtGUIDMchd.Location = new System.Drawing.Point(124, 29);
			this.txtGUIDMchd.Margin = new System.Windows.Forms.Padding(1);
			this.txtGUIDMchd.Name = "txtGUIDMchd";
			this.txtGUIDMchd.Size = new System.Drawing.Size(431, 23);
			this.txtGUIDMchd.TabIndex = 1;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(10, 33);
			this.label4.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(111, 15);
			this.label4.TabIndex = 0;
			this.label4.Text = "GUID МЧД (номер)";
			// 
			// btnCheckAndLoadMCHD
			// 
			this.btnCheckAndLoadMCHD.Location = new System.Drawing.Point(558, 27);
			this.btnCheckAndLoadMCHD.Margin = new System.Windows.Forms.Padding(2);
			this.btnCheckAndLoadMCHD.Name = "btnCheckAndLoadMCHD";
			this.btnCheckAndLoadMCHD.Size = new System.Drawing.Size(119, 27);
			this.btnCheckAndLoadMCHD.TabIndex = 2;
			this.btnCheckAndLoadMCHD.Text = "Проверить";
			this.btnCheckAndLoadMCHD.UseVisualStyleBackColor = true;
			this.btnCheckAndLoadMCHD.Click += new System.EventHandler(this.btnCheckAndLoadMCHD_Click);
			// 
			// wizardPageBegin
			// 
			this.wizardPageBegin.Controls.Add(this.label7);
			this.wizardPageBegin.Controls.Add(this.label6);
			this.wizardPageBegin.Controls.Add(this.labelRegards);
			this.wizardPageBegin.Controls.Add(this.rbPaperDocSign);
			this.wizardPageBegin.Controls.Add(this.rbOnlineSign);
			this.wizardPageBegin.Controls.Add(this.label2);
			this.wizardPageBegin.Controls.Add(this.label1);
			this.wizardPageBegin.Name = "wizardPageBegin";
			this.wizardPageBegin.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageBegin, "Начало");
			this.wizardPageBegin.TabIndex = 2;
			this.wizardPageBegin.Text = "Начало";
			this.wizardPageBegin.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageBegin_Commit);
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label7.Location = new System.Drawing.Point(53, 342);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(335, 17);
			this.label7.TabIndex = 5;
			this.label7.Text = "* подача заявления осуществляется в бумажном виде";
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label6.Location = new System.Drawing.Point(52, 254);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(350, 17);
			this.label6.TabIndex = 4;
			this.label6.Text = "* подача заявления осуществляется в электронном виде";
			// 
			// labelRegards
			// 
			this.labelRegards.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelRegards.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelRegards.Location = new System.Drawing.Point(36, 12);
			this.labelRegards.Name = "labelRegards";
			this.labelRegards.Size = new System.Drawing.Size(698, 35);
			this.labelRegards.TabIndex = 3;
			this.labelRegards.Text = "Уважаемый Пользователь!";
			this.labelRegards.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// rbPaperDocSign
			// 
			this.rbPaperDocSign.AutoSize = true;
			this.rbPaperDocSign.Location = new System.Drawing.Point(47, 308);
			this.rbPaperDocSign.Name = "rbPaperDocSign";
			this.rbPaperDocSign.Size = new System.Drawing.Size(245, 19);
			this.rbPaperDocSign.TabIndex = 2;
			this.rbPaperDocSign.Text = "Нет, подписывать будет другой человек";
			this.rbPaperDocSign.UseVisualStyleBackColor = true;
			this.rbPaperDocSign.CheckedChanged += new System.EventHandler(this.rbOnlineSign_CheckedChanged);
			// 
			// rbOnlineSign
			// 
			this.rbOnlineSign.AutoSize = true;
			this.rbOnlineSign.Location = new System.Drawing.Point(47, 219);
			this.rbOnlineSign.Name = "rbOnlineSign";
			this.rbOnlineSign.Size = new System.Drawing.Size(223, 19);
			this.rbOnlineSign.TabIndex = 1;
			this.rbOnlineSign.Text = "Да, я имею соответствующее право";
			this.rbOnlineSign.UseVisualStyleBackColor = true;
			this.rbOnlineSign.CheckedChanged += new System.EventHandler(this.rbOnlineSign_CheckedChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label2.Location = new System.Drawing.Point(52, 177);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(465, 21);
			this.label2.TabIndex = 1;
			this.label2.Text = "Имеете ли Вы полномочия на подписание данного документа?";
			// 
			// label1
			// 
			this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label1.Location = new System.Drawing.Point(31, 57);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(648, 109);
			this.label1.TabIndex = 1;
			this.label1.Text = "Для регистрации в ЭДО СФ необходимо подписать \"Заявление об участии в электронно" +
    "м документообороте счетов фактур в электронном виде по телекоммуникационным каналам " +
    "связи\"";
			// 
			// wizardPageSigner
			// 
			this.wizardPageSigner.Controls.Add(this.txtOrderContagentBossCity);
			this.wizardPageSigner.Controls.Add(this.label93);
			this.wizardPageSigner.Controls.Add(this.chkCheckBoss);
			this.wizardPageSigner.Controls.Add(this.panel23);
			this.wizardPageSigner.Controls.Add(this.txtOrderContagentBossTitle);
			this.wizardPageSigner.Controls.Add(this.label32);
			this.wizardPageSigner.Controls.Add(this.txtOrderContagentBossName);
			this.wizardPageSigner.Controls.Add(this.label33);
			this.wizardPageSigner.Controls.Add(this.panel24);
			this.wizardPageSigner.Name = "wizardPageSigner";
			this.wizardPageSigner.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageSigner, "Подписант");
			this.wizardPageSigner.TabIndex = 10;
			this.wizardPageSigner.Text = "Подписант";
			this.wizardPageSigner.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageSigner_Commit);
			this.wizardPageSigner.Click += new System.EventHandler(this.chkCheckBoss_Click);
			// 
			// txtOrderContagentBossCity
			// 
			this.txtOrderContagentBossCity.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOrderContagentBossCity.Location = new System.Drawing.Point(17, 249);
			this.txtOrderContagentBossCity.Name = "txtOrderContagentBossCity";
			this.txtOrderContagentBossCity.Size = new System.Drawing.Size(705, 23);
			this.txtOrderContagentBossCity.TabIndex = 41;
			// 
			// label93
			// 
			this.label93.AutoSize = true;
			this.label93.Location = new System.Drawing.Point(14, 231);
			this.label93.Name = "label93";
			this.label93.Size = new System.Drawing.Size(244, 15);
			this.label93.TabIndex = 40;
			this.label93.Text = "Город - где зарегистрирована организация";
			// 
			// chkCheckBoss
			// 
			this.chkCheckBoss.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.chkCheckBoss.AutoSize = true;
			this.chkCheckBoss.Location = new System.Drawing.Point(590, 459);
			this.chkCheckBoss.Name = "chkCheckBoss";
			this.chkCheckBoss.Size = new System.Drawing.Size(147, 19);
			this.chkCheckBoss.TabIndex = 39;
			this.chkCheckBoss.Text = "Данные подтверждаю";
			this.chkCheckBoss.UseVisualStyleBackColor = true;
			this.chkCheckBoss.CheckedChanged += new System.EventHandler(this.chkCheckBoss_CheckedChanged);
			this.chkCheckBoss.Click += new System.EventHandler(this.chkCheckBoss_Click);
			// 
			// panel23
			// 
			this.panel23.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel23.Controls.Add(this.cmbOrderContagentBossPowerDocName);
			this.panel23.Controls.Add(this.fileOrderContagentBossPowerDoc);
			this.panel23.Controls.Add(this.label91);
			this.panel23.Controls.Add(this.label28);
			this.panel23.Controls.Add(this.label29);
			this.panel23.Controls.Add(this.label30);
			this.panel23.Controls.Add(this.txtOrderContagentBossPowerDocName);
			this.panel23.Controls.Add(this.label31);
			this.panel23.Location = new System.Drawing.Point(11, 291);
			this.panel23.Name = "panel23";
			this.panel23.Size = new System.Drawing.Size(711, 155);
			this.panel23.TabIndex = 33;
			// 
			// cmbOrderContagentBossPowerDocName
			// 
			this.cmbOrderContagentBossPowerDocName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbOrderContagentBossPowerDocName.FormattingEnabled = true;
			this.cmbOrderContagentBossPowerDocName.Location = new System.Drawing.Point(6, 71);
			this.cmbOrderContagentBossPowerDocName.Name = "cmbOrderContagentBossPowerDocName";
			this.cmbOrderContagentBossPowerDocName.Size = new System.Drawing.Size(207, 23);
			this.cmbOrderContagentBossPowerDocName.TabIndex = 16;
			// 
			// fileOrderContagentBossPowerDoc
			// 
			this.fileOrderContagentBossPowerDoc.AccessibleDescription = "OrderFile";
			this.fileOrderContagentBossPowerDoc.AccessibleName = "OrderFile";
			this.fileOrderContagentBossPowerDoc.DeleteButtonVisible = false;
			this.fileOrderContagentBossPowerDoc.DeleteButtonVisibleInRunTime = true;
			this.fileOrderContagentBossPowerDoc.DeleteFileEnabled = true;
			this.fileOrderContagentBossPowerDoc.FileFromDb = null;
			this.fileOrderContagentBossPowerDoc.Location = new System.Drawing.Point(168, 107);
			this.fileOrderContagentBossPowerDoc.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.fileOrderContagentBossPowerDoc.Name = "fileOrderContagentBossPowerDoc";
			this.fileOrderContagentBossPowerDoc.NameLabelText = "";
			this.fileOrderContagentBossPowerDoc.PrintButtonEnabled = true;
			this.fileOrderContagentBossPowerDoc.PrintButtonVisible = false;
			this.fileOrderContagentBossPowerDoc.SaveButtonEnabled = true;
			this.fileOrderContagentBossPowerDoc.SaveButtonVisible = false;
			this.fileOrderContagentBossPowerDoc.SignButtonEnabled = true;
			this.fileOrderContagentBossPowerDoc.SignButtonVisible = false;
			this.fileOrderContagentBossPowerDoc.Size = new System.Drawing.Size(539, 30);
			this.fileOrderContagentBossPowerDoc.TabIndex = 15;
			this.fileOrderContagentBossPowerDoc.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOrderContagentBossPowerDoc_Attach);
			this.fileOrderContagentBossPowerDoc.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOrderContagentBossPowerDoc_Dettach);
			this.fileOrderContagentBossPowerDoc.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOrderContagentBossPowerDoc_Open);
			this.fileOrderContagentBossPowerDoc.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileOrderContagentBossPowerDoc_SaveAs);
			// 
			// label91
			// 
			this.label91.AutoSize = true;
			this.label91.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label91.Location = new System.Drawing.Point(3, 136);
			this.label91.Name = "label91";
			this.label91.Size = new System.Drawing.Size(642, 13);
			this.label91.TabIndex = 14;
			this.label91.Text = "(Например: Решение учредителя, Протокол Собрания участников, Доверенность, Решени" +
    "е совета директоров, ЕГРИП и т.п.)";
			// 
			// label28
			// 
			this.label28.AutoSize = true;
			this.label28.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label28.Location = new System.Drawing.Point(3, 19);
			this.label28.Name = "label28";
			this.label28.Size = new System.Drawing.Size(536, 15);
			this.label28.TabIndex = 14;
			this.label28.Text = "(Например: Устав, доверенность №X от 01.01.1900 (с правом передоверия), другой д" +
    "окумент)";
			// 
			// label29
			// 
			this.label29.AutoSize = true;
			this.label29.Location = new System.Drawing.Point(3, 114);
			this.label29.Name = "label29";
			this.label29.Size = new System.Drawing.Size(159, 15);
			this.label29.TabIndex = 13;
			this.label29.Text = "Файл документа основания";
			// 
			// label30
			// 
			this.label30.AutoSize = true;
			this.label30.Location = new System.Drawing.Point(3, 53);
			this.label30.Name = "label30";
			this.label30.Size = new System.Drawing.Size(444, 15);
			this.label30.TabIndex = 11;
			this.label30.Text = "Выберите название документа, и введите его номер, дату (при необходимости)\r\n";
			// 
			// txtOrderContagentBossPowerDocName
			// 
			this.txtOrderContagentBossPowerDocName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOrderContagentBossPowerDocName.Location = new System.Drawing.Point(219, 71);
			this.txtOrderContagentBossPowerDocName.Name = "txtOrderContagentBossPowerDocName";
			this.txtOrderContagentBossPowerDocName.Size = new System.Drawing.Size(489, 23);
			this.txtOrderContagentBossPowerDocName.TabIndex = 7;
			// 
			// label31
			// 
			this.label31.AutoSize = true;
			this.label31.Location = new System.Drawing.Point(3, 0);
			this.label31.Name = "label31";
			this.label31.Size = new System.Drawing.Size(332, 15);
			this.label31.TabIndex = 5;
			this.label31.Text = "Документ, на основании которого действует руководитель";
			// 
			// txtOrderContagentBossTitle
			// 
			this.txtOrderContagentBossTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOrderContagentBossTitle.Location = new System.Drawing.Point(17, 192);
			this.txtOrderContagentBossTitle.Name = "txtOrderContagentBossTitle";
			this.txtOrderContagentBossTitle.Size = new System.Drawing.Size(705, 23);
			this.txtOrderContagentBossTitle.TabIndex = 37;
			// 
			// label32
			// 
			this.label32.AutoSize = true;
			this.label32.Location = new System.Drawing.Point(14, 174);
			this.label32.Name = "label32";
			this.label32.Size = new System.Drawing.Size(210, 15);
			this.label32.TabIndex = 36;
			this.label32.Text = "Должность, в именительном падеже";
			// 
			// txtOrderContagentBossName
			// 
			this.txtOrderContagentBossName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.txtOrderContagentBossName.Location = new System.Drawing.Point(17, 132);
			this.txtOrderContagentBossName.Name = "txtOrderContagentBossName";
			this.txtOrderContagentBossName.Size = new System.Drawing.Size(705, 23);
			this.txtOrderContagentBossName.TabIndex = 35;
			// 
			// label33
			// 
			this.label33.AutoSize = true;
			this.label33.Location = new System.Drawing.Point(14, 114);
			this.label33.Name = "label33";
			this.label33.Size = new System.Drawing.Size(353, 15);
			this.label33.TabIndex = 34;
			this.label33.Text = "Фамилия Имя Отчество - полностью, в именительном падеже";
			// 
			// panel24
			// 
			this.panel24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel24.Controls.Add(this.label34);
			this.panel24.Location = new System.Drawing.Point(6, 4);
			this.panel24.Name = "panel24";
			this.panel24.Size = new System.Drawing.Size(731, 106);
			this.panel24.TabIndex = 32;
			// 
			// label34
			// 
			this.label34.Dock = System.Windows.Forms.DockStyle.Fill;
			this.label34.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label34.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label34.Location = new System.Drawing.Point(0, 0);
			this.label34.Name = "label34";
			this.label34.Size = new System.Drawing.Size(731, 106);
			this.label34.TabIndex = 3;
			this.label34.Text = resources.GetString("label34.Text");
			// 
			// wizardPageApplication
			// 
			this.wizardPageApplication.AllowNext = false;
			this.wizardPageApplication.Controls.Add(this.fileApplicationEdoBlankFirst);
			this.wizardPageApplication.Controls.Add(this.btnRefreshDoc);
			this.wizardPageApplication.Controls.Add(this.labelsignStatus);
			this.wizardPageApplication.Controls.Add(this.label3);
			this.wizardPageApplication.Controls.Add(this.btnSign);
			this.wizardPageApplication.Controls.Add(this.pdfViewEdo);
			this.wizardPageApplication.Name = "wizardPageApplication";
			this.wizardPageApplication.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageApplication, "Заявление на ЭДО СФ");
			this.wizardPageApplication.TabIndex = 3;
			this.wizardPageApplication.Text = "Заявление на ЭДО СФ";
			this.wizardPageApplication.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageApplication_Commit);
			// 
			// fileApplicationEdoBlankFirst
			// 
			this.fileApplicationEdoBlankFirst.AccessibleDescription = "OrderFile";
			this.fileApplicationEdoBlankFirst.AccessibleName = "OrderFile";
			this.fileApplicationEdoBlankFirst.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.fileApplicationEdoBlankFirst.DeleteButtonVisible = false;
			this.fileApplicationEdoBlankFirst.DeleteButtonVisibleInRunTime = false;
			this.fileApplicationEdoBlankFirst.DeleteFileEnabled = false;
			this.fileApplicationEdoBlankFirst.FileFromDb = null;
			this.fileApplicationEdoBlankFirst.Location = new System.Drawing.Point(15, 419);
			this.fileApplicationEdoBlankFirst.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.fileApplicationEdoBlankFirst.Name = "fileApplicationEdoBlankFirst";
			this.fileApplicationEdoBlankFirst.NameLabelText = "";
			this.fileApplicationEdoBlankFirst.PrintButtonEnabled = true;
			this.fileApplicationEdoBlankFirst.PrintButtonVisible = false;
			this.fileApplicationEdoBlankFirst.SaveButtonEnabled = true;
			this.fileApplicationEdoBlankFirst.SaveButtonVisible = false;
			this.fileApplicationEdoBlankFirst.SignButtonEnabled = true;
			this.fileApplicationEdoBlankFirst.SignButtonVisible = false;
			this.fileApplicationEdoBlankFirst.Size = new System.Drawing.Size(714, 28);
			this.fileApplicationEdoBlankFirst.TabIndex = 134;
			this.fileApplicationEdoBlankFirst.Visible = false;
			// 
			// btnRefreshDoc
			// 
			this.btnRefreshDoc.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnRefreshDoc.AutoSize = true;
			this.btnRefreshDoc.Image = ((System.Drawing.Image)(resources.GetObject("btnRefreshDoc.Image")));
			this.btnRefreshDoc.Location = new System.Drawing.Point(493, 450);
			this.btnRefreshDoc.Name = "btnRefreshDoc";
			this.btnRefreshDoc.Size = new System.Drawing.Size(30, 26);
			this.btnRefreshDoc.TabIndex = 133;
			this.btnRefreshDoc.UseVisualStyleBackColor = true;
			this.btnRefreshDoc.Click += new System.EventHandler(this.btnUpdateDocsP13_Click);
			// 
			// labelsignStatus
			// 
			this.labelsignStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelsignStatus.AutoSize = true;
			this.labelsignStatus.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.labelsignStatus.ForeColor = System.Drawing.Color.Red;
			this.labelsignStatus.Location = new System.Drawing.Point(133, 456);
			this.labelsignStatus.Name = "labelsignStatus";
			this.labelsignStatus.Size = new System.Drawing.Size(88, 15);
			this.labelsignStatus.TabIndex = 2;
			this.labelsignStatus.Text = "Не подписано";
			// 
			// label3
			// 
			this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(12, 456);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(115, 15);
			this.label3.TabIndex = 1;
			this.label3.Text = "Статус подписания:";
			// 
			// btnSign
			// 
			this.btnSign.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnSign.Location = new System.Drawing.Point(529, 451);
			this.btnSign.Name = "btnSign";
			this.btnSign.Size = new System.Drawing.Size(201, 23);
			this.btnSign.TabIndex = 1;
			this.btnSign.Text = "Подписать";
			this.btnSign.UseVisualStyleBackColor = true;
			this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
			// 
			// pdfViewEdo
			// 
			this.pdfViewEdo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.pdfViewEdo.Location = new System.Drawing.Point(3, 3);
			this.pdfViewEdo.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
			this.pdfViewEdo.Name = "pdfViewEdo";
			this.pdfViewEdo.ShowToolbar = false;
			this.pdfViewEdo.Size = new System.Drawing.Size(738, 410);
			this.pdfViewEdo.TabIndex = 0;
			// 
			// wizardPageAppScan
			// 
			this.wizardPageAppScan.Controls.Add(this.label25);
			this.wizardPageAppScan.Controls.Add(this.label19);
			this.wizardPageAppScan.Controls.Add(this.fileApplicationEdoScan);
			this.wizardPageAppScan.Controls.Add(this.label5);
			this.wizardPageAppScan.Controls.Add(this.btnUpdateDocsP13);
			this.wizardPageAppScan.Controls.Add(this.fileApplicationEdoBlank);
			this.wizardPageAppScan.Name = "wizardPageAppScan";
			this.wizardPageAppScan.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageAppScan, "Заявление на ЭДО СФ");
			this.wizardPageAppScan.TabIndex = 4;
			this.wizardPageAppScan.Text = "Заявление на ЭДО СФ";
			this.wizardPageAppScan.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageAppScan_Commit);
			// 
			// label25
			// 
			this.label25.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label25.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label25.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label25.Location = new System.Drawing.Point(3, 0);
			this.label25.Name = "label25";
			this.label25.Size = new System.Drawing.Size(754, 152);
			this.label25.TabIndex = 128;
			this.label25.Text = resources.GetString("label25.Text");
			// 
			// label19
			// 
			this.label19.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label19.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.label19.Location = new System.Drawing.Point(13, 494);
			this.label19.Name = "label19";
			this.label19.Size = new System.Drawing.Size(730, 28);
			this.label19.TabIndex = 131;
			this.label19.Text = "Для продолжения работы с программой нажмите кнопку \"Далее\".";
			this.label19.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// fileApplicationEdoScan
			// 
			this.fileApplicationEdoScan.AccessibleDescription = "OrderFile";
			this.fileApplicationEdoScan.AccessibleName = "OrderFile";
			this.fileApplicationEdoScan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fileApplicationEdoScan.DeleteButtonVisible = false;
			this.fileApplicationEdoScan.DeleteButtonVisibleInRunTime = true;
			this.fileApplicationEdoScan.DeleteFileEnabled = true;
			this.fileApplicationEdoScan.FileFromDb = null;
			this.fileApplicationEdoScan.Location = new System.Drawing.Point(8, 275);
			this.fileApplicationEdoScan.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.fileApplicationEdoScan.Name = "fileApplicationEdoScan";
			this.fileApplicationEdoScan.NameLabelText = "";
			this.fileApplicationEdoScan.PrintButtonEnabled = true;
			this.fileApplicationEdoScan.PrintButtonVisible = false;
			this.fileApplicationEdoScan.SaveButtonEnabled = true;
			this.fileApplicationEdoScan.SaveButtonVisible = false;
			this.fileApplicationEdoScan.SignButtonEnabled = true;
			this.fileApplicationEdoScan.SignButtonVisible = false;
			this.fileApplicationEdoScan.Size = new System.Drawing.Size(685, 35);
			this.fileApplicationEdoScan.TabIndex = 130;
			this.fileApplicationEdoScan.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileApplicationEdoScan_Attach);
			this.fileApplicationEdoScan.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileApplicationEdoScan_Dettach);
			// 
			// label5
			// 
			this.label5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label5.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label5.ForeColor = System.Drawing.SystemColors.InfoText;
			this.label5.Location = new System.Drawing.Point(8, 233);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(735, 42);
			this.label5.TabIndex = 127;
			this.label5.Text = "2. Вложите отсканированную и подписанную копию документа ";
			// 
			// btnUpdateDocsP13
			// 
			this.btnUpdateDocsP13.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnUpdateDocsP13.AutoSize = true;
			this.btnUpdateDocsP13.Image = ((System.Drawing.Image)(resources.GetObject("btnUpdateDocsP13.Image")));
			this.btnUpdateDocsP13.Location = new System.Drawing.Point(713, 176);
			this.btnUpdateDocsP13.Name = "btnUpdateDocsP13";
			this.btnUpdateDocsP13.Size = new System.Drawing.Size(30, 26);
            this.btnUpdateDocsP13.TabIndex = 132;
			this.btnUpdateDocsP13.UseVisualStyleBackColor = true;
			this.btnUpdateDocsP13.Click += new System.EventHandler(this.btnUpdateDocsP13_Click);
			// 
			// fileApplicationEdoBlank
			// 
			this.fileApplicationEdoBlank.AccessibleDescription = "OrderFile";
			this.fileApplicationEdoBlank.AccessibleName = "OrderFile";
			this.fileApplicationEdoBlank.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.fileApplicationEdoBlank.DeleteButtonVisible = false;
			this.fileApplicationEdoBlank.DeleteButtonVisibleInRunTime = false;
			this.fileApplicationEdoBlank.DeleteFileEnabled = false;
			this.fileApplicationEdoBlank.FileFromDb = null;
			this.fileApplicationEdoBlank.Location = new System.Drawing.Point(8, 177);
			this.fileApplicationEdoBlank.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
			this.fileApplicationEdoBlank.Name = "fileApplicationEdoBlank";
			this.fileApplicationEdoBlank.NameLabelText = "";
			this.fileApplicationEdoBlank.PrintButtonEnabled = true;
			this.fileApplicationEdoBlank.PrintButtonVisible = false;
			this.fileApplicationEdoBlank.SaveButtonEnabled = true;
			this.fileApplicationEdoBlank.SaveButtonVisible = false;
			this.fileApplicationEdoBlank.SignButtonEnabled = true;
			this.fileApplicationEdoBlank.SignButtonVisible = false;
			this.fileApplicationEdoBlank.Size = new System.Drawing.Size(685, 35);
			this.fileApplicationEdoBlank.TabIndex = 129;
			this.fileApplicationEdoBlank.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileApplicationEdoBlank_Open);
			this.fileApplicationEdoBlank.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileApplicationEdoBlank_SaveAs);
			this.fileApplicationEdoBlank.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileApplicationEdoBlank_Print);
			// 
			// wizardPageCheckDocuments
			// 
			this.wizardPageCheckDocuments.AllowBack = false;
			this.wizardPageCheckDocuments.AllowNext = false;
			this.wizardPageCheckDocuments.Controls.Add(this.label56);
			this.wizardPageCheckDocuments.Name = "wizardPageCheckDocuments";
			this.wizardPageCheckDocuments.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageCheckDocuments, "Проверка документов");
			this.wizardPageCheckDocuments.TabIndex = 8;
			this.wizardPageCheckDocuments.Text = "Проверка документов";
			// 
			// label56
			// 
			this.label56.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label56.Font = new System.Drawing.Font("Segoe UI", 15.75F);
			this.label56.Location = new System.Drawing.Point(3, 0);
			this.label56.Name = "label56";
			this.label56.Size = new System.Drawing.Size(754, 522);
			this.label56.TabIndex = 1;
			this.label56.Text = resources.GetString("label56.Text");
			// 
			// wizardPageWaitPaperDocs
			// 
			this.wizardPageWaitPaperDocs.AllowBack = false;
			this.wizardPageWaitPaperDocs.AllowNext = false;
			this.wizardPageWaitPaperDocs.Controls.Add(this.panel21);
			this.wizardPageWaitPaperDocs.Name = "wizardPageWaitPaperDocs";
			this.wizardPageWaitPaperDocs.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageWaitPaperDocs, "Ожидание бумажных документов");
			this.wizardPageWaitPaperDocs.TabIndex = 9;
			this.wizardPageWaitPaperDocs.Text = "Ожидание бумажных документов";
			// 
			// panel21
			// 
			this.panel21.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.panel21.AutoScroll = true;
			this.panel21.Controls.Add(this.label57);
			this.panel21.Font = new System.Drawing.Font("Segoe UI", 15.75F);
			this.panel21.Location = new System.Drawing.Point(3, 3);
			this.panel21.Name = "panel21";
			this.panel21.Size = new System.Drawing.Size(754, 564);
			this.panel21.TabIndex = 3;
			// 
			// label57
			// 
			this.label57.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label57.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.label57.Location = new System.Drawing.Point(3, 0);
			this.label57.Name = "label57";
			this.label57.Size = new System.Drawing.Size(754, 509);
			this.label57.TabIndex = 0;
			this.label57.Text = resources.GetString("label57.Text");
			// 
			// wizardPageWait
			// 
			this.wizardPageWait.AllowBack = false;
			this.wizardPageWait.AllowNext = false;
			this.wizardPageWait.Controls.Add(this.pictureBox3);
			this.wizardPageWait.Controls.Add(this.pictureBox2);
			this.wizardPageWait.Controls.Add(this.label21);
			this.wizardPageWait.Controls.Add(this.label24);
			this.wizardPageWait.Name = "wizardPageWait";
			this.wizardPageWait.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageWait, "Регистрация у Оператора");
			this.wizardPageWait.TabIndex = 7;
			this.wizardPageWait.Text = "Регистрация у Оператора";
			// 
			// pictureBox3
			// 
			this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
			this.pictureBox3.Location = new System.Drawing.Point(5, 80);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(32, 32);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox3.TabIndex = 13;
			this.pictureBox3.TabStop = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox2.Image")));
			this.pictureBox2.Location = new System.Drawing.Point(5, 15);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(32, 32);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 12;
			this.pictureBox2.TabStop = false;
			// 
			// label21
			// 
			this.label21.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label21.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.label21.Location = new System.Drawing.Point(54, 68);
			this.label21.Name = "label21";
			this.label21.Size = new System.Drawing.Size(689, 55);
			this.label21.TabIndex = 10;
			this.label21.Text = "В настоящее время осуществляется регистрация Вашей заявки в информационной систе" +
    "ме Оператора ЭДО СФ АО \"RALVOVIK\"";
			// 
			// label24
			// 
			this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label24.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.label24.Location = new System.Drawing.Point(54, 13);
			this.label24.Name = "label24";
			this.label24.Size = new System.Drawing.Size(689, 55);
			this.label24.TabIndex = 11;
			this.label24.Text = "Заявка на регистрацию у Оператора ЭДО СФ принята";
			// 
			// wizardPageFinish
			// 
			this.wizardPageFinish.Controls.Add(this.label51);
			this.wizardPageFinish.Controls.Add(this.pictureBox11);
			this.wizardPageFinish.Name = "wizardPageFinish";
			this.wizardPageFinish.Size = new System.Drawing.Size(743, 483);
			this.stepWizardEdo.SetStepText(this.wizardPageFinish, "Завершение");
			this.wizardPageFinish.TabIndex = 6;
			this.wizardPageFinish.Text = "Завершение";
			// 
			// label51
			// 
			this.label51.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.label51.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.label51.Location = new System.Drawing.Point(201, 27);
			this.label51.Name = "label51";
			this.label51.Size = new System.Drawing.Size(538, 168);
			this.label51.TabIndex = 6;
			this.label51.Text = "Процесс регистрации у Оператора ЭДО СФ завершен успешно.\r\n\r\nДанную программу можн" +
    "о закрыть.";
			// 
			// pictureBox11
			// 
			this.pictureBox11.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox11.Image")));
			this.pictureBox11.Location = new System.Drawing.Point(3, 3);
			this.pictureBox11.Name = "pictureBox11";
			this.pictureBox11.Size = new System.Drawing.Size(192, 192);
			this.pictureBox11.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox11.TabIndex = 7;
			this.pictureBox11.TabStop = false;
			// 
			// EdoSfForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(941, 623);
			this.Controls.Add(this.stepWizardEdo);
			this.Name = "EdoSfForm";
			this.Text = "EdoSfForm";
			this.Shown += new System.EventHandler(this.EdoSfForm_Shown);
			((System.ComponentModel.ISupportInitialize)(this.stepWizardEdo)).EndInit();
			this.wizardPageMchd.ResumeLayout(false);
			this.wizardPageMchd.PerformLayout();
			this.grpMchdFiles.ResumeLayout(false);
			this.grpMchdFiles.PerformLayout();
			this.grpMchdGuid.ResumeLayout(false);
			this.grpMchdGuid.PerformLayout();
			this.wizardPageBegin.ResumeLayout(false);
			this.wizardPageBegin.PerformLayout();
			this.wizardPageSigner.ResumeLayout(false);
			this.wizardPageSigner.PerformLayout();
			this.panel23.ResumeLayout(false);
			this.panel23.PerformLayout();
			this.panel24.ResumeLayout(false);
			this.wizardPageApplication.ResumeLayout(false);
			this.wizardPageApplication.PerformLayout();
			this.wizardPageAppScan.ResumeLayout(false);
			this.wizardPageAppScan.PerformLayout();
			this.wizardPageCheckDocuments.ResumeLayout(false);
			this.wizardPageWaitPaperDocs.ResumeLayout(false);
			this.panel21.ResumeLayout(false);
			this.wizardPageWait.ResumeLayout(false);
			this.wizardPageWait.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.wizardPageFinish.ResumeLayout(false);
			this.wizardPageFinish.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox11)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private AeroWizard.StepWizardControl stepWizardEdo;
		private AeroWizard.WizardPage wizardPageBegin;
		private AeroWizard.WizardPage wizardPageApplication;
		private AeroWizard.WizardPage wizardPageAppScan;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbPaperDocSign;
		private System.Windows.Forms.RadioButton rbOnlineSign;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label labelsignStatus;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Button btnSign;
		private PdfiumViewer.PdfViewer pdfViewEdo;
		private System.Windows.Forms.Label label25;
		private System.Windows.Forms.Label label19;
		private FilesControl fileApplicationEdoScan;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Button btnUpdateDocsP13;
		private FilesControl fileApplicationEdoBlank;
		private AeroWizard.WizardPage wizardPageFinish;
		private AeroWizard.WizardPage wizardPageWait;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.Label label21;
		private System.Windows.Forms.Label label24;
		private AeroWizard.WizardPage wizardPageCheckDocuments;
		private System.Windows.Forms.Label label56;
		private AeroWizard.WizardPage wizardPageWaitPaperDocs;
		private System.Windows.Forms.Panel panel21;
		private System.Windows.Forms.Label label57;
		private System.Windows.Forms.Label label51;
		private System.Windows.Forms.PictureBox pictureBox11;
		private System.Windows.Forms.OpenFileDialog openDialog;
		private AeroWizard.WizardPage wizardPageSigner;
		private System.Windows.Forms.TextBox txtOrderContagentBossCity;
		private System.Windows.Forms.Label label93;
		private System.Windows.Forms.CheckBox chkCheckBoss;
		private System.Windows.Forms.Panel panel23;
		private System.Windows.Forms.ComboBox cmbOrderContagentBossPowerDocName;
		private FilesControl fileOrderContagentBossPowerDoc;
		private System.Windows.Forms.Label label91;
		private System.Windows.Forms.Label label28;
		private System.Windows.Forms.Label label29;
		private System.Windows.Forms.Label label30;
		private System.Windows.Forms.TextBox txtOrderContagentBossPowerDocName;
		private System.Windows.Forms.Label label31;
		private System.Windows.Forms.TextBox txtOrderContagentBossTitle;
		private System.Windows.Forms.Label label32;
		private System.Windows.Forms.TextBox txtOrderContagentBossName;
		private System.Windows.Forms.Label label33;
		private System.Windows.Forms.Panel panel24;
		private System.Windows.Forms.Label label34;
		private System.Windows.Forms.Button btnRefreshDoc;
		private System.Windows.Forms.Label labelRegards;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.ImageList imageList1;
		private System.DirectoryServices.DirectorySearcher directorySearcher1;
		private FilesControl fileApplicationEdoBlankFirst;
		private AeroWizard.WizardPage wizardPageMchd;
		private System.Windows.Forms.Button btnCheckAndLoadMCHD;
		private System.Windows.Forms.TextBox txtGUIDMchd;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.RadioButton rdbLoadMchdByFile;
		private System.Windows.Forms.RadioButton rdbLoadMchdByGuid;
		private System.Windows.Forms.GroupBox grpMchdFiles;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.TextBox txtMchdSig;
		private System.Windows.Forms.Button btnLoadSigMchd;
		private System.Windows.Forms.TextBox txtFileMchd;
		private System.Windows.Forms.Button btnLoadFileMchd;
		private System.Windows.Forms.GroupBox grpMchdGuid;
		private System.Windows.Forms.Button btnAddMchd;
		private System.Windows.Forms.Label lblSuccess;
		private System.Windows.Forms.Label label11;
	}
}
