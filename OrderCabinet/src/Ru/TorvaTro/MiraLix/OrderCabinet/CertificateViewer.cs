using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Просмотр и печать бланка сертификата
	/// </summary>
	public partial class CertificateViewer : Form
	{
		/// <summary>
		/// The part of the text not yet printed while a print job runs.
		/// </summary>
		private string textToPrint = null;

		/// <summary>
		/// document is the HTML of the certificate blank (the service certificate rendered by the
		/// Cert_access stylesheet, or UserCertificate.CertificateDoc), or plain text. It is shown
		/// and printed as text, which needs no browser engine.
		/// </summary>
		public CertificateViewer(string document)
		{
			InitializeComponent();

			txtDocument.Text = ToText(document);
		}

		/// <summary>
		/// HTML becomes its text: a line for each row, heading or paragraph, table cells divided by
		/// tabs. Anything else is kept as it is.
		/// </summary>
		private static string ToText(string document)
		{
			if (document == null || !document.TrimStart().StartsWith("<")) return document;

			string s = Regex.Replace(document, @"<(head|style|script)\b.*?</\1>", string.Empty, RegexOptions.Singleline | RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"</t[hd]>", "\t", RegexOptions.IgnoreCase);
			s = Regex.Replace(s, @"<br\s*/?>|</(tr|p|div|h\d|li|table)>", "\n", RegexOptions.IgnoreCase);
			s = WebUtility.HtmlDecode(Regex.Replace(s, @"<[^>]*>", string.Empty));
			return string.Join("\r\n", s.Split('\n').Select(x => x.Trim()).Where(x => x.Length > 0));
		}

		/// <summary>
		/// The printer is chosen in the print dialog. After the document was printed the viewer
		/// closes with OK, which InstallMainCertificate takes as "printed". Closing without
		/// printing gives Cancel.
		/// </summary>
		private void btnPrint_Click(object sender, EventArgs e)
		{
			if (printDialog.ShowDialog(this) != DialogResult.OK) return;

			try
			{
				printDocument.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка при печати бланка сертификата!\r\n" + ex.Message, "Печать бланка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			DialogResult = DialogResult.OK;
			Close();
		}

		private void printDocument_BeginPrint(object sender, PrintEventArgs e)
		{
			textToPrint = txtDocument.Text;
		}

		/// <summary>
		/// Fills the page within its margins and leaves the rest for the next page.
		/// </summary>
		private void printDocument_PrintPage(object sender, PrintPageEventArgs e)
		{
			int chars, lines;
			e.Graphics.MeasureString(textToPrint, txtDocument.Font, e.MarginBounds.Size, StringFormat.GenericTypographic, out chars, out lines);
			e.Graphics.DrawString(textToPrint.Substring(0, chars), txtDocument.Font, Brushes.Black, e.MarginBounds, StringFormat.GenericTypographic);
			textToPrint = textToPrint.Substring(chars);
			e.HasMorePages = textToPrint.Length > 0;
		}
	}
}
