namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class InstallMainCertificate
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ru.TorvaTro.MiraLix.OrderCabinet.InstallMainCertificate));
			this.lblCertTested = new System.Windows.Forms.Label();
			this.lblCertInstalled = new System.Windows.Forms.Label();
			this.lblCertPrinted = new System.Windows.Forms.Label();
			this.picCertTested = new System.Windows.Forms.PictureBox();
			this.picCertInstalled = new System.Windows.Forms.PictureBox();
			this.picCertPrinted = new System.Windows.Forms.PictureBox();
			this.btnInstallCertificate = new System.Windows.Forms.Button();
			this.panel12 = new System.Windows.Forms.Panel();
			this.label50 = new System.Windows.Forms.Label();
			this.btnClose = new System.Windows.Forms.Button();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.pictureBox3 = new System.Windows.Forms.PictureBox();
			this.btnSaveCer = new System.Windows.Forms.Button();
			this.saveDialog = new System.Windows.Forms.SaveFileDialog();
			((System.ComponentModel.ISupportInitialize)(this.picCertTested)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCertInstalled)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picCertPrinted)).BeginInit();
			this.panel12.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
			this.SuspendLayout();
			// 
			// lblCertTested
			// 
			this.lblCertTested.AutoSize = true;
			this.lblCertTested.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCertTested.Location = new System.Drawing.Point(50, 347);
			this.lblCertTested.Name = "lblCertTested";
			this.lblCertTested.Size = new System.Drawing.Size(193, 16);
			this.lblCertTested.TabIndex = 16;
			this.lblCertTested.Text = "Сертификат протестирован";
			// 
			// lblCertInstalled
			// 
			this.lblCertInstalled.AutoSize = true;
			this.lblCertInstalled.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCertInstalled.Location = new System.Drawing.Point(50, 309);
			this.lblCertInstalled.Name = "lblCertInstalled";
			this.lblCertInstalled.Size = new System.Drawing.Size(254, 16);
			this.lblCertInstalled.TabIndex = 15;
			this.lblCertInstalled.Text = "Сертификат установлен в контейнер";
			// 
			// lblCertPrinted
			// 
			this.lblCertPrinted.AutoSize = true;
			this.lblCertPrinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblCertPrinted.Location = new System.Drawing.Point(50, 271);
			this.lblCertPrinted.Name = "lblCertPrinted";
			this.lblCertPrinted.Size = new System.Drawing.Size(170, 16);
			this.lblCertPrinted.TabIndex = 14;
			this.lblCertPrinted.Text = "Сертификат распечатан";
			// 
			// picCertTested
			// 
			this.picCertTested.Location = new System.Drawing.Point(12, 340);
			this.picCertTested.Name = "picCertTested";
			this.picCertTested.Size = new System.Drawing.Size(32, 32);
			this.picCertTested.TabIndex = 13;
			this.picCertTested.TabStop = false;
			// 
			// picCertInstalled
			// 
			this.picCertInstalled.Location = new System.Drawing.Point(12, 302);
			this.picCertInstalled.Name = "picCertInstalled";
			this.picCertInstalled.Size = new System.Drawing.Size(32, 32);
			this.picCertInstalled.TabIndex = 12;
			this.picCertInstalled.TabStop = false;
			// 
			// picCertPrinted
			// 
			this.picCertPrinted.Location = new System.Drawing.Point(12, 264);
			this.picCertPrinted.Name = "picCertPrinted";
			this.picCertPrinted.Size = new System.Drawing.Size(32, 32);
			this.picCertPrinted.TabIndex = 11;
			this.picCertPrinted.TabStop = false;
			// 
			// btnInstallCertificate
			// 
			this.btnInstallCertificate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.btnInstallCertificate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.btnInstallCertificate.Location = new System.Drawing.Point(12, 202);
			this.btnInstallCertificate.Name = "btnInstallCertificate";
			this.btnInstallCertificate.Size = new System.Drawing.Size(710, 56);
			this.btnInstallCertificate.TabIndex = 0;
			this.btnInstallCertificate.Text = "Установить сертификат";
			this.btnInstallCertificate.UseVisualStyleBackColor = true;
			this.btnInstallCertificate.Click += new System.EventHandler(this.btnInstallCertificate_Click);
			// 
			// panel12
			// 
			this.panel12.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.panel12.Controls.Add(this.label50);
			this.panel12.Location = new System.Drawing.Point(12, 57);
			this.panel12.Name = "panel12";
			this.panel12.Size = new System.Drawing.Size(710, 139);
			this.panel12.TabIndex = 9;
			// 
			// label50
			// 
			this.label50.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.label50.Font = new System.Drawing.Font("Segoe UI", 14.25F);
			this.label50.Location = new System.Drawing.Point(3, 0);
			this.label50.Name = "label50";
			this.label50.Size = new System.Drawing.Size(704, 127);
			this.label50.TabIndex = 0;
			this.label50.Text = resources.GetString("label50.Text");
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(647, 407);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 2;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// pictureBox1
			// 
			this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.pictureBox1.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.logo_ca3_ord;
			this.pictureBox1.Location = new System.Drawing.Point(187, 0);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(547, 43);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 18;
			this.pictureBox1.TabStop = false;
			// 
			// pictureBox3
			// 
			this.pictureBox3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right));
			this.pictureBox3.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.zenrorel_dot;
			this.pictureBox3.Location = new System.Drawing.Point(0, 46);
			this.pictureBox3.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBox3.Name = "pictureBox3";
			this.pictureBox3.Size = new System.Drawing.Size(734, 8);
			this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.pictureBox3.TabIndex = 19;
			this.pictureBox3.TabStop = false;
			// 
			// btnSaveCer
			// 
			this.btnSaveCer.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSaveCer.Location = new System.Drawing.Point(12, 407);
			this.btnSaveCer.Name = "btnSaveCer";
			this.btnSaveCer.Size = new System.Drawing.Size(231, 23);
			this.btnSaveCer.TabIndex = 1;
			this.btnSaveCer.Text = "Сохранить файл сертификата";
			this.btnSaveCer.UseVisualStyleBackColor = true;
			this.btnSaveCer.Click += new System.EventHandler(this.btnSaveCer_Click);
			// 
			// saveDialog
			// 
			this.saveDialog.Filter = "Все файлы|*.*";
			// 
			// InstallMainCertificate
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(734, 442);
			this.Controls.Add(this.btnSaveCer);
			this.Controls.Add(this.pictureBox3);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.lblCertTested);
			this.Controls.Add(this.lblCertInstalled);
			this.Controls.Add(this.lblCertPrinted);
			this.Controls.Add(this.picCertTested);
			this.Controls.Add(this.picCertInstalled);
			this.Controls.Add(this.picCertPrinted);
			this.Controls.Add(this.btnInstallCertificate);
			this.Controls.Add(this.panel12);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "InstallMainCertificate";
			this.Text = "Установка сертификата пользователя";
			this.Shown += new System.EventHandler(this.InstallMainCertificate_Shown);
			((System.ComponentModel.ISupportInitialize)(this.picCertTested)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCertInstalled)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picCertPrinted)).EndInit();
			this.panel12.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblCertTested;
		private System.Windows.Forms.Label lblCertInstalled;
		private System.Windows.Forms.Label lblCertPrinted;
		private System.Windows.Forms.PictureBox picCertTested;
		private System.Windows.Forms.PictureBox picCertInstalled;
		private System.Windows.Forms.PictureBox picCertPrinted;
		private System.Windows.Forms.Button btnInstallCertificate;
		private System.Windows.Forms.Panel panel12;
		private System.Windows.Forms.Label label50;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.PictureBox pictureBox3;
		private System.Windows.Forms.Button btnSaveCer;
		private System.Windows.Forms.SaveFileDialog saveDialog;
	}
}
