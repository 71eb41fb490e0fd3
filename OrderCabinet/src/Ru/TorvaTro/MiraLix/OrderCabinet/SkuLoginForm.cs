using System;
using System.Windows.Forms;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Вход по логину и паролю СКУ перед установкой основного сертификата
	/// </summary>
	public partial class SkuLoginForm : Form
	{
		private OrderProduct oProduct = null;

		/// <summary>
		/// Takes the product whose main certificate is to be installed. The login and password
		/// entered here are checked with GetOrderBySkuLogin and then handed on to
		/// InstallMainCertificate, which sends them with every step notification.
		/// </summary>
		public SkuLoginForm(OrderProduct oProduct)
		{
			InitializeComponent();

			this.oProduct = oProduct;
		}

		/// <summary>
		/// Empty fields are refused before anything is sent. Wrong credentials show the server's
		/// message and keep the dialog open.
		/// </summary>
		private void btnOk_Click(object sender, EventArgs e)
		{
			string skuLogin = txtLogin.Text;
			string skuPassword = txtPassword.Text;

			if (skuLogin.Length == 0 || skuPassword.Length == 0)
			{
				MessageBox.Show(this, "Не указан логин или пароль!", @"Вход в СКУ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				RetOrder_OrderCabinet result = Context.ReqisterService.GetOrderBySkuLogin(skuLogin, skuPassword);
				if (result.Order == null)
				{
					MessageBox.Show(this, "Заявка по указанным логину и паролю не найдена!", @"Вход в СКУ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
			}
			catch (RegisterServiceException ex)
			{
				string innerText = string.Empty;
				if (ex.InnerException != null) innerText = ex.InnerException.Message;

				MessageBox.Show(this, "Ошибка входа!\r\n" + ex.Message + " => " + innerText, @"Вход в СКУ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			catch (Exception ex)
			{
				string innerText = string.Empty;
				if (ex.InnerException != null) innerText = ex.InnerException.Message;

				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerText, @"Вход в СКУ", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			using (InstallMainCertificate installMainCertificate = new InstallMainCertificate(oProduct, Context.Order.ExternalSystem, skuLogin, skuPassword))
			{
				installMainCertificate.ShowDialog(this);
			}

			DialogResult = DialogResult.OK;
			Close();
		}
	}
}
