/*
 * Runs a step wizard that takes an order's first product through joining electronic invoice
 * exchange (ЭДО СФ). The constructor loads the signer data and the newest blank, signature and
 * scan files of the product. When the form is shown, SelectPage picks a certificate and decides
 * whether the МЧД page is kept. It also decides whether the application is signed electronically
 * (btnSign_Click) or uploaded as a scan, and jumps to the page that matches the order's workflow
 * step. Page Commit handlers check the input, save the signer to Context.OrderCustomBoss and move
 * the order on through Context.ReqisterService. After the server changes anything they reload
 * order and oProduct, so later calls always work on fresh files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using AeroWizard;
using Ru.TorvaTro.MiraLix.Classes;
using System.IO;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.WorkFlowEngine;
using PdfiumViewer;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using System.Security.Cryptography.X509Certificates;
using System.Drawing;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	public partial class EdoSfForm : Form
	{
		/// <summary>
		/// The order being registered; replaced by a freshly loaded sub-order after a workflow
		/// advance or a regeneration of the application.
		/// </summary>
		private Order order;
		/// <summary>
		/// First product of the order; its files, certificate, ProductionId and N feed every
		/// service call, so it must be reassigned whenever order is reloaded.
		/// </summary>
		private OrderProduct oProduct;
		/// <summary>
		/// Helper bound to this form that picks one file from a collection, downloads file bytes
		/// and performs open, print, save and detach actions.
		/// </summary>
		private FileControlExtras fe;
		/// <summary>
		/// Blank application, signed application and scanned application; later code treats null as
		/// "no such file on the server".
		/// </summary>
		private XmlStoreFile fileEdoSfBlank = null;
		private XmlStoreFile fileEdoSfSign = null;
		private XmlStoreFile fileEdoSfScan = null;

		/// <summary>
		/// Set by chkCheckBoss_Click when the user unlocks the confirmed signer data;
		/// wizardPageSigner_Commit then regenerates the application once and clears the flag on
		/// success.
		/// </summary>
		private bool Enableregenerate = false;
		/// <summary>
		/// Remembers the online/paper choice made on the Begin page so the radio buttons can be
		/// restored when that page is selected again.
		/// </summary>
		private bool signedByDS = true;

		/// <summary>
		/// Certificate used for the physical-person check and for reading INN, title and city;
		/// resolved in SelectPage and again in wizardPageBegin_Commit.
		/// </summary>
		private X509Certificate2 cert = null;

		/// <summary>
		/// Bytes of the МЧД XML file picked in btnLoadFileMchd_Click; stays null until a file is
		/// chosen, which btnAddMchd_Click checks.
		/// </summary>
		private byte[] content;

		/// <summary>
		/// Bytes of the МЧД signature file picked in btnLoadSigMchd_Click; null until chosen.
		/// </summary>
		private byte[] sign;

		/// <summary>
		/// Full path of the chosen МЧД file, also shown in txtFileMchd.
		/// </summary>
		private string fileName;

		public EdoSfForm(Order order)
		{
			// A null order is rejected at once, because everything below reads from it.
			if (order == null) { throw new ArgumentNullException("order"); }

			this.order = order;
			// Only the first product is handled; a null entry is rejected with the name
			// "oProduct".
			this.oProduct = order.ProductsOrServices[0];
			if (this.oProduct == null) { throw new ArgumentNullException("oProduct"); }

			// Created before InitializeComponent because the helper only needs the form reference,
			// not its controls.
			this.fe = new FileControlExtras(this);

			InitializeComponent();

			// The success label stays hidden until an МЧД has been loaded and checked.
			this.lblSuccess.Visible = false;

			// Loads the signer (Context.OrderCustomBoss) from the server and fills the signer page
			// before any page is shown.
			FillOrderCustomBoss();

			// Looks up the "GN" component of the certificate DN. If it exists the greeting uses
			// its value, e.g. "Уважаемый(ая) X!", otherwise it falls back to the product user's
			// name.
			UserCertificateDnComplectation ucdc = this.oProduct.Certificate == null ? null : this.oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("GN");
			this.labelRegards.Text = ucdc == null ? "Уважаемый " + this.oProduct.User.Name + "!" : "Уважаемый(ая) " + ucdc.Value + "!";

			// For each of the three file kinds, fe.GetMaxSkuFile picks one file from the typed
			// collection, and XmlStoreFile.GetInstance wraps it for the file controls.
			SkuFileCollection files = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsBlankEdoSf);
			this.fileEdoSfBlank = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(files));

			SkuFileCollection signFiles = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsSignEdoSf);
			this.fileEdoSfSign = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(signFiles));

			SkuFileCollection scanFiles = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsScanEdoSf);
			this.fileEdoSfScan = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(scanFiles));

			// Only the blank and scan files are bound to controls; the signature file is only
			// checked to show the signing status.
			this.fileApplicationEdoBlank.FileFromDb = this.fileEdoSfBlank;
			this.fileApplicationEdoScan.FileFromDb = this.fileEdoSfScan;

			// Workflow sources 30 and 31 choose which name is put into the {0} placeholder of the
			// resource texts of label56 and label57. String.Format runs once, so the placeholder
			// is consumed here.
			int serviceSource = Context.GetBaseOrderWorkflow(this);
			if (serviceSource == 30 || serviceSource == 31)
			{
				label56.Text = string.Format(label56.Text, "LORBENIX");
				label57.Text = string.Format(label57.Text, "LORBENIX");
			}
			else
			{
				label56.Text = string.Format(label56.Text, "УЦ АО «RALVOVIK»");
				label57.Text = string.Format(label57.Text, "Удостоверяющий центр АО «RALVOVIK»");
			}

			// An existing signature file marks the application as signed and disables signing
			// again.
			if (this.fileEdoSfSign != null)
			{
				this.labelsignStatus.Text = "Подписано";
				this.labelsignStatus.ForeColor = Color.Blue;
				this.btnSign.Enabled = false;
			}
			else
			{
				this.labelsignStatus.Text = "Не подписано";
				this.labelsignStatus.ForeColor = Color.Red;
				this.btnSign.Enabled = true;
			}
		}

		/// <summary>
		/// Runs the page selection after the form appears. Any exception, including the
		/// wrong-status exception thrown in SelectPage, ends up in an error box instead of escaping
		/// the event.
		/// </summary>
		private void EdoSfForm_Shown(object sender, EventArgs e)
		{
			try
			{
				SelectPage();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, @"Произошла ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Rebuilds the wizard position from server state: chooses the signing page, resolves the
		/// certificate, keeps or drops the МЧД page, then jumps to the page for the current
		/// workflow step.
		/// </summary>
		private void SelectPage()
		{
			WizardPageContainer container = this.stepWizardEdo.Pages.Owner;
			// History is rebuilt from scratch, so Back only leads to the pages pushed below.
			container.PageHistory.Clear();

			// Both signing pages start hidden and exactly one is shown again at 1271. Signature
			// present: application page shown. No signature but a scan: scan page shown. Neither:
			// application page shown.
			this.wizardPageApplication.Suppress = wizardPageAppScan.Suppress = true;
			//установка страниц - шагов для подписания заявления
			if (fileEdoSfSign != null)
			{
				this.wizardPageApplication.Suppress = false;
			}
			else
			{
				if (fileEdoSfScan != null)
				{
					this.wizardPageApplication.Suppress = true;
				}
				else
				{
					this.wizardPageApplication.Suppress = false;
				}
			}
			this.wizardPageAppScan.Suppress = !this.wizardPageApplication.Suppress;

			// Certificate fallback order: the client certificate, then the product certificate
			// decoded from Base64, then one the user picks.
			this.cert = Context.ClientCertificate;
			if (this.cert == null)
			{
				if (this.oProduct.Certificate != null)
				{
					this.cert = OrderUtils.GetCertificatreFromBase64(this.oProduct.Certificate.CertificateBase64);
				}
				if (this.cert == null)
				{
					this.cert = CertificateChecker.ChooseCert(true);
				}
			}
			// A physical-person certificate needs an МЧД. If the order already holds one, its name
			// and first signature GUID are shown and the fields are locked. Any other certificate
			// removes the МЧД page from the wizard.
			var isPhysikCert = CertificateChecker.IsPhysikCert(this.cert);
			if (isPhysikCert)
			{
				var orderMchd = order.Files.GetFileByType(SkuFileType.AuthorizedRepresentativeMchd);
				if (orderMchd != null)
				{
					txtFileMchd.Text = orderMchd.Name;
					txtMchdSig.Text = orderMchd.FileSignatures.First().GUID;
					txtFileMchd.Enabled = false;
					txtMchdSig.Enabled = false;
				}
			}
			else
			{
				container.Pages.Remove(this.wizardPageMchd);
			}

			// Each step selects the page before the target and calls NextPage with the target, so
			// the wizard lands on the page that matches the order status.
			switch ((WfStatusesEdo)this.order.CurrentStep.Id)
			{
				// Physical-person certificates start at the МЧД page. Others start at Begin, move
				// to the application page, and then the radio buttons decide which signing page
				// stays visible.
				case WfStatusesEdo.FinishCerts:
					if (isPhysikCert)
					{
						container.PageHistory.Push(this.wizardPageMchd);
						container.SetSelectedPage(this.wizardPageMchd);
						container.NextPage(this.wizardPageMchd, true);
					}
					else
					{
						container.PageHistory.Push(this.wizardPageBegin);
						container.SetSelectedPage(this.wizardPageBegin);

						container.NextPage(this.wizardPageApplication, true);
						this.wizardPageAppScan.Suppress = this.rbOnlineSign.Checked;
						this.wizardPageApplication.Suppress = this.rbPaperDocSign.Checked;
					}
					break;
				// Without a physical-person certificate the wizard stays on Begin. It only goes
				// ahead when a signature already exists and the blank loads, and then the
				// application page lets Next through right away.
				case WfStatusesEdo.StartRegistration:
					if (isPhysikCert)
					{
						container.PageHistory.Push(this.wizardPageMchd);
						container.SetSelectedPage(this.wizardPageMchd);
						container.NextPage(this.wizardPageMchd, true);
					}
					else
					{
						container.PageHistory.Push(this.wizardPageBegin);
						container.SetSelectedPage(this.wizardPageBegin);
						if (fileEdoSfSign != null)
						{
							if (FillBlanksEdoParticipiate())
							{
								container.NextPage(this.wizardPageApplication, true);
								this.wizardPageApplication.AllowNext = true;
							}
						}
					}
					break;
				case WfStatusesEdo.DataCheck:
					container.PageHistory.Push(this.wizardPageBegin);
					container.PageHistory.Push(this.wizardPageApplication);
					container.SetSelectedPage(this.wizardPageApplication);

					container.NextPage(this.wizardPageCheckDocuments, true);
					break;
				// The paper-documents, registration and finish steps each select the preceding
				// page and step forward; RegistrationFns and RegistrationEdo both land on the
				// waiting page.
				case WfStatusesEdo.WaitingPaperDocs:
					container.SetSelectedPage(this.wizardPageCheckDocuments);
					container.NextPage(this.wizardPageWaitPaperDocs, true);
					break;
				case WfStatusesEdo.RegistrationFns:
					container.SetSelectedPage(this.wizardPageWaitPaperDocs);
					container.NextPage(this.wizardPageWait, true);
					break;
				case WfStatusesEdo.RegistrationEdo:
					container.SetSelectedPage(this.wizardPageWaitPaperDocs);
					container.NextPage(this.wizardPageWait, true);
					break;
				case WfStatusesEdo.Finish:
					container.SetSelectedPage(this.wizardPageWait);
					container.NextPage(this.wizardPageFinish, true);
					break;
				// Any other status is rejected; the exception is caught and shown by
				// EdoSfForm_Shown.
				default:
					throw new Exception("Заявка находится на неверном статусе для регистрации в ЭДО СФ!");
			}

			container.Refresh();
		}

		/// <summary>
		/// Fetches a fresh copy of the sub-order by production id. Errors are shown to the user and
		/// null is returned, which callers treat as "stop here".
		/// </summary>
		private Order LoadSubOrder(int productionId)
		{
			try
			{
				RetOrder_OrderCabinet retSubOrder = Context.ReqisterService.GetSubOrder(productionId);
				return retSubOrder.Order;
			}
			catch (RegisterServiceException ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return null;
			}
			catch (Exception ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return null;
			}
		}

		/// <summary>
		/// Signs the downloaded blank with the product certificate (found by its hash) and uploads
		/// the result under kind "SignAppEdoSf" for product N. Only a true upload result unlocks
		/// Next and marks the page as signed; a false result changes nothing.
		/// </summary>
		private void btnSign_Click(object sender, EventArgs e)
		{
			if (oProduct.Certificate == null || oProduct.Certificate.CertificateHash.IsNullOrEmpty())
			{
				MessageBox.Show(this, "Ошибка получения сертификата для подписи заявления!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			// Passed by ref so the helper can replace the cached file object while fetching its
			// bytes.
			byte[] data = fe.GetBytes(ref fileEdoSfBlank);
			if (data == null)
			{
				MessageBox.Show(this, "Не удалось скачать бланк заявления!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			byte[] signResult = Signer.Sign(oProduct.Certificate.CertificateHash, data);
			if (signResult == null)
			{
				MessageBox.Show(this, "Подпись бланка заявления завершилась неудачей!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			try
			{
				bool res = Context.ReqisterService.UploadFile(oProduct.N, "SignAppEdoSf", "SignAppEdoSf.p7b", signResult);
				if (res)
				{
					MessageBox.Show(this, "Заявление об участии в ЭДО СФ было успешно подписано! Нажмите \"Далее\" для продолжения.", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					this.wizardPageApplication.AllowNext = true;
					btnSign.Enabled = false;
					labelsignStatus.Text = "Подписано";
					labelsignStatus.ForeColor = Color.Blue;
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Asks the server to move the product on in its registration workflow, using the order
		/// Timestamp. Any error gives a message and false, and callers then cancel the page commit.
		/// </summary>
		private bool EdoSfRegistrationNext() //продвижение заявки в зависимости от статуса
		{
			try
			{
				RetBool result = Context.ReqisterService.SendToEdoSfRegistration(oProduct.ProductionId, order.Timestamp);
				return result.Value;
			}
			catch (RegisterServiceException ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Ошибка продвижения заявки на ЭДО СФ!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return false;
			}
			catch (Exception ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Неопределенная ошибка продвижения заявки на ЭДО СФ!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

				return false;
			}
		}

		/// <summary>
		/// Re-reads all three file kinds from the current oProduct, so it must run after oProduct
		/// is replaced. It binds them to the controls and returns false only when no blank exists
		/// or its bytes are null.
		/// </summary>
		private bool FillBlanksEdoParticipiate()
		{
			SkuFileCollection files = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsBlankEdoSf);
			this.fileEdoSfBlank = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(files));
			this.fileApplicationEdoBlank.FileFromDb = this.fileEdoSfBlank;

			SkuFileCollection scanFiles = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsScanEdoSf);
			this.fileEdoSfScan = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(scanFiles));
			this.fileApplicationEdoScan.FileFromDb = this.fileEdoSfScan;

			SkuFileCollection signFiles = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsSignEdoSf);
			this.fileEdoSfSign = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(signFiles));

			this.fileApplicationEdoBlankFirst.FileFromDb = this.fileEdoSfBlank;

			this.fileApplicationEdoBlank.Refresh();
			this.fileApplicationEdoScan.Refresh();
			this.fileApplicationEdoBlankFirst.Refresh();

			if (this.fileEdoSfBlank == null)
			{
				MessageBox.Show(this, "Отсутствует бланк шаблона Заявления на присоединение к ЭДО СФ!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}

			// Only electronic signing needs the PDF preview and sign status; the paper path
			// returns true after binding files.
			if (this.rbOnlineSign.Checked)
			{
				byte[] fileData = null;
				try
				{
					fileData = fe.GetBytes(ref fileEdoSfBlank);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Невозможно прочесть документ: " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					return false;
				}

				try
				{
					if (fileData == null) { return false; }
					var fileStream = new MemoryStream(fileData);
					var doc = PdfDocument.Load(fileStream);
					this.pdfViewEdo.Document = doc;
					this.pdfViewEdo.Show();
				}
				catch (Exception)
				{
					this.pdfViewEdo.Enabled = false;
					this.fileApplicationEdoBlankFirst.Visible = true;
				}

				if (this.fileEdoSfSign != null)
				{
					this.labelsignStatus.Text = "Подписано";
					this.labelsignStatus.ForeColor = Color.Blue;
					this.btnSign.Enabled = false;

				}
				else
				{
					this.labelsignStatus.Text = "Не подписано";
					this.labelsignStatus.ForeColor = Color.Red;
					this.btnSign.Enabled = true;
				}
			}

			return true;
		}

		/// <summary>
		/// Stores the signing choice and prepares signer data for the next page. For electronic
		/// signing it resolves the certificate again the same way as SelectPage.
		/// </summary>
		private void wizardPageBegin_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			signedByDS = rbOnlineSign.Checked;

			if (rbOnlineSign.Checked)
			{
				cert = Context.ClientCertificate;
				if(cert == null)
				{
					if (this.oProduct.Certificate != null)
					{
						this.cert = OrderUtils.GetCertificatreFromBase64(this.oProduct.Certificate.CertificateBase64);
					}
					if (this.cert == null)
					{
						this.cert = CertificateChecker.ChooseCert(true);
					}
				}
				var isPhysikCert = CertificateChecker.IsPhysikCert(this.cert);
				// For a physical-person certificate, an order МЧД is copied into the signer's
				// power document when none is attached yet. It is downloaded and then uploaded
				// again as "CustomBossPower" under its original file name.
				if (isPhysikCert)
				{
					var orderMchdFile = order.Files.GetFileByType(SkuFileType.AuthorizedRepresentativeMchd);
					if (this.fileOrderContagentBossPowerDoc.FileFromDb == null && orderMchdFile != null)
					{
						byte[] content = null;

						try
						{
							var dowloadFromBossPowerDoc = Context.ReqisterService.DownloadFile(orderMchdFile.Id);
							content = dowloadFromBossPowerDoc.Value;
						}
						catch (RegisterServiceException ex)
						{
							string inner = String.Empty;
							if (ex.InnerException != null)
								inner = ex.InnerException.Message;

							MessageBox.Show(this, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							// Returning here leaves e.Cancel unset, so the wizard still moves on
							// after the error message.
							return;
						}
						catch (Exception ex)
						{
							string inner = String.Empty;
							if (ex.InnerException != null)
								inner = ex.InnerException.Message;

							MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
							return;
						}

						try
						{
							bool res = Context.ReqisterService.UploadFile(null, "CustomBossPower", Path.GetFileName(orderMchdFile.Name), content);
						}
						catch (Exception ex)
						{
							MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
						}
					}
				}
				else {
					// When the saved signer differs from the certificate user (trimmed,
					// upper-cased; e.g. "Ivanov I" and " IVANOV I" match), the signer is switched
					// to a custom one. Its name comes from the user, its title from the
					// certificate "T" component, and the power document is cleared.
					if (Context.OrderCustomBoss != null && this.oProduct.User.Name.Trim().ToUpper().CompareTo(Context.OrderCustomBoss.Name.Trim().ToUpper()) != 0)
					{
						Context.OrderCustomBoss.UseCustom = true;
						this.txtOrderContagentBossName.Text = this.oProduct.User.Name.Trim();
						UserCertificateDnComplectation ucdc = this.oProduct.Certificate == null ? null : this.oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("T");
						Context.OrderCustomBoss.Title = ucdc == null ? string.Empty : ucdc.Value;
						this.txtOrderContagentBossPowerDocName.Text = "";

						this.fileOrderContagentBossPowerDoc.FileFromDb = null;
						this.fileOrderContagentBossPowerDoc.Refresh();
					}
					else
					{
						FillOrderCustomBoss();
					}
				}
				
			}
			else
			{
				FillOrderCustomBoss();
			}
		}

		/// <summary>
		/// Nothing to commit here; Next on this page is enabled by FillOrderCustomBossFromMchd once
		/// an МЧД has been checked.
		/// </summary>
		private void wizardPageMchd_Commit(object sender, WizardPageConfirmEventArgs e)
		{

		}

		/// <summary>
		/// Leaving the signed application page moves the workflow on; on failure the cancel keeps
		/// the user on the page.
		/// </summary>
		private void wizardPageApplication_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			if (!EdoSfRegistrationNext())
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Re-reads the scan list, because uploads refresh oProduct only through FillFiles, and
		/// refuses to go on without a scan.
		/// </summary>
		private void wizardPageAppScan_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			SkuFileCollection scanFiles = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsScanEdoSf);
			this.fileEdoSfScan = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(scanFiles));
			if (this.fileEdoSfScan == null)
			{
				MessageBox.Show(@"Вложите, пожалуйста, сканированную копию подписанного заявления об участии в ЭДО СФ!", @"Движение вперед невозможно", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
				e.Cancel = true;
				return;
			}

			if (!EdoSfRegistrationNext())
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Shared by both radio buttons, so exactly one signing page is visible: online hides the
		/// scan page, paper hides the application page.
		/// </summary>
		private void rbOnlineSign_CheckedChanged(object sender, EventArgs e)
		{
			this.wizardPageAppScan.Suppress = this.rbOnlineSign.Checked;
			this.wizardPageApplication.Suppress = this.rbPaperDocSign.Checked;
		}

		/// <summary>
		/// These handlers pass the blank file actions straight to the helper.
		/// </summary>
		private void fileApplicationEdoBlank_Open(ref XmlStoreFile file)
		{
			fe.Open(ref file);
		}

		private void fileApplicationEdoBlank_Print(ref XmlStoreFile file)
		{
			fe.Print(ref file);
		}

		private void fileApplicationEdoBlank_SaveAs(ref XmlStoreFile file)
		{
			fe.SaveAs(ref file);
		}

		/// <summary>
		/// Uploads any local file as the scan under kind "ScanAppEdoSf" for product N. The upload
		/// result is ignored; FillFiles then reloads from the server so the control shows what was
		/// actually stored.
		/// </summary>
		private void fileApplicationEdoScan_Attach(ref XmlStoreFile file)
		{
			openDialog.Filter = @"All Files|*.*";
			openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
			if (openDialog.ShowDialog(this) != DialogResult.OK) return;

			byte[] fileData = null;
			try
			{
				fileData = File.ReadAllBytes(openDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка чтения файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				bool res = Context.ReqisterService.UploadFile(oProduct.N, "ScanAppEdoSf", openDialog.SafeFileName, fileData);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			FillFiles();
		}

		/// <summary>
		/// Reloads the sub-order and swaps oProduct for the product with the same N. A failed
		/// reload leaves the current state untouched.
		/// </summary>
		private void FillFiles()
		{
			Order suborder = LoadSubOrder(oProduct.ProductionId);
			if (suborder == null) { return; }

			oProduct = suborder.ProductsOrServices.GetOrderProduct(oProduct.N);

			SkuFileCollection filesScanSignEdosf = this.oProduct.Files.GetFilesByType(SkuFileType.ApplicationPartsScanEdoSf);
			//если есть сканки в том числе и одно во множестве файлов, то берем файл с макисимальным номером, т.е. последний залитый
			this.fileEdoSfScan = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(filesScanSignEdosf));
			this.fileApplicationEdoScan.FileFromDb = this.fileEdoSfScan;
			this.fileApplicationEdoScan.Refresh();
		}

		/// <summary>
		/// Detaches the scan through the helper, then reloads so the control reflects the server's
		/// file list.
		/// </summary>
		private void fileApplicationEdoScan_Dettach(ref XmlStoreFile file)
		{
			fe.Dettach(3, ref file);
			FillFiles();
		}

		/// <summary>
		/// Makes every signer field read-only or editable together; the fields are read-only while
		/// the data is confirmed.
		/// </summary>
		private void EnableCustomBoss(bool enable)
		{
			this.txtOrderContagentBossName.ReadOnly = !enable;
			this.txtOrderContagentBossTitle.ReadOnly = !enable;
			this.txtOrderContagentBossCity.ReadOnly = !enable;
			this.txtOrderContagentBossPowerDocName.ReadOnly = !enable;
			this.cmbOrderContagentBossPowerDocName.Enabled = enable;
			this.fileOrderContagentBossPowerDoc.DeleteFileEnabled = enable;
			this.fileOrderContagentBossPowerDoc.Enabled = enable;
			this.fileOrderContagentBossPowerDoc.Refresh();
		}

		/// <summary>
		/// Rebuilds the document-type list, reloads the signer from the server and fills the page.
		/// With onlyFiles set, only the power document file is refreshed and the other signer
		/// values in Context stay as they are.
		/// </summary>
		private void FillOrderCustomBoss(bool onlyFiles = false)
		{
			this.cmbOrderContagentBossPowerDocName.Items.Clear();
			this.cmbOrderContagentBossPowerDocName.Items.Add(@"Устав");
			this.cmbOrderContagentBossPowerDocName.Items.Add(@"Доверенность");
			this.cmbOrderContagentBossPowerDocName.Items.Add(@"Другое");

			LoadOrderCustomBoss(onlyFiles);

			// No signer on the server blocks the page: fields are locked and Next stays off.
			if (Context.OrderCustomBoss == null)
			{
				EnableCustomBoss(false);
				this.chkCheckBoss.Enabled = false;
				this.wizardPageSigner.AllowNext = false;
				this.fileOrderContagentBossPowerDoc.DeleteFileEnabled = false;
				this.fileOrderContagentBossPowerDoc.Enabled = false;
			}
			else
			{
				string s = Context.OrderCustomBoss.PowerDocName.IsNullOrEmpty() ? string.Empty : Context.OrderCustomBoss.PowerDocName.Trim().ToLower();
				this.txtOrderContagentBossName.Text = Context.OrderCustomBoss.Name;
				this.txtOrderContagentBossTitle.Text = Context.OrderCustomBoss.Title;
				this.txtOrderContagentBossCity.Text = Context.OrderCustomBoss.City;
				// Splits the stored PowerDocName back into combo item and text. "Устав" selects
				// Устав; "Доверенность 12 от 01.02" selects Доверенность with text "12 от 01.02",
				// where the +1 skips the space; anything else selects Другое with the whole text.
				if (string.Compare(s, @"устав", true) == 0)
				{
					this.cmbOrderContagentBossPowerDocName.Text = @"Устав";
				}
				else if (s.StartsWith(@"доверенность"))
				{
					this.cmbOrderContagentBossPowerDocName.Text = @"Доверенность";
					if (Context.OrderCustomBoss.PowerDocName.Trim().Length > @"Доверенность".Length)
					{
						this.txtOrderContagentBossPowerDocName.Text = Context.OrderCustomBoss.PowerDocName.Substring(@"Доверенность".Length + 1);
					}
				}
				else
				{
					this.cmbOrderContagentBossPowerDocName.Text = @"Другое";
					this.txtOrderContagentBossPowerDocName.Text = Context.OrderCustomBoss.PowerDocName;
				}
				// A confirmed signer locks the fields and allows Next; delete permission for the
				// power file then follows UseCustom and overrides what EnableCustomBoss set.
				this.chkCheckBoss.Checked = Context.OrderCustomBoss.BossChecked;
				EnableCustomBoss(!chkCheckBoss.Checked);
				this.fileOrderContagentBossPowerDoc.DeleteFileEnabled = Context.OrderCustomBoss.UseCustom;
				this.fileOrderContagentBossPowerDoc.FileFromDb = XmlStoreFile.GetInstance(Context.OrderCustomBoss.PowerDocFile);
				this.fileOrderContagentBossPowerDoc.DeleteButtonVisible = true;
				this.fileOrderContagentBossPowerDoc.DeleteButtonVisibleInRunTime = true;
				this.fileOrderContagentBossPowerDoc.Refresh();
				this.wizardPageSigner.AllowNext = chkCheckBoss.Checked;
			}
		}

		/// <summary>
		/// Replaces Context.OrderCustomBoss with the server copy, or only its PowerDocFile when
		/// onlyFiles is set, which needs a non-null signer already in Context. Errors are shown and
		/// leave Context unchanged.
		/// </summary>
		private void LoadOrderCustomBoss(bool onlyFiles)
		{
			try
			{
				Xml.Protocol.OrderCabinet.RetOrderContragentCustomBoss_OrderCabinet retCustomBoss = Context.ReqisterService.GetOrderContragentCustomBoss();
				if (onlyFiles)
				{
					Context.OrderCustomBoss.PowerDocFile = retCustomBoss.OrderContragentCustomBoss.PowerDocFile;
				}
				else
				{
					Context.OrderCustomBoss = retCustomBoss.OrderContragentCustomBoss;
				}
			}
			catch (RegisterServiceException ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Ошибка загрузки подписанта заявки!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			catch (Exception ex)
			{
				string inner = String.Empty;
				if (ex.InnerException != null)
					inner = ex.InnerException.Message;

				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + inner, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Copies the page fields into Context.OrderCustomBoss and then makes the parameterless
		/// send call. Returns false when there is no signer, on a false reply or on any error.
		/// </summary>
		private bool SaveOrderCustomBoss()
		{
			if (Context.OrderCustomBoss == null) { return false; }
			Context.OrderCustomBoss.Name = this.txtOrderContagentBossName.Text.Trim();
			Context.OrderCustomBoss.Title = this.txtOrderContagentBossTitle.Text.Trim();
			Context.OrderCustomBoss.City = this.txtOrderContagentBossCity.Text.Trim();
			// Inverse of the parsing in FillOrderCustomBoss: Доверенность with text "12" is stored
			// as "Доверенность 12", Другое stores the text alone.
			if (string.Compare(this.cmbOrderContagentBossPowerDocName.Text, @"Устав", true) == 0)
				Context.OrderCustomBoss.PowerDocName = @"Устав";
			else if (string.Compare(this.cmbOrderContagentBossPowerDocName.Text, @"Доверенность", true) == 0)
				Context.OrderCustomBoss.PowerDocName = string.Format(@"Доверенность {0}", this.txtOrderContagentBossPowerDocName.Text.Trim());
			else
				Context.OrderCustomBoss.PowerDocName = this.txtOrderContagentBossPowerDocName.Text.Trim();
			Context.OrderCustomBoss.BossChecked = chkCheckBoss.Checked;
			try
			{
				Xml.Protocol.RetBool result = Context.ReqisterService.SendOrderContragentCustomBoss_OrderCabinet();
				if (result.Value) return true;
				MessageBox.Show(this, "Ошибка сохранения подписанта заявки!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			catch (RegisterServiceException ex)
			{
				MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return false;
			}
		}

		/// <summary>
		/// Restores the radio buttons from signedByDS each time the Begin page is selected.
		/// </summary>
		private void stepWizardEdo_SelectedPageChanged(object sender, System.EventArgs e)
		{
			if (this.stepWizardEdo.SelectedPage == this.wizardPageBegin)
			{
				rbOnlineSign.Checked = signedByDS;
				rbPaperDocSign.Checked = !signedByDS;
			}
		}

		private void chkCustomBoss_CheckedChanged(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// Unchecking the confirmation unlocks editing and blocks Next until the data is confirmed
		/// again.
		/// </summary>
		private void chkCheckBoss_CheckedChanged(object sender, System.EventArgs e)
		{
			EnableCustomBoss(!chkCheckBoss.Checked);
			this.wizardPageSigner.AllowNext = chkCheckBoss.Checked;
		}

		/// <summary>
		/// Returns the message of the first failed rule, or null when all pass. For electronic
		/// signing the name must match the certificate user (trimmed, case-insensitive); name and
		/// title need at least 3 characters, so "Ли" fails.
		/// </summary>
		private string CheckCustomOrderBoss()
		{
			string result = null;
			if (this.txtOrderContagentBossName.Text.Trim().Length < 3)
			{
				result = "Не указано ФИО подписанта!";
			}
			else if (this.rbOnlineSign.Checked && this.txtOrderContagentBossName.Text.ToUpper().Trim().CompareTo(this.oProduct.User.Name.ToUpper().Trim()) != 0)
			{
				result = "В электронном виде заявление можно подписать только владельцем сертификата: " + this.oProduct.User.Name;
			}
			else if (this.txtOrderContagentBossTitle.Text.Trim().Length < 3)
			{
				result = "Не указана должность подписанта!";
			}
			else if (this.txtOrderContagentBossCity.Text.Trim().IsNullOrEmpty())
			{
				result = "Не указан город, где зарегистрирована организация!";
			}
			else if (string.Compare(@"Доверенность", cmbOrderContagentBossPowerDocName.Text, true) == 0
			&& this.txtOrderContagentBossPowerDocName.Text.Trim().Length < 1)
			{
				result = "Введите номер и дату доверенности!";
			}
			else if (string.Compare(@"Другое", cmbOrderContagentBossPowerDocName.Text, true) == 0
			&& this.txtOrderContagentBossPowerDocName.Text.Trim().Length < 1)
			{
				result = "Введите информацию о документе, на основании которого действует подписан!";
			}
			else if (this.fileOrderContagentBossPowerDoc.FileFromDb == null)
			{
				result = "Вложите сканированную копию документа, на основании которого действует подписант!";
			}

			return result;
		}

		/// <summary>
		/// Validates and saves the signer. On a finished workflow it moves the order on and reloads
		/// it. If editing was unlocked it regenerates the application and reloads it, and then it
		/// always refreshes the blanks; any failure cancels the move.
		/// </summary>
		private void wizardPageSigner_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			string customCheck = CheckCustomOrderBoss();
			if (!customCheck.IsNullOrEmpty())
			{
				MessageBox.Show(this, customCheck, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				e.Cancel = true;
				return;
			}
			if (!SaveOrderCustomBoss())
			{
				e.Cancel = true;
				return;
			}
			if (order.CurrentStep.Id == SolvelinSteps.WorkFlowEnded)
			{
				if (!EdoSfRegistrationNext())
				{
					e.Cancel = true;
					return;
				}
				Order subOrder = LoadSubOrder(oProduct.ProductionId);
				if (subOrder == null)
				{
					e.Cancel = true;
					return;
				}
				order = subOrder;
				oProduct = order.ProductsOrServices[0];
			}
			if (this.Enableregenerate)
			{
				RetBool result;
				try
				{
					result = Context.ReqisterService.ReGenerateEdoSfParticipiation(oProduct.ProductionId, oProduct.N);
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Ошибка перегенерации заявления: " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
					return;
				}
				if (!result.Value)
				{
					MessageBox.Show(this, "Ошибка перегенерации заявления", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					e.Cancel = true;
				}
				else
				{
					this.Enableregenerate = false;

					Order regeneratedOrder = LoadSubOrder(oProduct.ProductionId);
					if (regeneratedOrder == null)
					{
						e.Cancel = true;
						return;
					}
					order = regeneratedOrder;
					oProduct = order.ProductsOrServices[0];

					if (!FillBlanksEdoParticipiate())
					{
						e.Cancel = true;
						return;
					}
				}
			}
			if (!FillBlanksEdoParticipiate())
			{
				e.Cancel = true;
				return;
			}
		}

		/// <summary>
		/// Used by both refresh buttons. It warns first when signed or scanned documents exist,
		/// then regenerates the application on the server and reloads order, product and blanks.
		/// </summary>
		private void btnUpdateDocsP13_Click(object sender, EventArgs e)
		{
			if (this.fileEdoSfSign != null || this.fileEdoSfScan != null)
			{
				if (System.Windows.Forms.MessageBox.Show(this, "Внимание! Ранее подписанное заявление будет удалено!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OKCancel, System.Windows.Forms.MessageBoxIcon.Warning) == System.Windows.Forms.DialogResult.Cancel)
				{
					return;
				}
			}

			try
			{
				try
				{
					Xml.Protocol.RetBool result = Context.ReqisterService.ReGenerateEdoSfParticipiation(oProduct.ProductionId, oProduct.N);
					if (result.Value)
					{
						order = LoadSubOrder(oProduct.ProductionId);
						oProduct = order.ProductsOrServices[0];
						if (!FillBlanksEdoParticipiate())
						{
							return;
						}
					}
					else
					{
						MessageBox.Show(this, "Ошибка перегенерации заявления", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					}
				}
				catch (Exception ex)
				{
					MessageBox.Show(this, "Ошибка перегенерации заявления: " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка перегенерации заявления: " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Detaches the power document through the helper and clears the control at once.
		/// </summary>
		private void fileOrderContagentBossPowerDoc_Dettach(ref XmlStoreFile file)
		{
			fe.Dettach(2, ref file);
			fileOrderContagentBossPowerDoc.FileFromDb = null;
			fileOrderContagentBossPowerDoc.Refresh();
		}

		/// <summary>
		/// Saves the typed signer data first because FillOrderCustomBoss at the end reloads Context
		/// from the server and would overwrite unsaved edits. The chosen file is uploaded as
		/// "CustomBossPower" with no product number.
		/// </summary>
		private void fileOrderContagentBossPowerDoc_Attach(ref XmlStoreFile file)
		{
			SaveOrderCustomBoss();
			openDialog.Filter = @"Все файлы (*.*)|*.*";
			if (openDialog.ShowDialog(this) != DialogResult.OK) return;

			byte[] fileData = null;
			try
			{
				fileData = File.ReadAllBytes(openDialog.FileName);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка чтения файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}

			try
			{
				bool res = Context.ReqisterService.UploadFile(null, "CustomBossPower", openDialog.SafeFileName, fileData);
			}
			catch (Exception ex)
			{
				MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				return;
			}
			FillOrderCustomBoss();
		}

		private void fileOrderContagentBossPowerDoc_SaveAs(ref XmlStoreFile file)
		{
			fe.SaveAs(ref file);
		}

		private void fileOrderContagentBossPowerDoc_Open(ref XmlStoreFile file)
		{
			fe.Open(ref file);
		}

		/// <summary>
		/// Click runs after the checkbox has already toggled, so an unchecked state means the user
		/// just unlocked editing; that marks the application for regeneration. Answering No to the
		/// warning re-checks the box, which relocks the fields through CheckedChanged.
		/// </summary>
		private void chkCheckBoss_Click(object sender, EventArgs e)
		{
			if (!chkCheckBoss.Checked)
			{
				if (this.fileEdoSfScan != null || this.fileEdoSfSign != null)
				{
					if (MessageBox.Show(this, "У Вас уже имеются вложенные подписанные документы для заявления. Если включить редактирование данных, будет сгенерировано новое заявление, а старые документы будут удалены. Продолжить? ", @"Удаление заявлений", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
					{
						chkCheckBoss.CheckState = CheckState.Checked;
						return;
					}
					else
					{
						this.Enableregenerate = true;
					}
				}
				else
				{
					this.Enableregenerate = true;
				}
			}
		}


		/// <summary>
		/// Enables only the group that belongs to the selected МЧД load method.
		/// </summary>
		private void rdbLoadMchdByGuid_CheckedChanged(object sender, EventArgs e)
		{
			grpMchdFiles.Enabled = rdbLoadMchdByFile.Checked;
			grpMchdGuid.Enabled = rdbLoadMchdByGuid.Checked;
		}

		/// <summary>
		/// Parsing through Guid normalizes the input, e.g. a braced upper-case value becomes the
		/// plain lower-case hyphenated form. The МЧД is then fetched with loading into the signer
		/// turned on.
		/// </summary>
		private void btnCheckAndLoadMCHD_Click(object sender, EventArgs e)
		{
			lblSuccess.Visible = false;
			var mchdGuid = txtGUIDMchd.Text.Trim();
			try
			{
				var guid = new Guid(mchdGuid);
				mchdGuid = guid.ToString();
			}
			catch (Exception)
			{
				MessageBox.Show("Введенное значение не является Guid");
				return;
			}
			var currentMchd = GetAndCheckMchdInfo(mchdGuid, true);
			if (currentMchd == null)
			{
				return;
			}
			FillOrderCustomBossFromMchd(currentMchd, mchdGuid);
			lblSuccess.Visible = true;
		}

		/// <summary>
		/// Keeps the path and the whole file content for btnAddMchd_Click; cancelling the dialog
		/// keeps the earlier choice.
		/// </summary>
		private void btnLoadFileMchd_Click(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog())
			{
				var fileResult = dialog.ShowDialog();
				if (fileResult != DialogResult.OK)
				{
					return;
				}

				fileName = dialog.FileName;
				txtFileMchd.Text = fileName;
				content = File.ReadAllBytes(fileName);
			}
		}

		private void btnLoadSigMchd_Click(object sender, EventArgs e)
		{
			using (var dialog = new OpenFileDialog())
			{
				var fileResult = dialog.ShowDialog();
				if (fileResult != DialogResult.OK)
				{
					return;
				}

				var signFileName = dialog.FileName;
				txtMchdSig.Text = signFileName;
				sign = File.ReadAllBytes(signFileName);
			}
		}

		/// <summary>
		/// Uses the order's existing МЧД when there is one, taking its GUID from the file
		/// Description after the first four characters. Otherwise it uploads the chosen file and
		/// signature through AddMchd and uses the returned GUID, then checks it against the
		/// certificate.
		/// </summary>
		private void btnAddMchd_Click(object sender, EventArgs e)
		{
			lblSuccess.Visible = false;
			string mchdGuid;
			var mchdFile = order.Files.GetFileByType(SkuFileType.AuthorizedRepresentativeMchd);
			if (mchdFile == null)
			{
				if (content == null || sign == null)
				{
					MessageBox.Show("Загрузить файл и подпись МЧД!");
					return;
				}

				try
				{
					var result = Context.ReqisterService.AddMchd(content, sign, txtFileMchd.Text, false);
					if (result == null)
					{
						MessageBox.Show(this, "Получен пустой ответ сервера");
						return;
					}

					if (result.Value == null)
					{
						MessageBox.Show(result.Comment);
						return;
					}

					if (!result.Value.Success)
					{
						MessageBox.Show(this, "Загрузка МЧД завершилась неудачей");
						return;
					}

					mchdGuid = result.Value.Guid.ToString();
				}
				catch (RegisterServiceException ex)
				{
					MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message);
					return;
				}
			}
			else
			{
				mchdGuid = mchdFile.Description.Substring(4);
			}

			var currentMchd = GetAndCheckMchdInfo(mchdGuid, false);
			if (currentMchd == null)
			{
				return;
			}

			FillOrderCustomBossFromMchd(currentMchd, mchdGuid);
			lblSuccess.Visible = true;
		}

		/// <summary>
		/// Fills empty signer data from the МЧД. An FL representative gives name and title, with
		/// the title falling back to the certificate; other types take the title from the
		/// certificate; the city always comes from the certificate. PowerDocName "Доверенность
		/// {guid}" is later parsed back into the Доверенность item with the GUID as its text.
		/// </summary>
		private void FillOrderCustomBossFromMchd(Ru.TorvaTro.MiraLix.Classes.Mchd.AuthorizedRepresentative details, string mchdGuid)
		{
			if (Context.OrderCustomBoss.Name.IsNullOrEmpty() || Context.OrderCustomBoss.City.IsNullOrEmpty())
			{
				if (details.AuthorizedRepresentativeType == MiraLix.Classes.Mchd.AuthorizedRepresentativeType.FL)
				{
					var flInfo = (MiraLix.Classes.Mchd.FLInfo)details.ContragentInfo;
					Context.OrderCustomBoss.Name = flInfo.Fio.GetFioString();
					Context.OrderCustomBoss.Title = flInfo.PersonInfo.Title;
					if (flInfo.PersonInfo.Title.IsNullOrEmpty())
					{
						Context.OrderCustomBoss.Title = Utils.GetTitleFromCert(cert);
					}
				}
				else
				{
					Context.OrderCustomBoss.Title = Utils.GetTitleFromCert(cert);
				}

				Context.OrderCustomBoss.City = Utils.GetCityFromCert(cert);
				Context.OrderCustomBoss.PowerDocName = $"Доверенность {mchdGuid}";
			}

			// Refreshes only the power document file from the server, redraws the signer page from
			// Context and unlocks Next on the МЧД page.
			FillOrderCustomBoss(true);
			wizardPageMchd.AllowNext = true;
		}

		/// <summary>
		/// Fetches МЧД details and rejects a null reply, missing data or an empty Guid. It returns
		/// the first representative whose INN equals the certificate INN, and null with a message
		/// when none matches.
		/// </summary>
		private MiraLix.Classes.Mchd.AuthorizedRepresentative GetAndCheckMchdInfo(string guid, bool alsoLoadToBoss)
		{
			MiraLix.Classes.Mchd.MchdShortInfo mchdInfo = null;
			try
			{
				var mchdInfoResult = Context.ReqisterService.GetMchdInfo(guid, alsoLoadToBoss);
				if (mchdInfoResult == null)
				{
					MessageBox.Show(this, "Получен пустой ответ сервера");
					return null;
				}

				mchdInfo = mchdInfoResult.MchdData;
				if (mchdInfo == null)
				{
					MessageBox.Show(this, "Не была получена информация МЧД. " + mchdInfoResult.Comment);
					return null;
				}
				if (mchdInfo.Guid == Guid.Empty)
				{
					MessageBox.Show(this, "Не была получена информация МЧД.");
					return null;
				}
			}
			catch (RegisterServiceException ex)
			{
				MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message);
				return null;
			}

			// Without a certificate there is no INN to compare, so null is returned without a
			// message.
			if (cert == null) return null;

			var innFromCert = Utils.GetInnFromCert(cert);
			var currentMchd = mchdInfo.AuthorizedRepresentatives;
			foreach (var mchd in currentMchd)
			{
				if (mchd.ContragentInfo.INN != innFromCert)
				{
					continue;
				}

				return mchd;
			}

			MessageBox.Show(this, "МЧД не содержит данных о представителе, сертификат которого был загружен в ЛК");
			return null;
		}
	}
}
