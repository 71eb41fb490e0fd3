namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class MakeRequestQuestionForm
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
			this.lblQuestion = new System.Windows.Forms.Label();
			this.rbStandartReaders = new System.Windows.Forms.RadioButton();
			this.rbOtherReaders = new System.Windows.Forms.RadioButton();
			this.btnYes = new System.Windows.Forms.Button();
			this.btnNo = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblQuestion
			// 
			this.lblQuestion.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
			this.lblQuestion.Location = new System.Drawing.Point(12, 12);
			this.lblQuestion.Name = "lblQuestion";
			this.lblQuestion.Size = new System.Drawing.Size(460, 60);
			this.lblQuestion.TabIndex = 0;
			this.lblQuestion.Text = "Сейчас будут сгенерированы ключ электронной подписи и запрос на сертификат. Подключите ключевой носитель и укажите, через какой считыватель он подключен.";
			// 
			// rbStandartReaders
			// 
			this.rbStandartReaders.AutoSize = true;
			this.rbStandartReaders.Checked = true;
			this.rbStandartReaders.Location = new System.Drawing.Point(15, 80);
			this.rbStandartReaders.Name = "rbStandartReaders";
			this.rbStandartReaders.Size = new System.Drawing.Size(232, 17);
			this.rbStandartReaders.TabIndex = 1;
			this.rbStandartReaders.TabStop = true;
			this.rbStandartReaders.Text = "Стандартный считыватель (Рутокен ЭЦП, смарт-карта)";
			this.rbStandartReaders.UseVisualStyleBackColor = true;
			// 
			// rbOtherReaders
			// 
			this.rbOtherReaders.AutoSize = true;
			this.rbOtherReaders.Location = new System.Drawing.Point(15, 103);
			this.rbOtherReaders.Name = "rbOtherReaders";
			this.rbOtherReaders.Size = new System.Drawing.Size(232, 17);
			this.rbOtherReaders.TabIndex = 2;
			this.rbOtherReaders.Text = "Другой считыватель (не из списка стандартных)";
			this.rbOtherReaders.UseVisualStyleBackColor = true;
			// 
			// btnYes
			// 
			this.btnYes.DialogResult = System.Windows.Forms.DialogResult.Yes;
			this.btnYes.Location = new System.Drawing.Point(266, 136);
			this.btnYes.Name = "btnYes";
			this.btnYes.Size = new System.Drawing.Size(125, 23);
			this.btnYes.TabIndex = 3;
			this.btnYes.Text = "Сгенерировать";
			this.btnYes.UseVisualStyleBackColor = true;
			// 
			// btnNo
			// 
			this.btnNo.DialogResult = System.Windows.Forms.DialogResult.No;
			this.btnNo.Location = new System.Drawing.Point(397, 136);
			this.btnNo.Name = "btnNo";
			this.btnNo.Size = new System.Drawing.Size(75, 23);
			this.btnNo.TabIndex = 4;
			this.btnNo.Text = "Отмена";
			this.btnNo.UseVisualStyleBackColor = true;
			// 
			// MakeRequestQuestionForm
			// 
			this.AcceptButton = this.btnYes;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnNo;
			this.ClientSize = new System.Drawing.Size(484, 171);
			this.ControlBox = false;
			this.Controls.Add(this.btnNo);
			this.Controls.Add(this.btnYes);
			this.Controls.Add(this.rbOtherReaders);
			this.Controls.Add(this.rbStandartReaders);
			this.Controls.Add(this.lblQuestion);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "MakeRequestQuestionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Генерация ключа";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblQuestion;
		private System.Windows.Forms.RadioButton rbStandartReaders;
		private System.Windows.Forms.RadioButton rbOtherReaders;
		private System.Windows.Forms.Button btnYes;
		private System.Windows.Forms.Button btnNo;
	}
}
