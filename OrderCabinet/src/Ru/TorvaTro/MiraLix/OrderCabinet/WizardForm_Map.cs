/*
 * Copies the order wizard's on-screen fields into the shared Context objects, sends them through
 * Context.ReqisterService, and refreshes the screen after file uploads, detaches and clicks on
 * user rows. The save methods first copy control values into Context.Map or
 * Context.OrderCustomBoss and then call the service; each failure is shown in a message box and
 * returned as false rather than thrown. The file handlers read the chosen file and upload it, then
 * reload the order or the map depending on the file type or owner id, and refill the matching file
 * list. A click in the users list runs an operation chosen by the row's ActionEnum. These
 * operations include editing, certificate install or renewal, activation, and a temporary login
 * under a user certificate that LoadBaseOrder later undoes. timerRefreshUsers is switched off
 * while modal dialogs are open and switched back on afterwards.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using System.IO;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using BrightIdeasSoftware;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        #region Карта

        /// <summary>
        /// Copies the wizard's controls into Context.Map so SaveMap can send it; which controls are
        /// read depends on IsZenvenexProcess, IsFizik and the selected page. Most text is trimmed,
        /// but the Ogrn fields and the passport issuer are copied exactly as typed.
        /// </summary>
        private void FillMapFromWizard()
        {
            // With no map loaded nothing is copied. The Zenvenex branch and the other branch fill
            // disjoint sets of fields.
            if (Context.Map == null) return;

            if (IsZenvenexProcess())
            {
                // The delivery address is created on first use and then overwritten field by
                // field, so any fields this block does not set, such as Area or Street, keep what
                // the map already held.
                if (NeedDeliveryAddressPage())
                {
                    if (Context.Map.DetailedDeliveryAddress == null)
                        Context.Map.DetailedDeliveryAddress = new Address();

                    Context.Map.DetailedDeliveryAddress.Type = AddressType.Delivery;
                    Context.Map.DetailedDeliveryAddress.City = txtCity.Text.Trim();
                    Context.Map.DetailedDeliveryAddress.PostIndex = txtIndex.Text.Trim();
                    Context.Map.DetailedDeliveryAddress.Text = txtAddressText.Text.Trim();
                    // RegionCode is updated only when a Region is selected; with no selection the
                    // previous code stays in the map rather than being cleared.
                    if (cmbUserDncS.SelectedItem is Region)
                    {
                        Region region = (Region)cmbUserDncS.SelectedItem;
                        Context.Map.DetailedDeliveryAddress.RegionCode = region.Code.ToString();
                    }
                }

                bool fiz = IsFizik();

                if (fiz)
                {
                    // The registry address is copied only while wizardPageRegAddress is the
                    // selected page, so a call made from any other page leaves RegistryAddress
                    // untouched.
                    if (wizard.SelectedPage == wizardPageRegAddress)
                    {
                        if (Context.Map.RegistryAddress == null)
                            Context.Map.RegistryAddress = new Address();

                        Context.Map.RegistryAddress.Type = AddressType.Passport;
                        Context.Map.RegistryAddress.City = txtRegCity.Text.Trim();
                        Context.Map.RegistryAddress.PostIndex = txtRegIndex.Text.Trim();
                        Context.Map.RegistryAddress.Area = txtRegArea.Text.Trim();
                        Context.Map.RegistryAddress.Settlement = txtRegSettlement.Text.Trim();
                        Context.Map.RegistryAddress.Street = txtRegStreet.Text.Trim();
                        Context.Map.RegistryAddress.House = txtRegHouse.Text.Trim();
                        Context.Map.RegistryAddress.Building = txtRegBuilding.Text.Trim();
                        Context.Map.RegistryAddress.Apartment = txtRegApartment.Text.Trim();
                        if (cmbRegRegion.SelectedItem is Region)
                        {
                            Region region = (Region)cmbRegRegion.SelectedItem;
                            Context.Map.RegistryAddress.RegionCode = region.Code.ToString();
                        }

                        // Carries the Timestamp of the contragent's existing Passport-type
                        // address, when there is one, over onto the map's RegistryAddress.
                        if (Context.Order.Contragent != null)
                        {
                            Address a = Context.Order.Contragent.Addresses.GetAddressByType(AddressType.Passport);
                            if (a != null)
                            {
                                Context.Map.RegistryAddress.Timestamp = a.Timestamp;
                            }
                        }
                    }

                    // Without a contragent on the order, Inn and ShortName come from the form. The
                    // short name joins the last, first and patronymic boxes with single spaces, so
                    // 'Ivanov', 'Ivan' and an empty third box give 'Ivanov Ivan ' with a trailing
                    // space.
                    if (Context.Order.Contragent == null)
                    { 
                        Context.Map.Inn = txtRegInn.Text.Trim();
                        string last = txtRegLastName.Text.Trim();
                        string first = txtRegFirstName.Text.Trim();
                        string patr = txtRegPatronimic.Text.Trim();
                        Context.Map.ShortName = string.Join(" ", last, first, patr);
                    }
                    else
                    {
                        // With a contragent present, its Inn and ShortName replace whatever was
                        // typed into the registration boxes.
                        Context.Map.Inn = Context.Order.Contragent.Inn;
                        Context.Map.ShortName = Context.Order.Contragent.ShortName;
                    }
                }
                else
                {
                    // When IsFizik() is false, this branch copies only the four bank fields.
                    Context.Map.BankAccountNumber = txtMapCurrentAccount.Text.Trim();
                    Context.Map.BankBic = txtMapBankBic.Text.Trim();
                    Context.Map.BankCorAccNumber = txtMapCorAccount.Text.Trim();
                    Context.Map.BankName = txtMapBankName.Text.Trim();
                }
            }
            else
            {
                // The OGRN fields, OgrnDate and Fio are written unconditionally, so empty boxes
                // overwrite earlier map values with empty strings.
                Context.Map.Ogrn = txtOgrn.Text;
                Context.Map.OgrnSerial = txtOgrnSerial.Text;
                Context.Map.OgrnNumber = txtOgrnNumber.Text;
                Context.Map.OgrnDate = dtOgrnDate.Value;
                Context.Map.OgrnIssuer = txtOgrnIssuer.Text;
                Context.Map.Fio = txtFio.Text.Trim();
                // Passport data is written only when both the serial-number box and the issuer box
                // are non-empty. IssuerAndDate is the issuer text, one space, then the picker date
                // in dd.MM.yyyy form.
                if (!string.IsNullOrEmpty(txtUserPassportSn.Text) &&
                   !string.IsNullOrEmpty(txtUserPassportIssuer.Text))
                {
                    if (Context.Map.Passport == null)
                        Context.Map.Passport = new UserPassport();
                    Context.Map.Passport.SerialNumber = txtUserPassportSn.Text.Trim();
                    Context.Map.Passport.IssuerAndDate = string.Format("{0} {1}",
                       txtUserPassportIssuer.Text, dtUserPassportDate.Value.ToString("dd.MM.yyyy"));
                }
            }
        }

        /// <summary>
        /// Returns true only when the service reports success; with no map loaded it returns false
        /// without showing a message. FillMapFromWizard runs first so that Context.Map holds the
        /// latest form values before the send.
        /// </summary>
        private bool SaveMap()
        {
            if (Context.Map == null) return false;

            FillMapFromWizard();

            try
            {
                RetBool ret = Context.ReqisterService.SendContagentMap();
                if (ret.Value) return true;

                // A false reply from the service and a thrown exception both end in a message box
                // and a false result, so callers only ever see success or failure.
                MessageBox.Show(this, "Ошибка сохранения бланка КП!", "Кабинет заявки", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (RegisterServiceException ex)
            {
                // The RegisterServiceException handler must stay above the general Exception
                // handler so that request errors get their own message text.
                MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        #endregion


        #region Полномочия представителя

        /// <summary>
        /// The custom-signer fields are editable only when chkCustomBoss is checked and
        /// chkCheckBoss is not; both checkbox handlers evaluate this same condition, so either
        /// change re-applies it.
        /// </summary>
        private void chkCustomBoss_CheckedChanged(object sender, EventArgs e)
        {
            EnableCustomBoss(chkCustomBoss.Checked && !chkCheckBoss.Checked);
        }

        private void chkCheckBoss_CheckedChanged(object sender, EventArgs e)
        {
            EnableCustomBoss(chkCustomBoss.Checked && !chkCheckBoss.Checked);
            // Checking chkCheckBoss is what lets the wizard move past wizardPageUserDocsSigner,
            // and it also makes the signer city box read-only.
            wizardPageUserDocsSigner.AllowNext = chkCheckBoss.Checked;
            txtOrderContagentBossCity.ReadOnly = chkCheckBoss.Checked;
        }

        #endregion


        /// <summary>
        /// Returns the sub-order for productionId, or null after showing a message if the request
        /// fails. The message adds the inner exception's message after ' =&gt; ', or nothing when
        /// there is no inner exception.
        /// </summary>
        private Order LoadSubOrder(int productionId)
        {
            try
            {
                RetOrder_OrderCabinet ret = Context.ReqisterService.GetSubOrder(productionId);
                return ret.Order;
            }
            catch (RegisterServiceException ex)
            {
                string m = string.Empty;
                if (ex.InnerException != null) m = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + m,
                "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
            catch (Exception ex)
            {
                string m = string.Empty;
                if (ex.InnerException != null) m = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + m,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return null;
            }
        }

        /// <summary>
        /// Loads the signer into Context.OrderCustomBoss. Errors are shown but not rethrown, and
        /// the result comes from the null check after the try block, so a failed load keeps
        /// whatever value Context.OrderCustomBoss already had.
        /// </summary>
        private bool LoadOrderCustomBoss()
        {
            try
            {
                RetOrderContragentCustomBoss_OrderCabinet ret = Context.ReqisterService.GetOrderContragentCustomBoss();
                Context.OrderCustomBoss = ret.OrderContragentCustomBoss;
            }
            catch (RegisterServiceException ex)
            {
                string m = string.Empty;
                if (ex.InnerException != null) m = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки подписанта заявки!\r\n" + ex.Message + " => " + m,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                string m = string.Empty;
                if (ex.InnerException != null) m = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + m,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

            // With no signer, all signer controls and the power-document file control are disabled
            // and AllowNext is cleared, so the signer page cannot be passed.
            if (Context.OrderCustomBoss == null)
            {
                EnableCustomBoss(false);
                chkCustomBoss.Enabled = chkCheckBoss.Enabled = false;
                wizardPageUserDocsSigner.AllowNext = false;
                fileOrderContagentBossPowerDoc.DeleteFileEnabled = false;
                fileOrderContagentBossPowerDoc.Enabled = false;
                return false;
            }
            else
                return true;
        }

        /// <summary>
        /// Copies the signer controls into Context.OrderCustomBoss and sends it; if no signer was
        /// loaded, it returns false without a message.
        /// </summary>
        private bool SaveOrderCustomBoss()
        {
            if (Context.OrderCustomBoss == null)
            {
                return false;
            }

            Context.OrderCustomBoss.UseCustom = chkCustomBoss.Checked;
            Context.OrderCustomBoss.Name = txtOrderContagentBossName.Text.Trim();
            Context.OrderCustomBoss.Title = txtOrderContagentBossTitle.Text.Trim();
            Context.OrderCustomBoss.City = txtOrderContagentBossCity.Text.Trim();
            // The combo text is matched against fixed choices, ignoring case. 'Устав' is stored as
            // is, and both power-of-attorney choices get the text box value added after a space.
            // Any other combo text is replaced by the text box value alone; for example,
            // 'Доверенность' with '12' typed gives 'Доверенность 12'.
            if (string.Compare(cmbOrderContagentBossPowerDocName.Text, "Устав", true) == 0)
                Context.OrderCustomBoss.PowerDocName = "Устав";
            else if (string.Compare(cmbOrderContagentBossPowerDocName.Text, "Доверенность", true) == 0)
                Context.OrderCustomBoss.PowerDocName = string.Format("Доверенность {0}", txtOrderContagentBossPowerDocName.Text.Trim());
            else if (string.Compare(cmbOrderContagentBossPowerDocName.Text, notarialDover, true) == 0)
                Context.OrderCustomBoss.PowerDocName = string.Format(notarialDover + " {0}", txtOrderContagentBossPowerDocName.Text.Trim());
            else
                Context.OrderCustomBoss.PowerDocName = txtOrderContagentBossPowerDocName.Text.Trim();
            
            Context.OrderCustomBoss.BossChecked = chkCheckBoss.Checked;

            try
            {
                // The request is sent only after every signer field has been copied; a false reply
                // and exceptions are reported the same way as in SaveMap.
                RetBool ret = Context.ReqisterService.SendOrderContragentCustomBoss_OrderCabinet();
                if (ret.Value) return true;

                MessageBox.Show(this, "Ошибка сохранения подписанта заявки!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (RegisterServiceException ex)
            {
                MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message, "Кабинет заявки", 
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }

        /// <summary>
        /// Reports the user given by productionId and productN as complete to the service; it
        /// returns true only when the service returns true, and otherwise shows a message and
        /// returns false.
        /// </summary>
        private bool SaveUserComplete(int productionId, int productN)
        {
            try
            {
                RetBool ret = Context.ReqisterService.SendServiceCertificateOrderComplete(productionId, productN);
                if (ret.Value) return true;

                MessageBox.Show(this, "Ошибка отправки пользователя на проверку!", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (RegisterServiceException ex)
            {
                MessageBox.Show(this, "Ошибка запроса!\r\n" + ex.Message, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
        }


        #region Вложения

        /// <summary>
        /// This overload passes no filter, so the dialog keeps whatever Filter the shared
        /// openDialog had from its last use.
        /// </summary>
        private void AttachFile(string fileType)
        {
            AttachFile(fileType, null);
        }
        /// <summary>
        /// Uploads a user-chosen file under fileType, then reloads and refills the file list that
        /// the type belongs to. A read error or an upload error stops the method after a message,
        /// so nothing is reloaded.
        /// </summary>
        private void AttachFile(string fileType, string filter)
        {
            if (!string.IsNullOrEmpty(filter))
                openDialog.Filter = filter;
            // Cancelling the dialog returns before any file is read or uploaded.
            if (openDialog.ShowDialog(this) != DialogResult.OK)
                return;

            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(openDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка чтения файла!\r\n" + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                // The owner argument is null, and the name sent is the file name without its
                // folder.
                bool ret = Context.ReqisterService.UploadFile(null, fileType, openDialog.SafeFileName, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message,
                "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // The type strings are compared exactly and case-sensitively. The Msp types and
            // RekvizitsConfirm are refreshed through Context.LoadOrder and are refilled only if
            // that load succeeds. Every other type counts as a map file, and FillMapFiles runs
            // straight after LoadMap with no condition.
            if (fileType.CompareTo("MspBalance") == 0 ||
                fileType.CompareTo("MspBalancereceipt") == 0 ||
                fileType.CompareTo("MspPersonalCount") == 0 ||
                fileType.CompareTo("MspPersonalCountReciept") == 0 ||
                fileType.CompareTo("MspDeclaration") == 0)
            {
                if (Context.LoadOrder(this))
                    FillOrderFiles();
            }
            else
                if (fileType.CompareTo("RekvizitsConfirm") == 0)
            {
                if (Context.LoadOrder(this))
                    FillRekvizitFiles();
            }
            else
           {
                    Context.LoadMap(this);
                FillMapFiles();
            }
        }

        /// <summary>
        /// Each attach handler ignores its file argument; it only supplies the type string and
        /// dialog filter that AttachFile uses.
        /// </summary>
        void fileMapBossPowerDoc2_Attach(ref XmlStoreFile file)
        {
            AttachFile("BossPower", "Все файлы (*.*)|*.*");
        }

        void fileMapWithoutSign2_Attach(ref XmlStoreFile file)
        {
            // The Word filter comes first, so the dialog opens with it selected, and an all-files
            // entry follows as a fallback.
            AttachFile("MapWithoutSign", "Документ Word (doc, docx)|*.doc;*.docx|Другие файлы (*.*)|*.*");
        }

        void fileMapWithSign2_Attach(ref XmlStoreFile file)
        {
            AttachFile("MapWithSign", "Все файлы (*.*)|*.*");
        }

        void fileMapUstav2_Attach(ref XmlStoreFile file)
        {
            AttachFile("Ustav", "Все файлы (*.*)|*.*");
        }

        /// <summary>
        /// Detaches the file through fe and stops if that fails. Owner 5 refreshes the order lists.
        /// Any other owner reloads the map and refills the map files; owner 2 also refreshes the
        /// custom signer file, and owners above 2 refill the signer data, so owner 1 only reloads
        /// the map.
        /// </summary>
        void fileControl_Dettach(int ownerId, XmlStoreFile file)
        {
            // file is passed by ref so that fe.Dettach can replace it; the later type check reads
            // whatever value is left after the call.
            if (!fe.Dettach(ownerId, ref file))
                return;
            
            if (ownerId == 5)
            {
                if (Context.LoadOrder(this))
                {
                    // Two different enum types are compared by numeric value, so
                    // REKVIZITS_ZENVENEX_CONFIRM must keep the same number as the matching
                    // file.Type value.
                    if ((int)file.Type == (int)StoreFileTypes.REKVIZITS_ZENVENEX_CONFIRM)
                        FillRekvizitFiles();
                    else
                        FillOrderFiles();
                }
            }
            else
            {
                Context.LoadMap(this);
                FillMapFiles();

                if (ownerId == 2)
                {
                    FillCustomBossFile(true);
                }
                else if (ownerId > 1)
                {
                    FillOrderCustomBoss();
                }
            }
        }

        /// <summary>
        /// Adapts the file control's one-argument event to the owner-id form; map files use owner
        /// 1, which leads to no signer refresh.
        /// </summary>
        void fileControl_Dettach_map(ref XmlStoreFile file)
        {
            fileControl_Dettach(1, file);
        }

        /// <summary>
        /// Signer files use owner 2, which also refreshes the custom signer file after the map is
        /// reloaded.
        /// </summary>
        void fileControl_Dettach_boss(ref XmlStoreFile file)
        {
            fileControl_Dettach(2, file);
        }

        void fileControl_Open(ref XmlStoreFile file)
        {
            fe.Open(ref file);
        }

        void fileControl_SaveAs(ref XmlStoreFile file)
        {
            fe.SaveAs(ref file);
        }

        void fileControl_Print(ref XmlStoreFile file)
        {
            fe.Print(ref file);
        }

        /// <summary>
        /// Saves the current signer fields before the dialog opens; the upload goes ahead whatever
        /// that save returns.
        /// </summary>
        void fileOrderContagentBossPowerDoc_Attach(ref XmlStoreFile file)
        {
            SaveOrderCustomBoss();
            openDialog.Filter = "Все файлы (*.*)|*.*";
            if (openDialog.ShowDialog(this) != DialogResult.OK)
                return;

            byte[] data = null;
            try
            {
                data = File.ReadAllBytes(openDialog.FileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка чтения файла!\r\n" + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            try
            {
                // Unlike AttachFile, the type here is fixed, and afterwards only the signer file
                // view is refreshed, without reloading the map or the order.
                bool ret = Context.ReqisterService.UploadFile(null, "CustomBossPower", openDialog.SafeFileName, data);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message,
                "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            FillCustomBossFile(true);
        }

        void fileOgrn_Attach(ref XmlStoreFile file)
        {
            AttachFile("Ogrn", "Все файлы (*.*)|*.*");
        }

        #endregion


        /// <summary>
        /// Rows whose action is Inactive or Done lose their hyperlink in every column except
        /// olvColumnFiles, so the documents link stays clickable.
        /// </summary>
        private void olvFast_IsHyperlink(object sender, IsHyperlinkEventArgs e)
        {
            OlvUser user = e.Model as OlvUser;

            if (user.ActionEnum == OlvUserAction.Inactive
             || user.ActionEnum == OlvUserAction.Done)
            {
                if (e.Column == olvColumnFiles)
                    return;
                e.Url = null;
            }
        }

        /// <summary>
        /// Only clicks in columns 0, 1 and 5 are handled; clicks anywhere else return before any
        /// action. The button column reacts only to RegisterEdoSf, and the files column opens the
        /// user's documents; both then reach the olvColumnAction check.
        /// </summary>
        private void olvFast_CellClick(object sender, CellClickEventArgs e)
        {
            OlvUser olvUser = null;
            if (e.ColumnIndex == 0
             || e.ColumnIndex == 1 || e.ColumnIndex == 5)
            {
                olvUser = e.Model as OlvUser;
            }
            if (olvUser == null)
                return;
            if (e.Column == olvColumnButton)
            {
                if (olvUser.ActionEnum == OlvUserAction.RegisterEdoSf)
                {
                    ActivateEdoSf(olvUser);
                }
                else
                    return;
            }
            else if (e.Column == olvColumnFiles)
            {
                ShowUserDocs(olvUser);
            }

            // From here on, the row's ActionEnum chooses the operation, but only for clicks in
            // olvColumnAction.
            if (e.Column != olvColumnAction)
                return;

            if (olvUser.ActionEnum == OlvUserAction.CreateNew ||
                olvUser.ActionEnum == OlvUserAction.Edit)
            {
                EditUser(olvUser, false);
            }
            else if (olvUser.ActionEnum == OlvUserAction.View)
            {
                EditUser(olvUser, true);
            }
            else if (olvUser.ActionEnum == OlvUserAction.IssueByServiceCert)
            {
                // Nothing runs unless SetServerForExternalExe succeeds. The log entry is written
                // before the CheckCsp36 check, so it is recorded even when that check stops the
                // install.
                if(SetServerForExternalExe("SKUCertregister"))
                {
                    Context.PutLog(this, olvUser.N, Context.GetCryptoVersionOrProviderDesc());
                    try
                    {
                        // A failed CheckCsp36 returns quietly; the message below covers only
                        // exceptions thrown during this sequence.
                        if (!Context.CheckCsp36(this)) return;

                        Order subOrder = LoadSubOrder(olvUser.ProductionId);
                        OrderProduct oProduct = subOrder.ProductsOrServices[0];
                        UserContext algorithmParam = null;
                        if(oProduct.UserContexts != null)
                            algorithmParam = oProduct.UserContexts.GetParamByName("OldAlgorithmReq");
                        // The type passed to SKUCertRegister starts at 75 and becomes 80 only when
                        // Context.DetectCsp80() is true and one of two cases holds. Either the
                        // first product's template Id is 2 or 3, or the product has no
                        // OldAlgorithmReq parameter and the order's ExternalSystem equals the
                        // value tested. For example, template Id 1 with that parameter present
                        // stays at 75.
                        int type = 75;
                        if ((oProduct.CertificateTemplate.Id == 2 || oProduct.CertificateTemplate.Id == 3 ||
                            (algorithmParam == null && Context.Order.ExternalSystem == ExternalSystemType.Sberbank))
                            && Context.DetectCsp80())
                        {
                            type = 80;
                        }
                        NativeMethods.SKUCertRegister(Handle, type,
                            Context.Order.Id, oProduct.ProductionId);
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Неопределенная ошибка запуска модуля установки!\r\n"
                            + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    }
                }
            }
           else if (olvUser.ActionEnum == OlvUserAction.IssueMainCert)
            {
                InstallMainCertificate(olvUser);
            }
           else if (olvUser.ActionEnum == OlvUserAction.ReIssueCert)
            {
                // Accredited sub-orders open read-only in the user wizard instead of going to the
                // renewal module; otherwise renewal needs SetServerForExternalExe to succeed
                // first.
                try
                {
                    Order subOrder = LoadSubOrder(olvUser.ProductionId);
                    OrderProduct oProduct = subOrder.ProductsOrServices[0];
                    if (IsSubOrderAccredited(oProduct))
                    {
                        EditUser(olvUser, true);
                    }
                    else if (SetServerForExternalExe("skunetrenewEx"))
                    {
                        Context.PutLog(this, olvUser.N, Context.GetCryptoVersionOrProviderDesc());
                        NativeMethods.SKUCertRenew(Handle);
                    }
                    else
                    {
                        MessageBox.Show(this, "Не удалось передать параметры запуска для SKUCertRenew.",
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, "Неопределенная ошибка запуска модуля установки!\r\n"
                        + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            else if (olvUser.ActionEnum == OlvUserAction.Activate)
            {
                ActivateUser(olvUser);
            }
            else if (olvUser.ActionEnum == OlvUserAction.RegisterEdoSf)
            {
                ActivateEdoSf(olvUser);
            }
            else if (olvUser.ActionEnum == OlvUserAction.CreateNonQualifiedCertificate)
            {
                CreateNonQualifiedCert(olvUser);
            }
            else if (olvUser.ActionEnum == OlvUserAction.IssueCriCert)
            {
                CreateCriCert(olvUser);
            }
        }

        private void CreateCriCert(OlvUser olvUser)
        {
            OrderProduct op = Context.Order.ProductsOrServices.GetOrderProduct(olvUser.N);
        }

        /// <summary>
        /// Switches the login to the user's certificate: the login becomes the certificate
        /// thumbprint and the password becomes the Base64 signature. The previous login and
        /// password are kept so that LoadBaseOrder restores the base order on every path after the
        /// switch.
        /// </summary>
        private void CreateNonQualifiedCert(OlvUser olvUser)
        {
            OrderProduct op = Context.Order.ProductsOrServices.GetOrderProduct(olvUser.N);
            // The certificate is built from the product's stored Base64 text, decoded to bytes for
            // X509Certificate2.
            byte[] certBinary = Convert.FromBase64String(op.Certificate.CertificateBase64);
            System.Security.Cryptography.X509Certificates.X509Certificate2 cert = new System.Security.Cryptography.X509Certificates.X509Certificate2(certBinary);
            
            byte[] data = null;
            try
            {
                // What gets signed is the UTF-8 bytes of the thumbprint, using the certificate
                // with that same thumbprint. A null result is handled like an exception and stops
                // before any credentials change.
                data = Signer.Sign(cert.Thumbprint, System.Text.Encoding.UTF8.GetBytes(cert.Thumbprint));
                if (data == null)
                {
                    MessageBox.Show(this, "Ошибка входа! Ошибка формирования удостоверения входа: Пустая подпись", 
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка входа! Ошибка формирования удостоверения входа: " + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            string baseOrderPasswd = Context.Pswd;
            string baseOrderLogin = Context.Login;

            Context.ClientCertificate = cert;
            Context.Login = cert.Thumbprint;
            // Clearing Context.Order before LoadOrder means that a null Order after a successful
            // load signals that the certificate login found no order.
            Context.Order = null;
            Context.Pswd = Convert.ToBase64String(data);

            if (!Context.LoadOrder(this))
            {
                LoadBaseOrder(baseOrderPasswd, baseOrderLogin);
            }
            else
            {
                if (Context.Order != null)
                {
                    // Each UserContext whose upper-cased name is ETRANCERTORDERID sets
                    // Context.RefOrder and reloads the order. If that reload fails or yields no
                    // order, the form is shown again, the base order is restored and the method
                    // returns.
                    foreach (UserContext uc in Context.Order.ProductsOrServices[0].UserContexts)
                        if (uc.Name.ToUpper().CompareTo("ETRANCERTORDERID") == 0)
                        {
                            Context.RefOrder = uc.Value;
                            if (!Context.LoadOrder(this) || Context.Order == null)
                            {
                                Show();
                                LoadBaseOrder(baseOrderPasswd, baseOrderLogin);
                                return;
                            }
                        }
                    timerRefreshUsers.Enabled = false;
                    using (frmEtranCert crf = new frmEtranCert(Context.Order))
                    {
                        crf.ShowDialog(this);
                    }
                    timerRefreshUsers.Enabled = true;
                }
                else
                {
                    MessageBox.Show(this, "Ошибка входа! Вы не авторизованы в УЦ АО \"Альфа-Центр\"",
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
                LoadBaseOrder(baseOrderPasswd, baseOrderLogin);
            }
        }

        /// <summary>
        /// Restores the saved credentials, clears RefOrder and the client certificate, reloads the
        /// order and refills the page; the reload result is not checked, so FillAndSelectPage runs
        /// either way.
        /// </summary>
        private void LoadBaseOrder(string baseOrderPasswd, string baseOrderLogin)
        {
            Context.Pswd = baseOrderPasswd;
            Context.Login = baseOrderLogin;
            Context.RefOrder = null;
            Context.ClientCertificate = null;
            Context.LoadOrder(this);
            FillAndSelectPage();
        }


        private void olvFast_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetUserEditButtons();
        }

        /// <summary>
        /// Only CreateNew and Edit rows enable btnEditUser, with its caption changed to match.
        /// btnSendToCheck is enabled only for Edit rows when IsEtranEp() is false. Every other
        /// case, including no selection, goes through DisableUserEditButtons.
        /// </summary>
        private void SetUserEditButtons()
        {
            if (olvFast.SelectedItem == null)
            {
                DisableUserEditButtons();
            }
            else
            {
                OlvUser selectedUser = olvFast.SelectedItem.RowObject as OlvUser;
                if (selectedUser.ActionEnum == OlvUserAction.CreateNew)
                {
                    btnEditUser.Text = "Создать";
                    btnEditUser.Enabled = true;
                    btnSendToCheck.Enabled = false;
                }
                else if (selectedUser.ActionEnum == OlvUserAction.Edit)
                {
                    btnEditUser.Text = "Редактировать";
                    btnEditUser.Enabled = true;
                    btnSendToCheck.Enabled = !IsEtranEp();
                }
                else
                {
                    DisableUserEditButtons();
                }
            }
        }

        /// <summary>
        /// Resetting the caption as well stops a button left showing 'Создать' from keeping that
        /// caption while it is disabled.
        /// </summary>
        private void DisableUserEditButtons()
        {
            btnEditUser.Text = "Редактировать";
            btnEditUser.Enabled = false;
            btnSendToCheck.Enabled = false;
        }

        /// <summary>
        /// If the selection has vanished since the buttons were set, the buttons are disabled
        /// instead of an editor opening.
        /// </summary>
        private void btnEditUser_Click(object sender, EventArgs e)
        {
            if (olvFast.SelectedItem == null)
            {
                DisableUserEditButtons();
            }
            else
            {
                OlvUser olvUser = olvFast.SelectedItem.RowObject as OlvUser;
                EditUser(olvUser, false);
            }
        }

        /// <summary>
        /// Opens the user wizard for the order product matching olvUser.N, but only for Edit,
        /// CreateNew, View and ReIssueCert rows; readOnly comes from the caller. The certificate
        /// choice is QualifiedOnly when FreeOnlyQualified() is true, else RegularOnly when
        /// FreeOnlyRegular() is true, else BothTypes.
        /// </summary>
        private void EditUser(OlvUser olvUser, bool readOnly)
        {
            if (olvUser == null)
                return;

            if (olvUser.ActionEnum == OlvUserAction.Edit
             || olvUser.ActionEnum == OlvUserAction.CreateNew
             || olvUser.ActionEnum == OlvUserAction.View
             || olvUser.ActionEnum == OlvUserAction.ReIssueCert)
            { 
                OrderProduct oProduct = Context.Order.ProductsOrServices.GetOrderProduct(olvUser.N);
                timerRefreshUsers.Enabled = false;
                Ru.TorvaTro.MiraLix.OrderCabinet.Enums.FreeForSelectCertType selectParam
                    = Ru.TorvaTro.MiraLix.OrderCabinet.Enums.FreeForSelectCertType.BothTypes;
                if (FreeOnlyQualified())
                    selectParam = Ru.TorvaTro.MiraLix.OrderCabinet.Enums.FreeForSelectCertType.QualifiedOnly;
                else if (FreeOnlyRegular())
                    selectParam = Ru.TorvaTro.MiraLix.OrderCabinet.Enums.FreeForSelectCertType.RegularOnly;
                using (UserWizardForm uwf = new UserWizardForm(oProduct, readOnly))
                {
                    uwf.FreeForSelectCertType = selectParam;
                    uwf.ShowDialog(this);
                }
                // The users page is refilled after the dialog closes, whatever the dialog result,
                // and before the timer restarts.
                FillUserPage();
               timerRefreshUsers.Enabled = true;
            }
        }

        /// <summary>
        /// Returns true when every product has a certificate template with an Id other than 1; a
        /// product with no template or with Id 1 makes the result false. For example, templates 2
        /// and 3 give true, templates 2 and 1 give false, and an order with no products gives true.
        /// </summary>
        private bool FreeOnlyQualified()
        {
            bool allQualified = true;
            foreach (OrderProduct op in Context.Order.ProductsOrServices)
            {
                if (op.CertificateTemplate == null || op.CertificateTemplate.Id == 1)
                    allQualified = false;
            }
            if (allQualified)
                return true;
            foreach (OrderProduct op in Context.Order.ProductsOrServices)
            {
                if (op.User == null && (op.CertificateTemplate == null ||
                    op.CertificateTemplate.Id == 1))
                    return false;
            }
            return false;
        }
    }
}
