/*
 * Part of the user wizard form that attaches the user's documents, records file signatures,
 * reloads the order and validates the certificate subject (DN) fields before the DN page can be
 * committed. The handlers share form state: the current product `oProduct`, the remote
 * `Context.ReqisterService`, and the flags `readOnly`, `IsQualified`, `IsAgent` and
 * `IsAgentWithEp`. Two flows depend on call order. `SaveSign` uploads the signature bytes before
 * registering them against the file. `fileP4_Attach` uploads, reloads the order and only then
 * reads the warrant from the refreshed product. Service failures are reported in message boxes and
 * turned into a `false` result or a cancelled page, not passed to the caller.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using AeroWizard;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Enumerable = System.Linq.Enumerable;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        #region Attaching files

        /// <summary>
        /// Stores a detached signature for an already stored file in two remote steps and returns
        /// true only if both succeed. Each failure shows its own dialog and returns false. On
        /// success it also hides the sign button on `fc` when one is given and saves the user.
        /// </summary>
        private bool SaveSign(string fileType, int fileId, FilesControl fc, bool isQualified, byte[] sign)
        {
            // A fresh GUID links the uploaded signature body to the following `PutFileSignature`
            // call, so each signing attempt gets its own container.
            string bodyContainerId = Guid.NewGuid().ToString();
            try
            {
                // The file is named from the type and the product number; for example type
                // "UserWarrant" and product 5 give "UserWarrant-5.p7b". Upload must come first
                // because the next call only refers to the body by its container id.
                bool success = Context.ReqisterService.UploadFile(oProduct.N, "SignFile",
                    string.Format("{0}-{1}.p7b", fileType, oProduct.N), sign, bodyContainerId);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка загрузки файла!\r\n" + ex.Message,
                                "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }

            try
            {
                // The signature is registered as the user's (`SignOwner.isUser`) for this file and
                // production. Anything other than a reply whose `Value` is `true` counts as a
                // failed signing.
                RetBool retb = Context.ReqisterService.PutFileSignature(
                    fileId, oProduct.ProductionId, isQualified, SignOwner.isUser, bodyContainerId, IsFizikOrIP);
                if (retb == null || retb.Value != true)
                {
                    MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                        "Не удалось подписать файл!\r\n", "Кабинет заявки", "");
                    mbox.ShowDialog();
                    return false;
                }
                else if (retb.Value == true)
                {
                    MessageBox.Show(this, "Документ был успешно подписан",
                                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

                if (fc != null)
                    fc.SignButtonVisible = false; // файл был подписан. прячем кнопку подтписи. т.к. по какой-то причине при его сохранении она обьявляется видимой
                
                // Reached only after a confirmed signature.
                SaveUser();
            }
            catch (Exception exx)
            {
                var mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Ошибка загрузки файла!\r\n" + exx.Message, "Кабинет заявки", exx.ToString());
                mbox.ShowDialog();
                return false;
            }

            return true;
        }

        /// <summary>
        /// The user must confirm a two-page warning before the "UserCertApplication" file is
        /// attached. Answering No skips only the attachment. For an agent with EP whose certificate
        /// is not qualified, the header panel and email field are refreshed whether or not a file
        /// was attached.
        /// </summary>
        private void fileP3_Attach(ref XmlStoreFile file)
        {
            if (MessageBox.Show(this,
                                "Обратите внимание, что данный документ состоит из двух страниц.\r\n" +
                                "Обе страницы необходимо вложить одним файлом. Как это сделать:\r\n" +
                                "   - при сканировании в JPG вложить либо в архив, либо вставить картинки внуть документа Word;\r\n" +
                                "   - отсканировать в документ поддерживающий многостраничность (например PDF или TIFF). \r\n" +
                                "   \r\n" +
                                "Продолжить вкладывание документа?",
                                "Вкладывание документа", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AttachFile("UserCertApplication");
            }

            if(!IsAgentWithEp) return;
            if (IsQualified) return;

            // Uses `fileP3` because this is the document whose stored file the panel depends on in
            // the non-qualified case.
            HideShowOrgHeaderPanel(fileP3);

            // отображаем email руководителя (если есть) только в случае если подписания запросом на подпись нужного типа заверешно, 
            // т.е. доверенность подписана
            try
            {
                // Fetches the organisation head's record from the service each time a file is
                // attached here, so the field state follows the server, not local data.
                RetOrderContragentCustomBoss_OrderCabinet retOrderContragentCustomBoss_OrderCabinet = 
                    Context.ReqisterService.GetOrderContragentCustomBoss();

                // The email box is enabled only when the head's power document exists, requires EP
                // (`NeedEp`) and has no signatures yet (`FileSignatures` null or empty). Any
                // missing link in the chain leaves it disabled.
                txtOrgHeaderEmail.Enabled = 
                    retOrderContragentCustomBoss_OrderCabinet != null &&
                    retOrderContragentCustomBoss_OrderCabinet.OrderContragentCustomBoss != null &&
                    retOrderContragentCustomBoss_OrderCabinet.OrderContragentCustomBoss.PowerDocFile != null &&
                    retOrderContragentCustomBoss_OrderCabinet.OrderContragentCustomBoss.PowerDocFile.NeedEp &&
                    (
                        retOrderContragentCustomBoss_OrderCabinet.OrderContragentCustomBoss.PowerDocFile.FileSignatures == null ||
                        retOrderContragentCustomBoss_OrderCabinet.OrderContragentCustomBoss.PowerDocFile.FileSignatures.Count == 0
                    );

            }
            catch (RegisterServiceException exrs)
            {
                // Inner exception text is appended after " => " when present, otherwise an empty
                // string follows the arrow.
                string innerException = string.Empty;
                if (exrs.InnerException != null) innerException = exrs.InnerException.Message;
                MessageBox.Show(this, "Не удалось получить данные о руководителе организации!\r\n" + exrs.Message + " => " + innerException,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                string innerException = string.Empty;
                if (ex.InnerException != null) innerException = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка получения данных о руководителе организации!\r\n" + ex.Message + " => " + innerException,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Because `==` binds tighter than `&amp;&amp;`, the panel shows only for an agent with EP,
        /// a non-qualified certificate and a file stored in `f`, and only when
        /// `chkSignByEP.Enabled` equals `!SignByCert`. For example, with `SignByCert` false and the
        /// checkbox enabled, the middle test holds.
        /// </summary>
        private void HideShowOrgHeaderPanel(FilesControl f)
        {
            panelOrgHeader.Visible = IsAgentWithEp && chkSignByEP.Enabled == !SignByCert && f.FileFromDb != null && !IsQualified;
        }

        /// <summary>
        /// Unlike the other attach handlers, this one calls `UploadFile` and then rebuilds
        /// `oProduct` from a reloaded order to read back the stored warrant scan. If the reload
        /// fails, or there is no user or warrant, the control is left as it was.
        /// </summary>
        private void fileP4_Attach(ref XmlStoreFile file)
        {
            UploadFile("UserWarrant");

            // Перечитываем Заказ
            if (!ReloadOrder()) return;

            if (oProduct.User == null || oProduct.User.Warrant == null) return;
            // Must come after `ReloadOrder`, because `oProduct` is replaced there and only the new
            // instance carries the freshly uploaded warrant.
            XmlStoreFile wfile = XmlStoreFile.GetInstance(oProduct.User.Warrant.WarrantScanFile);

            if (!IsQualified)
            {
                // Equivalent to `!IsAgent || isServiceCert`. The scan is shown in `fileP4` for
                // non-agents and for agents with a service certificate, and only when the
                // certificate is not qualified.
                if (!IsAgent || (IsAgent && isServiceCert))
                {
                    fileP4.FileFromDb = wfile;
                    fileP4.Refresh();
                }
            }
        }

        /// <summary>
        /// Reloads the whole order through `Context`, swaps `oProduct` for the product with the
        /// same number `N` in the new order, and refreshes `currentSubOrderStep` from the service.
        /// Returns false after showing a dialog if loading fails or any call throws.
        /// </summary>
        private bool ReloadOrder()
        {
            try
            {
                bool Success = Context.LoadOrder(this);
                if (Success)
                {
                    // Other handlers read `oProduct` after this call, so they see the reloaded
                    // data rather than the instance held before.
                    oProduct = Context.Order.ProductsOrServices.GetOrderProduct(oProduct.N);
                }
                else
                {
                    MessageBox.Show(this, "Ошибка получения данных пользователя!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return false;
                }

                RetInt retInt = Context.ReqisterService.GetOrderWorkflowStep(oProduct.ProductionId);
                // A null reply keeps the previous step value rather than resetting it.
                if (retInt != null) currentSubOrderStep = retInt.Value;
            }
            catch (RegisterServiceException exrs)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Ошибка запроса!\r\n" + exrs.Message, "Кабинет заявки", exrs.ToString());
                mbox.ShowDialog();
                return false;
            }
            catch (Exception ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки", ex.ToString());
                mbox.ShowDialog();
                return false;
            }
            return true;
        }

        /// <summary>
        /// These attach handlers differ only in the fixed document-type key they pass to
        /// `AttachFile`.
        /// </summary>
        private void fileP13_Attach(ref XmlStoreFile file)
        {
            AttachFile("UserServiceCertApplication");
        }

        private void fileServiceCert_Attach(ref XmlStoreFile file)
        {
            AttachFile("UserServiceCert");
        }
        
        private void filePasport_Attach(ref XmlStoreFile file)
        {
            AttachFile("UserPassport");
        }

        private void fileControl_Open(ref XmlStoreFile file)
        {
            fe.Open(ref file);
        }

        private void fileControl_SaveAs(ref XmlStoreFile file)
        {
            fe.SaveAs(ref file);
        }

        private void fileControl_Dettach(ref XmlStoreFile file)
        {
            // `SaveUser` runs only when the detach reports success.
            if (fe.Dettach(3, ref file)) SaveUser(); // 3 - пользователь

            // After a removal the header panel is re-evaluated against the document it depends on:
            // `fileP4` when the certificate is qualified, `fileP3` otherwise.
            FilesControl f = IsQualified ? fileP4 : fileP3;
            HideShowOrgHeaderPanel(f);
        }

        private void fileControl_Print(ref XmlStoreFile file)
        {
            fe.Print(ref file);
        }

        #endregion

        #region Карточка оператора событий

        private void fileOpContract_Attach(ref XmlStoreFile file)
        {
            AttachFile("SimOperatorContractOp");
        }

        private void fileOpAddSign_Attach(ref XmlStoreFile file)
        {
            AttachFile("SimOperatorApplicationAddSignService");
        }

        private void fileOpPayment_Attach(ref XmlStoreFile file)
        {
            AttachFile("SimOperatorPaymentOrder");
        }

        /// <summary>
        /// Same flow as `fileP3_Attach` without the header-panel refresh: after the user confirms
        /// the multi-page warning, the file is attached under the same "UserCertApplication" key.
        /// </summary>
        private void fileOpP2_Attach(ref XmlStoreFile file)
        {
            if (MessageBox.Show(this,
                                "Обратите внимание, что данный документ состоит из трех страниц.\r\n" +
                                "Обе страницы необходимо вложить одним файлом. Как это сделать:\r\n" +
                                "   - при сканировании в JPG вложить либо в архив, либо вставить картинки внуть документа Word;\r\n" +
                                "   - отсканировать в документ поддерживающий многостраничность (например PDF или TIFF). \r\n" +
                                "   \r\n" +
                                "Продолжить вкладывание документа?",
                                "Вкладывание документа", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                AttachFile("UserCertApplication");
            }
        }

        #endregion


        /// <summary>
        /// The background is reset to the normal window colour after every attach call, whatever
        /// `AttachFile` did.
        /// </summary>
        private void fileSnils_Attach(ref XmlStoreFile file)
        {
            AttachFile("UserSnils");
            fileSnils.BackColor = SystemColors.Window;
        }

        private void UserWizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        private void dtUserWarrantDateFrom_ValueChanged(object sender, EventArgs e)
        {
            SetWarrantDate();
        }

        /// <summary>
        /// Commit handler of the DN page. In read-only mode the page is left without saving or
        /// checks. Otherwise the user is saved first, then the fields O, CN, E, OU, T, S and L are
        /// checked in that order. The first failure paints its box salmon, unchecks
        /// `chkCheckUserDn`, cancels the page change and stops the remaining checks.
        /// </summary>
        private void wizardPageDn_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            if (readOnly) return;

            // Saving happens before validation, so values already go through `SaveUser` even when
            // a later check cancels the page.
            if (!SaveUser())
            {
                e.Cancel = true;
                return;
            }
            
            // Starts as accepted so an O value of 128 characters or fewer passes without
            // consulting any setting.
            bool oLengthAccepted = true;

            #region Checking DN_O

            // The O limit is the literal 128. A longer name is allowed only if the product's
            // "AllowLongDnNameO" setting exists, its value converted by `Convert.ToInt32` is at
            // least the name length, and the user answers Yes. For example, with a setting of 200,
            // a 150-character name prompts and a 250-character name is rejected.
            if (txtUserDnO.Text.Trim().Length > 128)
            {
                oLengthAccepted = false;
                if (oProduct.UserContexts != null)
                {
                    UserContext lValueUserContext = oProduct.UserContexts.GetParamByName("AllowLongDnNameO");
                    if (lValueUserContext != null)
                    {
                        if (txtUserDnO.Text.Trim().Length <= Convert.ToInt32(lValueUserContext.Value))
                        {
                            if (MessageBox.Show(this, string.Format(
                                "Наименование организации должно быть не более {0} символов!\r\n" +
                                "Выпускаемый с данными полем сертификат вследствие этого может не приниматься в некоторых информационных системах.\r\n" +
                                "Продолжить оформление заявки?", 128), 
                                "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                txtUserDnO.BackColor = Color.Salmon;
                                chkCheckUserDn.CheckState = CheckState.Unchecked;
                                e.Cancel = true;
                                return;
                            }
                            // A Yes answer accepts the long name; no further length message is
                            // shown for O.
                            oLengthAccepted = true;
                        }
                    }
                }
            }

            if (!oLengthAccepted)
            {
                txtUserDnO.BackColor = Color.Salmon;
                MessageBox.Show(this, string.Format("Наименование организации должно быть не более {0} символов.!", 128), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserDnO.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;

            #endregion

            #region Checking DN_CN

            // CN is the only DN field here that is required for every applicant, and its maximum
            // `maxDnItemLengthCN` has no setting that can raise it.
            if (txtUserDnCn.Text.Trim().IsNullOrEmpty())
            {
                txtUserDnCn.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Общее имя (CN)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else if (txtUserDnCn.Text.Trim().Length > maxDnItemLengthCN)
            {
                txtUserDnCn.BackColor = Color.Salmon;
                MessageBox.Show(this, string.Format("Длина поля \"Общее имя (CN)\" не должно превышать {0} символов!", maxDnItemLengthCN), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserDnCn.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;
            #endregion

            #region Checking DN_E
            // E is optional. When filled, the format check runs on the untrimmed text before the
            // length check, and the exception message from the format check is shown to the user.
            if (!txtUserDnE.Text.Trim().IsNullOrEmpty())
            {
                try
                {
                    MailURLMayBeInvalid(txtUserDnE.Text);
                }
                catch (Exception ex)
                {
                    txtUserDnE.BackColor = Color.Salmon;
                    MessageBox.Show(this, "Ошибка проверки поля \"eMail (E)\": " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chkCheckUserDn.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }

                if (txtUserDnE.Text.Trim().Length > maxDnItemLengthE)
                {
                    txtUserDnE.BackColor = Color.Salmon;
                    MessageBox.Show(this, string.Format("Длина поля \"eMail (E)\" не должно превышать {0} символов!", maxDnItemLengthE), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chkCheckUserDn.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }
                else
                    txtUserDnE.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;
            }
            #endregion

            #region Checking DN_OU

            bool ouLengthAccepted = true;
            // OU follows the O pattern but uses `maxDnItemLengthOU` and the "AllowLongDnNameOU"
            // setting. With no `UserContexts`, or no such setting, any over-length value is
            // rejected outright.
            if (txtUserDnOu.Text.Trim().Length > maxDnItemLengthOU)
            {
                ouLengthAccepted = false;
                if (oProduct.UserContexts != null)
                {
                    UserContext lValueUserContext = oProduct.UserContexts.GetParamByName("AllowLongDnNameOU");
                    if (lValueUserContext != null)
                    {
                        if (txtUserDnOu.Text.Trim().Length <= Convert.ToInt32(lValueUserContext.Value))
                        {
                            if (MessageBox.Show(this, string.Format(
                                "Длина поля \"Подразделение (OU)\" не должно превышать {0} символов!!\r\n" +
                                "Выпускаемый с данными полем сертификат вследствие этого может не приниматься в некоторых информационных системах.\r\n" +
                                "Продолжить оформление заявки?", maxDnItemLengthOU), 
                                "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                txtUserDnOu.BackColor = Color.Salmon;
                                chkCheckUserDn.CheckState = CheckState.Unchecked;
                                e.Cancel = true;
                                return;
                            }
                            ouLengthAccepted = true;
                        }
                    }
                }
            }

            if (!ouLengthAccepted)
            {
                txtUserDnOu.BackColor = Color.Salmon;
                MessageBox.Show(this, string.Format("Наименование подразделения организации должно быть не более {0} символов.!", maxDnItemLengthOU), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserDnOu.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;

            #endregion

            #region Checking DN_T

            bool tLengthAccepted = true;
            // T is required except for applicants where `IsFizik` is true. For them an empty value
            // falls through to the length test, which it passes.
            if (txtUserDnT.Text.Trim().IsNullOrEmpty() && !IsFizik)
            {
                txtUserDnT.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Должность (T)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else if (txtUserDnT.Text.Trim().Length > maxDnItemLengthT)
            {
                tLengthAccepted = false;
                if (oProduct.UserContexts != null)
                {
                    UserContext lValueUserContext = oProduct.UserContexts.GetParamByName("AllowLongDnNameT");
                    if (lValueUserContext != null)
                    {
                        if (txtUserDnT.Text.Trim().Length <= Convert.ToInt32(lValueUserContext.Value))
                        {
                            if (MessageBox.Show(this, string.Format(
                                "Длина поля \"Должность (T)\" не должно превышать {0} символов!\r\n" +
                                "Выпускаемый с данными полем сертификат вследствие этого может не приниматься в некоторых информационных системах.\r\n" +
                                "Продолжить оформление заявки?", maxDnItemLengthT), 
                                "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                txtUserDnT.BackColor = Color.Salmon;
                                chkCheckUserDn.CheckState = CheckState.Unchecked;
                                e.Cancel = true;
                                return;
                            }
                            else
                                tLengthAccepted = true;
                        }
                    }
                }
            }
            
            if (tLengthAccepted == false)
            {
                txtUserDnT.BackColor = Color.Salmon;
                MessageBox.Show(this, string.Format("Длина поля \"Должность (T)\" не должно превышать {0} символов!", maxDnItemLengthT), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                chkCheckUserDn.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserDnT.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;

            #endregion

            #region Checking DN_S

            // S is optional and only length-checked against `maxDnItemLengthS`; no setting can
            // raise its limit.
            if (!txtUserDnS.Text.Trim().IsNullOrEmpty())
            {
                if (txtUserDnS.Text.Trim().Length > maxDnItemLengthS)
                {
                    txtUserDnS.BackColor = Color.Salmon;
                    MessageBox.Show(this, string.Format("Длина поля \"Регион (S)\" не должно превышать {0} символов!", maxDnItemLengthS), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chkCheckUserDn.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }
                else
                    txtUserDnS.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;
            }
            #endregion

            #region Checking DN_L

            // As for O, OU and T, the setting is consulted only for a city longer than 128. With
            // AllowLongDnNameL = 200, a 150-character city brings up the prompt. With
            // AllowLongDnNameL = 100, a 120-character city gets no prompt and passes the 128 limit.
            if (!txtUserDnL.Text.Trim().IsNullOrEmpty())
            {
                // Set only when the user accepts an over-length city. The final test then lets the
                // value through.
                bool lBigValue = false;
                if (txtUserDnL.Text.Trim().Length > maxDnItemLengthL && oProduct.UserContexts != null)
                {
                    UserContext lValueUserContext = oProduct.UserContexts.GetParamByName("AllowLongDnNameL");
                    if (lValueUserContext != null)
                    {
                        if (txtUserDnL.Text.Trim().Length <= Convert.ToInt32(lValueUserContext.Value))
                        {
                            if (MessageBox.Show(this, string.Format(
                                "Наименование поля L (город) должно быть не более {0} символов!\r\n" +
                                "Выпускаемый с данными полем сертификат вследствие этого может не приниматься в некоторых информационных системах.\r\n" +
                                "Продолжить оформление заявки?", maxDnItemLengthL), 
                                "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                txtUserDnL.BackColor = Color.Salmon;
                                chkCheckUserDn.CheckState = CheckState.Unchecked;
                                e.Cancel = true;
                                return;
                            }
                            else
                                lBigValue = true;
                        }
                    }
                }

                if (lBigValue == false && txtUserDnL.Text.Trim().Length > maxDnItemLengthL)
                {
                    txtUserDnL.BackColor = Color.Salmon;
                    MessageBox.Show(this, string.Format("Длина поля \"Город (L)\" не должно превышать {0} символов!", maxDnItemLengthL), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    chkCheckUserDn.CheckState = CheckState.Unchecked;
                    e.Cancel = true;
                    return;
                }
                else
                    txtUserDnL.BackColor = chkCheckUserDn.Checked ? SystemColors.Control : SystemColors.Window;
            }

            #endregion

            // The steps from here on run only for an agent with EP. Their failures only show a
            // message, and the page change still goes ahead.
            if(!IsAgentWithEp) return;

            // The signing method is sent as a code: 1 when "by certificate" is selected, 2
            // otherwise.
            int i = rdbByCert.Checked ? 1 : 2;

            try
            {
                Context.ReqisterService.SetClientDocSignType(oProduct.User.Id, i);
            }
            catch (RegisterServiceException exrs)
            {
                string innerException = string.Empty;
                if (exrs.InnerException != null) innerException = exrs.InnerException.Message;
                MessageBox.Show(this, "Не удалось зафиксировать вариант подписи документов!\r\n" + exrs.Message + " => " + innerException,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            catch (Exception ex)
            {
                string innerException = string.Empty;
                if (ex.InnerException != null) innerException = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка зафиксировать вариант подписи документов!\r\n" + ex.Message + " => " + innerException,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Validates an email address by throwing an `Exception` whose message names the first
        /// problem found, and returns normally if all checks pass. Tests run in order: no "..", an
        /// '@' present and not first, domain characters, domain length, dots at the ends of the
        /// domain, dots at the ends of the local part, then local-part characters.
        /// </summary>
        private void MailURLMayBeInvalid(string s)
        {
            bool result = false;
            int atSignpos;
            int sLength = s.Length;

            if (s.Contains(".."))
            {
                throw new Exception("Адрес содержит (..)");
            }

            atSignpos = s.IndexOf('@');
                        
            //atSign is last or first character in string
            result = (atSignpos == -1 || atSignpos == 0 || atSignpos == sLength);
            // After this check the local part has at least one character, so the `mailUname[0]`
            // checks below always have a character to read.
            if (result)
            {
                throw new Exception("Символ @ не найден в строке адреса");
            }

            //проверяем на недопустимые символы 
            string mailDomName;
            string mailUname;
            mailDomName = s.Substring(atSignpos + 1, sLength - atSignpos-1);
            mailUname = s.Substring(0, atSignpos);

            // The domain allows only ASCII letters, digits, '.', '_' and '-'. Each character is
            // tested alone against the regex, so a Cyrillic letter or a space fails, and the
            // reported position counts from 1.
            for (int i = 0; i < mailDomName.Length; ++i)
            {
                if (mailDomName[i] != '.' &&
                    mailDomName[i] != '_' &&
                    mailDomName[i] != '-' &&
                    !System.Text.RegularExpressions.Regex.IsMatch(mailDomName[i].ToString(), "[a-zA-Z0-9]"))
                {
                    throw new Exception(string.Format("Ошибка в позиции №{0} ({1}) доменного имени e-mail. Строка содержит недопустимый символ.", i + 1, mailDomName[i]));
                }
            }

            // An address ending in '@' gives an empty domain. It passes the character loop and is
            // stopped here, as is a one-character domain. "x@ab" passes this test.
            if (mailDomName.Length < 2)
            {
                throw new Exception("Доменное имя должно быть больше 2-х символов");
            }

            //не должно начинаться и заканчиваться точкой
            if (mailDomName[0] == '.' || mailDomName[mailDomName.Length - 1] == '.')
            {
                throw new Exception("Доменное имя не может начинаться или заканчиваться точкой");
            }

            if (mailUname[0] == '.' || mailUname[mailUname.Length - 1] == '.')
            {
                throw new Exception("e-mail не может начинаться или заканчиваться точкой");
            }

            //проверяем на доп.недопустимые символы 
            for (int i = 0; i < mailUname.Length; ++i)
            {
                // The local part allows ASCII letters, digits and the listed punctuation.
                // Characters outside the list, such as a space or '(', are rejected with their
                // position.
                if (mailUname[i] != '!' &&
                    mailUname[i] != '#' &&
                    mailUname[i] != '.' &&
                    mailUname[i] != '$' &&
                    mailUname[i] != '%' &&
                    mailUname[i] != '&' &&
                    mailUname[i] != '\'' &&
                    mailUname[i] != '*' &&
                    mailUname[i] != '+' &&
                    mailUname[i] != '-' &&
                    mailUname[i] != '/' &&
                    mailUname[i] != '=' &&
                    mailUname[i] != '?' &&
                    mailUname[i] != '^' &&
                    mailUname[i] != '_' &&
                    mailUname[i] != '`' &&
                    mailUname[i] != '{' &&
                    mailUname[i] != '|' &&
                    mailUname[i] != '}' &&
                    mailUname[i] != '~' &&
                    !System.Text.RegularExpressions.Regex.IsMatch(mailUname[i].ToString(), "[a-zA-Z0-9]"))
                {
                    throw new Exception(string.Format("Ошибка в позиции №{0} ({1}) имени пользователя e-mail. Строка содержит недопустимый символ.", i + 1, mailUname[i]));
                }
            }
        }

        private void wizardPageDn_Leave(object sender, EventArgs e)
        {
            if (readOnly) return;
        }

        /// <summary>
        /// Returns the service's verdict for the SNILS. A false result can mean either an invalid
        /// number or a failed request, which has already been shown in a dialog. A null reply
        /// throws on `.Value` and lands in the general catch.
        /// </summary>
        private bool CheckSnils(string snils)
        {
            try
            {
                RetBool retB = Context.ReqisterService.CheckSnils(snils);
                return retB.Value;
            }
            catch (RegisterServiceException exrs)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Ошибка запроса!\r\n" + exrs.Message, "Кабинет заявки", exrs.ToString());
                mbox.ShowDialog();
                return false;
            }
            catch (Exception ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки", ex.ToString());
                mbox.ShowDialog();
                return false;
            }
        }

        /// <summary>
        /// Same contract as `CheckSnils`: false covers both a rejected INN and a request failure
        /// already reported to the user.
        /// </summary>
        private bool CheckInn(string inn)
        {
            try
            {
                RetBool retB = Context.ReqisterService.CheckInn(inn);
                return retB.Value;
            }
            catch (RegisterServiceException exrs)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Ошибка запроса!\r\n" + exrs.Message, "Кабинет заявки", exrs.ToString());
                mbox.ShowDialog();
                return false;
            }
            catch (Exception ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mbox = new MessageBoxWithDetails.MessageBoxWithDetails(
                    "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки", ex.ToString());
                mbox.ShowDialog();
                return false;
            }
        }

        private void wizardPageDNC_Leave(object sender, EventArgs e)
        {
            if (readOnly) return;
        }

        /// <summary>
        /// Runs on each entry to the ETRAN page. It shows the UN value already present in the
        /// certificate DN, if any, and always clears the number box, so a number typed earlier is
        /// dropped.
        /// </summary>
        private void wizardPageEtranUn_Enter(object sender, EventArgs e)
        {
            UserCertificateDnComplectation userCertificateDnComplectation = oProduct.Certificate == null ? null :
                oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("UN");
                // With no certificate, no UN component or an empty value, the hint label is
                // blanked.
                if(userCertificateDnComplectation == null || userCertificateDnComplectation.Value.IsNullOrEmpty())
                {
                    lblEtranUnFromDn.Text = string.Empty;
                } 
                else
                {
            lblEtranUnFromDn.Text = string.Format("Номер пользователя уже занесенный в поле сертфиката: {0}",
                                                              userCertificateDnComplectation.Value);
                }

            // The login box is enabled only while the certificate has no request (`RequestBase64`
            // null). Without a certificate its state is left unchanged.
            txtEtranUn.Text = string.Empty;
            if(oProduct.Certificate != null) 
                    txtEtranLogin.Enabled = oProduct.Certificate.RequestBase64 == null;
        }
    }
}
