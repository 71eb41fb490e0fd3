namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class DownloadDocForm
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
			this.lblDocRoaming = new System.Windows.Forms.Label();
			this.fileDocRoaming = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.lblDocRoamingWord = new System.Windows.Forms.Label();
			this.fileDocRoamingWord = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.lblLetterRoaming = new System.Windows.Forms.Label();
			this.fileLetterRoaming = new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl();
			this.btnClose = new System.Windows.Forms.Button();
			this.openDialog = new System.Windows.Forms.OpenFileDialog();
			this.SuspendLayout();
			// 
			// lblDocRoaming
			// 
			this.lblDocRoaming.AutoSize = true;
			this.lblDocRoaming.Location = new System.Drawing.Point(12, 12);
			this.lblDocRoaming.Name = "lblDocRoaming";
			this.lblDocRoaming.Size = new System.Drawing.Size(200, 13);
			this.lblDocRoaming.TabIndex = 0;
			this.lblDocRoaming.Text = "Скан подписанного документа на организацию роуминга:";
			// 
			// fileDocRoaming
			// 
			this.fileDocRoaming.AccessibleDescription = "OrderFile";
			this.fileDocRoaming.AccessibleName = "OrderFile";
			this.fileDocRoaming.DeleteButtonVisible = false;
			this.fileDocRoaming.DeleteButtonVisibleInRunTime = true;
			this.fileDocRoaming.DeleteFileEnabled = true;
			this.fileDocRoaming.FileFromDb = null;
			this.fileDocRoaming.Location = new System.Drawing.Point(12, 28);
			this.fileDocRoaming.Name = "fileDocRoaming";
			this.fileDocRoaming.NameLabelText = "";
			this.fileDocRoaming.PrintButtonEnabled = true;
			this.fileDocRoaming.PrintButtonVisible = true;
			this.fileDocRoaming.SaveButtonEnabled = true;
			this.fileDocRoaming.SaveButtonVisible = true;
			this.fileDocRoaming.SignButtonEnabled = true;
			this.fileDocRoaming.SignButtonVisible = false;
			this.fileDocRoaming.Size = new System.Drawing.Size(660, 35);
			this.fileDocRoaming.TabIndex = 1;
			this.fileDocRoaming.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoaming_Attach);
			this.fileDocRoaming.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach);
			this.fileDocRoaming.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
			this.fileDocRoaming.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_SaveAs);
			this.fileDocRoaming.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Print);
			// 
			// lblDocRoamingWord
			// 
			this.lblDocRoamingWord.AutoSize = true;
			this.lblDocRoamingWord.Location = new System.Drawing.Point(12, 72);
			this.lblDocRoamingWord.Name = "lblDocRoamingWord";
			this.lblDocRoamingWord.Size = new System.Drawing.Size(200, 13);
			this.lblDocRoamingWord.TabIndex = 2;
			this.lblDocRoamingWord.Text = "Документ на организацию роуминга в формате Word:";
			// 
			// fileDocRoamingWord
			// 
			this.fileDocRoamingWord.AccessibleDescription = "OrderFile";
			this.fileDocRoamingWord.AccessibleName = "OrderFile";
			this.fileDocRoamingWord.DeleteButtonVisible = false;
			this.fileDocRoamingWord.DeleteButtonVisibleInRunTime = true;
			this.fileDocRoamingWord.DeleteFileEnabled = true;
			this.fileDocRoamingWord.FileFromDb = null;
			this.fileDocRoamingWord.Location = new System.Drawing.Point(12, 88);
			this.fileDocRoamingWord.Name = "fileDocRoamingWord";
			this.fileDocRoamingWord.NameLabelText = "";
			this.fileDocRoamingWord.PrintButtonEnabled = true;
			this.fileDocRoamingWord.PrintButtonVisible = true;
			this.fileDocRoamingWord.SaveButtonEnabled = true;
			this.fileDocRoamingWord.SaveButtonVisible = true;
			this.fileDocRoamingWord.SignButtonEnabled = true;
			this.fileDocRoamingWord.SignButtonVisible = false;
			this.fileDocRoamingWord.Size = new System.Drawing.Size(660, 35);
			this.fileDocRoamingWord.TabIndex = 3;
			this.fileDocRoamingWord.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileDocRoamingWord_Attach);
			this.fileDocRoamingWord.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach);
			this.fileDocRoamingWord.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
			this.fileDocRoamingWord.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_SaveAs);
			this.fileDocRoamingWord.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Print);
			// 
			// lblLetterRoaming
			// 
			this.lblLetterRoaming.AutoSize = true;
			this.lblLetterRoaming.Location = new System.Drawing.Point(12, 132);
			this.lblLetterRoaming.Name = "lblLetterRoaming";
			this.lblLetterRoaming.Size = new System.Drawing.Size(200, 13);
			this.lblLetterRoaming.TabIndex = 4;
			this.lblLetterRoaming.Text = "Скан письма о выборе оператора:";
			// 
			// fileLetterRoaming
			// 
			this.fileLetterRoaming.AccessibleDescription = "OrderFile";
			this.fileLetterRoaming.AccessibleName = "OrderFile";
			this.fileLetterRoaming.DeleteButtonVisible = false;
			this.fileLetterRoaming.DeleteButtonVisibleInRunTime = true;
			this.fileLetterRoaming.DeleteFileEnabled = true;
			this.fileLetterRoaming.FileFromDb = null;
			this.fileLetterRoaming.Location = new System.Drawing.Point(12, 148);
			this.fileLetterRoaming.Name = "fileLetterRoaming";
			this.fileLetterRoaming.NameLabelText = "";
			this.fileLetterRoaming.PrintButtonEnabled = true;
			this.fileLetterRoaming.PrintButtonVisible = true;
			this.fileLetterRoaming.SaveButtonEnabled = true;
			this.fileLetterRoaming.SaveButtonVisible = true;
			this.fileLetterRoaming.SignButtonEnabled = true;
			this.fileLetterRoaming.SignButtonVisible = false;
			this.fileLetterRoaming.Size = new System.Drawing.Size(660, 35);
			this.fileLetterRoaming.TabIndex = 5;
			this.fileLetterRoaming.Attach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileLetterRoaming_Attach);
			this.fileLetterRoaming.Dettach += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Dettach);
			this.fileLetterRoaming.Open += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Open);
			this.fileLetterRoaming.SaveAs += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_SaveAs);
			this.fileLetterRoaming.Print += new Ru.TorvaTro.MiraLix.OrderCabinet.FilesControl.FileControlEventHandler(this.fileControl_Print);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(597, 196);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// openDialog
			// 
			this.openDialog.Filter = "Все файлы (*.*)|*.*";
			// 
			// DownloadDocForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(684, 231);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.fileLetterRoaming);
			this.Controls.Add(this.lblLetterRoaming);
			this.Controls.Add(this.fileDocRoamingWord);
			this.Controls.Add(this.lblDocRoamingWord);
			this.Controls.Add(this.fileDocRoaming);
			this.Controls.Add(this.lblDocRoaming);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DownloadDocForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Документы маршрута роуминга";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblDocRoaming;
		private FilesControl fileDocRoaming;
		private System.Windows.Forms.Label lblDocRoamingWord;
		private FilesControl fileDocRoamingWord;
		private System.Windows.Forms.Label lblLetterRoaming;
		private FilesControl fileLetterRoaming;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.OpenFileDialog openDialog;
	}
}
