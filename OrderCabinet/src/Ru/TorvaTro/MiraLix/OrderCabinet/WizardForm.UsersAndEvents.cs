/*
 * Handlers on the wizard form for the user list, the order's wizard pages and a few helper
 * buttons, all working through the shared Context (Order, ReqisterService, Settings). Row actions
 * on the user list (activate, EDO SF registration, documents, main certificate) pause
 * timerRefreshUsers, show a modal dialog and then call FillUserPage so the list shows what the
 * dialog changed. Page Commit handlers either check that required files are attached or send
 * values to the register service, and they set e.Cancel to keep the wizard on the page when a
 * check fails. The remaining handlers download document blanks through the shared saveDialog,
 * write proxy and server settings to the registry for an external component, and load extra
 * passport masks from the registry.
 */
using AeroWizard;
using BrightIdeasSoftware;
using Microsoft.Win32;
using PdfiumViewer;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.Forms;
using Ru.TorvaTro.MiraLix.OrderCabinet.Properties;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        #region Работа с пользователями
        /// <summary>
        /// Проверка возможности получения сертификатов только обычного функционального назначения 
        /// </summary>
        /// <returns>закончить мастер</returns>
        private bool FreeOnlyRegular()
        {
            // Stays true only if no product has a certificate template with Id 2 or 3. In every
            // other case the method returns false, whether or not the matching product has a User.
            // Example: templates {1, null} give true; templates {1, 3} give false.
            bool result = true;

            foreach (OrderProduct op in Context.Order.ProductsOrServices)
            {
                // Products with no template are skipped, so they never turn the result to false.
                if (op.CertificateTemplate != null && (op.CertificateTemplate.Id == 2 || op.CertificateTemplate.Id == 3)) result = false;
            }
            if (result) return true;

            foreach (var op in Context.Order.ProductsOrServices)
            {
                if (op.User == null && op.CertificateTemplate != null && (op.CertificateTemplate.Id == 2 || op.CertificateTemplate.Id == 3)) return false;
            }

            return false;
        }

        /// <summary>
        /// Активация текущего пользователя
        /// </summary>
        /// <param name="olvUser"></param>
        private void ActivateUser(OlvUser olvUser)
        {
            // A null row (nothing selected) does nothing; the action also runs only when the row's
            // ActionEnum is Activate.
            if (olvUser == null) return;
            //проверка перед записью на sku
            if (olvUser.ActionEnum == OlvUserAction.Activate)
            {
                OrderProduct op = Context.Order.ProductsOrServices.GetOrderProduct(olvUser.N);

                // The timer is stopped because its tick calls FillUserPage. A modal ShowDialog
                // still pumps messages, so the list could otherwise be rebuilt under the open
                // dialog. It is re-enabled only after the dialog closes and the page is refilled.
                timerRefreshUsers.Enabled = false;
                // The lookup is by production number, not by N. After a service error it returns
                // null, and ActivateForm is still opened with that null.
                string[] oldCerts = GetOldCertificates(olvUser.ProductionId); //по производственному N
                using (ActivateForm spf = new ActivateForm(op, true, oldCerts))
                {
                    spf.ShowDialog(this);
                }
                FillUserPage();
                timerRefreshUsers.Enabled = true;
            }
        }


        /// <summary>
        /// По производственному N заявки возвращает старые сертификаты и адреса электронной почты в формате XML
        /// </summary>
        /// <param name="productionId">производственный N заявки</param>
        /// <returns>старые сертификаты и адреса электронной почты</returns>
        public string[] GetOldCertificates(int productionId)
        {
            // Asks the register service for the old certificate data. On any exception it shows a
            // message box and returns null, so callers get null on failure and otherwise whatever
            // rs.Value holds.
            string[] oldCertRubs = null;
            try
            {
                // A null reply would throw a NullReferenceException on the next line; that ends in
                // the general catch as an undefined error.
                RetStringArray rs = Context.ReqisterService.GetOldCertificates(productionId);
                oldCertRubs = rs.Value;
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                // With no inner exception, innerEx stays empty and the message ends in " => "
                // followed by nothing. The same pattern is used by every service call in this
                // file.
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return null;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);

                return null;
            }
            return oldCertRubs;
        }

        /// <summary>
        /// Регистрация в ЭДО СФ
        /// </summary>
        /// <param name="olvUser">Пользователь</param>
        private void ActivateEdoSf(OlvUser olvUser)
        {
            if (olvUser == null) return;
            //проверка перед записью на sku
            if (olvUser.ActionEnum == OlvUserAction.RegisterEdoSf)
            {
                // Same pause/resume of the user refresh timer as in ActivateUser, so periodic
                // refills don't run while the dialog is open.
                timerRefreshUsers.Enabled = false;
                // The sub-order is fetched from the server by production number. If it is null, no
                // dialog is shown and the page is not refilled, but the timer is still re-enabled.
                Order so = LoadSubOrder(olvUser.ProductionId);
                if (so != null)
                {
                    using (EdoSfForm ef = new EdoSfForm(so))
                    { ef.ShowDialog(this); }

                    FillUserPage();
                }

                timerRefreshUsers.Enabled = true;
            }
        }

        /// <summary>
        /// Показать документы текущего пользователя
        /// </summary>
        /// <param name="olvUser"></param>
        private void ShowUserDocs(OlvUser olvUser)
        {
            if (olvUser == null) return;
            // Unlike the other row actions, this one does not check ActionEnum; any non-null row
            // can open its documents.
            timerRefreshUsers.Enabled = false;
            Order pod = LoadSubOrder(olvUser.ProductionId); //получаем с сервера заполн. подпорядоченную заявку, в которой лежит OrderProduct
            // Only the first product of the sub-order is used. A null sub-order gives a null
            // product, and nothing is shown.
            OrderProduct op = pod != null ? pod.ProductsOrServices[0] : null; //OrderProduct
            if (op != null)
            {
                using (SubOrderDocsForm sodf = new SubOrderDocsForm(op, pod))
                { sodf.ShowDialog(this); }
                FillUserPage();
            }
            timerRefreshUsers.Enabled = true;
        }
        #endregion

        #region Работа с картой предприятия

        /// <summary>
        /// Установка основного СКУ
        /// </summary>
        /// <param name="olvUser"></param>
        private void InstallMainCertificate(OlvUser olvUser)
        {
            // Runs only for rows whose action is IssueMainCert. The product is taken from the
            // local order by N, as in ActivateUser.
            if (olvUser == null) return;
            //проверка перед записью на sku
            if (olvUser.ActionEnum == OlvUserAction.IssueMainCert)
            {
                OrderProduct op = Context.Order.ProductsOrServices.GetOrderProduct(olvUser.N);
                timerRefreshUsers.Enabled = false;
                using (SkuLoginForm slf = new SkuLoginForm(op))
                {
                    slf.ShowDialog(this);
                }
                FillUserPage();
                timerRefreshUsers.Enabled = true;
            }
        }

        /// <summary>
        /// Записать в БД признак необходимости подтверждения данных о текущем пользователе
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendToCheck_Click(object sender, EventArgs e)
        {
            // With no selected row, the edit buttons are disabled so they can't act on a missing
            // selection.
            if (olvFast.SelectedItem == null)
            {
                DisableUserEditButtons();
                return;
            }

            // The as-cast yields null for a row object of another type, and the method then
            // returns quietly.
            OlvUser olvUser = olvFast.SelectedItem.RowObject as OlvUser;
            if (olvUser == null) return;

            // Records on the server, for this production number and N, that the user's data needs
            // confirmation. The list is then refilled to show the new state.
            SaveUserComplete(olvUser.ProductionId, olvUser.N);

            FillUserPage();
        }
        #endregion  

        #region Таймер обновления данных о заявке
        /// <summary>
        /// Обновить данные о пользователях
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRefreshUsers_Tick(object sender, EventArgs e)
        {
            // Each tick re-reads the user list; ActivateUser and the other row actions turn this
            // timer off while a dialog is open.
            FillUserPage();
        }


        /// <summary>
        /// Перезагрузить данные с сервера и заново заполнить страницу с вводом данных о пользователях
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void timerRefreshOrder_Tick(object sender, EventArgs e)
        {
            // The return value of LoadOrder is not checked here, unlike btnRefresh_Click; the
            // branch below depends only on the resulting Context.Order.
            Context.LoadOrder(this);
            // A canceled order stops this timer for good and leaves the page as it is. A null
            // order or a live order goes on to FillAndSelectPage.
            if (Context.Order != null && Context.Order.Canceled)
            {
                timerRefreshOrder.Stop();
            }
            else FillAndSelectPage();
        }
        #endregion

        /// <summary>
        /// Получить шаблон документа заявления
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDownloadOrgMapBlank_Click(object sender, EventArgs e)
        {
            // Downloads the company map template from the service and lets the user save it as a
            // .doc file. Each failure shows a message and ends the handler.
            byte[] fileContent = null;

            try
            {
                RetByteArray rv = Context.ReqisterService.DownloadOrgMapBlank();
                fileContent = rv.Value;
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // IsNullOrEmpty covers both a null array and one of zero length, so nothing is written
            // in either case.
            if (fileContent.IsNullOrEmpty()) MessageBox.Show(this, "Получен пустой файл!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                // saveDialog is shared with the other save handlers, so FileName and Filter are
                // set here before each use.
                saveDialog.FileName = "Карта предприятия (шаблон).doc";
                saveDialog.Filter = "Документ MS Word|*.doc";

                // Only Cancel returns early; any other dialog result goes on to write the file.
                if (saveDialog.ShowDialog(this) == DialogResult.Cancel) return;
                try { System.IO.File.WriteAllBytes(saveDialog.FileName, fileContent); }
                catch (Exception se)
                {
                    MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + se.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(this, "Шаблон карты предприятия сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                {
                    // explorer.exe with "/select," opens the folder and highlights the saved file.
                    Process.Start("explorer.exe", "/select," + saveDialog.FileName);
                }
            }
        }

        /// <summary>
        /// Установка порта и адреса 
        /// </summary>
        /// <param name="componentName">имя компонента</param>
        /// <returns>результат</returns>
        private bool SetServerForExternalExe(string componentName)
        {
            // Ensures HKCU\SOFTWARE\ZENVENEX\SKUCertRegister exists, one level at a time, then
            // writes the server URL and proxy settings from Context.Settings into it. It returns
            // false after showing a message at the first failing step. componentName is used only
            // in the error text.
            string subkey = @"SOFTWARE\ZENVENEX";
            try
            {
                RegistryKey rkZenvenex = Registry.CurrentUser.OpenSubKey(subkey, true);
                // The result of CreateSubKey is not kept; the key is opened again below for
                // writing.
                if (rkZenvenex == null) Registry.CurrentUser.CreateSubKey(subkey);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format("Ошибка создания ветки \"{0}\"!\r\n{1}", subkey, e.Message), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The second level is built on the first, giving SOFTWARE\ZENVENEX\SKUCertRegister.
            subkey = subkey + @"\SKUCertRegister";
            try
            {
                RegistryKey rkSkuCertRegister = Registry.CurrentUser.OpenSubKey(subkey, true);
                if (rkSkuCertRegister == null) Registry.CurrentUser.CreateSubKey(subkey);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format("Ошибка создания ветки \"{0}\"!\r\n{1}", subkey, e.Message), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            try
            {
                // Reopened writable here because the key may have just been created above without
                // a handle being kept.
                RegistryKey rkSkuCertRegister = Registry.CurrentUser.OpenSubKey(subkey, true);
                // RegistryKey.SetValue throws on a null value, so an unset setting ends in the
                // catch below and the method returns false. Values written before that point stay
                // in the registry.
                rkSkuCertRegister.SetValue("Server", Context.Settings.Url);
                // The bool is stored as the integer 1 or 0, which SetValue writes as a DWORD.
                rkSkuCertRegister.SetValue("UseProxy", Context.Settings.UseProxy ? 1 : 0);
                rkSkuCertRegister.SetValue("Proxy", Context.Settings.ProxyUrl);
                rkSkuCertRegister.SetValue("ProxyPort", Context.Settings.ProxyPort);
                rkSkuCertRegister.SetValue("UserName", Context.Settings.ProxyLogin);
                rkSkuCertRegister.SetValue("Password", Context.Settings.ProxyPswd);
            }
            catch (Exception e)
            {
                MessageBox.Show(this, string.Format("Ошибка установки параметров компонента \"{0}\"!\r\n{1}", componentName, e.Message), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Справка
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            using (ContactsForm cf = new ContactsForm())
            { cf.ShowDialog(this); }
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // The Enabled state of the user timer decides the kind of refresh. If it is running,
            // only the user list is refilled. Otherwise the whole order is reloaded, and the page
            // is refilled and selected only if the load succeeded.
            if (timerRefreshUsers.Enabled) FillUserPage();
            else
            {
                if (!Context.LoadOrder(this)) return;
                FillAndSelectPage();
            }
        }

        private void lblOgrnExample_Click(object sender, EventArgs e)
        {
            using (ImagePreviewForm ipf = new ImagePreviewForm())
            { ipf.ShowDialog(this); }
        }

        private void fileOgrn_Dettach(ref XmlStoreFile file)
        {
            // Detaches the OGRN document by passing its file type and the given file to the shared
            // detach handler.
            fileControl_Dettach(FileTypeEnum.OrderOgrn, file);
        }

        private void btnOpenTemplateFromResourse_Click(object sender, EventArgs e)
        {
            // The template comes from the embedded resource zop_edosf, not from the service.
            // Filter is not set here, so the shared saveDialog keeps whatever filter the last
            // download handler assigned, if any.
            saveDialog.FileName = "Шаблон заявления о присоединении к ЭДО СФ.docx";

            if (saveDialog.ShowDialog(this) == DialogResult.Cancel) return;
            // Any write error, such as a bad path or no access, is shown and the handler stops
            // before offering to open the folder.
            try { System.IO.File.WriteAllBytes(saveDialog.FileName, Resources.zop_edosf); }
            catch (Exception se)
            {
                MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + se.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (MessageBox.Show(this, "Файл сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                DialogResult.Yes)
            {
                Process.Start("explorer.exe", "/select," + saveDialog.FileName);
            }
        }

        private void btnDocuments_Click(object sender, EventArgs e)
        {
            // Refills the user page after the order documents dialog closes, so changes made there
            // show in the list.
            using (OrderDocsForm sodf = new OrderDocsForm())
            { sodf.ShowDialog(this); }
            FillUserPage();
        }

        private void wizardPageNewOrder_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            try
            {

                // Creates a new order on the server from the entered e-mail and phone and replaces
                // Context.Order with the one returned.
                RetOrder_OrderCabinet rv = Context.ReqisterService.NewOrder(textBoxMail.Text, textBoxPhone.Text);
                Context.Order = rv.Order;
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка создания заявки!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting Cancel keeps the wizard on this page so the user can retry. The title
                // below is updated only when creation succeeded.
                e.Cancel = true;
                return;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }

            // The title shows the application version and the order's Id/ProductionId, for example
            // "... Заявка 15/2041".
            wizard.Title = string.Format("Кабинет заявки (v.{0}) - Заявка {1}/{2}", Application.ProductVersion, Context.Order.Id, Context.Order.ProductionId);
        }

        private void textBoxMail_TextChanged(object sender, EventArgs e)
        {
            // Next is enabled only when both fields have at least one character; whitespace counts
            // as text.
            wizardPageNewOrder.AllowNext = (textBoxMail.Text.Length != 0 && textBoxPhone.Text.Length != 0);
        }

        private void fileMspDeclaration_Dettach(ref XmlStoreFile file)
        {
            fileControl_Dettach(FileTypeEnum.MspDeclaration, file);
        }

        private void fileMspBalance_Attach(ref XmlStoreFile file)
        {
            // Each Attach handler ignores the passed file and calls AttachFile with a type name
            // string and an all-files filter.
            AttachFile("MspBalance", "Все файлы (*.*)|*.*");
        }

        private void fileMspBalancereceipt_Attach(ref XmlStoreFile file)
        {
            AttachFile("MspBalancereceipt", "Все файлы (*.*)|*.*");
        }

        private void fileMspPersonalCount_Attach(ref XmlStoreFile file)
        {
            AttachFile("MspPersonalCount", "Все файлы (*.*)|*.*");
        }

        private void fileMspPersonalCountReciept_Attach(ref XmlStoreFile file)
        {
            AttachFile("MspPersonalCountReciept", "Все файлы (*.*)|*.*");
        }
        private void fileMspDeclaration_Attach(ref XmlStoreFile file)
        {
            AttachFile("MspDeclaration", "Все файлы (*.*)|*.*");
        }
        /// <summary>
        /// Checks five required attachments in a fixed order and stops at the first missing one.
        /// That control is marked maroon and the page is not left. Controls already passed are
        /// reset to the window colour; later ones are not checked, so they keep their earlier
        /// colour.
        /// </summary>
        private void wizardPageMSP_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // Проверка наличия файлов. Если хоть одного нет, то отказ

            if (fileMspBalance.FileFromDb == null)
            {
                fileMspBalance.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложена форма документа \"Бухгалтерский баланс за предыдущий год\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else fileMspBalance.BackColor = System.Drawing.SystemColors.Window;

            if (fileMspBalancereceipt.FileFromDb == null)
            {
                fileMspBalancereceipt.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложена форма документа \"Квитанция о приеме бухгалтерского баланса в ФНС\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else fileMspBalancereceipt.BackColor = System.Drawing.SystemColors.Window;

            if (fileMspPersonalCount.FileFromDb == null)
            {
                fileMspPersonalCount.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложена форма документа \"Среднесписочный стостав коллектива за предыдущий год\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else fileMspPersonalCount.BackColor = System.Drawing.SystemColors.Window;

            if (fileMspPersonalCountReciept.FileFromDb == null)
            {
                fileMspPersonalCountReciept.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложена форма документа \"Квитанция о приеме среднесписочного стостав коллектива в ФНС\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else fileMspPersonalCountReciept.BackColor = System.Drawing.SystemColors.Window;

            if (fileMspDeclaration.FileFromDb == null)
            {
                fileMspDeclaration.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложена форма документа \"Декларация о соответствии участника закупки критериям отнесения к субъектам МСП\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else fileMspDeclaration.BackColor = System.Drawing.SystemColors.Window;
        }

        private void cbIgnoreEtzpDate_CheckedChanged(object sender, EventArgs e)
        {
            // The date picker is usable only while the "ignore date" box is unchecked.
            dtpEtzpDate.Enabled = !cbIgnoreEtzpDate.Checked;
        }

        /// <summary>
        /// Sends the trading (ETZP) end date to the server. When ignore is checked, it sends null
        /// to clear the date, and the returned result is not checked. The exception handlers show a
        /// message but do not set e.Cancel, so the wizard still leaves the page after a failed
        /// send.
        /// </summary>
        private void wizardPageEtzpDate_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            try
            {
                if (cbIgnoreEtzpDate.Checked)
                {
                    // Очищад значение даты 
                    RetBool rb = Context.ReqisterService.SetEtzpFinalDate(null);
                }
                else
                {
                    DateTime dateTime = dtpEtzpDate.Value;
                    bool hasGostProduct = false; //признак того, что среди всех продуктов есть ГОСТ
                    // Reads product index 0 directly. An empty product list throws, and that ends
                    // in the general catch as an undefined error.
                    bool firstIsNotService = !Context.Order.ProductsOrServices[0].Product.IsService; //проверяем, что первый продукт - не сервис
                    foreach(OrderProduct ou in Context.Order.ProductsOrServices)
                    {
                        // The loop stops at the first product containing the sku_ta_gost_es
                        // component.
                        if (ou.Product.Ingredients.GetProductIngredientByComponentId(ComponentId.sku_ta_gost_es) != null)
                        {
                            hasGostProduct = true;
                            break;
                        }
                    }

                    //В первую очередь проверим ЭТЗП дату
                    if ((firstIsNotService&hasGostProduct) && DateTime.Compare(dateTime.Date, DateTime.Now.AddOnlyWorkingDays(3).Date) < 0)
                    {
                        using (OrderCabinet.Forms.EtzpDateCorrect edc = new OrderCabinet.Forms.EtzpDateCorrect())
                        {
                            // Any answer other than Yes cancels the commit and keeps the user on
                            // the page to change the date.
                            if(edc.ShowDialog() != System.Windows.Forms.DialogResult.Yes)
                            {
                                e.Cancel = true;
                                return;
                            }
                        }
                    }
                    // The picker's full value, time included, is sent. A false reply shows a
                    // message but does not cancel the page change.
                    RetBool rb = Context.ReqisterService.SetEtzpFinalDate(dtpEtzpDate.Value);
                    if(!rb.Value) MessageBox.Show(this, "Ошибка передачи даты торгов на сервер", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка передачи даты торгов на сервер!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

        }

        /// <summary>
        /// Same download-and-save flow as the company map blank, but for the declaration template
        /// from DownloadDeclarationBlank.
        /// </summary>
        private void btnDownloadDeclaration_Click(object sender, EventArgs e)
        {
            byte[] fileContent = null;

            try
            {
                RetByteArray rv = Context.ReqisterService.DownloadDeclarationBlank();
                fileContent = rv.Value;
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Null or zero-length content gives a message and no save dialog.
            if (fileContent.IsNullOrEmpty()) MessageBox.Show(this, "Получен пустой файл!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
            {
                saveDialog.FileName = "Декларация (шаблон).doc";
                saveDialog.Filter = "Документ MS Word|*.doc";

                if (saveDialog.ShowDialog(this) == DialogResult.Cancel) return;
                try { System.IO.File.WriteAllBytes(saveDialog.FileName, fileContent); }
                catch (Exception se)
                {
                    MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + se.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                if (MessageBox.Show(this, "Шаблон декларации сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки", MessageBoxButtons.YesNo, MessageBoxIcon.Question) ==
                    DialogResult.Yes)
                {
                    Process.Start("explorer.exe", "/select," + saveDialog.FileName);
                }
            }
        }

        private void wizardPagePhis_Commit(object sender, WizardPageConfirmEventArgs e)
        {
        }

        private void wizardPagePhis_Leave(object sender, EventArgs e)
        {
        }

        #region Новый тип документов для ЮЛ
        private void filePasport_Attach(ref XmlStoreFile file)
        {
            // Attaches the passport document under the "UserPassport" type name.
            AttachFile("UserPassport", "Все файлы (*.*)|*.*");
        }

        #endregion

        private void wizard_SelectedPageChanged(object sender, EventArgs e)
        {

        }

        #region  [2016.11.08.Доп. маски паспортов из реестра]
        /// <summary>
        /// Заполнение типов документов юр. лица из реестра
        /// </summary>
        private void FillPassportMasks()
        {
            // Rebuilds the document-type list from scratch, so repeated calls do not duplicate
            // entries. The Russian passport entry with mask "0000 000 000" always comes first.
            cbUserPassportSnMask.Items.Clear();
            cbUserPassportSnMask.Items.Add(new ComboBoxItem<string>() { Label = "Паcпорт РФ", Value = "0000 000 000" });

            // Подключение маски Паспорта иностранного гражданина из настроек
            RegistryKey rkPsp = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\GALBETIA\Reissue\PassportTypes", false);
            if (rkPsp != null)
            {
                // Each registry value name becomes the list label. Its string value is split on
                // ';', and only the first part is used as the mask.
                string[] names = rkPsp.GetValueNames();
                if (!names.IsNullOrEmpty())
                    foreach (string name in names)
                    {
                        // Values that are not strings give null through the as-cast and are
                        // skipped.
                        string v = rkPsp.GetValue(name) as string;
                        if (!v.IsNullOrEmpty())
                        {
                            string[] vs = v.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                            if (!vs.IsNullOrEmpty())
                            {
                                string mask = vs[0];
                                // Exclamation marks are removed from the mask, so "00 0000000!"
                                // becomes "00 0000000".
                                mask = mask.Replace("!", ""); //[На портале маску следует прописывать без восклицательных знаков]
                                cbUserPassportSnMask.Items.Add(new ComboBoxItem<string>() { Label = name, Value = mask });
                            }
                        }
                    }
            }
            // Selecting index 0 picks the default passport entry. The explicit call below sets the
            // mask whether or not the change event runs.
            cbUserPassportSnMask.SelectedIndex = 0;
            SetPassportMasks(((ComboBoxItem<string>)cbUserPassportSnMask.SelectedItem).Value);
        }
        #endregion

        /// <summary>
        /// Устанавливаем маску паспорта юр. лица в зависимости от типа документа
        /// </summary>
        /// <param name="mask">Маска</param>
        private void SetPassportMasks(string mask)
        {
            txtUserPassportSn.Mask = mask;
        }

        private void cbUserPassportSnMask_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast relies on every item being a ComboBoxItem<string>, which FillPassportMasks
            // ensures.
            SetPassportMasks(((ComboBoxItem<string>)cbUserPassportSnMask.SelectedItem).Value);
        }

        private void btnSavePassport_Click(object sender, EventArgs e)
        {
            // The result of SaveMap is not used here, unlike in the bank info commit.
            SaveMap();
        }

        private void chkPowerSignByEP_Click(object sender, EventArgs e)
        {
            // Nothing is sent until the authority document is attached, because the server call
            // needs that file's Id.
            if (fileOrderContagentBossPowerDoc.FileFromDb == null) return;
            try
            {
                // Stores on the server whether the attached authority document must be signed with
                // an electronic signature. On failure the checkbox keeps its new state locally.
                Context.ReqisterService.SetNeedEpAuthPers(fileOrderContagentBossPowerDoc.FileFromDb.Id, chkPowerSignByEP.Checked);
            }
            catch (RegisterServiceException ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка фиксации необходимости подписи документа электронной подписью!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string innerEx = string.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerEx, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
        }

        /// <summary>
        /// The page can be left only when the requisites confirmation file is attached and
        /// SetMapComplited succeeds.
        /// </summary>
        private void wizardPageConfirmRekvizits_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // Проверка наличия файла. Если нет, то отказ

            if (filesControlRekvizitsConfirm.FileFromDb == null)
            {
                filesControlRekvizitsConfirm.BackColor = System.Drawing.Color.Maroon;
                MessageBox.Show(this, "Не вложен документ, подтверждающий реквизиты организации!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else
            {
                filesControlRekvizitsConfirm.BackColor = System.Drawing.SystemColors.Window;

                // Runs only after the attachment check passes; a false result keeps the wizard on
                // this page.
                if (!SetMapComplited())
                {
                    e.Cancel = true;
                    return;
                }
            }

        }
        private void filesControlRekvizitsConfirm_Attach(ref XmlStoreFile file)
        {
            // Attaches the requisites confirmation file under the "RekvizitsConfirm" type name.
            AttachFile("RekvizitsConfirm", "Все файлы (*.*)|*.*");
        }

        private void filesControlRekvizitsConfirm_Dettach(ref XmlStoreFile file)
        {
            // Passes FileTypeEnum.MspDeclaration to the shared detach handler for this control.
            fileControl_Dettach(FileTypeEnum.MspDeclaration, file);
        }

        private void filesControlRekvizitsConfirm_Open(ref XmlStoreFile file)
        {
            // Open and SaveAs pass the file straight to the shared file handlers by reference.
            fileControl_Open(ref file);
        }

        private void filesControlRekvizitsConfirm_SaveAs(ref XmlStoreFile file)
        {
            fileControl_SaveAs(ref file);
        }

        private void wizardPageBankInfo_Commit(object sender, WizardPageConfirmEventArgs e)
        {
            // The map is saved first and marked complete only after the save succeeds. Either
            // failure cancels the commit. Once both pass, the map is reloaded from the server into
            // the Context.
            if (!SaveMap())
            {
                e.Cancel = true;
                return;
            }
            if (!SetMapComplited())
            {
                e.Cancel = true;
                return;
            }
            //заполняем данные об объекте Map
            Context.LoadMap(this);
        }

    }
}
