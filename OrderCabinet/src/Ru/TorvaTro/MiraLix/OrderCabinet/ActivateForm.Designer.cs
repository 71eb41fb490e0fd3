namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class ActivateForm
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
			this.lblUserCaption = new System.Windows.Forms.Label();
			this.lblUser = new System.Windows.Forms.Label();
			this.grpByCode = new System.Windows.Forms.GroupBox();
			this.lblCode = new System.Windows.Forms.Label();
			this.txtCode = new System.Windows.Forms.TextBox();
			this.btnActivate = new System.Windows.Forms.Button();
			this.grpByCert = new System.Windows.Forms.GroupBox();
			this.lblOldCerts = new System.Windows.Forms.Label();
			this.lstOldCerts = new System.Windows.Forms.ListBox();
			this.btnActivateByCert = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.grpByCode.SuspendLayout();
			this.grpByCert.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblUserCaption
			// 
			this.lblUserCaption.AutoSize = true;
			this.lblUserCaption.Location = new System.Drawing.Point(12, 12);
			this.lblUserCaption.Name = "lblUserCaption";
			this.lblUserCaption.Size = new System.Drawing.Size(83, 13);
			this.lblUserCaption.TabIndex = 0;
			this.lblUserCaption.Text = "Пользователь:";
			// 
			// lblUser
			// 
			this.lblUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblUser.Location = new System.Drawing.Point(101, 12);
			this.lblUser.Name = "lblUser";
			this.lblUser.Size = new System.Drawing.Size(371, 13);
			this.lblUser.TabIndex = 1;
			// 
			// grpByCode
			// 
			this.grpByCode.Controls.Add(this.lblCode);
			this.grpByCode.Controls.Add(this.txtCode);
			this.grpByCode.Controls.Add(this.btnActivate);
			this.grpByCode.Location = new System.Drawing.Point(12, 36);
			this.grpByCode.Name = "grpByCode";
			this.grpByCode.Size = new System.Drawing.Size(460, 82);
			this.grpByCode.TabIndex = 2;
			this.grpByCode.TabStop = false;
			this.grpByCode.Text = "Активация по коду";
			// 
			// lblCode
			// 
			this.lblCode.AutoSize = true;
			this.lblCode.Location = new System.Drawing.Point(6, 24);
			this.lblCode.Name = "lblCode";
			this.lblCode.Size = new System.Drawing.Size(88, 13);
			this.lblCode.TabIndex = 0;
			this.lblCode.Text = "Код активации:";
			// 
			// txtCode
			// 
			this.txtCode.Location = new System.Drawing.Point(100, 21);
			this.txtCode.Name = "txtCode";
			this.txtCode.Size = new System.Drawing.Size(354, 20);
			this.txtCode.TabIndex = 1;
			// 
			// btnActivate
			// 
			this.btnActivate.Location = new System.Drawing.Point(304, 50);
			this.btnActivate.Name = "btnActivate";
			this.btnActivate.Size = new System.Drawing.Size(150, 23);
			this.btnActivate.TabIndex = 2;
			this.btnActivate.Text = "Активировать";
			this.btnActivate.UseVisualStyleBackColor = true;
			this.btnActivate.Click += new System.EventHandler(this.btnActivate_Click);
			// 
			// grpByCert
			// 
			this.grpByCert.Controls.Add(this.lblOldCerts);
			this.grpByCert.Controls.Add(this.lstOldCerts);
			this.grpByCert.Controls.Add(this.btnActivateByCert);
			this.grpByCert.Location = new System.Drawing.Point(12, 124);
			this.grpByCert.Name = "grpByCert";
			this.grpByCert.Size = new System.Drawing.Size(460, 150);
			this.grpByCert.TabIndex = 3;
			this.grpByCert.TabStop = false;
			this.grpByCert.Text = "Активация по ранее выданному сертификату";
			// 
			// lblOldCerts
			// 
			this.lblOldCerts.AutoSize = true;
			this.lblOldCerts.Location = new System.Drawing.Point(6, 20);
			this.lblOldCerts.Name = "lblOldCerts";
			this.lblOldCerts.Size = new System.Drawing.Size(202, 13);
			this.lblOldCerts.TabIndex = 0;
			this.lblOldCerts.Text = "Ранее выданные сертификаты пользователя:";
			// 
			// lstOldCerts
			// 
			this.lstOldCerts.FormattingEnabled = true;
			this.lstOldCerts.Location = new System.Drawing.Point(9, 36);
			this.lstOldCerts.Name = "lstOldCerts";
			this.lstOldCerts.Size = new System.Drawing.Size(445, 69);
			this.lstOldCerts.TabIndex = 1;
			// 
			// btnActivateByCert
			// 
			this.btnActivateByCert.Location = new System.Drawing.Point(254, 117);
			this.btnActivateByCert.Name = "btnActivateByCert";
			this.btnActivateByCert.Size = new System.Drawing.Size(200, 23);
			this.btnActivateByCert.TabIndex = 2;
			this.btnActivateByCert.Text = "Активировать по сертификату...";
			this.btnActivateByCert.UseVisualStyleBackColor = true;
			this.btnActivateByCert.Click += new System.EventHandler(this.btnActivateByCert_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(397, 284);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 4;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// ActivateForm
			// 
			this.AcceptButton = this.btnActivate;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(484, 319);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.grpByCert);
			this.Controls.Add(this.grpByCode);
			this.Controls.Add(this.lblUser);
			this.Controls.Add(this.lblUserCaption);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "ActivateForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Активация сертификата";
			this.grpByCode.ResumeLayout(false);
			this.grpByCode.PerformLayout();
			this.grpByCert.ResumeLayout(false);
			this.grpByCert.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblUserCaption;
		private System.Windows.Forms.Label lblUser;
		private System.Windows.Forms.GroupBox grpByCode;
		private System.Windows.Forms.Label lblCode;
		private System.Windows.Forms.TextBox txtCode;
		private System.Windows.Forms.Button btnActivate;
		private System.Windows.Forms.GroupBox grpByCert;
		private System.Windows.Forms.Label lblOldCerts;
		private System.Windows.Forms.ListBox lstOldCerts;
		private System.Windows.Forms.Button btnActivateByCert;
		private System.Windows.Forms.Button btnClose;
	}
}
