/*
 * Walks one ordered product through three certificate stages: printing the certificate blank,
 * installing the certificate into a key container through native code, and signing test data that
 * is sent back to the register service. Each stage runs only while its date on
 * oProduct.Certificate is unset. After success it stamps that date with DateTime.Now and refreshes
 * the status icons, so a later click resumes from the first unfinished stage. A failure shows a
 * message and returns, leaving the later stages untouched. Separately, the certificate's Base64
 * text can be decoded and saved to a file at any time.
 */
using System;
using System.Drawing;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.IO;
using System.Diagnostics;
using System.Security.Cryptography;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	public partial class InstallMainCertificate : Form
	{
		/// <summary>
		/// Set once by the constructor; skuLogin and skuPassword are passed unchanged to every
		/// register service call made below.
		/// </summary>
		private OrderProduct oProduct = null;
		private ExternalSystemType exSystem = ExternalSystemType.ZENROREL;
		private string skuLogin = null;
		private string skuPassword = null;

		/// <summary>
		/// A null oProduct is rejected before any controls are built. Among the exSystem values,
		/// ETZP adds a file save before installing and PromTorg turns on the TSP and OCSP checks in
		/// the test stage.
		/// </summary>
		public InstallMainCertificate(OrderProduct oProduct, ExternalSystemType exSystem, string skuLogin, string skuPassword)
		{
			if (oProduct == null) throw new ArgumentNullException("oProduct");
			
			InitializeComponent();

			this.oProduct = oProduct;
			this.exSystem = exSystem;
			this.skuLogin = skuLogin;
			this.skuPassword = skuPassword;
		}

		#region Methods

		/// <summary>
		/// The status icons are filled in once the form is shown, and again after each completed
		/// stage.
		/// </summary>
		private void InstallMainCertificate_Shown(object sender, EventArgs e)
		{
			SetInstallCertificatePicture();
		}

		/// <summary>
		/// Counts the stages that have a date: a nullable date matches "is DateTime" only when it
		/// has a value. For example, printed and installed set but test missing gives i = 2 and the
		/// button stays enabled; all three set gives 3 and disables it.
		/// </summary>
		private void SetInstallCertificatePicture()
		{
			byte i = 0;
			if (oProduct.Certificate.PrintBlankDate is DateTime)
			{
				picCertPrinted.Image = Properties.Resources.accept;
				i++;
			}
			else picCertPrinted.Image = Properties.Resources.gray;

			if (oProduct.Certificate.InstallDate is DateTime)
			{
				picCertInstalled.Image = Properties.Resources.accept;
				i++;
			}
			else picCertInstalled.Image = Properties.Resources.gray;

			if (oProduct.Certificate.TestDate is DateTime)
			{
				picCertTested.Image = Properties.Resources.accept;
				i++;
			}
			else picCertTested.Image = Properties.Resources.gray;

			if (i == 3) btnInstallCertificate.Enabled = false;
			else btnInstallCertificate.Enabled = true;
		}

		private void btnSaveCer_Click(object sender, EventArgs e)
		{
			// With no certificate object the click does nothing, with no message.
			if (oProduct.Certificate == null) return;

			if (oProduct.Certificate.CertificateBase64.IsNullOrEmpty())
			{
				MessageBox.Show(this, @"Ошибка поиска сертификата, либо сертификат еще не выпущен!", @"Сохранение сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// The text is decoded before the dialog opens, so bad Base64 is reported before the
			// user picks a path.
			byte[] arrayBytes = null;
			try
			{
				arrayBytes = Convert.FromBase64String(oProduct.Certificate.CertificateBase64);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка декодирования сертификата!\r\n" + ex.Message, @"Сохранение сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// This replaces the designer's filter on the shared saveDialog, so the ETZP save in
			// the install click also uses it once this has run.
			saveDialog.Filter = "Файл сертификата (*.cer)|*.cer|Другой файл (*.*)|*.*";
			saveDialog.FileName = string.Format("Сертификат {0}.cer", oProduct.User.Name);

			if (saveDialog.ShowDialog(this) == DialogResult.Cancel) return;

			try
			{
				File.WriteAllBytes(saveDialog.FileName, arrayBytes);
			}
			catch (Exception ex)
			{
                MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + ex.Message, @"Сохранение сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			if (MessageBox.Show(this, "Файл сохранен.\r\nОткрыть папку с файлом?", @"Сохранение сертификата", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// The "/select," argument makes Explorer open the containing folder with the saved
				// file highlighted.
				Process.Start("explorer.exe", "/select," + saveDialog.FileName);
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void btnInstallCertificate_Click(object sender, EventArgs e)
		{
			// The crypto version or provider description is logged before any stage runs.
			Context.PutLog(this, oProduct.N, Context.GetCryptoVersionOrProviderDesc());

			#region Печать бланка

			if (!oProduct.Certificate.PrintBlankDate.HasValue)
			{
				using (CertificateViewer certificateViewer = new CertificateViewer(oProduct.Certificate.CertificateDoc))
				{
					// Cancelling the viewer ends the whole click, with nothing sent and no date
					// stamped.
					if (certificateViewer.ShowDialog(this) == DialogResult.Cancel) return;
				}

				try
				{
					RetBool result = Context.ReqisterService.SetMainCertificatePrinted(skuLogin, skuPassword);
					if (!result.Value)
					{
						MessageBox.Show(this, @"Ошибка оповещения УЦ о печати бланка сертификата!", @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}
				catch (RegisterServiceException ex)
				{
					MessageBox.Show(this, @"При отправки в УЦ оповещения о факте печати бланка сертификата произошка ошибка!" + "\r\n" + ex.Message,
						@"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, @"При отправки оповещения в УЦ о печати бланка сертификата произошка неопределенная ошибка!" + "\r\n" + ex.Message,
						@"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				// The local date is set only after the service has confirmed the print.
				oProduct.Certificate.PrintBlankDate = DateTime.Now;

				SetInstallCertificatePicture();
			}

			#endregion

			#region Установка сертификата в контейнер

			if (!oProduct.Certificate.InstallDate.HasValue)
			{
				#region Для некоторых систем, сохраняем файл сертификата (для регистрации на Торговой площадке, например)

				// For ETZP, cancelling the dialog skips the save and installation continues; only
				// a failed write aborts.
				if (exSystem == ExternalSystemType.ETZP)
				{
					MessageBox.Show(this, "Сейчас будет произведено сохранение файла сертификата ключа проверки электронной подписи, он будет необходим для регистрации на Торговой площадке - ЭТЗП.\r\n", @"Регистрация сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

					saveDialog.FileName = oProduct.User.Name + ".cer";
					if (saveDialog.ShowDialog(this) == DialogResult.Cancel) { }
					else
					{
						try
						{
							// A Base64 decode error here lands in the same catch and is reported
							// as a file save error.
							File.WriteAllBytes(saveDialog.FileName, Convert.FromBase64String(oProduct.Certificate.CertificateBase64));
						}
						catch (Exception ex)
						{
							MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + ex.Message, @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}
					}
				}

				#endregion

				MessageBox.Show(this, "Сейчас будет произведена установка сертфиката в контейнер ключевого носителя.\r\n", @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				X509Certificate2 x509Cert = new X509Certificate2();
				try
				{
					// This replaces the empty certificate created above; a decode or parse failure
					// stops the stage before any native call.
					x509Cert = new X509Certificate2(Convert.FromBase64String(oProduct.Certificate.CertificateBase64));
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Ошибка распаковки сертификата пользователя!\r\n" + ex.Message, @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				#region unmanaged code

				try
				{
					// A 1024-space ANSI buffer is handed to the native code for its error text,
					// and errRusDescLen tells it the capacity. Afterwards exactly that many bytes
					// are read back and trailing NULs are trimmed.
					string errRusDescBuf = new string(' ', 1024);
					IntPtr errRusDescPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(errRusDescBuf);
					int errRusDescLen = errRusDescBuf.Length; // без учета символа Unicode "конец строки"

					// Trailing newlines are stripped from the stored container name before it is
					// marshalled.
					string strContainerName = oProduct.Certificate.ContainerName.TrimEnd('\n');
					IntPtr readerNamePtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(strContainerName);
					// The native certificate context from x509Cert.Handle is passed in; any
					// nonzero return code means failure, described in the buffer.
					int errCode = NativeMethods.InstallCertToContainer(x509Cert.Handle, readerNamePtr, errRusDescPtr, errRusDescLen);
					errRusDescBuf = Marshal.PtrToStringAnsi(errRusDescPtr, errRusDescLen).TrimEnd('\0');

					if (errCode != 0)
					{
						string message = "Ошибка при установке сертификата пользователя в контейнер!\r\n" + errRusDescBuf;

						MessageBox.Show(this, message, @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Context.PutLog(this, oProduct.N, message);
						return;
					}
				}
				catch (Exception ex)
				{
					string message = "Неопределенная ошибка при установке сертификата пользователя в контейнер!\r\n" + ex.Message;

					MessageBox.Show(this, message, @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Context.PutLog(this, oProduct.N, message);
					return;
				}

				#endregion

				try
				{
					// The service is notified only after the container install succeeded. If
					// notification fails, InstallDate stays unset, so the next click repeats the
					// install.
					RetBool result = Context.ReqisterService.SetMainCertificateInstalled(skuLogin, skuPassword);
					if (!result.Value)
					{
						MessageBox.Show(this, @"Ошибка оповещения УЦ об установки сертификата в контейнер!", @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}
				catch (RegisterServiceException ex)
				{
					MessageBox.Show(this, @"При отправки в УЦ оповещения о факте установки сертификата произошка ошибка!" + "\r\n" + ex.Message,
						@"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, @"При отправки оповещения в УЦ о факте установки сертификата произошка неопределенная ошибка!" + "\r\n" + ex.Message,
						@"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				oProduct.Certificate.InstallDate = DateTime.Now;

				SetInstallCertificatePicture();
			}

			#endregion

			#region Тестирование сертификата

			if (!oProduct.Certificate.TestDate.HasValue)
			{
				MessageBox.Show(this, "Сейчас будет произведено тестирование сертификата и установленного ПО.\r\n", @"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				#region Тестирование подписи

				// TSP and OCSP checking are both requested only for PromTorg; every other system
				// tests with both off.
				bool needTestTsp = false;
				bool needTestOcsp = false;

				if (exSystem == ExternalSystemType.PromTorg)
				{
					needTestTsp = true;
					needTestOcsp = true;
				}

				// Подписать тестовые данные
				string signBase64Text;
				try
				{
					#region unmanaged code

					string errRusDescBuf = new string(' ', 1024);
					IntPtr errRusDescPtr = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(errRusDescBuf);
					int errRusDescLen = errRusDescBuf.Length; // без учета символа Unicode "конец строки"

					IntPtr outPtr;
					string strContainerName = oProduct.Certificate.ContainerName.TrimEnd('\n');
					// On success, outPtr points to an ANSI string holding the signature result,
					// which is read below.
					int errCode = NativeMethods.MakeTest(strContainerName, needTestTsp, needTestOcsp, out outPtr, errRusDescPtr, errRusDescLen);
					errRusDescBuf = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(errRusDescPtr, errRusDescLen).TrimEnd('\0');

					if (errCode != 0)
					{
						string message = "Ошибка тестирования сертификата!\r\n" + errRusDescBuf;
						MessageBox.Show(this, message, @"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						Context.PutLog(this, oProduct.N, message);
						return;
					}
					// результат работы помещен в память, указатель на который указывает outPtr
					signBase64Text = System.Runtime.InteropServices.Marshal.PtrToStringAnsi(outPtr);
					// The text is copied into a managed string before the native block is
					// released.
					System.Runtime.InteropServices.Marshal.FreeHGlobal(outPtr);

					#endregion
				}
				catch (Exception ex)
				{
					string message = "Неопределенная ошибка тестирования сертификата!\r\n" + ex.Message;
					MessageBox.Show(this, message, @"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					Context.PutLog(this, oProduct.N, message);
					return;
				}

				try
				{
					// The signature text goes to the service with the credentials; a false result
					// aborts without stamping TestDate.
					RetBool result = Context.ReqisterService.SetMainCertificateTested(skuLogin, skuPassword, signBase64Text);
					if (!result.Value)
					{
						MessageBox.Show(this, @"Ошибка отправки тестовой подписи!", @"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						return;
					}
				}
				catch (RegisterServiceException ex)
				{
					// The inner exception's message is appended after " => ", or nothing when
					// there is none.
					string innerText = string.Empty;
					if (ex.InnerException != null) innerText = ex.InnerException.Message;

					MessageBox.Show(this, @"При отправке тестовой подписи произошка ошибка!" + "\r\n" + ex.Message + " => " + innerText,
						@"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}
				catch (Exception ex)
				{
					string innerText = string.Empty;
					if (ex.InnerException != null) innerText = ex.InnerException.Message;

					MessageBox.Show(this, @"При отправке тестовой подписи произошка неопределенная ошибка!" + "\r\n" + ex.Message + " => " + innerText,
						@"Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return;
				}

				MessageBox.Show(this, "Сертификат успешно установлен и протестирован!", @"Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				// Stamping the last date makes the refresh count three stages and disable the
				// install button.
				oProduct.Certificate.TestDate = DateTime.Now;

				SetInstallCertificatePicture();

				#endregion
			}

			#endregion
		}

		#endregion
	}
}
