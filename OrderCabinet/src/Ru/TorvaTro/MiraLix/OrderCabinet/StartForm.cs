using System;
using System.Diagnostics;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Стартовое окно: вход в кабинет заявки и настройки подключения
	/// </summary>
	public partial class StartForm : Form
	{
		/// <summary>
		/// Settings are loaded first: every service call reads Context.Settings.
		/// </summary>
		public StartForm()
		{
			InitializeComponent();

			Text = string.Format("Кабинет заявки (v.{0})", Application.ProductVersion);

			Context.LoadSettings();
			FillSettings();
		}

		#region Вход

		/// <summary>
		/// Empty login or password is refused before anything is sent. A wrong pair ends in the
		/// error LoadOrder shows, and the start window stays.
		/// </summary>
		private void btnLogin_Click(object sender, EventArgs e)
		{
			if (txtLogin.Text.Length == 0 || txtPassword.Text.Length == 0)
			{
				MessageBox.Show(this, "Не указан логин или пароль!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			Context.ClientCertificate = null;
			Context.Login = txtLogin.Text;
			Context.Pswd = txtPassword.Text;
			Context.IsRoaming = false;

			// The only load that sends the MAC addresses of the computer.
			if (!Context.LoadOrder(this, true)) return;
			// WizardForm reads the order at once when there is no certificate.
			if (Context.Order == null)
			{
				MessageBox.Show(this, "Заявка не найдена!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			Context.LoadMap(this);

			ShowWizard();
		}

		/// <summary>
		/// With the roaming choice the roaming request form opens (the order may be absent: the
		/// organisation is then taken from the certificate). Otherwise the wizard opens; a
		/// certificate with no order lands on its new-order page.
		/// </summary>
		private void btnLoginByCert_Click(object sender, EventArgs e)
		{
			bool isRoaming = chkRoaming.Checked;

			// The roaming form takes the organisation's INN, KPP and OGRN from the certificate.
			if (!LoginByCertificate(isRoaming, isRoaming)) return;

			if (!Context.LoadOrder(this, true)) return;

			if (isRoaming)
			{
				using (RoamingForm rf = new RoamingForm(Context.Order))
				{
					rf.ShowDialog(this);
				}
				return;
			}

			if (Context.Order != null) Context.LoadMap(this);

			ShowWizard();
		}

		/// <summary>
		/// Creates a new order for the owner of a qualified certificate and opens it in the wizard.
		/// </summary>
		private void btnNewOrderFromQualifiedCert_Click(object sender, EventArgs e)
		{
			if (!LoginByCertificate(true, false)) return;

			try
			{
				RetOrder_OrderCabinet rv = Context.ReqisterService.NewOrderFromQualifiedCert();
				Context.Order = rv.Order;
			}
			catch (RegisterServiceException ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка создания заявки!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			catch (Exception ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}

			if (Context.Order != null) Context.LoadMap(this);

			ShowWizard();
		}

		/// <summary>
		/// The certificate log-in of the service: the login is the certificate's thumbprint and
		/// the password a detached signature of that thumbprint (UTF-8 text) in Base64, as
		/// WizardForm's CreateNonQualifiedCert builds it.
		/// </summary>
		private bool LoginByCertificate(bool onlyQualified, bool isRoaming)
		{
			X509Certificate2 cert = null;
			try
			{
				cert = CertificateChecker.ChooseCert(onlyQualified);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка выбора сертификата!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			if (cert == null) return false;

			byte[] data = null;
			try
			{
				data = Signer.Sign(cert.Thumbprint, Encoding.UTF8.GetBytes(cert.Thumbprint));
				if (data == null)
				{
					MessageBox.Show(this, "Ошибка входа! Ошибка формирования удостоверения входа: Пустая подпись",
						"Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка входа! Ошибка формирования удостоверения входа: " + ex.Message,
					"Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			Context.ClientCertificate = cert;
			Context.Login = cert.Thumbprint;
			Context.Pswd = Convert.ToBase64String(data);
			Context.IsRoaming = isRoaming;

			return true;
		}

		private void ShowWizard()
		{
			using (WizardForm wf = new WizardForm())
			{
				wf.ShowDialog(this);
			}
		}

		#endregion

		#region Настройки

		private void FillSettings()
		{
			txtUrl.Text = Context.Settings.Url;
			txtSubUrl.Text = Context.Settings.SubUrl;
			txtUploadPageUrl.Text = Context.Settings.UploadPageUrl;
			txtUrlNoSsl.Text = Context.Settings.UrlNoSsl;
			chkUseProxy.Checked = Context.Settings.UseProxy;
			chkUseDefaultProxy.Checked = Context.Settings.UseDefaultProxy;
			txtProxyUrl.Text = Context.Settings.ProxyUrl;
			numProxyPort.Value = Math.Max(numProxyPort.Minimum, Math.Min(numProxyPort.Maximum, Context.Settings.ProxyPort));
			txtProxyLogin.Text = Context.Settings.ProxyLogin;
			txtProxyPswd.Text = Context.Settings.ProxyPswd;
		}

		/// <summary>
		/// The edited values apply at once (the connection test and the download use them); only
		/// the save button writes them to the settings file.
		/// </summary>
		private void ReadSettings()
		{
			Context.Settings.Url = txtUrl.Text.Trim();
			Context.Settings.SubUrl = txtSubUrl.Text.Trim();
			Context.Settings.UploadPageUrl = txtUploadPageUrl.Text.Trim();
			Context.Settings.UrlNoSsl = txtUrlNoSsl.Text.Trim();
			Context.Settings.UseProxy = chkUseProxy.Checked;
			Context.Settings.UseDefaultProxy = chkUseDefaultProxy.Checked;
			Context.Settings.ProxyUrl = txtProxyUrl.Text.Trim();
			Context.Settings.ProxyPort = (int)numProxyPort.Value;
			Context.Settings.ProxyLogin = txtProxyLogin.Text;
			Context.Settings.ProxyPswd = txtProxyPswd.Text;
		}

		private void btnSaveSettings_Click(object sender, EventArgs e)
		{
			ReadSettings();
			try
			{
				Context.SaveSettings();
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка сохранения настроек!\r\n" + ex.Message, "Настройки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			MessageBox.Show(this, "Настройки сохранены.", "Настройки", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Shows the server's answer to the test page as it comes.
		/// </summary>
		private void btnTestConnection_Click(object sender, EventArgs e)
		{
			ReadSettings();
			string answer;
			try
			{
				Cursor = Cursors.WaitCursor;
				answer = Context.ReqisterService.Test();
			}
			catch (Exception ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка соединения с сервером!\r\n" + ex.Message + " => " + innerEx, "Проверка соединения", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			MessageBox.Show(this, "Ответ сервера:\r\n" + answer, "Проверка соединения", MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// Downloads the CryptoPro CSP installer to a file the user picks.
		/// </summary>
		private void btnDownloadCsp_Click(object sender, EventArgs e)
		{
			ReadSettings();
			saveDialog.FileName = Path.GetFileName(Context.Settings.Csp75FileName);
			if (saveDialog.ShowDialog(this) == DialogResult.Cancel) return;

			try
			{
				Cursor = Cursors.WaitCursor;
				Context.ReqisterService.DownloadCsp(saveDialog.FileName);
			}
			catch (Exception ex)
			{
				string innerEx = string.Empty;
				if (ex.InnerException != null) innerEx = ex.InnerException.Message;
				MessageBox.Show(this, "Ошибка загрузки КриптоПро CSP!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			finally
			{
				Cursor = Cursors.Default;
			}

			if (MessageBox.Show(this, "Файл сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Process.Start("explorer.exe", "/select," + saveDialog.FileName);
			}
		}

		#endregion

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}
	}
}
