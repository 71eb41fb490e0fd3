namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class StartForm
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
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabLogin = new System.Windows.Forms.TabPage();
			this.grpPassword = new System.Windows.Forms.GroupBox();
			this.lblLogin = new System.Windows.Forms.Label();
			this.txtLogin = new System.Windows.Forms.TextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtPassword = new System.Windows.Forms.TextBox();
			this.btnLogin = new System.Windows.Forms.Button();
			this.grpCertificate = new System.Windows.Forms.GroupBox();
			this.chkRoaming = new System.Windows.Forms.CheckBox();
			this.btnLoginByCert = new System.Windows.Forms.Button();
			this.btnNewOrderFromQualifiedCert = new System.Windows.Forms.Button();
			this.tabSettings = new System.Windows.Forms.TabPage();
			this.lblUrl = new System.Windows.Forms.Label();
			this.txtUrl = new System.Windows.Forms.TextBox();
			this.lblSubUrl = new System.Windows.Forms.Label();
			this.txtSubUrl = new System.Windows.Forms.TextBox();
			this.lblUploadPageUrl = new System.Windows.Forms.Label();
			this.txtUploadPageUrl = new System.Windows.Forms.TextBox();
			this.lblUrlNoSsl = new System.Windows.Forms.Label();
			this.txtUrlNoSsl = new System.Windows.Forms.TextBox();
			this.chkUseProxy = new System.Windows.Forms.CheckBox();
			this.chkUseDefaultProxy = new System.Windows.Forms.CheckBox();
			this.lblProxyUrl = new System.Windows.Forms.Label();
			this.txtProxyUrl = new System.Windows.Forms.TextBox();
			this.lblProxyPort = new System.Windows.Forms.Label();
			this.numProxyPort = new System.Windows.Forms.NumericUpDown();
			this.lblProxyLogin = new System.Windows.Forms.Label();
			this.txtProxyLogin = new System.Windows.Forms.TextBox();
			this.lblProxyPswd = new System.Windows.Forms.Label();
			this.txtProxyPswd = new System.Windows.Forms.TextBox();
			this.btnSaveSettings = new System.Windows.Forms.Button();
			this.btnTestConnection = new System.Windows.Forms.Button();
			this.btnDownloadCsp = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.saveDialog = new System.Windows.Forms.SaveFileDialog();
			this.tabControl.SuspendLayout();
			this.tabLogin.SuspendLayout();
			this.grpPassword.SuspendLayout();
			this.grpCertificate.SuspendLayout();
			this.tabSettings.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).BeginInit();
			this.SuspendLayout();
			// 
			// tabControl
			// 
			this.tabControl.Controls.Add(this.tabLogin);
			this.tabControl.Controls.Add(this.tabSettings);
			this.tabControl.Location = new System.Drawing.Point(12, 12);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(436, 340);
			this.tabControl.TabIndex = 0;
			// 
			// tabLogin
			// 
			this.tabLogin.Controls.Add(this.grpPassword);
			this.tabLogin.Controls.Add(this.grpCertificate);
			this.tabLogin.Location = new System.Drawing.Point(4, 22);
			this.tabLogin.Name = "tabLogin";
			this.tabLogin.Padding = new System.Windows.Forms.Padding(3);
			this.tabLogin.Size = new System.Drawing.Size(428, 314);
			this.tabLogin.TabIndex = 0;
			this.tabLogin.Text = "Вход";
			this.tabLogin.UseVisualStyleBackColor = true;
			// 
			// grpPassword
			// 
			this.grpPassword.Controls.Add(this.lblLogin);
			this.grpPassword.Controls.Add(this.txtLogin);
			this.grpPassword.Controls.Add(this.lblPassword);
			this.grpPassword.Controls.Add(this.txtPassword);
			this.grpPassword.Controls.Add(this.btnLogin);
			this.grpPassword.Location = new System.Drawing.Point(6, 6);
			this.grpPassword.Name = "grpPassword";
			this.grpPassword.Size = new System.Drawing.Size(416, 110);
			this.grpPassword.TabIndex = 0;
			this.grpPassword.TabStop = false;
			this.grpPassword.Text = "Вход по логину и паролю";
			// 
			// lblLogin
			// 
			this.lblLogin.AutoSize = true;
			this.lblLogin.Location = new System.Drawing.Point(10, 25);
			this.lblLogin.Name = "lblLogin";
			this.lblLogin.Size = new System.Drawing.Size(36, 13);
			this.lblLogin.TabIndex = 0;
			this.lblLogin.Text = "Логин:";
			// 
			// txtLogin
			// 
			this.txtLogin.Location = new System.Drawing.Point(80, 22);
			this.txtLogin.Name = "txtLogin";
			this.txtLogin.Size = new System.Drawing.Size(320, 20);
			this.txtLogin.TabIndex = 1;
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(10, 52);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(42, 13);
			this.lblPassword.TabIndex = 2;
			this.lblPassword.Text = "Пароль:";
			// 
			// txtPassword
			// 
			this.txtPassword.Location = new System.Drawing.Point(80, 49);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.Size = new System.Drawing.Size(320, 20);
			this.txtPassword.TabIndex = 3;
			this.txtPassword.UseSystemPasswordChar = true;
			// 
			// btnLogin
			// 
			this.btnLogin.Location = new System.Drawing.Point(300, 76);
			this.btnLogin.Name = "btnLogin";
			this.btnLogin.Size = new System.Drawing.Size(100, 23);
			this.btnLogin.TabIndex = 4;
			this.btnLogin.Text = "Войти";
			this.btnLogin.UseVisualStyleBackColor = true;
			this.btnLogin.Click += new System.EventHandler(this.btnLogin_Click);
			// 
			// grpCertificate
			// 
			this.grpCertificate.Controls.Add(this.chkRoaming);
			this.grpCertificate.Controls.Add(this.btnLoginByCert);
			this.grpCertificate.Controls.Add(this.btnNewOrderFromQualifiedCert);
			this.grpCertificate.Location = new System.Drawing.Point(6, 122);
			this.grpCertificate.Name = "grpCertificate";
			this.grpCertificate.Size = new System.Drawing.Size(416, 120);
			this.grpCertificate.TabIndex = 1;
			this.grpCertificate.TabStop = false;
			this.grpCertificate.Text = "Вход по сертификату";
			// 
			// chkRoaming
			// 
			this.chkRoaming.AutoSize = true;
			this.chkRoaming.Location = new System.Drawing.Point(10, 22);
			this.chkRoaming.Name = "chkRoaming";
			this.chkRoaming.Size = new System.Drawing.Size(224, 17);
			this.chkRoaming.TabIndex = 0;
			this.chkRoaming.Text = "Заявка на подключение роуминга ЭДО";
			this.chkRoaming.UseVisualStyleBackColor = true;
			// 
			// btnLoginByCert
			// 
			this.btnLoginByCert.Location = new System.Drawing.Point(10, 48);
			this.btnLoginByCert.Name = "btnLoginByCert";
			this.btnLoginByCert.Size = new System.Drawing.Size(390, 23);
			this.btnLoginByCert.TabIndex = 1;
			this.btnLoginByCert.Text = "Войти по сертификату...";
			this.btnLoginByCert.UseVisualStyleBackColor = true;
			this.btnLoginByCert.Click += new System.EventHandler(this.btnLoginByCert_Click);
			// 
			// btnNewOrderFromQualifiedCert
			// 
			this.btnNewOrderFromQualifiedCert.Location = new System.Drawing.Point(10, 80);
			this.btnNewOrderFromQualifiedCert.Name = "btnNewOrderFromQualifiedCert";
			this.btnNewOrderFromQualifiedCert.Size = new System.Drawing.Size(390, 23);
			this.btnNewOrderFromQualifiedCert.TabIndex = 2;
			this.btnNewOrderFromQualifiedCert.Text = "Новая заявка по квалифицированному сертификату...";
			this.btnNewOrderFromQualifiedCert.UseVisualStyleBackColor = true;
			this.btnNewOrderFromQualifiedCert.Click += new System.EventHandler(this.btnNewOrderFromQualifiedCert_Click);
			// 
			// tabSettings
			// 
			this.tabSettings.Controls.Add(this.lblUrl);
			this.tabSettings.Controls.Add(this.txtUrl);
			this.tabSettings.Controls.Add(this.lblSubUrl);
			this.tabSettings.Controls.Add(this.txtSubUrl);
			this.tabSettings.Controls.Add(this.lblUploadPageUrl);
			this.tabSettings.Controls.Add(this.txtUploadPageUrl);
			this.tabSettings.Controls.Add(this.lblUrlNoSsl);
			this.tabSettings.Controls.Add(this.txtUrlNoSsl);
			this.tabSettings.Controls.Add(this.chkUseProxy);
			this.tabSettings.Controls.Add(this.chkUseDefaultProxy);
			this.tabSettings.Controls.Add(this.lblProxyUrl);
			this.tabSettings.Controls.Add(this.txtProxyUrl);
			this.tabSettings.Controls.Add(this.lblProxyPort);
			this.tabSettings.Controls.Add(this.numProxyPort);
			this.tabSettings.Controls.Add(this.lblProxyLogin);
			this.tabSettings.Controls.Add(this.txtProxyLogin);
			this.tabSettings.Controls.Add(this.lblProxyPswd);
			this.tabSettings.Controls.Add(this.txtProxyPswd);
			this.tabSettings.Controls.Add(this.btnSaveSettings);
			this.tabSettings.Controls.Add(this.btnTestConnection);
			this.tabSettings.Controls.Add(this.btnDownloadCsp);
			this.tabSettings.Location = new System.Drawing.Point(4, 22);
			this.tabSettings.Name = "tabSettings";
			this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
			this.tabSettings.Size = new System.Drawing.Size(428, 314);
			this.tabSettings.TabIndex = 1;
			this.tabSettings.Text = "Настройки";
			this.tabSettings.UseVisualStyleBackColor = true;
			// 
			// lblUrl
			// 
			this.lblUrl.AutoSize = true;
			this.lblUrl.Location = new System.Drawing.Point(10, 15);
			this.lblUrl.Name = "lblUrl";
			this.lblUrl.Size = new System.Drawing.Size(84, 13);
			this.lblUrl.TabIndex = 0;
			this.lblUrl.Text = "Адрес сервера:";
			// 
			// txtUrl
			// 
			this.txtUrl.Location = new System.Drawing.Point(170, 12);
			this.txtUrl.Name = "txtUrl";
			this.txtUrl.Size = new System.Drawing.Size(240, 20);
			this.txtUrl.TabIndex = 1;
			// 
			// lblSubUrl
			// 
			this.lblSubUrl.AutoSize = true;
			this.lblSubUrl.Location = new System.Drawing.Point(10, 41);
			this.lblSubUrl.Name = "lblSubUrl";
			this.lblSubUrl.Size = new System.Drawing.Size(108, 13);
			this.lblSubUrl.TabIndex = 2;
			this.lblSubUrl.Text = "Адрес веб-сервиса:";
			// 
			// txtSubUrl
			// 
			this.txtSubUrl.Location = new System.Drawing.Point(170, 38);
			this.txtSubUrl.Name = "txtSubUrl";
			this.txtSubUrl.Size = new System.Drawing.Size(240, 20);
			this.txtSubUrl.TabIndex = 3;
			// 
			// lblUploadPageUrl
			// 
			this.lblUploadPageUrl.AutoSize = true;
			this.lblUploadPageUrl.Location = new System.Drawing.Point(10, 67);
			this.lblUploadPageUrl.Name = "lblUploadPageUrl";
			this.lblUploadPageUrl.Size = new System.Drawing.Size(150, 13);
			this.lblUploadPageUrl.TabIndex = 4;
			this.lblUploadPageUrl.Text = "Страница загрузки файлов:";
			// 
			// txtUploadPageUrl
			// 
			this.txtUploadPageUrl.Location = new System.Drawing.Point(170, 64);
			this.txtUploadPageUrl.Name = "txtUploadPageUrl";
			this.txtUploadPageUrl.Size = new System.Drawing.Size(240, 20);
			this.txtUploadPageUrl.TabIndex = 5;
			// 
			// lblUrlNoSsl
			// 
			this.lblUrlNoSsl.AutoSize = true;
			this.lblUrlNoSsl.Location = new System.Drawing.Point(10, 93);
			this.lblUrlNoSsl.Name = "lblUrlNoSsl";
			this.lblUrlNoSsl.Size = new System.Drawing.Size(132, 13);
			this.lblUrlNoSsl.TabIndex = 6;
			this.lblUrlNoSsl.Text = "Адрес сервера без SSL:";
			// 
			// txtUrlNoSsl
			// 
			this.txtUrlNoSsl.Location = new System.Drawing.Point(170, 90);
			this.txtUrlNoSsl.Name = "txtUrlNoSsl";
			this.txtUrlNoSsl.Size = new System.Drawing.Size(240, 20);
			this.txtUrlNoSsl.TabIndex = 7;
			// 
			// chkUseProxy
			// 
			this.chkUseProxy.AutoSize = true;
			this.chkUseProxy.Location = new System.Drawing.Point(10, 120);
			this.chkUseProxy.Name = "chkUseProxy";
			this.chkUseProxy.Size = new System.Drawing.Size(176, 17);
			this.chkUseProxy.TabIndex = 8;
			this.chkUseProxy.Text = "Использовать прокси-сервер";
			this.chkUseProxy.UseVisualStyleBackColor = true;
			// 
			// chkUseDefaultProxy
			// 
			this.chkUseDefaultProxy.AutoSize = true;
			this.chkUseDefaultProxy.Location = new System.Drawing.Point(10, 143);
			this.chkUseDefaultProxy.Name = "chkUseDefaultProxy";
			this.chkUseDefaultProxy.Size = new System.Drawing.Size(224, 17);
			this.chkUseDefaultProxy.TabIndex = 9;
			this.chkUseDefaultProxy.Text = "Системные настройки прокси-сервера";
			this.chkUseDefaultProxy.UseVisualStyleBackColor = true;
			// 
			// lblProxyUrl
			// 
			this.lblProxyUrl.AutoSize = true;
			this.lblProxyUrl.Location = new System.Drawing.Point(10, 170);
			this.lblProxyUrl.Name = "lblProxyUrl";
			this.lblProxyUrl.Size = new System.Drawing.Size(84, 13);
			this.lblProxyUrl.TabIndex = 10;
			this.lblProxyUrl.Text = "Прокси-сервер:";
			// 
			// txtProxyUrl
			// 
			this.txtProxyUrl.Location = new System.Drawing.Point(170, 167);
			this.txtProxyUrl.Name = "txtProxyUrl";
			this.txtProxyUrl.Size = new System.Drawing.Size(150, 20);
			this.txtProxyUrl.TabIndex = 11;
			// 
			// lblProxyPort
			// 
			this.lblProxyPort.AutoSize = true;
			this.lblProxyPort.Location = new System.Drawing.Point(326, 170);
			this.lblProxyPort.Name = "lblProxyPort";
			this.lblProxyPort.Size = new System.Drawing.Size(30, 13);
			this.lblProxyPort.TabIndex = 12;
			this.lblProxyPort.Text = "Порт:";
			// 
			// numProxyPort
			// 
			this.numProxyPort.Location = new System.Drawing.Point(362, 167);
			this.numProxyPort.Maximum = new decimal(new int[] {
			65535,
			0,
			0,
			0});
			this.numProxyPort.Name = "numProxyPort";
			this.numProxyPort.Size = new System.Drawing.Size(48, 20);
			this.numProxyPort.TabIndex = 13;
			// 
			// lblProxyLogin
			// 
			this.lblProxyLogin.AutoSize = true;
			this.lblProxyLogin.Location = new System.Drawing.Point(10, 196);
			this.lblProxyLogin.Name = "lblProxyLogin";
			this.lblProxyLogin.Size = new System.Drawing.Size(78, 13);
			this.lblProxyLogin.TabIndex = 14;
			this.lblProxyLogin.Text = "Логин прокси:";
			// 
			// txtProxyLogin
			// 
			this.txtProxyLogin.Location = new System.Drawing.Point(170, 193);
			this.txtProxyLogin.Name = "txtProxyLogin";
			this.txtProxyLogin.Size = new System.Drawing.Size(240, 20);
			this.txtProxyLogin.TabIndex = 15;
			// 
			// lblProxyPswd
			// 
			this.lblProxyPswd.AutoSize = true;
			this.lblProxyPswd.Location = new System.Drawing.Point(10, 222);
			this.lblProxyPswd.Name = "lblProxyPswd";
			this.lblProxyPswd.Size = new System.Drawing.Size(84, 13);
			this.lblProxyPswd.TabIndex = 16;
			this.lblProxyPswd.Text = "Пароль прокси:";
			// 
			// txtProxyPswd
			// 
			this.txtProxyPswd.Location = new System.Drawing.Point(170, 219);
			this.txtProxyPswd.Name = "txtProxyPswd";
			this.txtProxyPswd.Size = new System.Drawing.Size(240, 20);
			this.txtProxyPswd.TabIndex = 17;
			this.txtProxyPswd.UseSystemPasswordChar = true;
			// 
			// btnSaveSettings
			// 
			this.btnSaveSettings.Location = new System.Drawing.Point(10, 255);
			this.btnSaveSettings.Name = "btnSaveSettings";
			this.btnSaveSettings.Size = new System.Drawing.Size(120, 23);
			this.btnSaveSettings.TabIndex = 18;
			this.btnSaveSettings.Text = "Сохранить";
			this.btnSaveSettings.UseVisualStyleBackColor = true;
			this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
			// 
			// btnTestConnection
			// 
			this.btnTestConnection.Location = new System.Drawing.Point(136, 255);
			this.btnTestConnection.Name = "btnTestConnection";
			this.btnTestConnection.Size = new System.Drawing.Size(140, 23);
			this.btnTestConnection.TabIndex = 19;
			this.btnTestConnection.Text = "Проверить соединение";
			this.btnTestConnection.UseVisualStyleBackColor = true;
			this.btnTestConnection.Click += new System.EventHandler(this.btnTestConnection_Click);
			// 
			// btnDownloadCsp
			// 
			this.btnDownloadCsp.Location = new System.Drawing.Point(282, 255);
			this.btnDownloadCsp.Name = "btnDownloadCsp";
			this.btnDownloadCsp.Size = new System.Drawing.Size(128, 23);
			this.btnDownloadCsp.TabIndex = 20;
			this.btnDownloadCsp.Text = "Скачать КриптоПро CSP";
			this.btnDownloadCsp.UseVisualStyleBackColor = true;
			this.btnDownloadCsp.Click += new System.EventHandler(this.btnDownloadCsp_Click);
			// 
			// btnClose
			// 
			this.btnClose.Location = new System.Drawing.Point(373, 362);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 21;
			this.btnClose.Text = "Выход";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// saveDialog
			// 
			this.saveDialog.Filter = "Все файлы|*.*";
			// 
			// StartForm
			// 
			this.AcceptButton = this.btnLogin;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(460, 397);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.tabControl);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.Name = "StartForm";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Кабинет заявки";
			this.tabControl.ResumeLayout(false);
			this.tabLogin.ResumeLayout(false);
			this.grpPassword.ResumeLayout(false);
			this.grpPassword.PerformLayout();
			this.grpCertificate.ResumeLayout(false);
			this.grpCertificate.PerformLayout();
			this.tabSettings.ResumeLayout(false);
			this.tabSettings.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numProxyPort)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabLogin;
		private System.Windows.Forms.GroupBox grpPassword;
		private System.Windows.Forms.Label lblLogin;
		private System.Windows.Forms.TextBox txtLogin;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Button btnLogin;
		private System.Windows.Forms.GroupBox grpCertificate;
		private System.Windows.Forms.CheckBox chkRoaming;
		private System.Windows.Forms.Button btnLoginByCert;
		private System.Windows.Forms.Button btnNewOrderFromQualifiedCert;
		private System.Windows.Forms.TabPage tabSettings;
		private System.Windows.Forms.Label lblUrl;
		private System.Windows.Forms.TextBox txtUrl;
		private System.Windows.Forms.Label lblSubUrl;
		private System.Windows.Forms.TextBox txtSubUrl;
		private System.Windows.Forms.Label lblUploadPageUrl;
		private System.Windows.Forms.TextBox txtUploadPageUrl;
		private System.Windows.Forms.Label lblUrlNoSsl;
		private System.Windows.Forms.TextBox txtUrlNoSsl;
		private System.Windows.Forms.CheckBox chkUseProxy;
		private System.Windows.Forms.CheckBox chkUseDefaultProxy;
		private System.Windows.Forms.Label lblProxyUrl;
		private System.Windows.Forms.TextBox txtProxyUrl;
		private System.Windows.Forms.Label lblProxyPort;
		private System.Windows.Forms.NumericUpDown numProxyPort;
		private System.Windows.Forms.Label lblProxyLogin;
		private System.Windows.Forms.TextBox txtProxyLogin;
		private System.Windows.Forms.Label lblProxyPswd;
		private System.Windows.Forms.TextBox txtProxyPswd;
		private System.Windows.Forms.Button btnSaveSettings;
		private System.Windows.Forms.Button btnTestConnection;
		private System.Windows.Forms.Button btnDownloadCsp;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.SaveFileDialog saveDialog;
	}
}
