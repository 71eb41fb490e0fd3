using System;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Активация сертификата пользователя
	/// </summary>
	public partial class ActivateForm : Form
	{
		private OrderProduct oProduct = null;
		/// <summary>
		/// The only caller passes true; nothing in the code tells what it selects, so it is kept
		/// as given and not used.
		/// </summary>
		private bool activate = false;
		private string[] oldCerts = null;

		/// <summary>
		/// oldCerts are the user's old certificates as GetOldCertificates returned them; null when
		/// that call failed. Activation by an old certificate is offered only when there are any.
		/// </summary>
		public ActivateForm(OrderProduct oProduct, bool activate, string[] oldCerts)
		{
			InitializeComponent();

			this.oProduct = oProduct;
			this.activate = activate;
			this.oldCerts = oldCerts;

			if (oProduct.User != null) lblUser.Text = oProduct.User.Name;

			if (oldCerts != null && oldCerts.Length > 0)
				lstOldCerts.Items.AddRange(oldCerts);
			else
				grpByCert.Visible = false;
		}

		/// <summary>
		/// An empty code is refused before anything is sent. A false reply keeps the dialog open.
		/// </summary>
		private void btnActivate_Click(object sender, EventArgs e)
		{
			string activationCode = txtCode.Text.Trim();
			if (activationCode.Length == 0)
			{
				MessageBox.Show(this, "Не указан код активации!", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				RetBool result = Context.ReqisterService.ActivateCertificate(oProduct.N, activationCode);
				if (!result.Value)
				{
					MessageBox.Show(this, "Код активации не принят!", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			catch (RegisterServiceException ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка активации сертификата!\r\n" + ex.Message + " => " + innerEx, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			catch (Exception ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			MessageBox.Show(this, "Сертификат активирован!", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			DialogResult = DialogResult.OK;
			Close();
		}

		/// <summary>
		/// The user picks one of the old certificates; it proves itself the way the certificate
		/// log-in does: a detached signature of its own thumbprint (UTF-8 text). The certificate
		/// and the signature go to the server in Base64.
		/// </summary>
		private void btnActivateByCert_Click(object sender, EventArgs e)
		{
			X509Certificate2 cert = null;
			try
			{
				cert = CertificateChecker.ChooseCert(false);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка выбора сертификата!\r\n" + ex.Message, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			if (cert == null) return;

			byte[] data = null;
			try
			{
				data = Signer.Sign(cert.Thumbprint, Encoding.UTF8.GetBytes(cert.Thumbprint));
				if (data == null)
				{
					MessageBox.Show(this, "Ошибка формирования подписи: Пустая подпись", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка формирования подписи: " + ex.Message, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				RetBool result = Context.ReqisterService.ActivateCodeForCertificateByCertificate(oProduct.N, Convert.ToBase64String(cert.RawData), Convert.ToBase64String(data));
				if (!result.Value)
				{
					MessageBox.Show(this, "Сертификат не принят для активации!", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			catch (RegisterServiceException ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка активации сертификата!\r\n" + ex.Message + " => " + innerEx, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			catch (Exception ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			MessageBox.Show(this, "Сертификат активирован!", "Активация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
