/*
 * Fills the user wizard's certificate subject fields, warrant, passport and gender from the
 * product record and contragent data, and loads the product's stored documents into file controls.
 * FillUser chooses between the organisation DN boxes and the personal field set by IsQualified and
 * IsFizik. It takes values from a stored certificate when one exists, then sets editability and
 * page navigation by whether a certificate request is already stored. FillUserFiles gives each
 * control the file GetMaxSkuFile picks for its type and sets its buttons; for qualified products
 * it ends in FillQualifiedApplication, which previews the application PDF and shows its signature
 * state. The remaining methods build qualified address strings, upload a chosen file and then save
 * the user, or sign file content with the old or new certificate before passing the signature to
 * SaveSign.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Linq;

using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Microsoft.Win32;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	public partial class UserWizardForm : Form
	{
		#region EVENTS

		/// <summary>
		/// The wizard's only response to cancelling is closing the form; the event args are not
		/// changed.
		/// </summary>
		private void wizard_Cancelling(object sender, CancelEventArgs e)
		{
			Close();
		}

		private void txtUserDn_TextChanged(object sender, EventArgs e)
		{
			// Editing the DN sets generateDocs only for non-qualified products; SetWarrantDate
			// sets the same flag.
			if (!IsQualified)
				generateDocs = true;
		}
		#endregion EVENTS

		#region Поля пользователя
		/// <summary>
		/// Works in three stages. First, subject fields come from the stored certificate's DN parts
		/// or, without a certificate, from the contragent. Next, warrant, passport, birthday and
		/// gender come from oProduct.User. Last, the check boxes, editability and AllowNext of the
		/// pages are set. When the stored certificate has RequestBase64, editing is switched off
		/// and every page may go Next. Otherwise editing is on and the DN and passport pages block
		/// Next.
		/// </summary>
		private void FillUser()
		{

			// The CN note is shown only for orders whose external system is ETran.
			lblEtranCnInfo.Visible = Context.Order.ExternalSystem == ExternalSystemType.ETran;

			if (oProduct.Certificate != null)
			{
				UserCertificateDnComplectation certDnComp;

				if (!IsQualified)
				{
					// Each DN part is looked up by its attribute name; a missing part clears the
					// box rather than keeping earlier text.
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("CN");
					txtUserDnCn.Text = certDnComp == null ? String.Empty : certDnComp.Value;

					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("E");
					txtUserDnE.Text = certDnComp == null ? String.Empty : certDnComp.Value;

					if (!IsFizik)
					{
						// For organisations, O comes from the contragent's short name, not from
						// the stored DN. For physical persons, O, OU and T are disabled and keep
						// whatever text they had.
						txtUserDnO.Text = Context.Order.Contragent.ShortName;
					}
					txtUserDnO.Enabled = !IsFizik;

					if (!IsFizik)
					{
						certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("OU");
						txtUserDnOu.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					}
					txtUserDnOu.Enabled = !IsFizik;

					if (!IsFizik)
					{
						certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("T");
						txtUserDnT.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					}
					txtUserDnT.Enabled = !IsFizik;
					label11.Visible = !IsFizik;

					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("L");
					txtUserDnL.Text = certDnComp == null ? String.Empty : certDnComp.Value;

					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("S");
					// isRu is false when there is no contragent as well as for foreign ones. A
					// domestic contragent gets the region combo set to the stored S value, or to
					// its first item when there is none. Every other case fills only the free-text
					// box.
					bool isRu = Context.Order.Contragent != null && Context.Order.Contragent.Foreign == false;
					if (isRu)
					{
						cmbRegion.Text = (certDnComp == null) ? (cmbRegion.Items[0].ToString()) : certDnComp.Value;
						txtUserDnS.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					}
					else
						txtUserDnS.Text = certDnComp == null ? String.Empty : certDnComp.Value;


					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("C");
					txtUserDnC.Text = certDnComp == null ? String.Empty : certDnComp.Value;

					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("UN");
					txtUserDnUn.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					// The UN box and its label are shown only when the stored certificate has a
					// non-empty UN part.
					txtUserDnUn.Visible = label13.Visible = (txtUserDnUn.Text.Length != 0);
				}
				else
				{
					// Qualified products fill the separate personal field set from the E, C, G,
					// SN, SNILS and INN parts.
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("E");
					txtUserDncFizikE.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("C");
					txtUserDncFizikC.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("G");
					txtUserDncFizikG.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("SN");
					txtUserDncFizikSn.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("SNILS");
					txtUserDncFizikSnils.Text = certDnComp == null ? String.Empty : certDnComp.Value;
					certDnComp = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("INN");
					txtUserDncFizikInn.Text = certDnComp == null ? String.Empty : certDnComp.Value;
				}
			}
			else
			{
				// Without a stored certificate, non-qualified organisations get only O from the
				// contragent. Qualified physical persons get surname, Name and SecondName joined
				// by a space, and INN.
				if (!IsQualified)
				{
					if (!IsFizik)
					{
						txtUserDnO.Text = Context.Order.Contragent.ShortName;
					}
					txtUserDnO.Enabled = !IsFizik;
					txtUserDnOu.Enabled = !IsFizik;
					txtUserDnT.Enabled = !IsFizik;
					label11.Visible = !IsFizik;
				}
				else
				{
					if (IsFizik)
					{
						//ФИО заявителя
						txtUserDncFizikSn.Text = Context.Order.Contragent.PersonalInfo.Family;
						txtUserDncFizikG.Text = Context.Order.Contragent.PersonalInfo.Name + " " +
							Context.Order.Contragent.PersonalInfo.SecondName;
						txtUserDncFizikInn.Text = Context.Order.Contragent.Inn;
					}
					if (clientCertificate != null)
					{
						// This runs after the contragent values, so an existing client certificate
						// overwrites surname, given name and INN with its own.
						FillFromOldCertificate();
					}
				}
				// Country is set to RU whenever no certificate is stored, for qualified and
				// non-qualified products alike.
				txtUserDnC.Text = "RU";
			}

			if (oProduct.User != null)
			{
				if (oProduct.User.Warrant != null)
				{
					txtUserWarrantNumber.Text = oProduct.User.Warrant.Number;
					// Warrant validity dates go to the pickers only for non-qualified products.
					if (!IsQualified)
					{
						dtUserWarrantDateFrom.Value = oProduct.User.Warrant.ValidFrom;
						dtUserWarrantDateTo.Value = oProduct.User.Warrant.ValidTo;
					}

					// The new-warrant date panel is hidden in read-only mode, but its picker still
					// receives the warrant start date.
					panelDoverDate.Visible = !readOnly;
					dtpNewWarrantDate.Value = oProduct.User.Warrant.ValidFrom;
					if (oProduct.User.Warrant.Passport != null)
					{
						try
						{
							// The previously chosen passport type is the Type value under a
							// current-user registry key. The loop counts combo items up to the one
							// whose Label equals it, selects that index and copies the text to
							// txtPassportType. No match leaves the selection unchanged. Any
							// exception is shown in a dialog, and filling the passport continues.
							RegistryKey regKey = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GALBETIA\Reissue\SelectedPassportType");
							if (regKey != null)
							{
								object keyValue = regKey.GetValue("Type");
								if (keyValue != null)
								{
									int i = 0;
									foreach (Object o in cbUserPassportSnMask.Items)
									{
										if (((ComboBoxItem<String>)o).Label != keyValue.ToString())
										{
											i++;
										}
										else
										{
											cbUserPassportSnMask.SelectedIndex = i;
											txtPassportType.Text = keyValue.ToString();
										}
									}
								}
							}
						}
						catch (Exception err)
						{
							MessageBoxWithDetails.MessageBoxWithDetails info =
								new MessageBoxWithDetails.MessageBoxWithDetails("Не удалось прочитать шаблон паспорта!",
									"Кабинет заявки", err.ToString());
							info.ShowDialog();
						}

						txtUserPassportSn.Text = oProduct.User.Warrant.Passport.SerialNumber;

						// IssuerAndDate is read as issuer text followed by a date of
						// maxDnItemLengthInnLe characters. If the trimmed string is shorter than
						// that, the issuer stays empty and the date stays the current time.
						string userPassportIssuer = string.Empty;
						
						DateTime userPassportDate = DateTime.Now;
						if (oProduct.User.Warrant.Passport.IssuerAndDate.Trim().Length >= maxDnItemLengthInnLe)
						{
							string userPassportDateString = oProduct.User.Warrant.Passport.IssuerAndDate.Trim()
								.Substring(
									oProduct.User.Warrant.Passport.IssuerAndDate.Trim()
										.Length - maxDnItemLengthInnLe, maxDnItemLengthInnLe);
							// If the tail parses, the trimmed text before it becomes the issuer.
							// If not, the whole trimmed string is the issuer, and the date is the
							// minimum value TryParse leaves on failure.
							if (DateTime.TryParse(userPassportDateString, out userPassportDate))
							{
								userPassportIssuer = oProduct.User.Warrant.Passport.IssuerAndDate.Trim().
									Substring(0,
										oProduct.User.Warrant.Passport.IssuerAndDate.Trim().Length - maxDnItemLengthInnLe)
									.Trim();
							}
							else
							{
								userPassportIssuer = oProduct.User.Warrant.Passport.IssuerAndDate.Trim();
							}

						}

						txtUserPassportIssuer.Text = userPassportIssuer;
						txtIssuerCode.Text = oProduct.User.Warrant.Passport.IssuerCode;
						try
						{
							// Assigning a date outside the picker's range throws, so the picker
							// falls back to now; this also covers the minimum value from a failed
							// parse.
							dtUserPassportDate.Value = userPassportDate;
						}
						catch (Exception)
						{
							dtUserPassportDate.Value = DateTime.Now;
						}
					}

					// Passport editing is switched on whenever a warrant exists; the final block
					// of the method may switch it off again.
					EnablePassportEdit(true);
				}
				else if (!IsQualified)
				{
					// Without a warrant, non-qualified products start both pickers at now and let
					// SetWarrantDate derive the end date.
					dtUserWarrantDateFrom.Value = dtpNewWarrantDate.Value = DateTime.Now;
					SetWarrantDate();
				}

				if (oProduct.User.BirthDay.HasValue)
				{
					dtpBirthDay.Value = oProduct.User.BirthDay.Value;
				}

				SetGender();
			}

			if (oProduct.Certificate != null)
			{
				if (oProduct.Certificate.RequestBase64 != null)
				{
					chkCheckUserDn.CheckState = CheckState.Checked;

					chkCheckUserPassport.CheckState = CheckState.Checked;

					EnableUserDnEdit(false);
					EnableUserDncFizikEdit(false);
					EnablePassportEdit(false);
					wizardPageDn.AllowNext = true;
					wizardPageDNCFizik.AllowNext = true;
					wizardPagePassport.AllowNext = true;
				}
				else
				{
					chkCheckUserDn.CheckState = CheckState.Unchecked;
					chkCheckUserPassport.CheckState = CheckState.Unchecked;
					EnableUserDnEdit(true);
					EnableUserDncFizikEdit(true);
					EnablePassportEdit(true);
					wizardPageDn.AllowNext = false;
					// The qualified personal page may go Next here even though the DN and passport
					// pages may not.
					wizardPageDNCFizik.AllowNext = true;
					wizardPagePassport.AllowNext = false;
				}
			}
			else
			{
				chkCheckUserDn.CheckState = CheckState.Unchecked;
				chkCheckUserPassport.CheckState = CheckState.Unchecked;
				EnableUserDnEdit(true);
				EnableUserDncFizikEdit(true);
				EnablePassportEdit(true);
				wizardPageDn.AllowNext = false;
				// Without a certificate, the personal page's AllowNext is left as it was.
				wizardPagePassport.AllowNext = false;
			}
		}

		/// <summary>
		/// Reads surname, given name, SNILS, e-mail and INN from the client's existing certificate
		/// by their OIDs. It then makes every one of these fields except e-mail read-only, giving
		/// it the control background colour.
		/// </summary>
		private void FillFromOldCertificate()
		{
			CriptoApiExt.X509Certificate3 certInfo = new CriptoApiExt.X509Certificate3(clientCertificate.RawData);

			txtUserDncFizikSn.Text = certInfo.GetCertOIDValue(CriptoApiExt.X509CertOID.szOID_SUR_NAME, false);
			txtUserDncFizikG.Text = certInfo.GetCertOIDValue(CriptoApiExt.X509CertOID.szOID_GIVEN_NAME, false);
			txtUserDncFizikSnils.Text = certInfo.GetCertOIDValue(CriptoApiExt.X509CertOID.szOID_SNILS, false);
			txtUserDncFizikE.Text = certInfo.GetCertOIDValue(CriptoApiExt.X509CertOID.szOID_RSA_emailAddr, false);
			txtUserDncFizikInn.Text = certInfo.GetCertOIDValue(CriptoApiExt.X509CertOID.szOID_INN, false);

			txtUserDncFizikSn.ReadOnly = true;
			txtUserDncFizikSn.BackColor = SystemColors.Control;
			txtUserDncFizikG.ReadOnly = true;
			txtUserDncFizikG.BackColor = SystemColors.Control;
			txtUserDncFizikSnils.ReadOnly = true;
			txtUserDncFizikSnils.BackColor = SystemColors.Control;
			txtUserDncFizikInn.ReadOnly = true;
			txtUserDncFizikInn.BackColor = SystemColors.Control;
		}

		/// <summary>
		/// Maps the stored gender code to the combo: F selects index 1, M selects index 0. An empty
		/// or any other value leaves the selection unchanged.
		/// </summary>
		private void SetGender()
		{
			if(oProduct.User.Gender.IsNullOrEmpty()) return;
			switch (oProduct.User.Gender)
			{
				case "F":
					cmbGender.SelectedIndex = 1;
					break;
				case "M":
					cmbGender.SelectedIndex = 0;
					break;
			}
		}
		#endregion Поля пользователя

		#region Загрузка и отображение файлов

		/// <summary>
		/// Uses the first contragent address of type Legal; with no such address, the returned
		/// model keeps its default values.
		/// </summary>
		private Models.QualifiedAddress GetAddressFileldsForQualified()
		{
			Address appropriateAddress = null;
			foreach (Address address in Context.Order.Contragent.Addresses)
			{
				if (address.Type == AddressType.Legal)
				{
					appropriateAddress = address;
					break;
				}
			}
			var result = new Models.QualifiedAddress();
			if (appropriateAddress != null)
			{
				result.Locality = LocalityBuilder(appropriateAddress);
				result.Street = GetStreet(appropriateAddress);
				result.State = GetRegionName(appropriateAddress);
			}

			return result;
		}

		/// <summary>
		/// Joins Area, Settlement and City with ", ", skipping empty parts, then drops the trailing
		/// comma left when City is empty. For example, Area "A" alone gives "A, ", which trims to
		/// "A," and ends as "A".
		/// </summary>
		private string LocalityBuilder(Address address)
		{
			StringBuilder strbActulaLocality = new StringBuilder();
			if (!address.Area.IsNullOrEmpty())
			{
				strbActulaLocality.Append(address.Area);
				strbActulaLocality.Append(", ");
			}

			if (!address.Settlement.IsNullOrEmpty())
			{
				strbActulaLocality.Append(address.Settlement);
				strbActulaLocality.Append(", ");
			}

			if (!address.City.IsNullOrEmpty())
			{
				strbActulaLocality.Append(address.City);
			}
			string res = strbActulaLocality.ToString().Trim();
			if (res.Length > 0 && res.LastIndexOf(',') == res.Length - 1) res = res.Remove(res.Length - 1);
			return res;
		}

		/// <summary>
		/// Returns the normalized code, a space, and the address's own region name, or the
		/// service's name when the address has none. The service is queried even when the address
		/// has a name, and an empty answer makes the result empty. A non-numeric or zero code or a
		/// service exception is logged and also gives an empty string.
		/// </summary>
		private string GetRegionName(Address address)
		{
			int regionCodeId = 0;
			if (!int.TryParse(address.RegionCode, out regionCodeId))
			{
				Context.PutLog(this, oProduct.N, "Не удалось определить код региона");
				return string.Empty;
			}
			if (regionCodeId == 0)
			{
				Context.PutLog(this, oProduct.N, "Не удалось определить код региона");
				return string.Empty;
			}
			try
			{
				RetString str = Context.ReqisterService.GetRegionName(regionCodeId);
				if (str == null || str.Value == null || str.Value.Length == 0)
				{
					Context.PutLog(this, oProduct.N, "Вернулось пустое имя региона!");
					return string.Empty;
				}
				string strRegionID = NormalizeRegionCode(regionCodeId);
				string regionName = address.RegionName;
				if (address.RegionName.IsNullOrEmpty()) regionName = str.Value;
				return strRegionID + " " + regionName;
			}
			catch (Exception we)
			{
				Context.PutLog(this, oProduct.N, "Ошибка получения имени региона! Причина: " + we.Message);
				return string.Empty;
			}

		}

		/// <summary>
		/// Prepends exactly one "0" when the code is below maxDnItemLengthInnLe; other codes are
		/// returned as plain digits.
		/// </summary>
		private static string NormalizeRegionCode(int regionCodeId)
		{
			var result = regionCodeId.ToString();
			if (regionCodeId < maxDnItemLengthInnLe)
			{
				result = "0" + result;
			}
			return result;
		}

		/// <summary>
		/// Joins Street, House, Building and Apartment with ", ", adding a separator only after
		/// earlier text, so no leading or trailing comma appears. For example, House "5" and
		/// Apartment "12" alone give "5, 12".
		/// </summary>
		private string GetStreet(Address address)
		{
			StringBuilder strbStreet = new StringBuilder();
			if (!address.Street.IsNullOrEmpty())
			{
				strbStreet.Append(address.Street);
			}
			if (!address.House.IsNullOrEmpty())
			{
				if (strbStreet.Length > 0) strbStreet.Append(", ");
				strbStreet.Append(address.House);
			}
			if (!address.Building.IsNullOrEmpty())
			{
				if (strbStreet.Length > 0) strbStreet.Append(", ");
				strbStreet.Append(address.Building);
			}
			if (!address.Apartment.IsNullOrEmpty())
			{
				if (strbStreet.Length > 0) strbStreet.Append(", ");
				strbStreet.Append(address.Apartment);
			}
			return strbStreet.ToString();
		}

		/// <summary>
		/// Assigns each control the file GetMaxSkuFile picks from the product's files of that type,
		/// then sets visible buttons and refreshes. Most sign buttons need SignByCert and a file
		/// with no signatures. fileP13Template's rule is later overwritten by SignByCert alone.
		/// </summary>
		private void FillUserFiles()
		{
			if (oProduct.User != null)
				if (oProduct.User.Warrant != null)
				{
					// The warrant template and scan come from the warrant record itself, not from
					// the product file list.
					fileP4Template.FileFromDb = XmlStoreFile.GetInstance(oProduct.User.Warrant.WarrantDocFile);
					fileP4.FileFromDb = XmlStoreFile.GetInstance(oProduct.User.Warrant.WarrantScanFile);
				}

			SkuFileCollection cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P13Doc);
			fileP13Template.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
			fileP13Template.SignButtonVisible = SignByCert && fileP13Template.FileFromDb != null &&
				(fileP13Template.FileFromDb.FileSignatures == null || fileP13Template.FileFromDb.FileSignatures.Count == 0);

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P13Scan);
			fileP13.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_Otozv);
			fileServiceCert.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.Passport);
			filePasport.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

			filePasport.SignButtonVisible = SignByCert && filePasport.FileFromDb != null &&
				(filePasport.FileFromDb.FileSignatures == null || filePasport.FileFromDb.FileSignatures.Count == 0);

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.Snils);
			fileSnils.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
			fileSnils.SignButtonVisible = SignByCert && fileSnils.FileFromDb != null &&
				(fileSnils.FileFromDb.FileSignatures == null || fileSnils.FileFromDb.FileSignatures.Count == 0);

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.INN_Phys);
			filesInnPhiz.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
			filesInnPhiz.SignButtonVisible = SignByCert && filesInnPhiz.FileFromDb != null &&
				(filesInnPhiz.FileFromDb.FileSignatures == null || filesInnPhiz.FileFromDb.FileSignatures.Count == 0);

			if (IsQualified)
			{
				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlank);
				fileP3TemplateQualif.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocControl);
				filesControlReceipt.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
				// The qualified receipt, instruction and list controls show Sign for any unsigned
				// file regardless of SignByCert, and never show Delete.
				filesControlReceipt.SignButtonVisible = filesControlReceipt.FileFromDb != null && (filesControlReceipt.FileFromDb.FileSignatures == null || filesControlReceipt.FileFromDb.FileSignatures.Count == 0);

				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_InstructionDoc);
				filesControlInstruction.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
				filesControlInstruction.SignButtonVisible = filesControlInstruction.FileFromDb != null &&
				             (filesControlInstruction.FileFromDb.FileSignatures == null ||
				              filesControlInstruction.FileFromDb.FileSignatures.Count == 0);

				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocList);
				filesControlList.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
				filesControlList.SignButtonVisible = filesControlList.FileFromDb != null &&
					         (filesControlList.FileFromDb.FileSignatures == null ||
					          filesControlList.FileFromDb.FileSignatures.Count == 0);

				filesControlReceipt.DeleteButtonVisible = false;
				filesControlReceipt.Refresh();

				filesControlInstruction.DeleteButtonVisible = false;
				filesControlInstruction.Refresh();

				filesControlList.DeleteButtonVisible = false;
				filesControlList.Refresh();


				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlankConfirm);
				filesControlBlankConfirm.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlankConfirmScan);
				filesControlBlankConfirmScan.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

				filesControlBlankConfirm.DeleteButtonVisible = false;
				filesControlBlankConfirm.PrintButtonVisible = true;
				filesControlBlankConfirm.SaveButtonVisible = true;
				filesControlBlankConfirm.Refresh();
				filesControlBlankConfirmScan.Refresh();
			}
			else
			{
				cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlank);
				fileP3Template.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
			}
			// This rule is applied to fileP3Template for both kinds of product, though only the
			// non-qualified branch assigns it a file here.
			fileP3Template.SignButtonVisible = SignByCert && fileP3Template.FileFromDb != null &&
				(fileP3Template.FileFromDb.FileSignatures == null || fileP3Template.FileFromDb.FileSignatures.Count == 0);

			cFiles = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3BlankScan);
			fileP3.FileFromDb = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

			// For a non-qualified agent with an application scan, the register service reports
			// whether that file needs signing by the authorised person. A null answer leaves
			// chkSignByEP unchanged. The organisation header panel is then shown or hidden for
			// that file.
			if (fileP3.FileFromDb != null && IsAgentWithEp && !IsQualified)
			{
				RetBool needEpAuthPers = Context.ReqisterService.GetNeedEpAuthPers(fileP3.FileFromDb.Id);
				if (needEpAuthPers != null)
					chkSignByEP.Checked = needEpAuthPers.Value;
				HideShowOrgHeaderPanel(fileP3);
			}

			// Qualified products ask the same question about the warrant scan instead of the
			// application scan.
			if (fileP4.FileFromDb != null && IsQualified)
			{
				RetBool needEpAuthPers = Context.ReqisterService.GetNeedEpAuthPers(fileP4.FileFromDb.Id);
				if (needEpAuthPers != null)
					chkSignByEP.Checked = needEpAuthPers.Value;
				HideShowOrgHeaderPanel(fileP4);
			}

			// Display names are replaced with fixed template names on the in-memory file objects.
			if (fileP3Template.FileFromDb != null)
				fileP3Template.FileFromDb.Name = applicTemplateName;

			// The warrant template is configured for non-agents and for agents ordering a service
			// certificate. It is enabled only when a file exists.
			if (!IsAgent || (IsAgent && isServiceCert))
			{
				if (fileP4Template.FileFromDb != null)
					fileP4Template.FileFromDb.Name = warrantTemplateName;
				fileP4Template.DeleteButtonVisible = false;
				fileP4Template.PrintButtonVisible = true;
				fileP4Template.SaveButtonVisible = true;
				fileP4Template.SignButtonVisible = false;
				fileP4Template.Refresh();
				fileP4.Refresh();
				fileP4Template.Enabled = fileP4Template.FileFromDb != null;
			}

			fileP4.Refresh();

			if (fileP13Template.FileFromDb != null)
				fileP13Template.FileFromDb.Name = "Приложение 13 (шаблон).pdf";
			fileP3Template.DeleteButtonVisible = false;
			fileP3Template.PrintButtonVisible = true;
			fileP3Template.SaveButtonVisible = true;

			fileP3TemplateQualif.DeleteButtonVisible = false;
			fileP3TemplateQualif.PrintButtonVisible = true;
			fileP3TemplateQualif.SaveButtonVisible = true;

			fileP13Template.DeleteButtonVisible = false;
			fileP13Template.PrintButtonVisible = true;
			fileP13Template.SaveButtonVisible = true;
			fileP13Template.SignButtonVisible = SignByCert;

			fileP13Template.Refresh();
			fileP13.Refresh();
			fileP3Template.Refresh();
			fileP3TemplateQualif.Refresh();
			fileP3.Refresh();
			fileServiceCert.Refresh();
			filePasport.Refresh();
			filesInnPhiz.Refresh();
			fileSnils.Refresh();

			fileP13Template.Enabled = fileP13Template.FileFromDb != null;
			if (IsQualified)
			{
				FillQualifiedApplication();
			}
		}

		/// <summary>
		/// Loads the Applic_P3DocBlank file into its control and the PDF viewer; the signature
		/// state comes from a separate Applic_P3DocBlank101 file. Without a blank file or its
		/// content, the method stops early. A PDF load failure only disables the viewer. One or
		/// more signatures disables btnSign and lets the signing page go Next. Otherwise signing is
		/// offered and Next is blocked.
		/// </summary>
		private void FillQualifiedApplication()
		{
			SkuFileCollection cFilesQualif = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlank);
			XmlStoreFile qualifFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFilesQualif));
			if (qualifFile == null) return;

			fileApplicationBlankFirst.FileFromDb = qualifFile;
			fileApplicationBlankFirst.Refresh();

			SkuFileCollection cFilesQualifSign = oProduct.Files.GetFilesByType(SkuFileType.Applic_P3DocBlank101);
			XmlStoreFile qualifSignFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFilesQualifSign));

			try
			{
				// GetBytes takes the file by ref, so qualifFile may be replaced by the call.
				byte[] content = fe.GetBytes(ref qualifFile);
				if (content == null) return;

				MemoryStream ms = new MemoryStream(content);
				PdfiumViewer.PdfDocument doc = PdfiumViewer.PdfDocument.Load(ms);
				pdfViewApp.Document = doc;
				pdfViewApp.Show();
			}
			catch (Exception)
			{
				pdfViewApp.Enabled = false;
			}
			fileApplicationBlankFirst.Visible = true;
			if (qualifSignFile != null && qualifSignFile.FileSignatures != null &&
				qualifSignFile.FileSignatures.Count > 0)
			{
				labelsignStatus.Text = "Подписано";
				labelsignStatus.ForeColor = System.Drawing.Color.Blue;
				btnSign.Enabled = false;
				wizardPageCertRequestSign.AllowNext = true;
			}
			else
			{
				labelsignStatus.Text = "Не подписано";
				labelsignStatus.ForeColor = System.Drawing.Color.Red;
				btnSign.Enabled = true;
				wizardPageCertRequestSign.AllowNext = false;
			}
		}
		#endregion Загрузка и отображение файлов

		/// <summary>
		/// Non-qualified warrants end one year and three months after the start date. A start on
		/// the 31st lands on the last day of the target month when that month is shorter.
		/// Regeneration is flagged in both cases.
		/// </summary>
		private void SetWarrantDate()
		{
			if (!IsQualified)
				dtUserWarrantDateTo.Value = dtUserWarrantDateFrom.Value.AddYears(1).AddMonths(3);
			generateDocs = true;
		}

		/// <summary>
		/// The user is saved only after a successful upload; a cancelled dialog or any read or
		/// upload error skips the save.
		/// </summary>
		private void AttachFile(String fileType)
		{
			if (!UploadFile(fileType)) return;
			SaveUser();
		}

		/// <summary>
		/// Lets the user pick any file, reads it whole into memory and sends it to the register
		/// service with the product number, file type and file name without its path. Read and
		/// upload exceptions are shown in a details dialog and return false. True is returned
		/// whenever no exception occurs.
		/// </summary>
		private bool UploadFile(String fileType)
		{
			openDialog.Filter = "All Files|*.*";
			openDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);

			if (openDialog.ShowDialog(this) != DialogResult.OK)
				return false;

			Byte[] Content = null;
			try
			{
				Content = System.IO.File.ReadAllBytes(openDialog.FileName);
			}
			catch (Exception exc)
			{
				MessageBoxWithDetails.MessageBoxWithDetails info =
					new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка чтения файла!\r\n" + exc.Message,
						"Кабинет заявки", exc.ToString());
				info.ShowDialog();
				return false;
			}

			try
			{
				bool bRetVal = Context.ReqisterService.UploadFile(oProduct.N, fileType,
					openDialog.SafeFileName, Content);
			}
			catch (Exception exc)
			{
				MessageBoxWithDetails.MessageBoxWithDetails info =
					new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка загрузки файла!\r\n" + exc.Message,
						"Кабинет заявки", exc.ToString());
				info.ShowDialog();
				return false;
			}

			return true;
		}

		/// <summary>
		/// Signs the stored file's content with the old certificate, passing the file's Type enum
		/// name as the type string. Type and Id are read after GetBytes, which may replace the file
		/// through its ref parameter.
		/// </summary>
		private bool SignFile(XmlStoreFile file, FilesControl fc, bool isQualified)
		{
			byte[] content = fe.GetBytes(ref file);
			return MakeAndSaveSignOldCert(file.Type.ToString(), file.Id, fc, isQualified, content);
		}

		/// <summary>
		/// Finds the signing certificate by clientCertificate's thumbprint. A null signature shows
		/// a message and returns false; otherwise SaveSign's result is returned.
		/// </summary>
		private bool MakeAndSaveSignOldCert(String fileType, int fileId, FilesControl fc, bool isQualified, byte[] content)
		{
			Byte[] pbySignature = Signer.Sign(clientCertificate.Thumbprint, content);
			if (pbySignature == null)
			{
				MessageBox.Show(this, "Подпись бланка заявления завершилась неудачей!",
					"Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return SaveSign(fileType, fileId, fc, isQualified, pbySignature);
		}

		/// <summary>
		/// Signs with the new certificate from the product record. Without a stored certificate,
		/// CertificateBase64 or ContainerName, it returns false with no message. A null signature
		/// from Signer shows a message and returns false.
		/// </summary>
		private bool MakeAndSaveSignNewCert(String fileType, int fileId, FilesControl fc, bool isQualified, byte[] content)
		{
			if (oProduct.Certificate == null ||
				String.IsNullOrEmpty(oProduct.Certificate.CertificateBase64) ||
				String.IsNullOrEmpty(oProduct.Certificate.ContainerName)) return false;

			Byte[] pbySignature = Signer.SignByNewCert(oProduct.Certificate.ContainerName,
				oProduct.Certificate.CertificateBase64, content);
			if (pbySignature == null)
			{
				MessageBox.Show(this, "Подпись бланка заявления завершилась неудачей!",
					"Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
				return false;
			}
			return SaveSign(fileType, fileId, fc, isQualified, pbySignature);
		}
	}
}
