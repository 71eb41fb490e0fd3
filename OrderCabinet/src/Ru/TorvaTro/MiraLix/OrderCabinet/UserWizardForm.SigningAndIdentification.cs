/*
 * Runs the signing and identity-verification steps of the user wizard. Page Commit handlers decide
 * whether the user signs with a certificate or by hand, choose and test a certificate, and save
 * each choice through Context.ReqisterService. A handler sets e.Cancel to keep the wizard on the
 * current page when a service call throws, a required field is empty or a document has no
 * signatures. Handlers share form fields such as oProduct, clientCertificate, signType,
 * SignByCert, identificationKind and generateDocs, so call order matters: a Commit handler sets
 * clientCertificate before PutValuesFromOldOrder reads its hash. PutValuesFromOldOrder copies DN
 * values and user data from an earlier order linked to that certificate, then replaces oProduct
 * with the server's reply.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using AeroWizard;
using CriptoApiExt;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.WorkFlowEngine;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	partial class UserWizardForm
	{
		/// <summary>
		/// Меняет тип выпуска сертификата (простой или квалифицированный)
		/// </summary>
		bool ChangeCertificateTemplate(bool isQualified)
		{
			// Non-agent users skip the template change and get true, so callers continue as if the
			// change succeeded.
			if (!IsAgent) 
				return true;

			// The sub-order is reloaded and oProduct replaced before ret is checked, so even after
			// a null or false reply the form holds the server's current product.
			try
			{
				// меняем тип шаблона выпуска сертификата
				RetBool ret = Context.ReqisterService.UpdateCertificateTemplate(this.oProduct.ProductionId, isQualified);
				
				// обновляем заявку
				Order oFull = LoadSubOrder(oProduct.ProductionId);
				// Finds the product again by its N among the reloaded order's products.
				oProduct = oFull.ProductsOrServices.GetOrderProduct(oProduct.N);

				// A null reply is reported apart from an explicit false, but both return false.
				if (ret == null) 
				{
					MessageBox.Show(this, "Вернулся пустой ответ", "Кабинет заявки", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return false;
				}

				if (!ret.Value) 
				{
					MessageBox.Show(this, "Не удалось сменить тип выпуска сертификата", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}
			}
			catch(Exception exp)
			{
				MessageBox.Show(this, exp.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			
			// The interface is rebuilt only on success, from the freshly loaded oProduct and the
			// current readOnly flag.
			this.MakeUpInterface(oProduct, readOnly);

			return true;
		}

		private void UserWizardForm_Shown(object sender, EventArgs e)
		{
			// Runs when the form is first displayed, so the page jump in SetPageAccredited acts on
			// the visible wizard.
			SetPageAccredited();
		}

		/// <summary>
		/// Определяем, что пользователь проходил аккредитацию
		/// </summary>
		private void SetPageAccredited()
		{
			// The jump needs all of these: a qualified product, a certificate with non-empty
			// Base64 data, and a reloaded sub-order whose current step matches.
			if (!IsQualified)
				return;
			
			// если есть сертификат пользователя, и не принесен оригинал
			// значит проходил аккредитацию и заявка зависла
			if (oProduct.Certificate == null)
				return;
			if (string.IsNullOrEmpty(oProduct.Certificate.CertificateBase64))
				return;

			// The step is read from a fresh server load, not from the cached oProduct.
			Order oFull = LoadSubOrder(oProduct.ProductionId);
			// The jump happens only at step Id 1800.
			if (oFull == null || oFull.CurrentStep.Id != 1800)
				return;

			// переходим к подпись заявления о смене квалификации
			WizardPageContainer wpc = this.wizard.Pages.Owner;
			// Clearing the page history drops earlier visited pages, so navigation starts over
			// from wizardPageUserCheck before moving on to wizardPageSignInstruction.
			wpc.PageHistory.Clear();
			wpc.SetSelectedPage(wizardPageUserCheck);
			wpc.NextPage(wizardPageSignInstruction, true);
		}

		private void wizardPageDocSignType_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			// In read-only mode nothing is validated or saved, and the page always commits.
			if (readOnly)
				return;

			// signType is 1 when rdbByCert is checked and 2 otherwise. SignByCert mirrors it, and
			// later handlers read both fields.
			signType = rdbByCert.Checked ? 1 : 2;
			SignByCert = (signType == 1);
			if (SignByCert)
			{
				try
				{
					// Loads the organization head data to find out whether its PowerDocFile was
					// marked with NeedEp false.
					RetOrderContragentCustomBoss_OrderCabinet retCoocbc = Context.ReqisterService.GetOrderContragentCustomBoss();
					// sorganization only fills in the recipient named in the warning text, and it
					// depends on the order's ExternalSystem.
					string sorganization = Context.Order.ExternalSystem == ExternalSystemType.Сбербанк ? "ГВЦ" : "соответствующий ЦФТО/ТЦФТО";
					if (retCoocbc != null 
						&& retCoocbc.OrderContragentCustomBoss != null
						&& retCoocbc.OrderContragentCustomBoss.PowerDocFile != null
						&& !retCoocbc.OrderContragentCustomBoss.PowerDocFile.NeedEp)
					{
						// The dialog defaults to Button2 (No). Any answer other than Yes cancels
						// the commit, so the user can go back and change the signature type.
						if (MessageBox.Show(this, "При загрузке документа, подтверждающего полномочия уполномоченного лица организации, было отмечено, что документ будет подписан собственноручно руководителем организации, а не при помощи квалифицированной электронной подписи организации." 
							+ Environment.NewLine + Environment.NewLine
							+ string.Format("При этом оригинал данного документа необходимо будет отправить в {0}", sorganization)  
							+ Environment.NewLine + Environment.NewLine
							+ "Вы можете закрыть окно редактирования пользователя, в основном окне заявки вернуться к заполнению данных подписанта и изменить тип подписи документа"
							+ Environment.NewLine + Environment.NewLine
							+"Продолжить заполнение заявки, не меняя тип подписи документа?"
							,"Подпись полномочий руководителя", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
						{
							e.Cancel = true;
							return;
						}
					}
				}
				catch(RegisterService.RegisterServiceException reExp)
				{
					// The inner exception's message follows " => ", and that part stays empty when
					// there is no inner exception.
					string errDetail = string.Empty;
					if (reExp.InnerException != null)
						errDetail = reExp.InnerException.Message;
					MessageBox.Show(this, "Не удалось получить данные о руководителе организации!\r\n" + reExp.Message  + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}
				catch(Exception exp)
				{
					string errDetail = string.Empty;
					if (exp.InnerException != null)
						errDetail = exp.InnerException.Message;
					MessageBox.Show(this, "Неопределенная ошибка получения данных о руководителе организации!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}

				// Qualified products call ChooseCert without an OID argument. Other products also
				// pass OID_ENHANCED_KEY_USAGE.
				if (this.IsQualified)
				{
					clientCertificate = CertificateChecker.ChooseCert(this.IsQualified, true);
				}
				else
				{
					clientCertificate = CertificateChecker.ChooseCert(this.IsQualified, true, X509CertOID.OID_ENHANCED_KEY_USAGE);
				}

				// A null result means no certificate was chosen, so the page stays.
				if (clientCertificate == null)
				{
					e.Cancel = true;
					return;
				}

				try
				{	// проверка сертификата подписанта
					// A test signature over fixed bytes, made by thumbprint, checks that signing
					// with the chosen certificate works before any document is signed. Both crypto
					// and other failures cancel the commit.
					CertificateChecker.Sign(System.Text.Encoding.UTF8.GetBytes("1234567890"), this.clientCertificate.Thumbprint);
				}
				catch (System.Security.Cryptography.CryptographicException expCrypt)
				{
					MessageBox.Show(this, "Ошибка создания тестовой подписи!\r\n" + expCrypt.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}
				catch (System.Exception exp)
				{
					string errDetail = string.Empty;
					if (exp.InnerException != null)
						errDetail = exp.InnerException.Message;
					MessageBox.Show(this, "Ошибка создания тестовой подписи!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;	
				}

				// With no user on the product yet, data are pulled from an earlier order linked to
				// the certificate. Passing true makes a missing order an error that the user sees.
				if (oProduct.User == null)
				{
					if (!PutValuesFromOldOrder(true))
						e.Cancel = true;
				}

				// подпись - печать страниц формы 
				this.lblStepGlobalInstruction.Text = "На данном шаге Вам необходимо:\r\nПросмотреть и подписать документы электронной подписью";
				// The label texts tell the user to review and sign the documents electronically.
				this.lblMiniStepInstructions.Text = "Щелкните по ссылке с названием типа документа, проверьте его содержимое и, если все заполнено верно, нажмите на кнопку \"Подписать\"";
			}
			else
			{
				// подпись - печать страниц формы
				this.lblStepGlobalInstruction.Text = "На данном шаге Вам необходимо:\r\nСохранить и распечатать нижеуказанные документы.";
				// Hand signing changes the labels to tell the user to print or save the documents.
				this.lblMiniStepInstructions.Text = "Нажмите кнопку \"Распечатать\" для печати, или кнопку \"Сохранить\" для сохранения документа на вашем компьютере.";
			}

			// The scans page is skipped only when signing by certificate and a certificate was
			// chosen. Hand signing keeps the page.
			this.wizardPageDocCertScans.Suppress = SignByCert && (this.clientCertificate != null);
			
			if (SignByCert)
			{
				// сохраняем E-Mail
				string email = txtOrgHeaderEmailFirst.Text.Trim();

				// An empty email turns the field salmon, unchecks chkCheckUserPassport and
				// cancels. Otherwise the colour is reset and the email must save to the server
				// before the commit goes through.
				if (email.IsNullOrEmpty())
				{
					this.txtOrgHeaderEmailFirst.BackColor = System.Drawing.Color.Salmon;
					MessageBox.Show(this, "Не заполнено поле \"E-Mail руководителя организации\" !", "Кабинет заявки", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					chkCheckUserPassport.CheckState = CheckState.Unchecked;
					e.Cancel = true;
					return;
				}
				else
				{
					this.txtOrgHeaderEmailFirst.BackColor = SystemColors.Window;
					if (!WriteOrgHeadEmail(email))
					{
						e.Cancel = true;
						return;
					}
				}
			}
		}

		/// <summary>
		/// Saves the head's email against oProduct.N. Any exception shows a message and returns
		/// false, and callers then cancel the page commit.
		/// </summary>
		private bool WriteOrgHeadEmail(string email)
		{
			// сохраняем E-Mail
			try
			{
				Context.ReqisterService.SetOrgHeadEmail(oProduct.N, email);
			}
			catch(RegisterService.RegisterServiceException reExp)
			{
				string errDetail = string.Empty;
				if (reExp.InnerException != null)
					errDetail = reExp.InnerException.Message;
				MessageBox.Show(this, "Не удалось записать E-Mail руководителя или должностного лица!\r\n" + reExp.Message  + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			catch(Exception exp)
			{
				string errDetail = string.Empty;
				if (exp.InnerException != null)
					errDetail = exp.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка записи E-Mail руководителя или должностного лица!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			return true;
		}

		/// <summary>
		/// needOldCert only decides whether a missing earlier order fails silently (false) or with
		/// a message (true). Every other check fails the same way in both cases.
		/// </summary>
		private bool PutValuesFromOldOrder(bool needOldCert)
		{
			RetOrderProduct retOP = null;
			try
			{
				// Needs clientCertificate to be set already. The lookup uses that certificate's
				// hash string and the current template Id, and any exception returns false with no
				// message.
				retOP = Context.ReqisterService.GetOrderProductFromOldOrder(
					clientCertificate.GetCertHashString(), oProduct.CertificateTemplate.Id);
			}
			catch (Exception)
			{
				return false;
			}
			
			// The answer counts as empty if any of these is missing: the reply, its product, the
			// certificate, its DnComplectation or the user.
			bool IsEmptyAnswer = retOP == null || retOP.OrderProduct == null
				|| retOP.OrderProduct.Certificate == null || retOP.OrderProduct.Certificate.DnComplectation == null || retOP.OrderProduct.User == null;

			// The non-short-circuit & on two bools gives the same result as && here.
			if (!needOldCert & IsEmptyAnswer)
				return false;

			if (needOldCert & IsEmptyAnswer)
			{
				MessageBox.Show(this, "К переданному сертификату не привязана ни одна заявка", "Кабинет заявки", 
					MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}

			// The earlier order must have the same INN as the current contragent, otherwise
			// nothing is copied.
			if (!retOP.OldInn.Equals(Context.Order.Contragent.Inn))
			{
				MessageBox.Show(this, 
					"ИНН организации, в рамках заявки которой был выпущен выбранный сертификат и ИНН организации, оформившей текущую заявку, не совпадают", 
					"Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return false;
			}

			// Address fields are loaded only for qualified products when IsFizikOrIP is false, and
			// stay null otherwise.
			Models.QualifiedAddress qualifAddresss = null;
			
			if (IsQualified && !IsFizikOrIP)
			{
				qualifAddresss = GetAddressFileldsForQualified();
			}

			// Each old DN component is overwritten by name with current organization data. O
			// always gets ShortName. For qualified products, CN gets ShortName unless IsFizik,
			// OGRN gets Ogrn, and STREET, L and S get address values when an address was loaded.
			// All other components keep their old values.
			foreach(UserCertificateDnComplectation dnc in retOP.OrderProduct.Certificate.DnComplectation)
			{
				if (dnc.Ingredient.DnComponent.Name == "O")
				{
					dnc.Value = Context.Order.Contragent.ShortName;
				}

				if (IsQualified)
				{
					// для квалифицированного

					if (dnc.Ingredient.DnComponent.Name == "CN" && !IsFizik)
					{
						dnc.Value = Context.Order.Contragent.ShortName;
					}

					if (dnc.Ingredient.DnComponent.Name == "OGRN")
					{
						dnc.Value = Context.Order.Contragent.Ogrn;
					}

					if (dnc.Ingredient.DnComponent.Name == "OGRNIP")
					{
						// OGRNIP takes the same Contragent.Ogrn value as OGRN.
						dnc.Value = Context.Order.Contragent.Ogrn;
					}

					if (qualifAddresss != null)
					{
						if (dnc.Ingredient.DnComponent.Name == "STREET")
						{
							dnc.Value = qualifAddresss.Street;
						}

						if (dnc.Ingredient.DnComponent.Name == "L")
						{
							dnc.Value = qualifAddresss.Locality;
						}

						if (dnc.Ingredient.DnComponent.Name == "S")
						{
							dnc.Value = qualifAddresss.State;
						}
					}
				}
			}

			// A new UserCertificate carries only the adjusted DN list, and the User object is
			// taken whole from the earlier order.
			oProduct.Certificate = new UserCertificate();
			oProduct.Certificate.DnComplectation = retOP.OrderProduct.Certificate.DnComplectation;
			oProduct.User = retOP.OrderProduct.User;

			try
			{
				// generateDocs is passed through to the server together with the updated product.
				RetOrder_OrderCabinet ret = Context.ReqisterService.SendCertificateDn(oProduct, this.generateDocs);
				// A reply without an Order counts as a save failure.
				if (ret.Order == null)
				{
					MessageBox.Show(this, "Ошибка сохранения данных пользователя!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					return false;
				}

				// From here on, oProduct is the first product of the returned order.
				oProduct = ret.Order.ProductsOrServices[0];

				// привязываем шаблоны 
				if (oProduct.CertificateTemplate.Id > 1)
				{
					// Any template Id above 1 becomes 3 locally. Ids of 1 or less stay as they
					// are.
					oProduct.CertificateTemplate.Id = 3;
				}

				// переносим код подразделения, выдавшего паспорт, пол и дату рождения из старой заявки
				if (retOP.OrderProduct.User != null 
					&& retOP.OrderProduct.User.Warrant != null
					&& retOP.OrderProduct.User.Warrant.Passport != null)
				{
					// The issuer code, gender and birth date are written to the server and also
					// copied into the local oProduct.User, so the form shows them without a
					// reload. Missing Warrant and Passport objects are created first.
					Context.ReqisterService.UpdatePassportIssuerCode(oProduct.User.Id, retOP.OrderProduct.User.Warrant.Passport.IssuerCode);
					Context.ReqisterService.UpdateBirthDayAndGender(oProduct.User.Id, retOP.OrderProduct.User.Gender, retOP.OrderProduct.User.BirthDay);
					oProduct.User.Gender = retOP.OrderProduct.User.Gender;
					oProduct.User.BirthDay = retOP.OrderProduct.User.BirthDay;

					if (oProduct.User.Warrant == null) 
						oProduct.User.Warrant = new UserWarrant();
					if (oProduct.User.Warrant.Passport == null)
						oProduct.User.Warrant.Passport = new UserPassport();
					
					oProduct.User.Warrant.Passport.IssuerCode = retOP.OrderProduct.User.Warrant.Passport.IssuerCode;
				}

				// привязываем аттачменты 
				if (IsQualified && this.oProduct.Files.Count == 0)
				{
					// Files are cloned only for qualified products whose new product has no files
					// yet.
					RetBool bolRet = Context.ReqisterService.CloneUserFilesFromBaseOrder(retOP.OrderProduct, IsQualified);
				}
			}
			catch(RegisterService.RegisterServiceException reExp)
			{
				// Failures in this block show the full exception text in a details dialog.
				MessageBoxWithDetails.MessageBoxWithDetails info = new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка запроса!\r\n" + reExp.Message, "Кабинет заявки", reExp.ToString());
				info.ShowDialog();
				return false;
			}
			catch(Exception exp)
			{
				MessageBoxWithDetails.MessageBoxWithDetails info = new MessageBoxWithDetails.MessageBoxWithDetails("Неопределенная ошибка!\r\n" + exp.Message, "Кабинет заявки", exp.ToString());
				info.ShowDialog();
				return false;
			}
			// FillUser runs only after all the steps above succeed.
			FillUser();
			return true;
		}

		private void FileControl_Sign(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file, FilesControl fc)
		{
			// Forwards to SignFile with the product's IsQualified flag.
			SignFile(file, fc, this.IsQualified);
		}

		private void wizardPageDocCertBlanks_Commit(object sender, WizardPageConfirmEventArgs e)
		{
			if (readOnly)
				return;

			// The user is saved first. A failed save cancels before any signature check runs.
			if (!SaveUser())
			{
				e.Cancel = true;
				return;
			}

			// When its panel is visible and signing is by certificate, the P3 template must have
			// at least one signature. A null list and an empty list both count as unsigned.
			if (this.panelP3.Visible && this.SignByCert)
			{
				if (fileP3Template.FileFromDb.FileSignatures == null || fileP3Template.FileFromDb.FileSignatures.Count == 0)
				{
					this.fileP3Template.BackColor = System.Drawing.Color.Salmon;
					MessageBox.Show(this, "Не было подписано \"Заявление на регистрацию пользователя\"!", "Кабинет заявки", MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}
				fileP3Template.BackColor = SystemColors.Window;
			}
			// The P4 check applies to certificate signing when the product is qualified, or when
			// it is neither IsFizik nor IsAgentWithEp.
			if (SignByCert && (IsQualified || (!IsFizik && !IsAgentWithEp)))
			{
				if (fileP4Template.FileFromDb.FileSignatures == null || fileP4Template.FileFromDb.FileSignatures.Count == 0)
				{
					this.fileP4Template.BackColor = System.Drawing.Color.Salmon;
					MessageBox.Show(this, "Не подписана \"Доверенность\"!", "Кабинет заявки", MessageBoxButtons.OK, 
						System.Windows.Forms.MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}
				this.fileP4Template.BackColor = SystemColors.Window;
			}

			if (IsAgentWithEp && SignByCert)
			{
				try
				{
					// For IsAgentWithEp with certificate signing, the server is asked to send the
					// head mail for this sub-order. Failure cancels the commit.
					Context.ReqisterService.SendOrgHeaderMail(this.oProduct.ProductionId);
				}
				catch(RegisterService.RegisterServiceException reExp)
				{
					MessageBoxWithDetails.MessageBoxWithDetails info = new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка запроса!\r\n" + reExp.Message, "Кабинет заявки", reExp.ToString());
					info.ShowDialog();
					e.Cancel = true;
					return;
				}
				catch(Exception exp)
				{
					MessageBoxWithDetails.MessageBoxWithDetails info = new MessageBoxWithDetails.MessageBoxWithDetails("Неопределенная ошибка!\r\n" + exp.Message, "Кабинет заявки", exp.ToString());
					info.ShowDialog();
					e.Cancel = true;
					return;
				}
			}

			//если полусамостоятельный процесс - завершение заявки
			if (Context.Order.WorkFlow.Id == 31 && signType == 1)
			{
				// The sub-order is completed only for workflow Id 31 with signType 1. A failed
				// completion cancels the commit.
				if (!SaveUserComplete(oProduct.ProductionId, oProduct.N))
				{
					e.Cancel = true;
				}
			}
		}

		private void chkSignByHands_Click(object sender, EventArgs e)
		{
			// Qualified products use fileP4 and others use fileP3. Without a stored file, the
			// click does nothing.
			FilesControl fc = this.IsQualified ? this.fileP4 : this.fileP3;

			if (fc.FileFromDb == null)
				return;

			bool needOrgHeadEmail = NeedOrgHeadEmail();
			
			// The email box is shown when NeedOrgHeadEmail says so or chkSignByEP is checked. A
			// hidden box is also read-only, and it is enabled only when visible and not readOnly.
			txtOrgHeaderEmail.Visible = needOrgHeadEmail || this.chkSignByEP.Checked;
			txtOrgHeaderEmail.ReadOnly = !txtOrgHeaderEmail.Visible;
			txtOrgHeaderEmail.Enabled = !readOnly && txtOrgHeaderEmail.Visible;
		
			try
			{
				// Stores the chkSignByEP state for that file's Id. On error, a message is shown
				// but the checkbox is left as clicked.
				Context.ReqisterService.SetNeedEpAuthPers(fc.FileFromDb.Id, this.chkSignByEP.Checked);
			}
			catch(RegisterService.RegisterServiceException reExp)
			{
				string errDetail = string.Empty;
				if (reExp.InnerException != null)
					errDetail = reExp.InnerException.Message;
				MessageBox.Show(this, "Ошибка фиксации необходимости подписи документа электронной подписью!\r\n" + reExp.Message 
					+ " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch(Exception exp)
			{
				string errDetail = string.Empty;
				if (exp.InnerException != null)
					errDetail = exp.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void txtEtranLogin_TextChanged(object sender, EventArgs e)
		{
			// The button is enabled only while the login text is non-empty.
			this.btnGetUnAuto.Enabled = txtEtranLogin.Text.Length > 0;
		}

		private void OrgHeadEmailEnable()
		{
			// Both radio handlers call this method, so the email field is enabled exactly when
			// rdbByCert is checked.
			this.txtOrgHeaderEmailFirst.Enabled = this.rdbByCert.Checked;
		}

		private void rdbByCert_CheckedChanged(object sender, EventArgs e)
		{
			OrgHeadEmailEnable();
		}

		private void rdbBySign_CheckedChanged(object sender, EventArgs e)
		{
			OrgHeadEmailEnable();
		}

		private void wizardPageDocCertScans_Enter(object sender, EventArgs e)
		{
			if (readOnly)
				return;

			bool needOrgHeadEmail = NeedOrgHeadEmail();
		}
		
		/// <summary>
		/// Returns true only when PowerDocFile has NeedEp set and no signatures yet (null or empty
		/// list). Errors show a message and return false.
		/// </summary>
		private bool NeedOrgHeadEmail()
		{
			bool need = false;
			try
			{
				RetOrderContragentCustomBoss_OrderCabinet retCoocbc = Context.ReqisterService.GetOrderContragentCustomBoss();
				need = retCoocbc != null 
					&& retCoocbc.OrderContragentCustomBoss != null
					&& retCoocbc.OrderContragentCustomBoss.PowerDocFile != null
					&& retCoocbc.OrderContragentCustomBoss.PowerDocFile.NeedEp
					&& (retCoocbc.OrderContragentCustomBoss.PowerDocFile.FileSignatures == null 
						|| retCoocbc.OrderContragentCustomBoss.PowerDocFile.FileSignatures.Count == 0);
			}
			catch(RegisterService.RegisterServiceException reExp)
			{
				string errDetail = string.Empty;
				if (reExp.InnerException != null)
					errDetail = reExp.InnerException.Message;
				MessageBox.Show(this, "Не удалось получить данные о руководителе организации!\r\n" + reExp.Message  + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			catch(Exception exp)
			{
				string errDetail = string.Empty;
				if (exp.InnerException != null)
					errDetail = exp.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка получения данных о руководителе организации!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return need;
		}

		private void filesInnPhiz_Attach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
		{
			// Attaches the file under the InnPhiz key and resets the field colour.
			this.AttachFile("InnPhiz");
			filesInnPhiz.BackColor = System.Drawing.SystemColors.Window;
		}

		private void wizardPageIdentificationKind_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
		{
			if (readOnly)
				return;

			// identificationKind follows rdbByQualif. The identification point is taken from the
			// first checked radio button of three, and is Other when none of them is checked.
			if (rdbByQualif.Checked)
				this.identificationKind = IdentificationKind.IdentificationByQualifiedCertificate;
			else
				this.identificationKind = IdentificationKind.IdentificationByPassingOrganizationPoint;

			if (rdbInUC.Checked)
				this.userIdentificationPoint = UserIdentificationPoint.Rae;
			else if (rdbInUCFilial.Checked)
				this.userIdentificationPoint = UserIdentificationPoint.RaeFiliation;
			else if (rdbMelsanex.Checked)
				this.userIdentificationPoint = UserIdentificationPoint.NWTCFTO;
			else
				this.userIdentificationPoint = UserIdentificationPoint.Other;
			
			try
			{
				// The choices are saved to the server before any certificate work. A failure
				// cancels the commit.
				RetBool ret = Context.ReqisterService.SetIdentificationKind(this.oProduct.ProductionId, identificationKind, userIdentificationPoint);
			}
			catch(RegisterService.RegisterServiceException reExp)
			{
				string errDetail = string.Empty;
				if (reExp.InnerException != null)
					errDetail = reExp.InnerException.Message;
				MessageBox.Show(this, "Не удалось зафиксировать тип идентификации личности!\r\n" + reExp.Message  + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
				return;
			}
			catch(Exception exp)
			{
				string errDetail = string.Empty;
				if (exp.InnerException != null)
					errDetail = exp.InnerException.Message;
				MessageBox.Show(this, "Неопределенная ошибка фиксации типа идентификации личности!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				e.Cancel = true;
				return;
			}

			// идентификация личности
			if (this.identificationKind == IdentificationKind.IdentificationByQualifiedCertificate)
			{
				// сохраняем E-Mail
				string email = txtQualifMailToHead.Text.Trim();

				// Same email check as on the sign-type page, but against txtQualifMailToHead.
				if (email.IsNullOrEmpty())
				{
					this.txtQualifMailToHead.BackColor = System.Drawing.Color.Salmon;
					MessageBox.Show(this, "Не заполнено поле \"E-Mail руководителя организации\" !", "Кабинет заявки", MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					chkCheckUserPassport.CheckState = CheckState.Unchecked;
					e.Cancel = true;
					return;
				}
				else
				{
					this.txtQualifMailToHead.BackColor = SystemColors.Window;
					if (!WriteOrgHeadEmail(email))
					{
						e.Cancel = true;
						return;
					}
				}

				// innClient is the INN component of the current certificate's DN, and stays null
				// when there is no certificate or DN.
				string innCustomer = Context.Order.Contragent.Inn;
				string innClient = null;
				if (oProduct.Certificate != null && oProduct.Certificate.DnComplectation != null)
				{
					innClient = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("INN").Value;
				}
				// A contragent without PersonalInfo is a legal entity when choosing the certificate.
				bool isContrUl = Context.Order.Contragent.PersonalInfo == null;
				// Passes the customer INN, the client INN (possibly null) and isContrUl to
				// ChooseQualifCert. A null result cancels the commit.
				this.clientCertificate = CertificateChecker.ChooseQualifCert(innCustomer, innClient, isContrUl);
				if (this.clientCertificate == null)
				{
					e.Cancel = true;
					return;
				}

				try
				{	// проверка сертификата подписанта
					// Test signature over fixed bytes, as on the sign-type page. Any failure
					// cancels the commit.
					CertificateChecker.Sign(System.Text.Encoding.UTF8.GetBytes("1234567890"), this.clientCertificate.Thumbprint);
				}
				catch (System.Security.Cryptography.CryptographicException expCrypt)
				{
					MessageBox.Show(this, "Ошибка создания тестовой подписи!\r\n" + expCrypt.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;
				}
				catch (System.Exception exp)
				{
					string errDetail = string.Empty;
					if (exp.InnerException != null)
						errDetail = exp.InnerException.Message;
					MessageBox.Show(this, "Ошибка создания тестовой подписи!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
					e.Cancel = true;
					return;	
				}

				// With no user yet, earlier order data are tried silently (false), and
				// FillFromOldCertificate is the fallback. With a user already set,
				// FillFromOldCertificate runs unless IsFizik.
				if (oProduct.User == null)
				{
					if (!PutValuesFromOldOrder(false))
						FillFromOldCertificate();
				}
				else
				{
					if (!this.IsFizik)
					{
						FillFromOldCertificate();
					}
				}
			}
			// предоставление документов

			if (this.IsQualified)
			{
				// This local signType hides the form field and leaves it unchanged. It is 1 for
				// qualified-certificate identification and 2 otherwise.
				int signType = this.identificationKind == IdentificationKind.IdentificationByQualifiedCertificate ? 1 : 2;
				try
				{
					Context.ReqisterService.SetClientDocSignType(oProduct.User.Id, signType);
                    // SuppressSomePages runs only if SetClientDocSignType succeeds. Errors in this
                    // block show a message but do not cancel the commit.
                    SuppressSomePages(currentSubOrderStep);
				}
				catch(RegisterService.RegisterServiceException reExp)
				{
					string errDetail = string.Empty;
					if (reExp.InnerException != null)
						errDetail = reExp.InnerException.Message;
					MessageBox.Show(this, "Не удалось зафиксировать вариант подписи документов!\r\n" + reExp.Message  + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
				catch(Exception exp)
				{
					string errDetail = string.Empty;
					if (exp.InnerException != null)
						errDetail = exp.InnerException.Message;
					MessageBox.Show(this, "Неопределенная ошибка зафиксировать вариант подписи документов!\r\n" + exp.Message + " => " + errDetail, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
		}

		private void label88_Click(object sender, EventArgs e)
		{

		}

		private void rdbInUC_CheckedChanged(object sender, EventArgs e)
		{
			// The head email box is visible and editable only while rdbByQualif is checked. The
			// page Enter handler also calls this method.
			txtQualifMailToHead.Visible = rdbByQualif.Checked;
			txtQualifMailToHead.ReadOnly = !rdbByQualif.Checked;
		}

		private void btnRegenerateWarrant_Click(object sender, EventArgs e)
		{
			// generateDocs is set before SaveUser so the templates are regenerated. It is not
			// reset here.
			this.generateDocs = true;
			if (SaveUser())
				MessageBox.Show(this, "Шаблон доверенности обновлен.", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
			
		}
		
		private void wizardQualifWarrant_Enter(object sender, EventArgs e)
		{
			if (readOnly)
				return;

			bool needOrgHeadEmail = NeedOrgHeadEmail();
			
		}

		private void wizardPageIdentificationKind_Enter(object sender, EventArgs e)
		{
			// Syncs the email box and the identification radio buttons each time the page is
			// entered.
			rdbInUC_CheckedChanged(sender, e);
			SetRdbIdentKind();
		}

		private void btnSign_Click(object sender, EventArgs e)
		{
			// Next is allowed only after a successful signing, and the button is then disabled so
			// the request cannot be signed twice.
			if (!SignCertificateRequest())
				return;

			wizardPageCertRequestSign.AllowNext = true;
			btnSign.Enabled = false;
			labelsignStatus.Text = "Подписано";
			labelsignStatus.ForeColor = System.Drawing.Color.Blue;
		}

		private void btnRefreshDoc_Click(object sender, EventArgs e)
		{
			this.generateDocs = true;
			if (SaveUser())
				MessageBox.Show(this, "Шаблоны документов пользователя обновлены.", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);

			// FillQualifiedApplication runs whether or not SaveUser succeeded.
			FillQualifiedApplication();
		}

		private void filesControlBlankConfirmScan_Attach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
		{
			// Attaches the scan under the KeyOwnerShipEvidenceScan key.
			this.AttachFile("KeyOwnerShipEvidenceScan");
		}
	}
}
