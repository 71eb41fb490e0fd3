namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class OrderDocsForm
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
			this.lblOrder = new System.Windows.Forms.Label();
			this.grpOrder = new System.Windows.Forms.ListViewGroup("Документы заявки", System.Windows.Forms.HorizontalAlignment.Left);
			this.grpContragent = new System.Windows.Forms.ListViewGroup("Документы организации", System.Windows.Forms.HorizontalAlignment.Left);
			this.lvDocs = new System.Windows.Forms.ListView();
			this.chName = new System.Windows.Forms.ColumnHeader();
			this.chType = new System.Windows.Forms.ColumnHeader();
			this.chDate = new System.Windows.Forms.ColumnHeader();
			this.chSigns = new System.Windows.Forms.ColumnHeader();
			this.btnOpen = new System.Windows.Forms.Button();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnPrint = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOrder
			// 
			this.lblOrder.AutoSize = true;
			this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrder.Location = new System.Drawing.Point(12, 9);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(0, 13);
			this.lblOrder.TabIndex = 0;
			// 
			// lvDocs
			// 
			this.lvDocs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvDocs.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chName,
			this.chType,
			this.chDate,
			this.chSigns});
			this.lvDocs.FullRowSelect = true;
			this.grpOrder.Name = "grpOrder";
			this.grpContragent.Name = "grpContragent";
			this.lvDocs.Groups.AddRange(new System.Windows.Forms.ListViewGroup[] {
			this.grpOrder,
			this.grpContragent});
			this.lvDocs.GridLines = true;
			this.lvDocs.HideSelection = false;
			this.lvDocs.Location = new System.Drawing.Point(12, 30);
			this.lvDocs.MultiSelect = false;
			this.lvDocs.Name = "lvDocs";
			this.lvDocs.Size = new System.Drawing.Size(660, 281);
			this.lvDocs.TabIndex = 2;
			this.lvDocs.UseCompatibleStateImageBehavior = false;
			this.lvDocs.View = System.Windows.Forms.View.Details;
			this.lvDocs.DoubleClick += new System.EventHandler(this.btnOpen_Click);
			// 
			// chName
			// 
			this.chName.Text = "Документ";
			this.chName.Width = 320;
			// 
			// chType
			// 
			this.chType.Text = "Тип";
			this.chType.Width = 150;
			// 
			// chDate
			// 
			this.chDate.Text = "Дата";
			this.chDate.Width = 110;
			// 
			// chSigns
			// 
			this.chSigns.Text = "Подписей";
			this.chSigns.Width = 70;
			// 
			// btnOpen
			// 
			this.btnOpen.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnOpen.Location = new System.Drawing.Point(12, 321);
			this.btnOpen.Name = "btnOpen";
			this.btnOpen.Size = new System.Drawing.Size(100, 23);
			this.btnOpen.TabIndex = 3;
			this.btnOpen.Text = "Открыть";
			this.btnOpen.UseVisualStyleBackColor = true;
			this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
			// 
			// btnSave
			// 
			this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnSave.Location = new System.Drawing.Point(118, 321);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(100, 23);
			this.btnSave.TabIndex = 4;
			this.btnSave.Text = "Сохранить...";
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnPrint
			// 
			this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnPrint.Location = new System.Drawing.Point(224, 321);
			this.btnPrint.Name = "btnPrint";
			this.btnPrint.Size = new System.Drawing.Size(100, 23);
			this.btnPrint.TabIndex = 5;
			this.btnPrint.Text = "Печать";
			this.btnPrint.UseVisualStyleBackColor = true;
			this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(597, 321);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 6;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// OrderDocsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(684, 356);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnPrint);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.btnOpen);
			this.Controls.Add(this.lvDocs);
			this.Controls.Add(this.lblOrder);
			this.MinimizeBox = false;
			this.Name = "OrderDocsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Документы заявки";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblOrder;
		private System.Windows.Forms.ListViewGroup grpOrder;
		private System.Windows.Forms.ListViewGroup grpContragent;
		private System.Windows.Forms.ListView lvDocs;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chType;
		private System.Windows.Forms.ColumnHeader chDate;
		private System.Windows.Forms.ColumnHeader chSigns;
		private System.Windows.Forms.Button btnOpen;
		private System.Windows.Forms.Button btnSave;
		private System.Windows.Forms.Button btnPrint;
		private System.Windows.Forms.Button btnClose;
	}
}
