/*
 * Builds a certificate request for the selected product and controls when the user's DN and
 * passport fields can be edited. GenerateRequest gathers DN components, product parameters and
 * settings into one text of NAME=value lines. It passes that text to a native request call and,
 * only on success, stores the request, token serial and container name on oProduct.Certificate.
 * The confirmation checkboxes lock or unlock fields; DeleteRequestOrNewDocs then either saves the
 * user or, after the user agrees, drops the existing request and detaches the scans. A timer
 * counts curRefreshSeconds down and then reloads the sub-order from the register service,
 * replacing oProduct only when the server copy differs in an accepted way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.WorkFlowEngine;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Helpers;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        /// <summary>
        /// Метод вызывается при генерации запроса на 
        /// </summary>
        bool GenerateRequest()
        {
            // Starts as true and is handed to the dialog; the value the dialog returns is what
            // later becomes STANDART_READERS=1 or 0.
            bool standartReaders = true;
            // Logging happens before the dialog, so a cancelled attempt still leaves a log record
            // with the product N and the crypto provider description.
            Context.PutLog(this, oProduct.N, Context.GetCryptoVersionOrProviderDesc());
            //если нет считывателей (есть неизвестные считыватели), выводим диалог о 
            //генерации смарт-карт рутокен-эцп и кампоненты драйверов доп устройств.
            //Под эти считыватели генерируется отдельная подзаявка.
            using (var frm = new MakeRequestQuestionForm(standartReaders))
            {
                // Only a No answer ends the attempt; nothing is then written to the certificate
                // and the method returns false.
                if (frm.ShowDialog(this) == System.Windows.Forms.DialogResult.No)
                    //Отказ от генерации запроса, т.к необходимо сгенерировать подзаявку.
                    return false;
                standartReaders = frm.StandartReaders;
            }
            // Collects one "NAME=value" entry per line with CRLF endings; the whole text becomes
            // the single string argument of NativeMethods.CreateCertRequest.
            StringBuilder sbDnPlusList = new StringBuilder();

            //Сбор параметров нестандартных для несовпадения с ЕГИС, таких как СНИЛС, ИНН
            UserContext un = null;
            // UserContexts may be null; un then stays null, so the UN component is skipped for any
            // order whose external system is not BishProd.
            if (oProduct.UserContexts != null)
            {
                un = oProduct.UserContexts.GetParamByName("NeedUN");
            }
            foreach (var val in oProduct.Certificate.DnComplectation)
            {
                // UN is skipped only when all three conditions hold: the component is UN, the
                // order is not BishProd, and there is no NeedUN parameter. For example, a TkBIS
                // order without NeedUN omits UN, while the same order with NeedUN writes
                // "UN=<value>". Every other component is always written as Name=Value.
                if (val.Ingredient.DnComponent.Name.CompareTo("UN") == 0 //Если UN не используется.
                    && Context.Order.ExternalSystem != ExternalSystemType.BishProd//и не ЕГИС
                    && un == null)
                {
                    continue;
                }
                else
                    sbDnPlusList.AppendFormat("{0}={1}\r\n", val.Ingredient.DnComponent.Name, val.Value);
            }
            //Сбор OID из словаря
            sbDnPlusList.AppendLine(OidHealper.GetOidsString(IsQualified, Context.Order.ExternalSystem));
            //Имя контейнера
            string containerName = string.Format("{0}-{1}-{2}", Context.Order.Id, oProduct.N, Guid.NewGuid().ToString("D"));
            // The name is order Id, product N and a new GUID in "D" form (hyphenated, 36
            // characters), e.g. order 15, product 2 gives "15-2-<guid>". With ExportKey, "-EXP-"
            // is inserted between Id and N and a second GUID replaces the first.
            if (Context.Settings.ExportKey)
                containerName = string.Format("{0}-EXP-{1}-{2}", Context.Order.Id, oProduct.N, Guid.NewGuid().ToString("D"));
            // The same containerName is stored on the certificate after success, so the stored
            // name matches the one sent to the native call.
            sbDnPlusList.AppendFormat("CONTAINER_NAME={0}\r\n", containerName);

            //Для ГОСТ Р 34.10-2012 отправляем CSP_NAME и CSP_TYPE
            UserContext csp = null;
            // An OldAlgorithmReq parameter turns off the CSP lines for BishProd and TkBIS orders,
            // but not for qualified orders.
            if (oProduct.UserContexts != null)
                csp = oProduct.UserContexts.GetParamByName("OldAlgorithmReq");

            // The CSP lines are added when the certificate is qualified, or when there is no
            // OldAlgorithmReq and the system is BishProd or TkBIS. A non-qualified order for any
            // other system never gets CSP_NAME or CSP_TYPE.
            if (IsQualified || (csp == null && (Context.Order.ExternalSystem == ExternalSystemType.BishProd || Context.Order.ExternalSystem == ExternalSystemType.TkBIS)))
            {
                // Without the required provider the attempt stops here, before any unmanaged
                // buffer is allocated.
                if (!Context.DetectCsp80())
                {
                    MessageBox.Show(this, "Ошибка генерации запроса на сертификат!\r\n" + "Не установлено ПО КриптоПро CSP версии 4.0 и выше, необходимое для работы с ГОСТ Р 34.10-2012!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
                sbDnPlusList.AppendLine("CSP_NAME=" + "Crypto-Pro GOST R 34.10-2012 Cryptographic Service Provider");
                // String concatenation turns the integer into the text "CSP_TYPE=80".
                sbDnPlusList.AppendLine("CSP_TYPE=" + 80);
            }

            //срок жизни сертификата 
            UserContext cl = null;
            // CertLifeDate is passed through as it is stored, without any check of its format.
            if (oProduct.UserContexts != null)
                cl = oProduct.UserContexts.GetParamByName("CertLifeDate");
            if (cl != null)
                sbDnPlusList.AppendLine("CERT_LIFE_DATE=" + cl.Value);

            //срок жизни ключа 
            UserContext kl = null;
            // The parameter named KeyLiveMonth is sent under the name KEY_LIFE_MONTH.
            if (oProduct.UserContexts != null)
                kl = oProduct.UserContexts.GetParamByName("KeyLiveMonth");
            if (kl != null)
                sbDnPlusList.AppendLine("KEY_LIFE_MONTH=" + kl.Value);

            //Признак подтверждения квалифицированности
            //в спецификации - объектов идентификаторов.
            if (IsQualified)
            {
                // The identificationKind enum is written as its underlying integer, and only for
                // qualified certificates.
                int typeValue = (int)identificationKind;
                sbDnPlusList.AppendLine("IDENTIFICATION_KIND=" + typeValue);
            }

            //Экспортируемый ключ.
            if (Context.Settings.ExportKey)
                sbDnPlusList.AppendLine("EXPORT_KEY=1");
            else
                sbDnPlusList.AppendLine("EXPORT_KEY=0");

            //Признак необходимости генерации сертификата только на смарт-карту
            if (Context.Settings.SCardOnly)
                sbDnPlusList.AppendLine("SCARD_ONLY=1");
            else
                sbDnPlusList.AppendLine("SCARD_ONLY=0");
            //Для хранения ключей под неизвестные считыватели выставляем параметр STANDART_READERS=0/1
            if (standartReaders)
                sbDnPlusList.AppendLine("STANDART_READERS=1");
            else
                sbDnPlusList.AppendLine("STANDART_READERS=0");
            // The try block covers buffer allocation, the CSP check, the native call and reading
            // the results; any exception is shown, logged, and turns into false.
            try
            {
                // The string of 1024 spaces serves as a template. Marshal.StringToHGlobalAnsi
                // copies it into unmanaged memory, and the native code writes the token serial or
                // an error text into that memory.
                string tokenSn = new string(' ', 1024);
                IntPtr tokenSnPointer = Marshal.StringToHGlobalAnsi(tokenSn);
                // The capacity passed to the native call is 1024, which is the template length.
                int tokenSnLen = tokenSn.Length;

                // A 16000-character buffer receives the base64 request text in the same way as the
                // token buffer.
                string requestBase64 = new string(' ', 16000);
                IntPtr requestBase64Pointer = Marshal.StringToHGlobalAnsi(requestBase64);
                int requestBase64Len = requestBase64.Length;

                // CheckCsp36 runs after the buffers exist; when it returns false, no request is
                // created.
                if (!Context.CheckCsp36(this))
                    return false;

                //managed -> unmanaged
                int errCode = NativeMethods.CreateCertRequest(sbDnPlusList.ToString(), requestBase64Pointer, requestBase64Len, tokenSnPointer, tokenSnLen);

                //unmanaged -> managed
                tokenSn = Marshal.PtrToStringAnsi(tokenSnPointer, tokenSnLen).TrimEnd('\x00');
                // The token buffer is read before this check because, on failure, the same buffer
                // carries the text shown to the user. The read takes exactly tokenSnLen bytes, and
                // TrimEnd removes only trailing NUL characters.
                if (errCode != 0)
                {
                    MessageBox.Show(this, "Ошибка генерации запроса боевого сертификата текущего пользователя!\r\n" +
                        tokenSn, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // The log entry repeats the shown message, with the native text appended.
                    Context.PutLog(this, oProduct.N, "Ошибка генерации запроса боевого сертификата текущего пользователя! " + tokenSn);
                    return false;
                }

                //unmanaged -> managed
                requestBase64 = Marshal.PtrToStringAnsi(requestBase64Pointer, requestBase64Len).TrimEnd('\x00');
                // The certificate is updated only on success. Elsewhere, a non-empty RequestBase64
                // is what marks a request as existing: SetRegionValueControlsVisible,
                // DeleteRequestOrNewDocs and ReloadCurrentOrderProduct all test it.
                oProduct.Certificate.RequestBase64 = requestBase64;
                // The creation time is local time from DateTime.Now.
                oProduct.Certificate.RequestCreateDate = DateTime.Now;
                oProduct.Certificate.TokenSn = tokenSn;
                oProduct.Certificate.ContainerName = containerName;
                return true;
            }
            catch (Exception ex)
            {
                // Exceptions from allocation, the CSP check or the native call all end here with a
                // message and a log entry.
                MessageBox.Show(this, "Ошибка генерации запроса боевого сертификата текущего пользователя!\r\n" + ex.Message,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                Context.PutLog(this, oProduct.N, "Ошибка генерации запроса боевого сертификата текущего пользователя! " + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Метод сохраняет один подчиненный продукт Completed,
        /// занося пользователя в очередь на проверку
        /// </summary>
        /// <param name="productionId">Id завки</param>
        /// <param name="productN">N продукта</param>
        bool SaveUserComplete(int productionId, int productN)
        {
            try
            {
                // Success depends on the Value of the service result. A true value sets readOnly,
                // which also makes wizardPageCertType_Commit skip any template change.
                var bRes = Context.ReqisterService.SendServiceCertificateOrderComplete(productionId, productN);
                if (bRes.Value)
                {
                    //Если все поля заполнены корректно, сохраняем данные.
                    readOnly = true;

                    return true;
                }
                else
                {
                    MessageBox.Show(this, "Ошибка отправки пользователя на проверку!",
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            catch (RegisterServiceException ex)
            {
                // The message joins the outer and inner exception messages with a space, so the
                // service's underlying cause is shown too.
                string msg = ex.Message;
                if (ex.InnerException != null)
                {
                    msg += " " + ex.InnerException.Message;
                }
                MessageBox.Show(this, "Ошибка запроса!\r\n" + msg, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                // Any other exception is reported with its message only, and the method returns
                // false.
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Each of the six DN text boxes gets ReadOnly = !enable and the Window colour when
        /// editable or the Control colour when locked. The method ends by switching the region
        /// combo and text box to match.
        /// </summary>
        void EnableUserDnEdit(bool enable)
        {
            txtUserDnCn.ReadOnly = !enable;
            if (enable)
                txtUserDnCn.BackColor = SystemColors.Window;
            else
                txtUserDnCn.BackColor = SystemColors.Control;

            txtUserDnE.ReadOnly = !enable;
            if (enable)
                txtUserDnE.BackColor = SystemColors.Window;
            else
                txtUserDnE.BackColor = SystemColors.Control;

            txtUserDnOu.ReadOnly = !enable;
            if (enable)
                txtUserDnOu.BackColor = SystemColors.Window;
            else
                txtUserDnOu.BackColor = SystemColors.Control;

            txtUserDnT.ReadOnly = !enable;
            if (enable)
                txtUserDnT.BackColor = SystemColors.Window;
            else
                txtUserDnT.BackColor = SystemColors.Control;

            txtUserDnL.ReadOnly = !enable;
            if (enable)
                txtUserDnL.BackColor = SystemColors.Window;
            else
                txtUserDnL.BackColor = SystemColors.Control;

            txtUserDnS.ReadOnly = !enable;
            if (enable)
                txtUserDnS.BackColor = SystemColors.Window;
            else
                txtUserDnS.BackColor = SystemColors.Control;

            // When there is no contragent, or the contragent is foreign, this call changes
            // nothing, so txtUserDnS keeps the state set just above.
            SetRegionValueControlsVisible(enable);
        }

        /// <summary>
        /// Acts only for a non-foreign contragent. With an existing request, the text box is always
        /// shown instead of the combo. Otherwise the combo is shown while editing and the text box
        /// while locked.
        /// </summary>
        void SetRegionValueControlsVisible(bool enable)
        {
            bool isContrAgentExists = Context.Order.Contragent != null && !Context.Order.Contragent.Foreign;
            if (isContrAgentExists)
            {
                if (oProduct != null && oProduct.Certificate != null && !oProduct.Certificate.RequestBase64.IsNullOrEmpty())
                {
                    //при режиме отображения запроса - отображаем выбранное значение, а не выпадающий список
                    cmbRegion.Visible = false;
                    txtUserDnS.Visible = true;
                }
                else
                {
                    txtUserDnS.Visible = !enable;
                    cmbRegion.Visible = enable;
                    // Copying the combo text on each call makes the locked text box show the
                    // region chosen in the combo.
                    txtUserDnS.Text = cmbRegion.Text;
                }
            }
        }

        /// <summary>
        /// Personal fields are locked when editing is off, or when the user is IsFizik and a
        /// contragent is set. For example, enable=true with IsFizik and a contragent locks G, Sn
        /// and Inn but leaves Snils and E editable; enable=false locks all five.
        /// </summary>
        void EnableUserDncFizikEdit(bool enable)
        {
            //Если юр лицо и контрагент не заполнен, то можно редактировать - иначе только чтение.
            //Если физ лицо, то не редактируются ИНН, Город, ФИО,
            //даже если они не заполнены - невозможно продолжить.
            bool lockPersonalFields = ((IsFizik && Context.Order.Contragent != null) || !enable) ? true : false;

            #region Открытые поля ДН
            txtUserDncFizikG.ReadOnly = lockPersonalFields;
            if (lockPersonalFields)
                txtUserDncFizikG.BackColor = SystemColors.Control;
            else
                txtUserDncFizikG.BackColor = SystemColors.Window;

            txtUserDncFizikSn.ReadOnly = lockPersonalFields;
            if (lockPersonalFields)
                txtUserDncFizikSn.BackColor = SystemColors.Control;
            else
                txtUserDncFizikSn.BackColor = SystemColors.Window;
            #endregion

            #region Закрытые поля ДН
            // Snils and E depend only on enable and ignore the IsFizik and contragent rule.
            txtUserDncFizikSnils.ReadOnly = !enable;
            if (!enable)
                txtUserDncFizikSnils.BackColor = SystemColors.Control;
            else
                txtUserDncFizikSnils.BackColor = SystemColors.Window;

            txtUserDncFizikE.ReadOnly = !enable;
            if (!enable)
                txtUserDncFizikE.BackColor = SystemColors.Control;
            else
                txtUserDncFizikE.BackColor = SystemColors.Window;

            txtUserDncFizikInn.ReadOnly = lockPersonalFields;
            if (lockPersonalFields)
                txtUserDncFizikInn.BackColor = SystemColors.Control;
            else
                txtUserDncFizikInn.BackColor = SystemColors.Window;
            #endregion
        }

        /// <summary>
        /// A checked box means the data is confirmed: the fields are locked and Next is allowed.
        /// Unchecking it reopens the fields and blocks Next.
        /// </summary>
        private void chkCheckUserDn_CheckedChanged(object sender, EventArgs e)
        {
            EnableUserDnEdit(!chkCheckUserDn.Checked);
            wizardPageDn.AllowNext = chkCheckUserDn.Checked;
        }

        /// <summary>
        /// A CheckBox toggles Checked before it raises Click, so DeleteRequestOrNewDocs sees the
        /// new state. Passing true lets unchecking this box drop the certificate request.
        /// </summary>
        private void chkCheckUserDn_Click(object sender, EventArgs e)
        {
            DeleteRequestOrNewDocs(sender as CheckBox, true);
        }

        /// <summary>
        /// While editing, the mask combo is shown; once locked, txtPassportType shows the chosen
        /// label in its place.
        /// </summary>
        void EnablePassportEdit(bool enable)
        {
            txtUserPassportSn.ReadOnly = !enable;
            txtUserPassportIssuer.ReadOnly = !enable;
            txtIssuerCode.ReadOnly = !enable;
            dtUserPassportDate.Enabled = enable;
            cbUserPassportSnMask.Visible = enable;
            txtPassportType.Visible = !enable ;
            dtpBirthDay.Enabled = enable;
            cmbGender.Enabled = enable;
        }

        /// <summary>
        /// The same confirm pattern as the DN page, applied to the passport page.
        /// </summary>
        private void chkCheckUserPassport_CheckedChanged(object sender, EventArgs e)
        {
            EnablePassportEdit(!chkCheckUserPassport.Checked);
            wizardPagePassport.AllowNext = chkCheckUserPassport.Checked;
        }

        /// <summary>
        /// Passing false means passport edits never drop the request; they only warn about the
        /// document set.
        /// </summary>
        private void chkCheckUserPassport_Click(object sender, EventArgs e)
        {
            DeleteRequestOrNewDocs(sender as CheckBox, false);

            // The registry write happens only when the box is being checked, i.e. when the data is
            // confirmed.
            if (!chkCheckUserPassport.Checked)
                return;
            try
            {
                // CreateSubKey opens the key under the current user, or creates it if it is
                // missing. SetValue stores the selected item in its string form.
                RegistryKey skey = Registry.CurrentUser.CreateSubKey("SOFTWARE\\GALBETIA\\Reissue\\SelectedPassportType");
                if (skey != null)
                {
                    skey.SetValue("Type", cbUserPassportSnMask.SelectedItem);
                    // A null selection makes this cast fail; the catch below then reports it with
                    // the same message as a registry failure.
                    txtPassportType.Text = ((ComboBoxItem<string>)cbUserPassportSnMask.SelectedItem).Label;
                }
            }
            catch
            {
                MessageBox.Show(this, "Не удалось записать шаблон паспорта!",
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Checking a box confirms the data. For a qualified certificate, SNILS and INN are
        /// validated first, and a failure returns without saving. Unchecking a box needs a product
        /// and a certificate. If a request exists, the user is asked before the request (DN path)
        /// or the documents (passport path) are discarded. Without a request, a qualified user's
        /// scans are deleted without asking.
        /// </summary>
        void DeleteRequestOrNewDocs(CheckBox ch, bool deleteRequest)
        {
            //При редактировании полей ДН, или документа, шаблон которого взят из ПК
            //сбрасываем запрос на сертификат, если он был сгенерирован
            //отображаем сообщение с информацией об удалении объекта.

            if (ch.Checked)//Убрать признак редактирования - что поля ДН не доступны, и нужно сделать запрос на сертификат.
            {
                // For a non-qualified certificate no check is run and the user is saved directly.
                if (IsQualified && !CheckCertValues())    //проверка квал. пользователя. В случае ошибки, не запускаем запрос на сертификат
                {
                    return;
                }
                // The result of SaveUser is not used here.
                SaveUser();
            }
            else //Включили редактирование полей - запрос на сертификат и сканы удаляем
            {
                if (oProduct == null)
                    return; //пока ничего не выбрано

                if (oProduct.Certificate == null)
                    return; //нетзаполненного сертификата
                
                // Only null counts as no request here, so an empty string still leads to the
                // prompts below.
                if (oProduct.Certificate.RequestBase64 != null)
                {
                    if (deleteRequest)
                    {
                        if (MessageBox.Show(this, "Пользователю сгенерирован запрос на сертификат.\r\n" +
                            "Если включить редактирование данных, при переходе далее, будет сгенерирован новый запрос на сертификат и новый комплект документов.\r\n" +
                            "Продолжить? ", "Удаление запроса на сертификат ключа подписи",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            // Restoring Checked raises CheckedChanged again, which locks the
                            // fields again and re-enables Next.
                            ch.CheckState = CheckState.Checked;
                            return;
                        }
                        // Clearing the request is what lets SetRegionValueControlsVisible show the
                        // region combo again; GenerateRequest must then create a new request.
                        oProduct.Certificate.RequestBase64 = null;
                        oProduct.Certificate.RequestCreateDate = null;
                        txtUserDnUn.Text = string.Empty;
                        // generateDocs is set before SaveUser so that the save sees it.
                        generateDocs = true;
                        SaveUser();
                        SetRegionValueControlsVisible(true);
                    }
                    else
                    {
                        //удаляем комплект бланков. При чем выводить предупреждение о редактировании документов, только в случае если для 
                        //них использован комплект бланков с Крипто-Про, при этом зайдействован доверенный пользователь с данными паспорта.
                        //В остальных случаях произойдет перегенерация файлов, и сообщение не нужно.
                        if (MessageBox.Show(this, "Пользователю сгенерирован комплект бланков документов.\r\n" +
                            "Если включить редактирование данных, при переходе далее, будет сгенерирован новый комплект документов.\r\n" +
                            "Продолжить? ", "Редактирование данных", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                        {
                            ch.CheckState = CheckState.Checked;
                            return;
                        }
                    }
                    // Reached after the user answers Yes on either prompt; the scans belong to the
                    // old data and are detached.
                    DeleteScanFiles();
                }
                else if (IsQualified)
                {
                    // With no request but a qualified certificate, the scans are removed without a
                    // prompt.
                    DeleteScanFiles();
                }
            }
        }

        /// <summary>
        /// Detaches the warrant scan, then, for each of three scan types, the file that
        /// fe.GetMaxSkuFile returns. Each successful detach saves the user right away, so one call
        /// can save up to four times.
        /// </summary>
        private void DeleteScanFiles()
        {
            XmlStoreFile sf = null;
            SkuFileCollection fileSC = null;
            // The nested checks skip the warrant scan when User, Warrant or WarrantScanFile is
            // null.
            if (oProduct.User != null)
                if (oProduct.User.Warrant != null)
                    if (oProduct.User.Warrant.WarrantScanFile != null)
                        sf = XmlStoreFile.GetInstance(oProduct.User.Warrant.WarrantScanFile);
            if (sf != null)
            {
                // SaveUser runs only when Dettach returns true; a failed detach leaves the product
                // unsaved for that file.
                if (fe.Dettach(3, ref sf))
                {
                    SaveUser();
                }
            }

            // Without a Files collection only the warrant scan can be detached.
            if (oProduct.Files != null)
            {
                fileSC = oProduct.Files.GetFilesByType(SkuFileType.SCAN_DOC_PASSPORT);
                sf = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileSC));
                if (sf != null)
                {
                    if (fe.Dettach(3, ref sf))
                    {
                        SaveUser();
                    }
                }

                fileSC = oProduct.Files.GetFilesByType(SkuFileType.SCAN_DOC_CORPORATE);
                sf = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileSC));
                if (sf != null)
                {
                    if (fe.Dettach(3, ref sf))
                    {
                        SaveUser();
                    }
                }

                fileSC = oProduct.Files.GetFilesByType(SkuFileType.SCAN_DOC_SNILS);
                sf = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileSC));
                if (sf != null)
                {
                    if (fe.Dettach(3, ref sf))
                    {
                        SaveUser();
                    }
                }
            }
        }

        /// <summary>
        /// Both values are validated before any message, so AllowNext reflects both of them. SNILS
        /// is reported first, and each call shows at most one message.
        /// </summary>
        bool CheckCertValues()
        {
            bool snilsOk = CheckSnils(txtUserDncFizikSnils.Text.Trim());
            bool innOk = CheckInn(txtUserDncFizikInn.Text.Trim());
            // The page is blocked whenever either check fails, even when the method is called from
            // the DN checkbox.
            wizardPageDNCFizik.AllowNext = snilsOk && innOk;
            if (!snilsOk)
            {
                MessageBox.Show("Введен неверный СНИЛС", "Неверные данные", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            if (!innOk)
            {
                MessageBox.Show("Введен неверный ИНН физического лица", "Неверные данные", MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Sets generateDocs and saves, so the documents are regenerated for the existing request
        /// without creating a new one.
        /// </summary>
        private void btnUpdateDocs_Click(object sender, EventArgs e)
        {
            //перегенерация комплекта бланков для уже имеющегося запроса на сертификат.
            generateDocs = true;//необходимо сгенерировать комплект бланков документов. флаг по нажатию отмачается и сохраняется, во избежании недопозрений.
            // The confirmation is shown only when SaveUser returns true.
            if (SaveUser())
                MessageBox.Show(this, "Шаблоны документов пользователя обновлены.",
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// The first item is always the RF passport with mask "0000 000 000". An
        /// AlternatePassportMask parameter adds one item whose label is the first part of its
        /// ';'-split value and whose mask is the second part with '!' removed; the registry is then
        /// ignored. For example, "Label;00-00!" gives label "Label" and mask "00-00".
        /// </summary>
        private void FillPassportMasks()
        {
            cbUserPassportSnMask.Items.Clear();
            cbUserPassportSnMask.Items.Add(new ComboBoxItem<string>() { Label = "Паcпорт РФ", Value = "0000 000 000" });
            //если SOFTWARE/GALBETIA/Reissue/AlternatePassportMask есть в DN,то выставляем его значение вне зависимости,что есть в реестре у юзера.
            UserContext uc = null;
            if (oProduct.UserContexts != null)
                uc = oProduct.UserContexts.GetParamByName("AlternatePassportMask");
            if (uc != null)
            {
                // RemoveEmptyEntries drops empty pieces, so ";A;B" splits into "A" and "B".
                var split = uc.Value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                if (!split.IsNullOrEmpty())
                {
                    var mask = split[1];
                    mask = mask.Replace("!", "");
                    cbUserPassportSnMask.Items.Add(new ComboBoxItem<string>() { Label = split[0], Value = mask });
                }
            }
            else
            {
                // The key is opened read-only; when it is missing, only the RF passport item
                // remains.
                RegistryKey rkey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\GALBETIA\\Reissue\\PassportTypes", false);
                if (rkey != null)
                {
                    //получаем описания шаблонов документов.
                    var vals = rkey.GetValueNames();
                    if (!vals.IsNullOrEmpty())
                    {
                        foreach (var descrMask in vals)
                        {
                            //выцепляем по имени из реестра маску для ввода СН
                            var mask = rkey.GetValue(descrMask) as string;
                            if (!mask.IsNullOrEmpty())
                            {
                                //берем первую часть строки до ';' и убираем символы '!'
                                var split = mask.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                                if (!split.IsNullOrEmpty())
                                {
                                    mask = split[0];
                                    mask = mask.Replace("!", "");
                                    cbUserPassportSnMask.Items.Add(new ComboBoxItem<string>() { Label = descrMask, Value = mask });
                                }
                            }
                        }
                    }
                }
            }
            // Index 0 is always the RF passport, so each fill resets the selection and applies
            // that item's mask.
            cbUserPassportSnMask.SelectedIndex = 0;
            SetPassportMasks(((ComboBoxItem<string>)cbUserPassportSnMask.SelectedItem).Value);
        }

        /// <summary>
        /// Setting Mask on the masked text box controls what can be typed into the passport serial
        /// number.
        /// </summary>
        private void SetPassportMasks(string mask)
        {
            txtUserPassportSn.Mask = mask;
        }

        /// <summary>
        /// After the mask changes, the serial from the warrant passport is assigned again, so it is
        /// fitted to the new mask.
        /// </summary>
        private void cbUserPassportSnMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetPassportMasks(((ComboBoxItem<string>)cbUserPassportSnMask.SelectedItem).Value);
            //если юзер не имеет доверенности, его паспортные данные занимают место доверенного юзера.Это нужно для документов.
            if (oProduct.User != null && oProduct.User.Warrant != null && oProduct.User.Warrant.Passport != null)
            {
                txtUserPassportSn.Text = oProduct.User.Warrant.Passport.SerialNumber;
            }
        }

        /// <summary>
        /// Метод обновляет выбранного пользователя, в случае если в базе данных произошли изменения
        /// </summary>
        private void ReloadCurrentOrderProduct()
        {
            //Сразу выставляем секунды в максимум, во избежании каскадных ошибок.
            curRefreshSeconds = maxRefreshSeconds;
            //Загружачем полный пакет данных заявки
            var ord = LoadSubOrder(oProduct.ProductionId);
            //В случае ошибки не обновляем
            if (ord == null)
                return;
            // The product is looked up by its N in the freshly loaded sub-order. The countdown was
            // reset first, so a failure here does not trigger a reload on every tick.
            var newOProduct = ord.ProductsOrServices.GetOrderProduct(oProduct.N);
            //В случае ошибки не обновляем
            if (newOProduct == null)
            {
                MessageBox.Show(this, "Ошибка загрузки. В подзаявке не найден текущий продукт/пользователь!",
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Reloading is accepted only while the sub-order is still at WaitUserData.
            if (ord.CurrentStep.Id != SolvelinSteps.WaitUserData)
            {
                MessageBox.Show(this, "Ошибка загрузки. В статус подзаявки не соответсвует ожидаемому. Получено " +
                    ord.CurrentStep.Id, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                //Выходим - во избежании каскадных ошибок.
                return;
            }
            // Any difference in the product or its user is refused, and the local copy is kept.
            if (!oProduct.Compare(newOProduct))
            {
                MessageBox.Show(this, "Обнаружены недопустимые изменения (oProduct).\r\nНеобходимо перезайти в программу.",
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!oProduct.User.Compare(newOProduct.User))
            {
                MessageBox.Show(this, "Обнаружены недопустимые изменения (oProduct.User).\r\nНеобходимо перезайти в программу.",
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // When the certificates differ: if both requests are non-empty and differ, a container
            // mismatch is reported. If the requests are equal, some other certificate field
            // changed, which is refused. Only when one side has no request, e.g. the server holds
            // a request that is missing locally, is the server copy adopted.
            if (!oProduct.Certificate.Compare(newOProduct.Certificate))
            {
                if (!oProduct.Certificate.RequestBase64.IsNullOrEmpty() &&
                        !newOProduct.Certificate.RequestBase64.IsNullOrEmpty() &&
                        !Comparison.AreEqual(oProduct.Certificate.RequestBase64, newOProduct.Certificate.RequestBase64, true))
                {
                    MessageBox.Show(this, string.Format(
                        "Обнаружено расхождение в локальном запросе, и запросе в БД!\r\n" +
                        "Локальный контейнер: {0}\r\n" +
                        "Контейнер в БД: {1}\r\n" +
                        "Пожалуйста обратитесь в УЦ RALVOVIK.", oProduct.Certificate.ContainerName,
                        newOProduct.Certificate.ContainerName),
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (Comparison.AreEqual(oProduct.Certificate.RequestBase64, newOProduct.Certificate.RequestBase64, true))
                {
                    MessageBox.Show(this, "Обнаружены недопустимые изменения (oProduct.Certificate).\r\nНеобходимо перезайти в программу.",
                        "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //Если все ок, выполняем необходимые действия.
                oProduct = newOProduct;
                // After oProduct is replaced, the file list is refilled from the new product.
                FillUserFiles();
            }
        }
        /// <summary>
        /// Метод загружает с сервера полную версию выбранной подзаявки
        /// </summary>
        /// <param name="productionId">Id Подзаявки</param>
        private Order LoadSubOrder(int productionId)
        {
            // Returns the Order, or null after showing a message. The inner exception's message
            // follows " => " and is empty when there is no inner exception.
            try
            {
                var loadOrder = Context.ReqisterService.GetSubOrder(productionId);
                return loadOrder.Order;
            }
            catch (RegisterServiceException ex)
            {
                string msg = String.Empty;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки пользователя!\r\n" + ex.Message + " => " + msg,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
            catch (Exception ex)
            {
                string msg = String.Empty;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + msg, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return null;
            }
        }

        //Заполнение списка регионов на второй странице Wizard
        void LoadRegions()
        {
            // If loading fails, the method returns and the combo is left as it was.
            List<Ru.TorvaTro.MiraLix.Classes.Region> mRegions = null;
            try
            {
                var loadRegions = Context.ReqisterService.GetRegions();
                mRegions = loadRegions.Regions;
            }
            catch (RegisterServiceException ex)
            {
                string msg = String.Empty;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки списка регионов!\r\n" + ex.Message + " => " + msg,
                    "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string msg = String.Empty;
                if (ex.InnerException != null)
                    msg = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + msg, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // An empty list only shows a message; the combo stays unfilled.
            if (mRegions == null || mRegions.Count == 0)
                MessageBox.Show(this, "Получен пустой список регионов");
            else if (!IsQualified)//Для КЭП - текстовое поле, для ТлС/ФлС - выбор из списка.
            {
                // For qualified certificates the list is not put into the combo, and the region is
                // typed instead.
                foreach (var region in mRegions)
                {
                    cmbRegion.Items.Add(region);
                }
                // The combo shows each region's Name, and Name is also used as its value.
                cmbRegion.DisplayMember = "Name";
                cmbRegion.ValueMember = "Name";
                //дальше управляем видимостью регионов
                var isContrAgentExists = Context.Order.Contragent != null && !Context.Order.Contragent.Foreign;
                // The combo is shown only for a non-foreign contragent; otherwise the text box is
                // shown and left editable.
                cmbRegion.Visible = isContrAgentExists;
                txtUserDnS.Visible = !isContrAgentExists;
                txtUserDnS.ReadOnly = !isContrAgentExists;
            }
        }

        private void timerReloadSubOrder_Tick(object sender, EventArgs e)
        {
            // Each tick counts down until zero, then reloads. ReloadCurrentOrderProduct resets the
            // counter at its start, so with maxRefreshSeconds of 60 the reload runs on the 61st
            // tick after each reset.
            if (curRefreshSeconds != 0)
            {
                curRefreshSeconds--;
            }
            else
            {
                ReloadCurrentOrderProduct();
            }
        }

        private void btnGetUnAuto_Click(object sender, EventArgs e)
        {
            string msg = null;

            // The name is read before the login is saved, and both lookups below use this value.
            string userFio = oProduct.User.Name;
            //сначала - сохраняем данные с полной фамилией.
            try
            {
                string login = txtEtranLogin.Text.Trim();

                // The Etran login is saved first; any failure, or a null response, stops the
                // method before any lookup.
                var res = Context.ReqisterService.SetUserEtranLogin(oProduct.N, login);
                if (res == null)
                {
                    MessageBox.Show(this, "Получен пустой ответ сервера");
                    return;
                }
            }
            catch (RegisterServiceException webEx)
            {
                MessageBox.Show(this, "Ошибка запроса!\r\n" + webEx.Message);
                return;
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, msg = "Неопределенная ошибка!\r\n" + ex.Message);
                return;
            }
            //Ищем со всей фамилией
            msg = SetEtrunUn(userFio);
            // SetEtrunUn returns null on success, so no error text means the UN was found with the
            // full name.
            if (msg.IsNullOrEmpty())
                return;
            //Ищем с обрезкой по "_"
            userFio = FioComposer.RemoveUnderScore(userFio);
            msg = SetEtrunUn(userFio);
            // Only when both lookups fail is the last error shown, together with the name and the
            // contragent's INN.
            if (msg != null)
            {
                string inn = Context.Order.Contragent.Inn;
                string kpp = (Context.Order.Contragent.LegalInfo == null) ? string.Empty : Context.Order.Contragent.LegalInfo.Kpp;
                MessageBox.Show(this, "Ошибка автоматического получения данных системы ЭТРАН для пользователя: " +
                    userFio + " (" + inn + "\r\nОшибка: " + msg, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        /// <summary>
        /// Returns null after writing the value into txtEtranUn, or returns an error text. An empty
        /// server value counts as an error and leaves the field unchanged.
        /// </summary>
        string SetEtrunUn(string userFio)
        {
            try
            {
                var etranRes = Context.ReqisterService.GetEtranUn(userFio, oProduct.N);
                if (etranRes.Value.IsNullOrEmpty())
                    return "Получен пустой ответ сервера";
                txtEtranUn.Text = etranRes.Value;
                return null;
            }
            catch (RegisterServiceException webEx)
            {
                return "Ошибка запроса!\r\n" + webEx.Message;
            }
            catch (Exception ex)
            {
                return "Неопределенная ошибка!\r\n" + ex.Message;
            }
        }

        /// <summary>
        /// На этой странице можно выбрать различные типы сертификатов
        /// </summary>
        private void wizardPageCertType_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // Once readOnly is set after a successful SaveUserComplete, the certificate type can
            // no longer be changed.
            if (readOnly)
            {
                return;
            }
            bool qualified = rbQualifCert.Checked;
            // The qualified flag comes from the radio button; a false result cancels the commit,
            // so the wizard stays on this page.
            if (!ChangeCertificateTemplate(qualified))
            {
                e.Cancel = true;
            }
        }

    }
}
