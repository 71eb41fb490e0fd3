namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class FilesControl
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

		#region Component Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.flowPanel = new System.Windows.Forms.FlowLayoutPanel();
			this.lblName = new System.Windows.Forms.Label();
			this.linkFile = new System.Windows.Forms.LinkLabel();
			this.btnAttach = new System.Windows.Forms.Button();
			this.btnSign = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnDelete = new System.Windows.Forms.Button();
			this.flowPanel.SuspendLayout();
			this.SuspendLayout();
			// 
			// flowPanel
			// 
			this.flowPanel.Controls.Add(this.lblName);
			this.flowPanel.Controls.Add(this.linkFile);
			this.flowPanel.Controls.Add(this.btnAttach);
			this.flowPanel.Controls.Add(this.btnSign);
			this.flowPanel.Controls.Add(this.btnPrint);
			this.flowPanel.Controls.Add(this.btnSave);
			this.flowPanel.Controls.Add(this.btnDelete);
			this.flowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.flowPanel.Location = new System.Drawing.Point(0, 0);
			this.flowPanel.Name = "flowPanel";
			this.flowPanel.Size = new System.Drawing.Size(633, 35);
			this.flowPanel.TabIndex = 0;
			this.flowPanel.WrapContents = false;
			// 
			// lblName
			// 
			this.lblName.AutoSize = true;
			this.lblName.Location = new System.Drawing.Point(3, 8);
			this.lblName.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.lblName.Name = "lblName";
			this.lblName.Size = new System.Drawing.Size(0, 13);
			this.lblName.TabIndex = 0;
			// 
			// linkFile
			// 
			this.linkFile.AutoSize = true;
			this.linkFile.Location = new System.Drawing.Point(9, 8);
			this.linkFile.Margin = new System.Windows.Forms.Padding(3, 8, 3, 0);
			this.linkFile.Name = "linkFile";
			this.linkFile.Size = new System.Drawing.Size(90, 13);
			this.linkFile.TabIndex = 1;
			this.linkFile.Text = "Файл не вложен";
			this.linkFile.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkFile_LinkClicked);
			// 
			// btnAttach
			// 
			this.btnAttach.Location = new System.Drawing.Point(105, 3);
			this.btnAttach.Name = "btnAttach";
			this.btnAttach.Size = new System.Drawing.Size(85, 25);
			this.btnAttach.TabIndex = 2;
			this.btnAttach.Text = "Вложить...";
			this.btnAttach.UseVisualStyleBackColor = true;
			this.btnAttach.Click += new System.EventHandler(this.btnAttach_Click);
			// 
			// btnSign
			// 
			this.btnSign.Location = new System.Drawing.Point(196, 3);
			this.btnSign.Name = "btnSign";
			this.btnSign.Size = new System.Drawing.Size(85, 25);
			this.btnSign.TabIndex = 3;
			this.btnSign.Text = "Подписать";
			this.btnSign.UseVisualStyleBackColor = true;
			this.btnSign.Click += new System.EventHandler(this.btnSign_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Location = new System.Drawing.Point(287, 3);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(85, 25);
			this.btnPrint.TabIndex = 4;
			this.btnPrint.Text = "Печать";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnSave
			// 
			this.btnSave.Location = new System.Drawing.Point(378, 3);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(85, 25);
			this.btnSave.TabIndex = 5;
			this.btnSave.Text = "Сохранить...";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnDelete
			// 
			this.btnDelete.Location = new System.Drawing.Point(469, 3);
			this.btnDelete.Name = "btnDelete";
			this.btnDelete.Size = new System.Drawing.Size(85, 25);
			this.btnDelete.TabIndex = 6;
			this.btnDelete.Text = "Удалить";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
			// 
			// FilesControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.flowPanel);
			this.Name = "FilesControl";
			this.Size = new System.Drawing.Size(633, 35);
			this.flowPanel.ResumeLayout(false);
			this.flowPanel.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.FlowLayoutPanel flowPanel;
		private System.Windows.Forms.Label lblName;
		private System.Windows.Forms.LinkLabel linkFile;
		private System.Windows.Forms.Button btnAttach;
		private System.Windows.Forms.Button btnSign;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnDelete;
	}
}
