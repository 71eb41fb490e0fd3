namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class frmEtranCert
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
			this.lblOrderCaption = new System.Windows.Forms.Label();
			this.lblOrder = new System.Windows.Forms.Label();
			this.lblContragentCaption = new System.Windows.Forms.Label();
			this.lblContragent = new System.Windows.Forms.Label();
			this.lblStateCaption = new System.Windows.Forms.Label();
			this.lblState = new System.Windows.Forms.Label();
			this.lvProducts = new System.Windows.Forms.ListView();
			this.chProduct = new System.Windows.Forms.ColumnHeader();
			this.chUser = new System.Windows.Forms.ColumnHeader();
			this.btnRefresh = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblOrderCaption
			// 
			this.lblOrderCaption.AutoSize = true;
			this.lblOrderCaption.Location = new System.Drawing.Point(12, 12);
			this.lblOrderCaption.Name = "lblOrderCaption";
			this.lblOrderCaption.Size = new System.Drawing.Size(46, 13);
			this.lblOrderCaption.TabIndex = 0;
			this.lblOrderCaption.Text = "Заявка:";
			// 
			// lblOrder
			// 
			this.lblOrder.AutoSize = true;
			this.lblOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblOrder.Location = new System.Drawing.Point(100, 12);
			this.lblOrder.Name = "lblOrder";
			this.lblOrder.Size = new System.Drawing.Size(0, 13);
			this.lblOrder.TabIndex = 1;
			// 
			// lblContragentCaption
			// 
			this.lblContragentCaption.AutoSize = true;
			this.lblContragentCaption.Location = new System.Drawing.Point(12, 34);
			this.lblContragentCaption.Name = "lblContragentCaption";
			this.lblContragentCaption.Size = new System.Drawing.Size(77, 13);
			this.lblContragentCaption.TabIndex = 2;
			this.lblContragentCaption.Text = "Организация:";
			// 
			// lblContragent
			// 
			this.lblContragent.AutoSize = true;
			this.lblContragent.Location = new System.Drawing.Point(100, 34);
			this.lblContragent.Name = "lblContragent";
			this.lblContragent.Size = new System.Drawing.Size(0, 13);
			this.lblContragent.TabIndex = 3;
			// 
			// lblStateCaption
			// 
			this.lblStateCaption.AutoSize = true;
			this.lblStateCaption.Location = new System.Drawing.Point(12, 56);
			this.lblStateCaption.Name = "lblStateCaption";
			this.lblStateCaption.Size = new System.Drawing.Size(64, 13);
			this.lblStateCaption.TabIndex = 4;
			this.lblStateCaption.Text = "Состояние:";
			// 
			// lblState
			// 
			this.lblState.AutoSize = true;
			this.lblState.Location = new System.Drawing.Point(100, 56);
			this.lblState.Name = "lblState";
			this.lblState.Size = new System.Drawing.Size(0, 13);
			this.lblState.TabIndex = 5;
			// 
			// lvProducts
			// 
			this.lvProducts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.lvProducts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chProduct,
			this.chUser});
			this.lvProducts.FullRowSelect = true;
			this.lvProducts.GridLines = true;
			this.lvProducts.HideSelection = false;
			this.lvProducts.Location = new System.Drawing.Point(12, 80);
			this.lvProducts.MultiSelect = false;
			this.lvProducts.Name = "lvProducts";
			this.lvProducts.Size = new System.Drawing.Size(560, 200);
			this.lvProducts.TabIndex = 6;
			this.lvProducts.UseCompatibleStateImageBehavior = false;
			this.lvProducts.View = System.Windows.Forms.View.Details;
			// 
			// chProduct
			// 
			this.chProduct.Text = "Продукт";
			this.chProduct.Width = 300;
			// 
			// chUser
			// 
			this.chUser.Text = "Пользователь";
			this.chUser.Width = 230;
			// 
			// btnRefresh
			// 
			this.btnRefresh.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.btnRefresh.Location = new System.Drawing.Point(12, 290);
			this.btnRefresh.Name = "btnRefresh";
			this.btnRefresh.Size = new System.Drawing.Size(100, 23);
			this.btnRefresh.TabIndex = 7;
			this.btnRefresh.Text = "Обновить";
			this.btnRefresh.UseVisualStyleBackColor = true;
			this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(497, 290);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 8;
			this.btnClose.Text = "Закрыть";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// frmEtranCert
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(584, 325);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnRefresh);
			this.Controls.Add(this.lvProducts);
			this.Controls.Add(this.lblState);
			this.Controls.Add(this.lblStateCaption);
			this.Controls.Add(this.lblContragent);
			this.Controls.Add(this.lblContragentCaption);
			this.Controls.Add(this.lblOrder);
			this.Controls.Add(this.lblOrderCaption);
			this.MinimizeBox = false;
			this.Name = "frmEtranCert";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Заявка на сертификат ЭТРАН";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblOrderCaption;
		private System.Windows.Forms.Label lblOrder;
		private System.Windows.Forms.Label lblContragentCaption;
		private System.Windows.Forms.Label lblContragent;
		private System.Windows.Forms.Label lblStateCaption;
		private System.Windows.Forms.Label lblState;
		private System.Windows.Forms.ListView lvProducts;
		private System.Windows.Forms.ColumnHeader chProduct;
		private System.Windows.Forms.ColumnHeader chUser;
		private System.Windows.Forms.Button btnRefresh;
		private System.Windows.Forms.Button btnClose;
	}
}
