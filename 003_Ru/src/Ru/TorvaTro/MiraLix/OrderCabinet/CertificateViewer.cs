using System;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Просмотр и печать бланка сертификата
	/// </summary>
	public partial class CertificateViewer : Form
	{
		/// <summary>
		/// document is the HTML of the certificate blank (the service certificate rendered by the
		/// Cert_access stylesheet, or UserCertificate.CertificateDoc).
		/// </summary>
		public CertificateViewer(string document)
		{
			InitializeComponent();

			webBrowser.DocumentText = document;
		}

		/// <summary>
		/// After the print dialog the viewer closes with OK, which InstallMainCertificate takes as
		/// "printed". Closing without printing gives Cancel.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			try
			{
				webBrowser.ShowPrintDialog();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка при печати бланка сертификата!\r\n" + ex.Message, "Печать бланка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
