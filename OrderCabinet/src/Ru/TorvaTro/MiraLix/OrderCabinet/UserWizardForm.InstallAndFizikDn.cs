/*
 * Handles the final steps of the wizard: checking that required scans are attached, signing the
 * final documents, installing and testing the issued certificate in its key container, and
 * validating the personal DN fields. InstallCert drives a chain of register-service calls and
 * native calls in a fixed order: status change, order reload, install, install notification, test,
 * then sending the test result. Each step stops on its first failure after showing a message box,
 * so later steps run only when every earlier one succeeded. Page Commit handlers block wizard
 * navigation by setting e.Cancel, and turn the offending control salmon so the user can see which
 * field failed.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using PdfiumViewer;

using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.WorkFlowEngine;

using X509Certificate2 = System.Security.Cryptography.X509Certificates.X509Certificate2;



namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        #region MODIFY
        /// <summary>
        /// Keeps the user on this page until a scanned copy is attached. FileFromDb being null is
        /// treated as "nothing attached". A successful pass resets the highlight colour that an
        /// earlier failed attempt may have set.
        /// </summary>
        private void wizardPageBlankConfirmKey_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (filesControlBlankConfirmScan.FileFromDb == null)
            {
                filesControlBlankConfirmScan.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не вложена сканированная копия \"Бланк подтверждения владения ключом подписи\"!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else
            {
                filesControlBlankConfirmScan.BackColor = SystemColors.Window;
            }
        }

        /// <summary>
        /// Each of the three sign handlers reads the file body through fe.GetBytes, which takes the
        /// file by ref and may replace it. The possibly updated file is then handed to
        /// SignFinalDocs, and the bool it returns is ignored.
        /// </summary>
        private void filesControlList_Sign(ref XmlStoreFile file, FilesControl fc)
        {
            byte[] body = fe.GetBytes(ref file);
            SignFinalDocs(file, fc, body);
        }

        private void filesControlReceipt_Sign(ref XmlStoreFile file, FilesControl fc)
        {
            byte[] body = fe.GetBytes(ref file);
            SignFinalDocs(file, fc, body);
        }

        private void filesControlInstruction_Sign(ref XmlStoreFile file, FilesControl fc)
        {
            byte[] body = fe.GetBytes(ref file);
            SignFinalDocs(file, fc, body);
        }

        /// <summary>
        /// Chooses the signing path by how the user was identified. Returns false only when no
        /// certificate could be chosen for outer authentication; otherwise it returns whatever the
        /// chosen signing method returns.
        /// </summary>
        private bool SignFinalDocs(XmlStoreFile file, FilesControl fc, byte[] content)
        {
            // The contragent INN always comes from the order. The user INN is read from the
            // certificate's DN "INN" component only when both the certificate and its DN are
            // present; otherwise it stays null.
            string ContragentInn = Context.Order.Contragent.Inn;
            string UserInn = null;
            if (oProduct.Certificate != null && oProduct.Certificate.DnComplectation != null)
            {
                UserInn = oProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("INN").Value;
            }
            // A contragent without PersonalInfo is treated as a legal entity. This flag is passed
            // to the certificate chooser along with both INNs.
            bool IsUl = Context.Order.Contragent.PersonalInfo == null;
            if (userIdentificationPoint
                 == Ru.TorvaTro.MiraLix.Classes.UserIdentificationPoint.OuterAuth)
            {
                // clientCertificate is a form field, so a certificate chosen once is reused for
                // later documents without asking again. If the user cancels or nothing matches, it
                // stays null and signing stops.
                if (clientCertificate == null)
                    clientCertificate = CertificateChecker.ChooseQualifCert(ContragentInn, UserInn, IsUl);
                if (clientCertificate == null)
                    return false;
                return MakeAndSaveSignOldCert(file.Type.ToString(),
                    file.Id, fc, true, content);
            }
            else
                return MakeAndSaveSignNewCert(file.Type.ToString(),
                    file.Id, fc, true, content);
        }

        private void filesControlInstruction_Load(object sender, EventArgs e)
        {

        }

        private void btnInstallCertificate_Click(object sender, EventArgs e)
        {
            InstallCert(false);
        }

        /// <summary>
        /// Installs and then tests the certificate, then reports each step to the register service.
        /// withPictures is true only from btnInstallQualifCert; in that case the local InstallDate
        /// and TestDate are stamped and the status pictures refreshed. With false, the code sets
        /// neither date here.
        /// </summary>
        private void InstallCert(bool withPictures)
        {
            // Only at step 1800 does the service first get asked to move the order on. Any
            // failure, whether a false result or an exception, ends the whole method before the
            // order is reloaded.
            if (currentSubOrderStep == 1800)
            {
                //перевод статуса в 1900
                try
                {
                    RetBool result = Context.ReqisterService.SetStartWorkWithResource(oProduct.ProductionId);
                    if (!result.Value)
                    {
                        MessageBox.Show(this, "Ошибка перевода заявки в следующий статус!\r\n", 
                            "Переход в следующий статус", MessageBoxButtons.OK, 
                            MessageBoxIcon.Information);
                        return;
                    }
                }
                catch (RegisterServiceException ex)
                {
                    string InnerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                        InnerExceptionStr = ex.InnerException.Message;
                    MessageBox.Show(this, "Ошибка перевода заявки в следующий статус!\r\n"
                        + ex.Message + " => " + InnerExceptionStr, 
                        "Авторизация продукта", MessageBoxButtons.OK, 
                        MessageBoxIcon.Information);
                    return;
                }
                catch (Exception ex)
                {
                    string InnerExceptionStr = string.Empty;
                    if (ex.InnerException != null)
                        InnerExceptionStr = ex.InnerException.Message;
                    MessageBox.Show(this, "Неопределенная ошибка!\r\n"
                        + ex.Message + " => " + InnerExceptionStr, 
                        "Авторизация продукта", MessageBoxButtons.OK,
                        MessageBoxIcon.Information);
                    return;
                }
            }
            
            // The order is reloaded before the step is checked against 1900, so the check sees the
            // data after the status call above. A failed reload stops everything.
            if(!ReloadOrder())
                return;
            if (currentSubOrderStep >= 1900)
            {
                // Installation is skipped when the certificate already has an install date.
                // Control then falls through to the test block, so a second click after a
                // successful install goes straight to testing.
                if (!oProduct.Certificate.InstallDate.HasValue)
                {
                    MessageBox.Show(this, "Сейчас будет произведена установка сертфиката в контейнер ключевого носителя.\r\n",
                        "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    X509Certificate2 Cert = new X509Certificate2();
                    try
                    {
                        // The certificate arrives as Base64 DER text. A bad Base64 string or
                        // unreadable certificate data lands in the catch and stops before any
                        // native call.
                        Cert = new X509Certificate2(Convert.FromBase64String(oProduct.Certificate.CertificateBase64));
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "Ошибка распаковки сертификата пользователя!\r\n" + ex.Message,
                            "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    try
                    {
                        // The native call reports its message into a caller-supplied buffer. 1024
                        // spaces are marshalled to unmanaged ANSI memory as that buffer, and its
                        // length is passed as the capacity.
                        string sbMessageText = new string(' ', 1024);
                        IntPtr hMessageText = Marshal.StringToHGlobalAnsi(sbMessageText);
                        int lenMessageText = sbMessageText.Length;
                        // The trailing newline is stripped from the stored container name before
                        // it is marshalled, so the native side gets the name without it.
                        string containerName = oProduct.Certificate.ContainerName.TrimEnd('\n');
                        IntPtr containerNamePtr = Marshal.StringToHGlobalAnsi(containerName);
                        
                        // A non-zero return means failure. The buffer is read back for its full
                        // 1024 characters, and trailing NULs are trimmed before it is shown and
                        // logged.
                        int installRes = NativeMethods.InstallCertToContainer(Cert.Handle, containerNamePtr, hMessageText, lenMessageText);
                        sbMessageText = Marshal.PtrToStringAnsi(hMessageText, lenMessageText).TrimEnd('\0');

                        if (installRes != 0)
                        {
                            string message = "Ошибка при установке сертификата пользователя в контейнер!\r\n" + sbMessageText;
                            MessageBox.Show(this, message, "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Context.PutLog(this, oProduct.N, message);
                            return;
                        }
                    }
                    catch (Exception ex)
                    {
                        string message = "Неопределенная ошибка при установке сертификата пользователя в контейнер!\r\n" + ex.Message;
                        MessageBox.Show(this, message, "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Context.PutLog(this, oProduct.N, message);
                        return;
                    }
                    
                    try
                    {
                        //Отправка оповещения в УЦ об установки сертификата в контейнер
                        RetBool resCert = Context.ReqisterService.SetCertificateInstalled(oProduct.ProductionId);
                        if (!resCert.Value)
                        {
                            MessageBox.Show(this, "Ошибка оповещения УЦ об установки сертификата в контейнер!",
                                "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    catch (RegisterServiceException ex)
                    {
                        MessageBox.Show(this, "При отправки в УЦ оповещения о факте установки сертификата произошка ошибка!\r\n"
                            + ex.Message, "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(this, "При отправки оповещения в УЦ о факте установки сертификата произошка неопределенная ошибка!\r\n"
                            + ex.Message, "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (withPictures)
                    {
                        oProduct.Certificate.InstallDate = DateTime.Now;
                        SetInstallCertificatePicture();
                    }
                }//установка сертификата

                
                // Testing runs when there is no test date yet. This is either right after a
                // successful install in the same call, or on a later call when only the test is
                // still pending.
                if (!oProduct.Certificate.TestDate.HasValue)
                {
                    MessageBox.Show(this, "Сейчас будет произведено тестирование сертификата и установленного ПО.\r\n",
                        "Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    
                    // Both extra checks are passed as false, so the native test runs without the
                    // TSP and OCSP parts.
                    bool needTestTsp = false;
                    bool needTestOcsp = false;
                    string retContent;
                    try
                    {
                        string messageText = new string(' ', 1024);
                        IntPtr hMessageText = Marshal.StringToHGlobalAnsi(messageText);
                        int lMessageText = messageText.Length;
                        IntPtr hRetContent;
                        string containerName = oProduct.Certificate.ContainerName.TrimEnd('\n');
                        // MakeTest uses the same message-buffer pattern as the install call. On
                        // success it also returns hRetContent, a NUL-terminated ANSI string
                        // allocated on the native side. That string is read, then released with
                        // FreeHGlobal, which the success path alone does.
                        int resMakeTest = NativeMethods.MakeTest(containerName, needTestTsp, needTestOcsp,
                            out hRetContent, hMessageText, lMessageText);
                        messageText = Marshal.PtrToStringAnsi(hMessageText, lMessageText).TrimEnd('\0');
                        if (resMakeTest != 0)
                        {
                            string message = "Ошибка тестирования сертификата!\r\n" + messageText;
                            MessageBox.Show(this, message, "Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            Context.PutLog(this, oProduct.N, message);
                            return;
                        }
                        // retContent is assigned only on the success path, and every failure path
                        // returns. That is why it is always set when it reaches
                        // SetCertificateTested.
                        retContent = Marshal.PtrToStringAnsi(hRetContent);
                        Marshal.FreeHGlobal(hRetContent);
                    }
                    catch (Exception ex)
                    {
                        string message = "Неопределенная ошибка тестирования сертификата!\r\n" + ex.Message;
                        MessageBox.Show(this, message, "Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        Context.PutLog(this, oProduct.N, message);
                        return;
                    }
                    
                    try
                    {
                        // The test output is sent to the service as the test signature. A false
                        // result or an exception stops the method before TestDate is stamped.
                        RetBool resTestCertificate = Context.ReqisterService.SetCertificateTested(oProduct.ProductionId, retContent);
                        if (!resTestCertificate.Value)
                        {
                            MessageBox.Show(this, "Ошибка отправки тестовой подписи!", "Тестирование сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            return;
                        }
                    }
                    catch (RegisterServiceException ex)
                    {
                        string InnerExceptionStr = string.Empty;
                        if (ex.InnerException != null)
                            InnerExceptionStr = ex.InnerException.Message;
                        MessageBox.Show(this, "При отправке тестовой подписи произошка ошибка!\r\n" 
                            + ex.Message + " => " + InnerExceptionStr, "Тестирование сертификата", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    catch (Exception ex)
                    {
                        string InnerExceptionStr = string.Empty;
                        if (ex.InnerException != null)
                            InnerExceptionStr = ex.InnerException.Message;
                        MessageBox.Show(this, "При отправке тестовой подписи произошка неопределенная ошибка!\r\n" 
                            + ex.Message + " => " + InnerExceptionStr, "Тестирование сертификата", 
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (withPictures)
                    {
                        oProduct.Certificate.TestDate = DateTime.Now;
                        SetInstallCertificatePicture();
                    }

           
                    // The success message appears only when the test block ran in this call. A
                    // call that found both dates already set ends silently.
                    MessageBox.Show(this, "Сертификат успешно установлен и протестирован!",
                        "Установка сертификата", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
        }

        //установка картинок об установке сертификата в представлении заявки
        private void SetInstallCertificatePicture()
        {
            // Counts how many of the two stages, install and test, have a date. For example,
            // InstallDate set and TestDate null gives a count of 1: an accept picture and a gray
            // picture, with the button still enabled.
            byte installTestCount = 0;
            // Without certificate data, neither the pictures nor the button state are touched.
            if (oProduct.Certificate == null)
                return;

            // Using "is DateTime" on a nullable DateTime is true exactly when it has a value.
            if (oProduct.Certificate.InstallDate is DateTime)
            {
                picCertInstalled.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.accept;
                installTestCount++;
            }
            else
                picCertInstalled.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.gray; ;

            if (oProduct.Certificate.TestDate is DateTime)
            {
                picCertTested.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.accept;
                installTestCount++;
            }
            else
                picCertTested.Image = global::Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.gray;

            //сертификат блокируем
            if (installTestCount == 2)
                btnInstallCertificate.Enabled = false;
            else
                btnInstallCertificate.Enabled = true;
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Editing is unlocked only when all four hold: a qualified certificate, the order
            // waiting for user data, no user certificate request yet, and all files present. Once
            // unlocked, the Edit button hides itself.
            if (IsQualified && currentSubOrderStep == SolvelinSteps.WaitUserData && !IsUserCertRequestExists() && IsAllFilesExists())
            {
                readOnly = false;
                SetControlState(currentSubOrderStep);
                btnEdit.Visible = false;
            }
        }

        private void wizardPageDocSignType_Enter(object sender, EventArgs e)
        {
            // The org-head e-mail state is set before the sign type.
            OrgHeadEmailEnable();
            SetSignType();
        }

        private void wizardPageDocCertBlanksQualif_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
        }

        private void wizardPageDocCertBlanksQualif_Enter(object sender, EventArgs e)
        {
            if (readOnly)
                return;
            
            bool needOrgHeadEmail = NeedOrgHeadEmail();
        }

        private void btnRegenDocsQualif_Click(object sender, EventArgs e)
        {
            // The flag is set before SaveUser so that call sees it. The confirmation is shown only
            // when SaveUser returns true.
            generateDocs = true;

            if (SaveUser())
            {
                MessageBox.Show(this,
                    "Шаблоны документов пользователя обновлены.", "Кабинет заявки",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void btnInstallQualifCert_Click(object sender, EventArgs e)
        {
            InstallCert(true);
        }

        private void chkCheckUserDncFizik_Click(object sender, EventArgs e)
        {
            // Clicking the confirm box on a read-only qualified order switches the page into edit
            // mode. It refills the user files and applies control state using the box's current
            // checked value.
            if (IsQualified && readOnly)
            {
                readOnly = false;
                FillUserFiles();
                SetControlState(currentSubOrderStep, chkCheckUserDncFizik.Checked);
            }
            // This runs on every click, whether or not edit mode was just unlocked.
            DeleteRequestOrNewDocs((CheckBox)sender, true);
        }

        private void chkCheckUserDncFizik_CheckedChanged(object sender, EventArgs e)
        {
            // The DN fields are editable only while the data is unconfirmed. Next is allowed only
            // while it is confirmed. Each validation failure in the Commit handler below unchecks
            // the box, which through this handler unlocks the fields and blocks Next again.
            EnableUserDncFizikEdit(!chkCheckUserDncFizik.Checked);
            wizardPageDNCFizik.AllowNext = chkCheckUserDncFizik.Checked;
        }

        private void wizardPageDNCFizik_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // Nothing is saved or validated when the page is read-only.
            if (readOnly)
                return;            
            // The checked state is captured before validation, because a failed check below
            // unchecks the box.
            bool isChecked = chkCheckUserDncFizik.CheckState == System.Windows.Forms.CheckState.Checked;
            // SaveUser runs before any field check. If it fails, the page is kept without field
            // validation.
            if (!SaveUser())
            {
                e.Cancel = true;
            }
            else if (txtUserDncFizikSn.Text.Trim().IsNullOrEmpty())
            {
                txtUserDncFizikSn.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Фамилия (SN)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                e.Cancel = true;
            }
            else if (txtUserDncFizikSn.Text.Trim().Length > maxDnItemLengthSN)
            {
                txtUserDncFizikSn.BackColor = Color.Salmon;
                MessageBox.Show(this, string.Format("Длина поля \"Фамилия (SN)\" не должно превышать {0} символов!", maxDnItemLengthSN), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                e.Cancel = true;
            }
            else
            {
                txtUserDncFizikSn.BackColor = SystemColors.Window;
                if (txtUserDncFizikG.Text.Trim().IsNullOrEmpty())
                {
                    txtUserDncFizikG.BackColor = Color.Salmon;
                    MessageBox.Show(this, "Не заполнено поле \"Имя Отчество (G)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    e.Cancel = true;
                }
                else if (txtUserDncFizikG.Text.Trim().Length > maxDnItemLengthG)
                {
                    txtUserDncFizikG.BackColor = Color.Salmon;
                    MessageBox.Show(this, string.Format("Длина поля \"Имя Отчество (G)\" не должно превышать {0} символов!", maxDnItemLengthG), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                    e.Cancel = true;
                }
                else
                {
                    txtUserDncFizikG.BackColor = SystemColors.Window;
                    // E is optional and only checked when filled. MailURLMayBeInvalid signals an
                    // invalid address by throwing, and the exception text is shown to the user.
                    if (!txtUserDncFizikE.Text.Trim().IsNullOrEmpty())
                    {
                        try
                        {
                            MailURLMayBeInvalid(txtUserDncFizikE.Text);
                        }
                        catch (Exception ex)
                        {
                            txtUserDncFizikE.BackColor = Color.Salmon;
                            MessageBox.Show(this, "Ошибка проверки поля \"eMail (E)\": " + ex.Message, "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            e.Cancel = true;
                            return;
                        }

                        if (txtUserDncFizikE.Text.Trim().Length > maxDnItemLengthE)
                        {
                            txtUserDncFizikE.BackColor = Color.Salmon;
                            MessageBox.Show(this, string.Format("Длина поля \"eMail (E)\" не должно превышать {0} символов!", maxDnItemLengthE), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            e.Cancel = true;
                            return;
                        }
                        txtUserDncFizikE.BackColor = SystemColors.Window;
                    }
                    if (txtUserDncFizikInn.Text.Trim().IsNullOrEmpty())
                    {
                        txtUserDncFizikInn.BackColor = Color.Salmon;
                        MessageBox.Show(this, "Не заполнено поле \"ИНН (INN)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                        e.Cancel = true;
                    }
                    else
                    {
                        if (!txtUserDncFizikInn.Text.Trim().IsNullOrEmpty())
                        {
                            if (txtUserDncFizikInn.Text.Trim().Length > maxDnItemLengthInn)
                            {
                                txtUserDncFizikInn.BackColor = Color.Salmon;
                                MessageBox.Show(this, string.Format("Длина поля \"ИНН (INN)\" не должно превышать {0} символов!", maxDnItemLengthInn), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                                e.Cancel = true;
                                return;
                            }
                            txtUserDncFizikInn.BackColor = SystemColors.Control;
                        }
                        // Hyphens and spaces are removed before counting. For example,
                        // "123-456-789 01" becomes "12345678901", which is 11 characters and
                        // passes.
                        string snils = txtUserDncFizikSnils.Text.Replace("-", "").Replace(" ", "");
                        if (snils.IsNullOrEmpty())
                        {
                            txtUserDncFizikSnils.BackColor = Color.Salmon;
                            MessageBox.Show(this, "Не заполнено поле \"СНИЛС (SNILS)\" !", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                            e.Cancel = true;
                        }
                        else
                        {
                            if (!txtUserDncFizikSnils.Text.Trim().IsNullOrEmpty())
                            {
                                if (snils.Length != 11)
                                {
                                    txtUserDncFizikSnils.BackColor = Color.Salmon;
                                    MessageBox.Show(this, string.Format("Длина поля \"СНИЛС (SNILS)\" должна быть 11 символов!"), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    chkCheckUserDncFizik.CheckState = System.Windows.Forms.CheckState.Unchecked;
                                    e.Cancel = true;
                                    return;
                                }
                                txtUserDncFizikSnils.BackColor = SystemColors.Window;
                            }
                            // When every field is valid but the box was unchecked on entry and is
                            // still unchecked, the user is asked to confirm the data and the page
                            // stays open.
                            if (!isChecked)
                            {
                                if (chkCheckUserDncFizik.CheckState == System.Windows.Forms.CheckState.Unchecked)
                                {
                                    MessageBox.Show(this, string.Format("Подтвердите пожалуйста правильность данных: нажмите галку \"Данные подтверждаю\"!"), "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    e.Cancel = true;
                                }
                            }
                        }
                    }
                }
            }
        }


        private void wizardPageCertRequestSign_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // Final saving happens only for individuals and sole proprietors. A failed save keeps
            // the wizard on this page.
            if (IsFizikOrIP)
            {
                if (!SaveUserComplete(oProduct.ProductionId, oProduct.N))
                {
                    e.Cancel = true;
                }
            }
        }

        private void wizardPageIdentificationKind_Validated(object sender, EventArgs e)
        {
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Components created by the designer are disposed only on an explicit Dispose, not
            // from a finalizer. After that, the base form releases its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
