using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;
using BrightIdeasSoftware;
using CriptoApiExt;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.OrderCabinet.Forms;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    partial class RoamingForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoamingForm));
            this.openDialog = new System.Windows.Forms.OpenFileDialog();
            this.stepWizardRoaming = new AeroWizard.StepWizardControl();
            this.wizardPageBegin = new AeroWizard.WizardPage();
            this.grpOrgInfo = new System.Windows.Forms.GroupBox();
            this.rdbFL = new System.Windows.Forms.RadioButton();
            this.rdbIP = new System.Windows.Forms.RadioButton();
            this.rdbUL = new System.Windows.Forms.RadioButton();
            this.txtOrgName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.lblKpp = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.txtINN = new System.Windows.Forms.TextBox();
            this.txtKPP = new System.Windows.Forms.TextBox();
            this.lblCorrectData = new System.Windows.Forms.Label();
            this.labelRegards = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txtEmail = new System.Windows.Forms.TextBox();
            this.wizardPageRoutes = new AeroWizard.WizardPage();
            this.label7 = new System.Windows.Forms.Label();
            this.btnCreateRoute = new System.Windows.Forms.Button();
            this.olvFast = new BrightIdeasSoftware.FastObjectListView();
            this.olvColumnAction = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumOperator = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnUserStatus = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvColumnEdoId = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvFile = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.olvN = ((BrightIdeasSoftware.OLVColumn)(new BrightIdeasSoftware.OLVColumn()));
            this.wizardPageChooseOperator = new AeroWizard.WizardPage();
            this.panelInvite = new System.Windows.Forms.Panel();
            this.txtEdoId = new System.Windows.Forms.TextBox();
            this.lblFillEdoId = new System.Windows.Forms.Label();
            this.lnlRecomendations = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label16 = new System.Windows.Forms.Label();
            this.lblRoumingRouteAlreadyExists = new System.Windows.Forms.Label();
            this.lblRoamingMessage = new System.Windows.Forms.Label();
            this.panelKontur = new System.Windows.Forms.Panel();
            this.btnLoadKonturInstruction = new System.Windows.Forms.Button();
            this.linkDiadoc = new System.Windows.Forms.LinkLabel();
            this.label8 = new System.Windows.Forms.Label();
            this.lblKontur = new System.Windows.Forms.Label();
            this.cmbEdoOperator = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.panelKaluga = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.rdbKalugaAstral = new System.Windows.Forms.RadioButton();
            this.rdb1CEdo = new System.Windows.Forms.RadioButton();
            this.wizardPageRoamingDoc = new AeroWizard.WizardPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.fileLetterRoaming = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.btnDownloadRoamingLetter = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.fileDocRoamingWord = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.btnDownloadRoaming = new System.Windows.Forms.Button();
            this.fileDocRoaming = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
            this.label12 = new System.Windows.Forms.Label();
            this.wizardPageWait = new AeroWizard.WizardPage();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.label21 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.directorySearcher1 = new System.DirectoryServices.DirectorySearcher();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveDialog = new System.Windows.Forms.SaveFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.stepWizardRoaming)).BeginInit();
            this.wizardPageBegin.SuspendLayout();
            this.grpOrgInfo.SuspendLayout();
            this.wizardPageRoutes.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.olvFast)).BeginInit();
            this.wizardPageChooseOperator.SuspendLayout();
            this.panelInvite.SuspendLayout();
            this.panelKontur.SuspendLayout();
            this.panelKaluga.SuspendLayout();
            this.wizardPageRoamingDoc.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.wizardPageWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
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
            // stepWizardRoaming
            // 
            this.stepWizardRoaming.BackButtonText = "< &Назад";
            this.stepWizardRoaming.CancelButtonText = "&Отмена";
            this.stepWizardRoaming.FinishButtonText = "&Завершить";
            this.stepWizardRoaming.Location = new System.Drawing.Point(0, 0);
            this.stepWizardRoaming.Name = "stepWizardRoaming";
            this.stepWizardRoaming.NextButtonText = "&Далее >";
            this.stepWizardRoaming.Pages.Add(this.wizardPageBegin);
            this.stepWizardRoaming.Pages.Add(this.wizardPageRoutes);
            this.stepWizardRoaming.Pages.Add(this.wizardPageChooseOperator);
            this.stepWizardRoaming.Pages.Add(this.wizardPageRoamingDoc);
            this.stepWizardRoaming.Pages.Add(this.wizardPageWait);
            this.stepWizardRoaming.ShowProgressInTaskbarIcon = true;
            this.stepWizardRoaming.Size = new System.Drawing.Size(941, 623);
            this.stepWizardRoaming.StepListFont = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.stepWizardRoaming.TabIndex = 0;
            this.stepWizardRoaming.Title = "Подключение к роумингу";
            this.stepWizardRoaming.SelectedPageChanged += new System.EventHandler(this.stepWizardEdo_SelectedPageChanged);
            // 
            // wizardPageBegin
            // 
            this.wizardPageBegin.Controls.Add(this.grpOrgInfo);
            this.wizardPageBegin.Controls.Add(this.lblCorrectData);
            this.wizardPageBegin.Controls.Add(this.labelRegards);
            this.wizardPageBegin.Controls.Add(this.label1);
            this.wizardPageBegin.Controls.Add(this.label4);
            this.wizardPageBegin.Controls.Add(this.txtEmail);
            this.wizardPageBegin.Name = "wizardPageBegin";
            this.wizardPageBegin.Size = new System.Drawing.Size(743, 483);
            this.stepWizardRoaming.SetStepText(this.wizardPageBegin, "Данные организации");
            this.wizardPageBegin.TabIndex = 2;
            this.wizardPageBegin.Text = "Данные организации";
            this.wizardPageBegin.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageBegin_Commit);
            // 
            // grpOrgInfo
            // 
            this.grpOrgInfo.Controls.Add(this.rdbFL);
            this.grpOrgInfo.Controls.Add(this.rdbIP);
            this.grpOrgInfo.Controls.Add(this.rdbUL);
            this.grpOrgInfo.Controls.Add(this.txtOrgName);
            this.grpOrgInfo.Controls.Add(this.label2);
            this.grpOrgInfo.Controls.Add(this.lblKpp);
            this.grpOrgInfo.Controls.Add(this.label5);
            this.grpOrgInfo.Controls.Add(this.txtINN);
            this.grpOrgInfo.Controls.Add(this.txtKPP);
            this.grpOrgInfo.Location = new System.Drawing.Point(158, 110);
            this.grpOrgInfo.Name = "grpOrgInfo";
            this.grpOrgInfo.Size = new System.Drawing.Size(427, 211);
            this.grpOrgInfo.TabIndex = 13;
            this.grpOrgInfo.TabStop = false;
            this.grpOrgInfo.Text = "Данные по организации";
            // 
            // rdbFL
            // 
            this.rdbFL.AutoSize = true;
            this.rdbFL.Location = new System.Drawing.Point(130, 177);
            this.rdbFL.Name = "rdbFL";
            this.rdbFL.Size = new System.Drawing.Size(122, 19);
            this.rdbFL.TabIndex = 14;
            this.rdbFL.Text = "Физическое лицо";
            this.rdbFL.UseVisualStyleBackColor = true;
            this.rdbFL.CheckedChanged += new System.EventHandler(this.rdbIP_CheckedChanged);
            // 
            // rdbIP
            // 
            this.rdbIP.AutoSize = true;
            this.rdbIP.Location = new System.Drawing.Point(130, 152);
            this.rdbIP.Name = "rdbIP";
            this.rdbIP.Size = new System.Drawing.Size(224, 19);
            this.rdbIP.TabIndex = 13;
            this.rdbIP.Text = "Индивидуальный предприниматель";
            this.rdbIP.UseVisualStyleBackColor = true;
            this.rdbIP.CheckedChanged += new System.EventHandler(this.rdbIP_CheckedChanged);
            // 
            // rdbUL
            // 
            this.rdbUL.AutoSize = true;
            this.rdbUL.Checked = true;
            this.rdbUL.Location = new System.Drawing.Point(130, 127);
            this.rdbUL.Name = "rdbUL";
            this.rdbUL.Size = new System.Drawing.Size(133, 19);
            this.rdbUL.TabIndex = 12;
            this.rdbUL.TabStop = true;
            this.rdbUL.Text = "Юридическое лицо";
            this.rdbUL.UseVisualStyleBackColor = true;
            this.rdbUL.CheckedChanged += new System.EventHandler(this.rdbIP_CheckedChanged);
            // 
            // txtOrgName
            // 
            this.txtOrgName.Location = new System.Drawing.Point(192, 32);
            this.txtOrgName.Name = "txtOrgName";
            this.txtOrgName.Size = new System.Drawing.Size(203, 23);
            this.txtOrgName.TabIndex = 11;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(32, 35);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(152, 15);
            this.label5.TabIndex = 10;
            this.label5.Text = "Наименование компании:";
            // 
            // lblKpp
            // 
            this.lblKpp.AutoSize = true;
            this.lblKpp.Location = new System.Drawing.Point(149, 93);
            this.lblKpp.Name = "lblKpp";
            this.lblKpp.Size = new System.Drawing.Size(35, 15);
            this.lblKpp.TabIndex = 5;
            this.lblKpp.Text = "КПП:";
            this.lblKpp.Click += new System.EventHandler(this.label3_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(147, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 15);
            this.label2.TabIndex = 4;
            this.label2.Text = "ИНН:";
            // 
            // txtINN
            // 
            this.txtINN.Location = new System.Drawing.Point(192, 61);
            this.txtINN.Name = "txtINN";
            this.txtINN.Size = new System.Drawing.Size(203, 23);
            this.txtINN.TabIndex = 7;
            // 
            // txtKPP
            // 
            this.txtKPP.Location = new System.Drawing.Point(192, 90);
            this.txtKPP.Name = "txtKPP";
            this.txtKPP.Size = new System.Drawing.Size(203, 23);
            this.txtKPP.TabIndex = 8;
            // 
            // lblCorrectData
            // 
            this.lblCorrectData.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lblCorrectData.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblCorrectData.Location = new System.Drawing.Point(31, 366);
            this.lblCorrectData.Name = "lblCorrectData";
            this.lblCorrectData.Size = new System.Drawing.Size(677, 104);
            this.lblCorrectData.TabIndex = 12;
            this.lblCorrectData.Text = resources.GetString("lblCorrectData.Text");
            this.lblCorrectData.Visible = false;
            // 
            // labelRegards
            // 
            this.labelRegards.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelRegards.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelRegards.Location = new System.Drawing.Point(36, 12);
            this.labelRegards.Name = "labelRegards";
            this.labelRegards.Size = new System.Drawing.Size(672, 35);
            this.labelRegards.TabIndex = 3;
            this.labelRegards.Text = "Уважаемый Пользователь!";
            this.labelRegards.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label1.Location = new System.Drawing.Point(31, 57);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(677, 68);
            this.label1.TabIndex = 1;
            this.label1.Text = "Для подключения к роумингу для получения документов от ОАО \"QUADEDOR\" при помощи ЭДО " +
    "СФ необходимо подать заявку";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(58, 337);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(266, 15);
            this.label4.TabIndex = 6;
            this.label4.Text = "Контактный E-Mail для отправки уведомлений:";
            // 
            // txtEmail
            // 
            this.txtEmail.Location = new System.Drawing.Point(330, 334);
            this.txtEmail.Name = "txtEmail";
            this.txtEmail.Size = new System.Drawing.Size(203, 23);
            this.txtEmail.TabIndex = 9;
            // 
            // wizardPageRoutes
            // 
            this.wizardPageRoutes.AllowNext = false;
            this.wizardPageRoutes.Controls.Add(this.label7);
            this.wizardPageRoutes.Controls.Add(this.btnCreateRoute);
            this.wizardPageRoutes.Controls.Add(this.olvFast);
            this.wizardPageRoutes.Name = "wizardPageRoutes";
            this.wizardPageRoutes.Size = new System.Drawing.Size(743, 483);
            this.stepWizardRoaming.SetStepText(this.wizardPageRoutes, "Маршруты");
            this.wizardPageRoutes.TabIndex = 8;
            this.wizardPageRoutes.Text = "Маршруты";
            // 
            // label7
            // 
            this.label7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label7.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label7.Location = new System.Drawing.Point(4, 3);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(677, 51);
            this.label7.TabIndex = 36;
            this.label7.Text = "У Вас уже есть заявки на подключение роуминга, список которых приведен ниже.";
            // 
            // btnCreateRoute
            // 
            this.btnCreateRoute.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnCreateRoute.Font = new System.Drawing.Font("Segoe UI", 13F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.btnCreateRoute.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.plus_octagon;
            this.btnCreateRoute.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCreateRoute.Location = new System.Drawing.Point(9, 367);
            this.btnCreateRoute.Name = "btnCreateRoute";
            this.btnCreateRoute.Size = new System.Drawing.Size(366, 43);
            this.btnCreateRoute.TabIndex = 35;
            this.btnCreateRoute.Text = "Создать новую заявку на подключение роуминга";
            this.btnCreateRoute.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnCreateRoute.UseVisualStyleBackColor = true;
            this.btnCreateRoute.Click += new System.EventHandler(this.btnCreateRoute_Click);
            // 
            // olvFast
            // 
            this.olvFast.AllColumns.Add(this.olvColumnAction);
            this.olvFast.AllColumns.Add(this.olvColumOperator);
            this.olvFast.AllColumns.Add(this.olvColumnUserStatus);
            this.olvFast.AllColumns.Add(this.olvColumnEdoId);
            this.olvFast.AllColumns.Add(this.olvFile);
            this.olvFast.AllColumns.Add(this.olvN);
            this.olvFast.AllowColumnReorder = true;
            this.olvFast.AllowDrop = true;
            this.olvFast.AlternateRowBackColor = System.Drawing.SystemColors.Window;
            this.olvFast.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.olvFast.BackgroundImageTiled = true;
            this.olvFast.CellEditEnterChangesRows = true;
            this.olvFast.CellEditTabChangesRows = true;
            this.olvFast.CellEditUseWholeCell = false;
            this.olvFast.CheckedAspectName = "";
            this.olvFast.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.olvColumnAction,
            this.olvColumOperator,
            this.olvColumnUserStatus,
            this.olvColumnEdoId,
            this.olvFile,
            this.olvN});
            this.olvFast.Cursor = System.Windows.Forms.Cursors.Default;
            this.olvFast.EmptyListMsg = "This fast list is empty";
            this.olvFast.FullRowSelect = true;
            this.olvFast.GridLines = true;
            this.olvFast.HideSelection = false;
            this.olvFast.Location = new System.Drawing.Point(9, 63);
            this.olvFast.MultiSelect = false;
            this.olvFast.Name = "olvFast";
            this.olvFast.PersistentCheckBoxes = false;
            this.olvFast.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.olvFast.SelectColumnsOnRightClickBehaviour = BrightIdeasSoftware.ObjectListView.ColumnSelectBehaviour.Submenu;
            this.olvFast.SelectedColumnTint = System.Drawing.Color.FromArgb(((int)(((byte)(35)))), ((int)(((byte)(0)))), ((int)(((byte)(255)))), ((int)(((byte)(0)))));
            this.olvFast.ShowCommandMenuOnRightClick = true;
            this.olvFast.ShowGroups = false;
            this.olvFast.ShowImagesOnSubItems = true;
            this.olvFast.ShowItemToolTips = true;
            this.olvFast.Size = new System.Drawing.Size(725, 295);
            this.olvFast.SpaceBetweenGroups = 20;
            this.olvFast.TabIndex = 34;
            this.olvFast.TintSortColumn = true;
            this.olvFast.UseAlternatingBackColors = true;
            this.olvFast.UseCompatibleStateImageBehavior = false;
            this.olvFast.UseFilterIndicator = true;
            this.olvFast.UseFiltering = true;
            this.olvFast.UseHyperlinks = true;
            this.olvFast.View = System.Windows.Forms.View.Details;
            this.olvFast.VirtualMode = true;
            this.olvFast.CellClick += new System.EventHandler<BrightIdeasSoftware.CellClickEventArgs>(this.olvFast_CellClick);
            // 
            // olvColumnAction
            // 
            this.olvColumnAction.AspectName = "Action";
            this.olvColumnAction.Hyperlink = true;
            this.olvColumnAction.IsEditable = false;
            this.olvColumnAction.Text = "Действие";
            this.olvColumnAction.Width = 10;
            // 
            // olvColumOperator
            // 
            this.olvColumOperator.AspectName = "Operator";
            this.olvColumOperator.IsEditable = false;
            this.olvColumOperator.Text = "Оператор ЭДО";
            this.olvColumOperator.Width = 150;
            // 
            // olvColumnUserStatus
            // 
            this.olvColumnUserStatus.AspectName = "UserStatus";
            this.olvColumnUserStatus.IsEditable = false;
            this.olvColumnUserStatus.Text = "Статус";
            this.olvColumnUserStatus.Width = 200;
            // 
            // olvColumnEdoId
            // 
            this.olvColumnEdoId.Text = "ИД ЭДО";
            this.olvColumnEdoId.Width = 260;
            // 
            // olvFile
            // 
            this.olvFile.Hyperlink = true;
            this.olvFile.Text = "Файл";
            this.olvFile.Width = 100;
            // 
            // olvN
            // 
            this.olvN.Text = "";
            this.olvN.Width = 20;
            // 
            // wizardPageChooseOperator
            // 
            this.wizardPageChooseOperator.AllowNext = false;
            this.wizardPageChooseOperator.Controls.Add(this.panelInvite);
            this.wizardPageChooseOperator.Controls.Add(this.panelKontur);
            this.wizardPageChooseOperator.Controls.Add(this.cmbEdoOperator);
            this.wizardPageChooseOperator.Controls.Add(this.label6);
            this.wizardPageChooseOperator.Controls.Add(this.panelKaluga);
            this.wizardPageChooseOperator.Name = "wizardPageChooseOperator";
            this.wizardPageChooseOperator.Size = new System.Drawing.Size(743, 483);
            this.stepWizardRoaming.SetStepText(this.wizardPageChooseOperator, "Выбор Оператора");
            this.wizardPageChooseOperator.TabIndex = 9;
            this.wizardPageChooseOperator.Text = "Выбор Оператора";
            this.wizardPageChooseOperator.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageChooseOperator_Commit);
            this.wizardPageChooseOperator.Rollback += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageChooseOperator_Rollback);
            // 
            // panelInvite
            // 
            this.panelInvite.Controls.Add(this.txtEdoId);
            this.panelInvite.Controls.Add(this.lblFillEdoId);
            this.panelInvite.Controls.Add(this.lnlRecomendations);
            this.panelInvite.Controls.Add(this.progressBar);
            this.panelInvite.Controls.Add(this.label16);
            this.panelInvite.Controls.Add(this.lblRoumingRouteAlreadyExists);
            this.panelInvite.Controls.Add(this.lblRoamingMessage);
            this.panelInvite.Location = new System.Drawing.Point(54, 123);
            this.panelInvite.Name = "panelInvite";
            this.panelInvite.Size = new System.Drawing.Size(673, 333);
            this.panelInvite.TabIndex = 13;
            // 
            // txtEdoId
            // 
            this.txtEdoId.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.txtEdoId.Location = new System.Drawing.Point(25, 215);
            this.txtEdoId.Name = "txtEdoId";
            this.txtEdoId.Size = new System.Drawing.Size(591, 34);
            this.txtEdoId.TabIndex = 7;
            this.txtEdoId.WordWrap = false;
            // 
            // lblFillEdoId
            // 
            this.lblFillEdoId.AutoSize = true;
            this.lblFillEdoId.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblFillEdoId.Location = new System.Drawing.Point(20, 182);
            this.lblFillEdoId.Name = "lblFillEdoId";
            this.lblFillEdoId.Size = new System.Drawing.Size(416, 28);
            this.lblFillEdoId.TabIndex = 6;
            this.lblFillEdoId.Text = "Заполните Ваш ИД ЭДО (начинается с 2BE...)";
            this.lblFillEdoId.Visible = false;
            // 
            // lnlRecomendations
            // 
            this.lnlRecomendations.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lnlRecomendations.Location = new System.Drawing.Point(20, 272);
            this.lnlRecomendations.Name = "lnlRecomendations";
            this.lnlRecomendations.Size = new System.Drawing.Size(643, 30);
            this.lnlRecomendations.TabIndex = 5;
            this.lnlRecomendations.Text = "Для отправки приглашения к ЭДО нажмите кнопку \"Далее\"";
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(283, 132);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 23);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar.TabIndex = 4;
            this.progressBar.Visible = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.label16.Location = new System.Drawing.Point(89, 92);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(494, 20);
            this.label16.TabIndex = 3;
            this.label16.Text = "Результат проверки наличия настроенного роумингового маршрута:";
            // 
            // lblRoumingRouteAlreadyExists
            // 
            this.lblRoumingRouteAlreadyExists.AutoSize = true;
            this.lblRoumingRouteAlreadyExists.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.World);
            this.lblRoumingRouteAlreadyExists.ForeColor = System.Drawing.Color.DodgerBlue;
            this.lblRoumingRouteAlreadyExists.Location = new System.Drawing.Point(238, 126);
            this.lblRoumingRouteAlreadyExists.Name = "lblRoumingRouteAlreadyExists";
            this.lblRoumingRouteAlreadyExists.Size = new System.Drawing.Size(212, 25);
            this.lblRoumingRouteAlreadyExists.TabIndex = 2;
            this.lblRoumingRouteAlreadyExists.Text = "Роуминг уже настроен";
            this.lblRoumingRouteAlreadyExists.Visible = false;
            // 
            // lblRoamingMessage
            // 
            this.lblRoamingMessage.Font = new System.Drawing.Font("Segoe UI", 20F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.lblRoamingMessage.Location = new System.Drawing.Point(15, 13);
            this.lblRoamingMessage.Name = "lblRoamingMessage";
            this.lblRoamingMessage.Size = new System.Drawing.Size(643, 66);
            this.lblRoamingMessage.TabIndex = 0;
            this.lblRoamingMessage.Text = "Для получения счетов-фактур через Оператора ЭДО Тензор (СБИС) должен быть настроен" +
    " роуминговый маршрут";
            // 
            // panelKontur
            // 
            this.panelKontur.Controls.Add(this.btnLoadKonturInstruction);
            this.panelKontur.Controls.Add(this.linkDiadoc);
            this.panelKontur.Controls.Add(this.label8);
            this.panelKontur.Controls.Add(this.lblKontur);
            this.panelKontur.Location = new System.Drawing.Point(55, 123);
            this.panelKontur.Name = "panelKontur";
            this.panelKontur.Size = new System.Drawing.Size(673, 249);
            this.panelKontur.TabIndex = 11;
            this.panelKontur.Visible = false;
            // 
            // btnLoadKonturInstruction
            // 
            this.btnLoadKonturInstruction.Font = new System.Drawing.Font("Segoe UI", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.btnLoadKonturInstruction.Location = new System.Drawing.Point(144, 203);
            this.btnLoadKonturInstruction.Name = "btnLoadKonturInstruction";
            this.btnLoadKonturInstruction.Size = new System.Drawing.Size(385, 40);
            this.btnLoadKonturInstruction.TabIndex = 12;
            this.btnLoadKonturInstruction.Text = "Скачать краткую инструкцию по отправке заявки";
            this.btnLoadKonturInstruction.UseVisualStyleBackColor = true;
            this.btnLoadKonturInstruction.Click += new System.EventHandler(this.btnLoadKonturInstruction_Click);
            // 
            // linkDiadoc
            // 
            this.linkDiadoc.AutoSize = true;
            this.linkDiadoc.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.linkDiadoc.Location = new System.Drawing.Point(-1, 161);
            this.linkDiadoc.Name = "linkDiadoc";
            this.linkDiadoc.Size = new System.Drawing.Size(221, 21);
            this.linkDiadoc.TabIndex = 12;
            this.linkDiadoc.TabStop = true;
            this.linkDiadoc.Text = "http://www.diadoc.ru/roaming";
            this.linkDiadoc.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDiadoc_LinkClicked);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.label8.Location = new System.Drawing.Point(-2, 136);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(246, 21);
            this.label8.TabIndex = 11;
            this.label8.Text = "Отправить заявку можно с сайта";
            // 
            // lblKontur
            // 
            this.lblKontur.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lblKontur.Location = new System.Drawing.Point(-1, 10);
            this.lblKontur.Name = "lblKontur";
            this.lblKontur.Size = new System.Drawing.Size(673, 116);
            this.lblKontur.TabIndex = 10;
            this.lblKontur.Text = resources.GetString("lblKontur.Text");
            // 
            // cmbEdoOperator
            // 
            this.cmbEdoOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbEdoOperator.FormattingEnabled = true;
            this.cmbEdoOperator.Location = new System.Drawing.Point(45, 85);
            this.cmbEdoOperator.Name = "cmbEdoOperator";
            this.cmbEdoOperator.Size = new System.Drawing.Size(392, 23);
            this.cmbEdoOperator.TabIndex = 3;
            this.cmbEdoOperator.SelectedIndexChanged += new System.EventHandler(this.cmbEdoOperator_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label6.Font = new System.Drawing.Font("Segoe UI", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label6.Location = new System.Drawing.Point(40, 14);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(677, 68);
            this.label6.TabIndex = 2;
            this.label6.Text = "Выберите Оператора ЭДО из списка, к которому Вы подключены и через которого хотели" +
    " бы получать документы от ОАО \"QUADEDOR\":";
            // 
            // panelKaluga
            // 
            this.panelKaluga.Controls.Add(this.label9);
            this.panelKaluga.Controls.Add(this.label10);
            this.panelKaluga.Controls.Add(this.rdbKalugaAstral);
            this.panelKaluga.Controls.Add(this.rdb1CEdo);
            this.panelKaluga.Location = new System.Drawing.Point(54, 123);
            this.panelKaluga.Name = "panelKaluga";
            this.panelKaluga.Size = new System.Drawing.Size(673, 153);
            this.panelKaluga.TabIndex = 10;
            this.panelKaluga.Visible = false;
            // 
            // label9
            // 
            this.label9.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label9.Font = new System.Drawing.Font("Segoe UI", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label9.Location = new System.Drawing.Point(15, 38);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(644, 27);
            this.label9.TabIndex = 37;
            this.label9.Text = "Внимание! При неверном выборе продукта Вы не сможете получать счета-фактуры!";
            // 
            // label10
            // 
            this.label10.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label10.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label10.Location = new System.Drawing.Point(15, 8);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(637, 26);
            this.label10.TabIndex = 36;
            this.label10.Text = "Выберите продукт Оператора ЗАО \"Калуга-Астрал\", с которым Вы работаете";
            // 
            // rdbKalugaAstral
            // 
            this.rdbKalugaAstral.AutoSize = true;
            this.rdbKalugaAstral.Checked = true;
            this.rdbKalugaAstral.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.rdbKalugaAstral.Location = new System.Drawing.Point(19, 70);
            this.rdbKalugaAstral.Name = "rdbKalugaAstral";
            this.rdbKalugaAstral.Size = new System.Drawing.Size(138, 29);
            this.rdbKalugaAstral.TabIndex = 34;
            this.rdbKalugaAstral.TabStop = true;
            this.rdbKalugaAstral.Text = "Астрал Отчет";
            this.rdbKalugaAstral.UseVisualStyleBackColor = true;
            this.rdbKalugaAstral.CheckedChanged += new System.EventHandler(this.rdbKalugaAstral_CheckedChanged);
            // 
            // rdb1CEdo
            // 
            this.rdb1CEdo.AutoSize = true;
            this.rdb1CEdo.Font = new System.Drawing.Font("Segoe UI", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.World);
            this.rdb1CEdo.Location = new System.Drawing.Point(19, 112);
            this.rdb1CEdo.Name = "rdb1CEdo";
            this.rdb1CEdo.Size = new System.Drawing.Size(95, 29);
            this.rdb1CEdo.TabIndex = 35;
            this.rdb1CEdo.Text = "1С-ЭДО";
            this.rdb1CEdo.UseVisualStyleBackColor = true;
            this.rdb1CEdo.CheckedChanged += new System.EventHandler(this.rdbKalugaAstral_CheckedChanged);
            // 
            // wizardPageRoamingDoc
            // 
            this.wizardPageRoamingDoc.AllowBack = false;
            this.wizardPageRoamingDoc.Controls.Add(this.groupBox1);
            this.wizardPageRoamingDoc.Name = "wizardPageRoamingDoc";
            this.wizardPageRoamingDoc.Size = new System.Drawing.Size(743, 483);
            this.stepWizardRoaming.SetStepText(this.wizardPageRoamingDoc, "Загрузка документа");
            this.wizardPageRoamingDoc.TabIndex = 10;
            this.wizardPageRoamingDoc.Text = "Загрузка документа";
            this.wizardPageRoamingDoc.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageRoamingDoc_Commit);
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.fileLetterRoaming);
            this.groupBox1.Controls.Add(this.btnDownloadRoamingLetter);
            this.groupBox1.Controls.Add(this.label14);
            this.groupBox1.Controls.Add(this.label13);
            this.groupBox1.Controls.Add(this.fileDocRoamingWord);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label11);
            this.groupBox1.Controls.Add(this.btnDownloadRoaming);
            this.groupBox1.Controls.Add(this.fileDocRoaming);
            this.groupBox1.Controls.Add(this.label12);
            this.groupBox1.Location = new System.Drawing.Point(19, 15);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(712, 450);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Калуга-Астрал";
            // 
            // fileLetterRoaming
            // 
            this.fileLetterRoaming.AccessibleDescription = "OrderFile";
            this.fileLetterRoaming.AccessibleName = "OrderFile";
            this.fileLetterRoaming.DeleteButtonVisible = false;
            this.fileLetterRoaming.DeleteButtonVisibleInRunTime = true;
            this.fileLetterRoaming.DeleteFileEnabled = true;
            this.fileLetterRoaming.FileFromDb = null;
            this.fileLetterRoaming.Location = new System.Drawing.Point(13, 394);
            this.fileLetterRoaming.Name = "fileLetterRoaming";
            this.fileLetterRoaming.NameLabelText = "";
            this.fileLetterRoaming.PrintButtonEnabled = true;
            this.fileLetterRoaming.PrintButtonVisible = false;
            this.fileLetterRoaming.SaveButtonEnabled = true;
            this.fileLetterRoaming.SaveButtonVisible = false;
            this.fileLetterRoaming.SignButtonEnabled = true;
            this.fileLetterRoaming.SignButtonVisible = false;
            this.fileLetterRoaming.Size = new System.Drawing.Size(692, 40);
            this.fileLetterRoaming.TabIndex = 43;
            this.fileLetterRoaming.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileLetterRoaming_Attach);
            this.fileLetterRoaming.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileLetterRoaming_Dettach);
            this.fileLetterRoaming.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileLetterRoaming_Open);
            // 
            // btnDownloadRoamingLetter
            // 
            this.btnDownloadRoamingLetter.Location = new System.Drawing.Point(21, 320);
            this.btnDownloadRoamingLetter.Name = "btnDownloadRoamingLetter";
            this.btnDownloadRoamingLetter.Size = new System.Drawing.Size(359, 33);
            this.btnDownloadRoamingLetter.TabIndex = 42;
            this.btnDownloadRoamingLetter.Text = "Скачать шаблон письма о выборе оператора ";
            this.btnDownloadRoamingLetter.UseVisualStyleBackColor = true;
            this.btnDownloadRoamingLetter.Click += new System.EventHandler(this.btnDownloadRoamingLetter_Click);
            // 
            // label14
            // 
            this.label14.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label14.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label14.Location = new System.Drawing.Point(9, 360);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(676, 29);
            this.label14.TabIndex = 44;
            this.label14.Text = "Вложите заполненный и подписанный скан письма (в цвете) о выборе оператора";
            // 
            // label13
            // 
            this.label13.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label13.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label13.Location = new System.Drawing.Point(9, 268);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(676, 49);
            this.label13.TabIndex = 41;
            this.label13.Text = "Скачайте, заполните шаблон письма о выборе оператора, подпишите его у уполномоченн" +
    "ого лица Вашей организации и поставьте печать Вашей организации";
            // 
            // fileDocRoamingWord
            // 
            this.fileDocRoamingWord.AccessibleDescription = "OrderFile";
            this.fileDocRoamingWord.AccessibleName = "OrderFile";
            this.fileDocRoamingWord.DeleteButtonVisible = false;
            this.fileDocRoamingWord.DeleteButtonVisibleInRunTime = true;
            this.fileDocRoamingWord.DeleteFileEnabled = true;
            this.fileDocRoamingWord.FileFromDb = null;
            this.fileDocRoamingWord.Location = new System.Drawing.Point(5, 149);
            this.fileDocRoamingWord.Name = "fileDocRoamingWord";
            this.fileDocRoamingWord.NameLabelText = "";
            this.fileDocRoamingWord.PrintButtonEnabled = true;
            this.fileDocRoamingWord.PrintButtonVisible = false;
            this.fileDocRoamingWord.SaveButtonEnabled = true;
            this.fileDocRoamingWord.SaveButtonVisible = false;
            this.fileDocRoamingWord.SignButtonEnabled = true;
            this.fileDocRoamingWord.SignButtonVisible = false;
            this.fileDocRoamingWord.Size = new System.Drawing.Size(700, 46);
            this.fileDocRoamingWord.TabIndex = 40;
            this.fileDocRoamingWord.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoamingWord_Attach);
            this.fileDocRoamingWord.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoamingWord_Dettach);
            this.fileDocRoamingWord.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Open);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label3.Location = new System.Drawing.Point(9, 116);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(676, 28);
            this.label3.TabIndex = 39;
            this.label3.Text = "Вложите заполненный документ в формате Word (.doc или .docx) на организацию роуми" +
    "нга";
            // 
            // label11
            // 
            this.label11.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label11.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label11.Location = new System.Drawing.Point(9, 19);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(676, 49);
            this.label11.TabIndex = 37;
            this.label11.Text = "Скачайте, заполните шаблон документа на организацию роуминга, подпишите его у упо" +
    "лномоченного лица Вашей организации и поставьте печать Вашей организации";
            // 
            // btnDownloadRoaming
            // 
            this.btnDownloadRoaming.Location = new System.Drawing.Point(21, 73);
            this.btnDownloadRoaming.Name = "btnDownloadRoaming";
            this.btnDownloadRoaming.Size = new System.Drawing.Size(359, 33);
            this.btnDownloadRoaming.TabIndex = 38;
            this.btnDownloadRoaming.Text = "Скачать шаблон документа на организацию роуминга";
            this.btnDownloadRoaming.UseVisualStyleBackColor = true;
            this.btnDownloadRoaming.Click += new System.EventHandler(this.btnDownloadRoaming_Click);
            // 
            // fileDocRoaming
            // 
            this.fileDocRoaming.AccessibleDescription = "OrderFile";
            this.fileDocRoaming.AccessibleName = "OrderFile";
            this.fileDocRoaming.DeleteButtonVisible = false;
            this.fileDocRoaming.DeleteButtonVisibleInRunTime = true;
            this.fileDocRoaming.DeleteFileEnabled = true;
            this.fileDocRoaming.FileFromDb = null;
            this.fileDocRoaming.Location = new System.Drawing.Point(5, 229);
            this.fileDocRoaming.Name = "fileDocRoaming";
            this.fileDocRoaming.NameLabelText = "";
            this.fileDocRoaming.PrintButtonEnabled = true;
            this.fileDocRoaming.PrintButtonVisible = false;
            this.fileDocRoaming.SaveButtonEnabled = true;
            this.fileDocRoaming.SaveButtonVisible = false;
            this.fileDocRoaming.SignButtonEnabled = true;
            this.fileDocRoaming.SignButtonVisible = false;
            this.fileDocRoaming.Size = new System.Drawing.Size(700, 40);
            this.fileDocRoaming.TabIndex = 35;
            this.fileDocRoaming.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Attach);
            this.fileDocRoaming.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Dettach);
            this.fileDocRoaming.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Open);
            this.fileDocRoaming.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Print);
            // 
            // label12
            // 
            this.label12.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label12.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label12.Location = new System.Drawing.Point(9, 198);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(676, 28);
            this.label12.TabIndex = 36;
            this.label12.Text = "Вложите заполненный и подписанный скан документа (в цвете) на организацию роуминга" +
    "";
            // 
            // wizardPageWait
            // 
            this.wizardPageWait.AllowCancel = false;
            this.wizardPageWait.Controls.Add(this.pictureBox3);
            this.wizardPageWait.Controls.Add(this.pictureBox2);
            this.wizardPageWait.Controls.Add(this.label21);
            this.wizardPageWait.Controls.Add(this.label24);
            this.wizardPageWait.Name = "wizardPageWait";
            this.wizardPageWait.Size = new System.Drawing.Size(743, 483);
            this.stepWizardRoaming.SetStepText(this.wizardPageWait, "Подключение к роумингу");
            this.wizardPageWait.TabIndex = 7;
            this.wizardPageWait.Text = "Подключение к роумингу";
            this.wizardPageWait.Commit += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageWait_Commit);
            this.wizardPageWait.Rollback += new System.EventHandler<AeroWizard.WizardPageConfirmEventArgs>(this.wizardPageWait_Rollback);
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
            this.label21.Size = new System.Drawing.Size(672, 55);
            this.label21.TabIndex = 10;
            this.label21.Text = "В настоящее время осуществляется подключение к роумингу для получения документов" +
    " от ОАО \"QUADEDOR\"";
            // 
            // label24
            // 
            this.label24.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label24.Font = new System.Drawing.Font("Segoe UI", 14.25F);
            this.label24.Location = new System.Drawing.Point(54, 13);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(672, 55);
            this.label24.TabIndex = 11;
            this.label24.Text = "Заявка на подключение к роумингу принята";
            // 
            // RoamingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(941, 623);
            this.Controls.Add(this.stepWizardRoaming);
            this.Name = "RoamingForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Shown += new System.EventHandler(this.EdoSfForm_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.stepWizardRoaming)).EndInit();
            this.wizardPageBegin.ResumeLayout(false);
            this.wizardPageBegin.PerformLayout();
            this.grpOrgInfo.ResumeLayout(false);
            this.grpOrgInfo.PerformLayout();
            this.wizardPageRoutes.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.olvFast)).EndInit();
            this.wizardPageChooseOperator.ResumeLayout(false);
            this.panelInvite.ResumeLayout(false);
            this.panelInvite.PerformLayout();
            this.panelKontur.ResumeLayout(false);
            this.panelKontur.PerformLayout();
            this.panelKaluga.ResumeLayout(false);
            this.panelKaluga.PerformLayout();
            this.wizardPageRoamingDoc.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            this.wizardPageWait.ResumeLayout(false);
            this.wizardPageWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.OpenFileDialog openDialog = null;
        private AeroWizard.StepWizardControl stepWizardRoaming;
        private AeroWizard.WizardPage wizardPageBegin;
        private System.Windows.Forms.Label label1;
        private AeroWizard.WizardPage wizardPageWait;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label labelRegards;
        private System.Windows.Forms.ImageList imageList1;
        private System.DirectoryServices.DirectorySearcher directorySearcher1;
        private System.Windows.Forms.Label lblCorrectData;
        private System.Windows.Forms.TextBox txtOrgName;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtEmail;
        private System.Windows.Forms.TextBox txtKPP;
        private System.Windows.Forms.TextBox txtINN;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblKpp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.GroupBox grpOrgInfo;
        private AeroWizard.WizardPage wizardPageRoutes;
        private System.Windows.Forms.Button btnCreateRoute;
        private BrightIdeasSoftware.FastObjectListView olvFast;
        private BrightIdeasSoftware.OLVColumn olvColumnAction;
        private BrightIdeasSoftware.OLVColumn olvColumOperator;
        private BrightIdeasSoftware.OLVColumn olvColumnUserStatus;
        private AeroWizard.WizardPage wizardPageChooseOperator;
        private System.Windows.Forms.ComboBox cmbEdoOperator;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private BrightIdeasSoftware.OLVColumn olvColumnEdoId;
        private System.Windows.Forms.RadioButton rdbFL;
        private System.Windows.Forms.RadioButton rdbIP;
        private System.Windows.Forms.RadioButton rdbUL;
        private System.Windows.Forms.SaveFileDialog saveDialog = null;
        private AeroWizard.WizardPage wizardPageRoamingDoc;
        private System.Windows.Forms.GroupBox groupBox1;
        private FilesControl fileDocRoaming;
        private BrightIdeasSoftware.OLVColumn olvFile;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Button btnDownloadRoaming;
        private System.Windows.Forms.Label label12;
        private BrightIdeasSoftware.OLVColumn olvN;
        private System.Windows.Forms.Panel panelKaluga;
        private System.Windows.Forms.Panel panelKontur;
        private System.Windows.Forms.Label lblKontur;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.RadioButton rdbKalugaAstral;
        private System.Windows.Forms.RadioButton rdb1CEdo;
        private FilesControl fileDocRoamingWord;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.LinkLabel linkDiadoc;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnLoadKonturInstruction;
        private FilesControl fileLetterRoaming;
        private System.Windows.Forms.Button btnDownloadRoamingLetter;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Panel panelInvite;
        private System.Windows.Forms.Label lblRoamingMessage;
        private System.Windows.Forms.Label lblRoumingRouteAlreadyExists;
        private System.Windows.Forms.Label lnlRecomendations;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.TextBox txtEdoId;
        private System.Windows.Forms.Label lblFillEdoId;
    }
}
