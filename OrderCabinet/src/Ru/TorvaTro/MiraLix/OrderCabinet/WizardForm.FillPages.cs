/*
 * Populates the order wizard's pages from the shared Context (Order, Map and OrderCustomBoss),
 * which holds the order being edited. Stored files are wrapped with XmlStoreFile.GetInstance and
 * handed to file controls, whose delete, print and save buttons are then set before Refresh
 * redraws them. Text boxes, combo boxes and status labels are filled from the same objects.
 * IsEtranEp and IsAccredited change what some pages offer. FillOrderCustomBoss loads the signer
 * record first and then calls FillCustomBossFile(false), so the file step does not load that
 * record a second time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using global::Ru.TorvaTro.MiraLix.Classes;

using global::Ru.TorvaTro.MiraLix.OrderCabinet.Store;

using System.Globalization;
using global::Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration;
using global::Ru.TorvaTro.MiraLix.Xml.Protocol;



namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        #region Форма документов
        /// <summary>
        /// Binds the five security-service files of the order to their controls, looking each one
        /// up by its SkuFileType.
        /// </summary>
        private void FillOrderFiles()
        {
            // The file lookups run only when a Map exists, but the delete buttons and Refresh
            // below run in every case, so each control redraws with whatever FileFromDb it already
            // held.
            if (Context.Map != null)
            {
                fileMspBalance.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCE));
                fileMspBalancereceipt.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCERECEIPT));
                fileMspPersonalCount.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNT));
                fileMspPersonalCountReciept.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNTRECIEPT));
                fileMspDeclaration.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_DECLARATION));
            }

            fileMspBalance.DeleteButtonVisible = true;
            fileMspBalancereceipt.DeleteButtonVisible = true;
            fileMspPersonalCount.DeleteButtonVisible = true;
            fileMspPersonalCountReciept.DeleteButtonVisible = true;
            fileMspDeclaration.DeleteButtonVisible = true;

            fileMspBalance.Refresh();
            fileMspBalancereceipt.Refresh();
            fileMspPersonalCount.Refresh();
            fileMspPersonalCountReciept.Refresh();
            fileMspDeclaration.Refresh();
        }
        private void FillRekvizitFiles()
        {
            // Without an Order the control keeps its previous file, yet it is still given a delete
            // button and refreshed.
            if(Context.Order != null)
                filesControlRekvizitsConfirm.FileFromDb = XmlStoreFile.GetInstance(Context.Order.Files.GetFileByType(SkuFileType.ORDER_REKVIZIT_CONFIRM));
            filesControlRekvizitsConfirm.DeleteButtonVisible = true;
            filesControlRekvizitsConfirm.Refresh();
        }
        /// <summary>
        /// Shows the scans attached to the Map, plus the passport scan when the Map has a passport
        /// record.
        /// </summary>
        private void FillMapFiles()
        {
            if (Context.Map != null)
            {
                fileMapBossPowerDoc2.FileFromDb = XmlStoreFile.GetInstance(Context.Map.FileBossPower);
                fileMapWithoutSign2.FileFromDb = XmlStoreFile.GetInstance(Context.Map.FileMapWithoutSign);
                fileMapWithSign2.FileFromDb = XmlStoreFile.GetInstance(Context.Map.FileMapWithSign);
                fileMapUstav2.FileFromDb = XmlStoreFile.GetInstance(Context.Map.FileUstav);
                fileOgrn.FileFromDb = XmlStoreFile.GetInstance(Context.Map.FileOgrn);
                

                if (Context.Map.Passport != null)
                    filePasport.FileFromDb = XmlStoreFile.GetInstance(Context.Map.Passport.ScanFile);
            }
            // Three controls use the run-time delete flag, two use the plain delete flag, and
            // fileMapUstav2 gets neither, so its delete setting stays as it was.
            fileMapWithoutSign2.DeleteButtonVisibleInRunTime = true;
            fileMapWithSign2.DeleteButtonVisibleInRunTime = true;
            fileMapBossPowerDoc2.DeleteButtonVisibleInRunTime = true;
            fileOgrn.DeleteButtonVisible = true;
            filePasport.DeleteButtonVisible = true;
            
            fileMapBossPowerDoc2.Refresh();
            fileMapWithoutSign2.Refresh();
            fileMapWithSign2.Refresh();
            fileMapUstav2.Refresh();
            fileOgrn.Refresh();
            filePasport.Refresh();
            // The documents button is disabled whenever IsEtranEp returns true.
            btnDocuments.Enabled = !IsEtranEp();
        }
        private void FillMapOgrnData()
        {
            if (Context.Map == null) return;
            txtOgrn.Text = Context.Map.Ogrn;
            txtOgrnSerial.Text = Context.Map.OgrnSerial;
            txtOgrnNumber.Text = Context.Map.OgrnNumber;
            txtOgrnIssuer.Text = Context.Map.OgrnIssuer;
            // A missing OGRN date falls back to the current moment, so the picker never shows an
            // empty date.
            if (!Context.Map.OgrnDate.HasValue)
            {
                dtOgrnDate.Value = DateTime.Now;
            }
            else
            {
                dtOgrnDate.Value = Context.Map.OgrnDate.Value;
            }
        }
        /// <summary>
        /// Shows the scan of the newest live bill and a payment status label built from the order's
        /// payments.
        /// </summary>
        private void FillBillPage() 
        {
            if (Context.Order.Bills != null)
            {
                if (Context.Order.Bills.Count > 0)
                {
                    var allBills = from OrderBill bills in Context.Order.Bills.ToList()
                                select bills;
                    // Picks the bill with the highest N among those not flagged Deleted. With
                    // bills N=1, N=2 (deleted) and N=3, bill 3 is shown. If there is none, or it
                    // has no scan, FileFromDb keeps its earlier value.
                    OrderBill lastBill = allBills.Where(x => !x.Deleted).OrderByDescending(x => x.N).FirstOrDefault();
                    if (lastBill != null && lastBill.ScanBillFile!=null)
                        fileScanBill.FileFromDb = XmlStoreFile.GetInstance(lastBill.ScanBillFile);
                }
            }
            // Any bill file shown, including one left over from an earlier fill, is given the same
            // fixed download name.
            if (fileScanBill.FileFromDb != null)
            {
                fileScanBill.FileFromDb.Name = "Счет.pdf";
            }
            // The bill scan can be printed or saved but never deleted from this page.
            fileScanBill.DeleteButtonVisible = false;
            fileScanBill.DeleteButtonVisibleInRunTime = false;
            fileScanBill.PrintButtonVisible = true;
            fileScanBill.SaveButtonVisible = true;
            fileScanBill.Refresh();

            // A null payment list and an empty one both count as unpaid. Any payment at all,
            // whatever its amount, marks the order as paid.
            if (Context.Order.Payments == null)
            {
                lblPaymentStatus.Text = "Ожидание оплаты";
                lblPaymentStatus.ForeColor = Color.Maroon;
            }
            else
            {
                if (Context.Order.Payments.Count == 0)
                {
                    lblPaymentStatus.Text = "Ожидание оплаты";
                    lblPaymentStatus.ForeColor = Color.Maroon;
                }
                else
                {
                    lblPaymentStatus.Text = "Оплата поступила";
                    lblPaymentStatus.ForeColor = Color.DarkGreen;
                }
            }
            
        }
        /// <summary>
        /// Fills the signer section. The combo offers two choices for accredited clients and three
        /// otherwise, then the stored power-document name is matched to one of those choices.
        /// </summary>
        private void FillOrderCustomBoss()
        {
            cmbOrderContagentBossPowerDocName.Items.Clear();
            if (IsAccredited())
            {
                cmbOrderContagentBossPowerDocName.Items.Add("Устав");
                cmbOrderContagentBossPowerDocName.Items.Add(notarialDover);
            }
            else
            {
                cmbOrderContagentBossPowerDocName.Items.Add("Устав");
                cmbOrderContagentBossPowerDocName.Items.Add("Доверенность");
                cmbOrderContagentBossPowerDocName.Items.Add("Другое");
            }

            // If the signer record cannot be loaded, the combo keeps its fresh item list and the
            // other fields keep their old values.
            if (!LoadOrderCustomBoss())
                return;

            // Trimmed and lower-cased, so the checks below match regardless of case or surrounding
            // spaces.
            String powerDocName = (Context.OrderCustomBoss.PowerDocName.IsNullOrEmpty() ? String.Empty : Context.OrderCustomBoss.PowerDocName.Trim().ToLower());
            
            txtOrderContagentBossName.Text = Context.OrderCustomBoss.Name;
            txtOrderContagentBossTitle.Text = Context.OrderCustomBoss.Title;
            txtOrderContagentBossCity.Text = Context.OrderCustomBoss.City;

            if (String.Compare(powerDocName, "устав", true) == 0)
            {
                cmbOrderContagentBossPowerDocName.Text = "Устав";
            }
            else if (powerDocName.StartsWith("доверенность", true, CultureInfo.InvariantCulture))
            {
                cmbOrderContagentBossPowerDocName.Text = "Доверенность";
                // The stored name is the document word, one separator character, then the document
                // details. For a stored value of "Доверенность №5", the word has 12 characters, so
                // Substring(13) puts "№5" into the detail box. A bare word leaves the detail box
                // untouched.
                if (Context.OrderCustomBoss.PowerDocName.Trim().Length > "Доверенность".Length)
                {
                    txtOrderContagentBossPowerDocName.Text = Context.OrderCustomBoss.PowerDocName.Substring(("Доверенность".Length + 1));
                }
            }
            else if (powerDocName.StartsWith(notarialDover, true, CultureInfo.InvariantCulture))
            {
                cmbOrderContagentBossPowerDocName.Text = notarialDover;
                // Same split as the power-of-attorney branch, using the length of notarialDover.
                if (Context.OrderCustomBoss.PowerDocName.Trim().Length > notarialDover.Length)
                {
                    txtOrderContagentBossPowerDocName.Text = Context.OrderCustomBoss.PowerDocName.Substring((notarialDover.Length + 1));
                }
            }
            else if (powerDocName.IsNullOrEmpty() && IsEtranEp())
            {
                cmbOrderContagentBossPowerDocName.Text = "Устав";
            }
            else
            {
                cmbOrderContagentBossPowerDocName.Text = "Другое";
                // The untrimmed stored text is copied as-is for free-form documents.
                txtOrderContagentBossPowerDocName.Text = Context.OrderCustomBoss.PowerDocName;
            }


            chkCustomBoss.Checked = Context.OrderCustomBoss.UseCustom;
            chkCheckBoss.Checked = Context.OrderCustomBoss.BossChecked;

            // The signer fields stay editable only while a custom signer is chosen and has not yet
            // been confirmed.
            EnableCustomBoss(chkCustomBoss.Checked && !chkCheckBoss.Checked);

            // Passing false skips a second load of the signer record, which LoadOrderCustomBoss
            // has already done above.
            FillCustomBossFile(false);
            
            // The wizard cannot move past the signer page until the signer is confirmed.
            wizardPageUserDocsSigner.AllowNext = chkCheckBoss.Checked;

        }
        private void FillMapBankInfo() 
        {
            // Returns only when there is neither a Map nor a bank account on the contragent. In
            // every other case at least one source below is available.
            if (Context.Map == null && (Context.Order.Contragent == null || Context.Order.Contragent.BankAccount == null))
                return;

            // The contragent's bank account takes priority. The Map's bank fields are used only
            // when the contragent, or its bank account, is missing.
            ContragentBankAccount bankData = (Context.Order.Contragent==null ? null : Context.Order.Contragent.BankAccount);
            if (bankData == null)
            {
                txtMapBankName.Text = Context.Map.BankName;
                txtMapCurrentAccount.Text = Context.Map.BankAccountNumber;
                txtMapCorAccount.Text = Context.Map.BankCorAccNumber;
                txtMapBankBic.Text = Context.Map.BankBic; 
            }
            else
            {
                txtMapBankName.Text = bankData.BankName;
                txtMapCurrentAccount.Text = bankData.Number;
                txtMapCorAccount.Text = bankData.CorAccNumber;
                txtMapBankBic.Text = bankData.BankBic; 
            }
            
        }
        private void FillDeliveryAddress()
        {
            if (Context.Map == null) 
                return;
            Address address = (Context.Map.DetailedDeliveryAddress == null ? null : Context.Map.DetailedDeliveryAddress);
            if (address != null)
            {
                txtIndex.Text = Context.Map.DetailedDeliveryAddress.PostIndex; 
                txtCity.Text = Context.Map.DetailedDeliveryAddress.City; 
                txtAddressText.Text = Context.Map.DetailedDeliveryAddress.Text;
                // Convert.ToInt32 parses the stored region code, and First needs a matching entry
                // in regions, otherwise it throws. Without an address, the first region is
                // selected.
                cmbUserDncS.SelectedItem = regions.First(x => x.Code == Convert.ToInt32(Context.Map.DetailedDeliveryAddress.RegionCode));
            }
            else
                cmbUserDncS.SelectedIndex = 0;
        }
        /// <summary>
        /// Fills the individual payer's fields. Without a contragent, the INN is typed into a text
        /// box and the name comes from PreContragentName. With one, the INN is shown read-only and
        /// the name comes from FullName.
        /// </summary>
        private void FillFizikPayInfo()
        {
            if (Context.Order.Contragent==null)
            {
                lblINN.Visible = false;
                txtRegInn.Visible = true;
            }
            else
            {
                lblINN.Text = Context.Order.Contragent.Inn;
                lblINN.Visible = true;
                txtRegInn.Visible = false;
            }

            if (Context.Order.Contragent==null)
            {
                string fullname = Context.Order.PreContragentName;
                // Utils.GetFioParts splits the full name into last name, first name and
                // patronymic.
                fio fioParts = Utils.GetFioParts(fullname);

                txtRegLastName.Text = fioParts.lastName;
                txtRegFirstName.Text = fioParts.firstName;
                txtRegPatronimic.Text = fioParts.patronymic;
            }
            else
            {
                string fullname = Context.Order.Contragent.FullName;
                fio c = Utils.GetFioParts(fullname);

                txtRegLastName.Text = c.lastName;
                txtRegFirstName.Text = c.firstName;
                txtRegPatronimic.Text = c.patronymic;
                // The region combo is reset to its first entry only when a contragent exists.
                cmbRegRegion.SelectedIndex = 0;
            }    
        }
        /// <summary>
        /// Binds the signer's power-document file and reads from the register service whether that
        /// document needs an electronic signature. Pass true when the signer record has not been
        /// loaded yet.
        /// </summary>
        private void FillCustomBossFile(Boolean loadBossInfo)
        {
            if (loadBossInfo && !LoadOrderCustomBoss()) return;

            // The file can be deleted only while a custom signer is in use.
            fileOrderContagentBossPowerDoc.DeleteFileEnabled = Context.OrderCustomBoss.UseCustom;

            fileOrderContagentBossPowerDoc.FileFromDb = XmlStoreFile.GetInstance(Context.OrderCustomBoss.PowerDocFile);
            fileOrderContagentBossPowerDoc.DeleteButtonVisible = true;
            fileOrderContagentBossPowerDoc.DeleteButtonVisibleInRunTime = true;
            fileOrderContagentBossPowerDoc.Refresh();

            // The e-signature checkbox appears only for workflow 31, for clients that are not
            // accredited, and when a document is attached.
            chkPowerSignByEP.Visible = (Context.Order.WorkFlow.Id == 31) &&
                !IsAccredited() &&
                fileOrderContagentBossPowerDoc.FileFromDb != null;
            // With no file there is nothing to send to the service, so the checkbox keeps its
            // current state.
            if (fileOrderContagentBossPowerDoc.FileFromDb == null) return;
            try
            {
                // A null reply leaves the checkbox as it is. Only a returned value overwrites it.
                RetBool needEpAuthPers = Context.ReqisterService.GetNeedEpAuthPers(this.fileOrderContagentBossPowerDoc.FileFromDb.Id);
                if (needEpAuthPers != null)
                    chkPowerSignByEP.Checked = needEpAuthPers.Value;
            }
            catch (RegisterService.RegisterServiceException ex)
            {
                // The register service's own exception is caught before the general handler, so
                // its message names the failed e-signature step. Both handlers append the inner
                // exception's message when there is one, and neither rethrows.
                string Message = "";
                if (ex.InnerException != null)
                    Message = ex.InnerException.Message;

                MessageBox.Show(this, "Ошибка фиксации необходимости подписи документа электронной подписью!\r\n" + ex.Message + " => " + Message,
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                string Message = "";
                if (ex.InnerException != null)
                    Message = ex.InnerException.Message;

                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + Message,
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        #endregion
    }
}
