// Stand-in for the external library MessageBoxWithDetails (not in the repository, not on NuGet):
// the one form 003 uses, with the constructor it calls (text, caption, details) and ShowDialog.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MessageBoxWithDetails
{
    /// <summary>
    /// Окно сообщения об ошибке с раскрываемыми подробностями
    /// </summary>
    public class MessageBoxWithDetails : Form
    {
        private readonly Label lblText;
        private readonly TextBox txtDetails;
        private readonly Button btnOk;
        private readonly Button btnDetails;
        private readonly int collapsedHeight;

        /// <summary>
        /// Окно сообщения
        /// </summary>
        /// <param name="text">Текст сообщения</param>
        /// <param name="caption">Заголовок окна</param>
        /// <param name="details">Подробности (показываются по кнопке)</param>
        public MessageBoxWithDetails(string text, string caption, string details)
        {
            Text = caption;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(460, 130);

            PictureBox picIcon = new PictureBox();
            picIcon.Location = new Point(12, 12);
            picIcon.Size = new Size(32, 32);
            picIcon.Image = SystemIcons.Error.ToBitmap();

            lblText = new Label();
            lblText.Location = new Point(56, 12);
            lblText.Size = new Size(392, 70);
            lblText.Text = text;

            btnDetails = new Button();
            btnDetails.Location = new Point(12, 92);
            btnDetails.Size = new Size(120, 26);
            btnDetails.Text = "Подробнее >>";
            btnDetails.Enabled = !string.IsNullOrEmpty(details);
            btnDetails.Click += btnDetails_Click;

            btnOk = new Button();
            btnOk.Location = new Point(373, 92);
            btnOk.Size = new Size(75, 26);
            btnOk.Text = "OK";
            btnOk.DialogResult = DialogResult.OK;

            txtDetails = new TextBox();
            txtDetails.Location = new Point(12, 130);
            txtDetails.Size = new Size(436, 200);
            txtDetails.Multiline = true;
            txtDetails.ReadOnly = true;
            txtDetails.ScrollBars = ScrollBars.Both;
            txtDetails.WordWrap = false;
            txtDetails.Text = details;
            txtDetails.Visible = false;

            Controls.Add(picIcon);
            Controls.Add(lblText);
            Controls.Add(btnDetails);
            Controls.Add(btnOk);
            Controls.Add(txtDetails);

            AcceptButton = btnOk;
            CancelButton = btnOk;
            collapsedHeight = ClientSize.Height;
        }

        private void btnDetails_Click(object sender, EventArgs e)
        {
            txtDetails.Visible = !txtDetails.Visible;
            btnDetails.Text = txtDetails.Visible ? "<< Скрыть" : "Подробнее >>";
            ClientSize = new Size(ClientSize.Width, txtDetails.Visible ? txtDetails.Bottom + 12 : collapsedHeight);
        }
    }
}
