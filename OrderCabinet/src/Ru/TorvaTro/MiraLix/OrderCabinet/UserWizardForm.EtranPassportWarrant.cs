/*
 * Validates and saves the wizard pages for ETRAN data, passport, SNILS/INN scans,
 * warrant/application scans and the service certificate, and fetches the signing type when the
 * final check page is entered. Each Commit handler checks its fields and attached scans in a fixed
 * order. The first failure paints the control salmon, shows a message and sets e.Cancel, which
 * keeps the wizard on the page. A control that passes is reset to the window colour, so a
 * highlight from an earlier attempt clears. Passing pages persist through SaveUser,
 * SaveUserComplete or direct Context.ReqisterService calls, and they share oProduct, readOnly,
 * IsQualified, the issue type and the generateDocs flag, which is set just before SaveUser.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.DirectoryServices;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.Xml.Protocol;

using Ru.TorvaTro.MiraLix.OrderCabinet.Store;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        /// <summary>
        /// Chooses which UN value goes into txtUserDnUn: the one just received from ETRAN
        /// (txtEtranUn) or the one already stored in the certificate DN. It asks the user when the
        /// choice is ambiguous, then saves.
        /// </summary>
        private void wizardPageEtranUn_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // Если нового запроса на сертификат ещё не было ..
            // повторная загрузка запроса может быть запрещена
            UserCertificate oOldCert = oProduct.Certificate;
            // Once the certificate already holds a request, the handler returns without any check
            // or save, so the stored UN can no longer be changed from this page.
            if (oOldCert != null)
            {
                if (oOldCert.RequestBase64 != null)
                {
                    return;
                }
            }
            // Action code: 0 means no decision yet, 1 means keep the stored DN value, and 2 means
            // take the new ETRAN value.
            int i = 0;
            // Finds the "UN" component of the stored certificate DN. It is null when there is no
            // certificate or no such component.
            UserCertificateDnComplectation oDnComplOld = oOldCert != null ? oOldCert.DnComplectation.GetUserCertificateDnComplectationByIngredientName("UN") : null;
            // Without an ETRAN value and without a stored one, there is nothing to write, so the
            // page cannot be left.
            if (txtEtranUn.Text.IsNullOrEmpty() && oDnComplOld == null)
            {
                MessageBox.Show(this, "Не получены данные из системы ЭТРАН!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else
            {
                // Example: ETRAN text is empty and the stored value exists. The user confirms
                // keeping the stored value, giving i = 1, or answers No and stays on the page.
                if (txtEtranUn.Text.IsNullOrEmpty() && oDnComplOld != null)
                {
                    if (MessageBox.Show(this, string.Format("Обновление данных ЭТРАН не производилось!\r\nВ поле сертификата будет сохранено старое значение {0}.\r\nПродолжить?", oDnComplOld.Value), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        e.Cancel = true;
                        return;
                    }
                    i = 1;
                }
                else if(!txtEtranUn.Text.IsNullOrEmpty() && oDnComplOld == null)
                {
                    i = 2;
                }
                else if (!txtEtranUn.Text.IsNullOrEmpty() && oDnComplOld != null)
                {
                    // The comparison ignores case. When the values match, the stored value is kept
                    // (i = 1), so a difference only in letter case never triggers the prompt.
                    if(string.Compare(txtEtranUn.Text, oDnComplOld.Value, true) == 0)
                    {
                        i = 1;
                    }
                    else
                    {
                        // The values differ. Yes writes the new ETRAN value (i = 2), No keeps the
                        // stored one (i = 1), and Cancel stays on the page.
                        DialogResult dr = MessageBox.Show(this, string.Format("Ранее сохраненное значение данных ЭТРАН {0} и вновь полученное значение {1} НЕ совпадают!\r\nДА - Записать НОВОЕ значение;\r\nНЕТ - Записать СТАРОЕ значение; ", oDnComplOld.Value, txtEtranUn.Text), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question);

                        switch(dr)
                        {
                            case System.Windows.Forms.DialogResult.Cancel:
                                e.Cancel = true;
                                return;

                            case System.Windows.Forms.DialogResult.No:
                                i = 1;
                                break;

                            case System.Windows.Forms.DialogResult.Yes:
                                i = 2;
                                break;

                            // Any other dialog result cancels the commit.
                            default:
                                MessageBox.Show(this, "Ответ диалогового окна не распознан!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                e.Cancel = true;
                                return;
                        }
                    }
                }
                // Copies the chosen value into the DN field. Case 1 reads oDnComplOld.Value, which
                // is non-null on every path that sets i to 1.
                switch(i)
                {
                    case 0:
                        MessageBox.Show(this, "Получен неожиданный ответ кода действия (0)!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;

                    case 1:
                        txtUserDnUn.Text = oDnComplOld.Value;
                        break;

                    case 2:
                        txtUserDnUn.Text = txtEtranUn.Text;
                        break;

                    default:
                        MessageBox.Show(this, "Получен неожиданный ответ кода действия (default)!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                        e.Cancel = true;
                        return;
                }
                // generateDocs is cleared before this save. The result of SaveUser is not checked
                // here.
                generateDocs = false;
                SaveUser();
            }
       }

        /// <summary>
        /// Validates the passport page in order: serial/number, issuer text, issuer code, scan,
        /// gender and age. It then writes birthday, gender and issuer code to the service, checks
        /// the scan signature when required, and picks a save path by qualification and issue type.
        /// </summary>
        private void wizardPagePassport_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // In read-only mode nothing is validated or saved, and the page always commits.
            if (readOnly)
                return;

            // MaskFull is false while any required position of the masked box is still blank. A
            // partly typed serial/number is therefore rejected, just like an empty one.
            if (txtUserPassportSn.Text.IsNullOrEmpty() || txtUserPassportSn.MaskFull == false)
            {
                txtUserPassportSn.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Серия и номер паспорта пользователя\" !", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // A failed passport field also clears the passport check box.
                chkCheckUserPassport.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserPassportSn.BackColor = System.Drawing.SystemColors.Window;

            if (txtUserPassportIssuer.Text.IsNullOrEmpty())
            {
                txtUserPassportIssuer.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Кем и когда выдан паспорт пользователя\" !", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                chkCheckUserPassport.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtUserPassportIssuer.BackColor = System.Drawing.SystemColors.Window;

            if (txtIssuerCode.Text.IsNullOrEmpty())
            {
                txtIssuerCode.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Код подраздения, выдавшего паспорт\" !", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                chkCheckUserPassport.CheckState = CheckState.Unchecked;
                e.Cancel = true;
                return;
            }
            else
                txtIssuerCode.BackColor = System.Drawing.SystemColors.Window;

            // FileFromDb is null when no scan has been attached to this file control.
            if (filePasport.FileFromDb == null)
            {
                filePasport.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не вложена сканированная копия \"Паспорт пользователя\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else
                filePasport.BackColor = System.Drawing.SystemColors.Window;

            // SelectedIndex is -1 when no gender is chosen. GetSelectedGender would otherwise map
            // that case to "F".
            if (cmbGender.SelectedIndex < 0)
            {
                lblGender.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не заполнено поле \"Пол\"", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            // The birthday must be on or before today minus 18 years. Someone who turns 18
            // tomorrow is rejected, and someone who turned 18 today passes, because only a
            // strictly later date fails.
            DateTime maxDate = DateTime.Now.AddYears(-18);
            if (DateTime.Compare(dtpBirthDay.Value, maxDate) > 0)
            {
                lblBirthDay.BackColor = Color.Salmon;
                MessageBox.Show(this, "Указана неверная дата рождения", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            // These remote updates run before the signature check below. If that check later
            // cancels the commit, birthday, gender and issuer code are already written on the
            // server.
            if (!SetBirthDayAndGender())
            {
                e.Cancel = true;
                return;
            }
            if (!SetPassportIssuerCode())
            {
                e.Cancel = true;
                return;
            }
            // When signing by certificate, the passport scan must carry at least one electronic
            // signature. Both a null and an empty signature list fail.
            if (SignByCert)
            {
                if (filePasport.FileFromDb.FileSignatures == null || filePasport.FileFromDb.FileSignatures.Count == 0)
                {
                    filePasport.BackColor = Color.Salmon;
                    MessageBox.Show(this, "Отсутствует электронная подпись скана паспорта", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                else
                    filePasport.BackColor = System.Drawing.SystemColors.Window;
            }

            // Qualified product identified at the RA: documents are generated on save
            // (generateDocs = true), and a failed SaveUser keeps the page open.
            if(IsQualified && userIdentificationPoint == UserIdentificationPoint.RA)
            {
                SkuFileCollection oFilesDocs = oProduct.Files.GetFilesByType(SkuFileType.PublicKeyInfo);
                XmlStoreFile oFileDocs = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(oFilesDocs));

                generateDocs = true;

                if (!SaveUser())
                    e.Cancel = true;
                else
                {
                }
            }
            else if (oProduct.IssueType == IssueType.AsynchronousService)
            {
                //
                // В случае Асинхронной услуги - проверяет есть ли уже запрос (у новых его ущё нет)
                // Формируем запрос и закачиваем 
                //
                if (oProduct.Certificate != null && oProduct.Certificate.RequestBase64 == null)
                {
                    // For an asynchronous service whose certificate has no request yet, a request
                    // is generated first. Only a successful generation saves with document
                    // generation turned on.
                    if (GenerateRequest())
                    {
                        generateDocs = true;

                        if (!SaveUser())
                            e.Cancel = true;
                        else
                        {
                        }
                    }
                    else
                    {
                        //
                        // для проставления признака необходимости повторной генерации запроса!
                        //
                        generateDocs = false;
                        // After a failed generation, the data is saved with generateDocs cleared
                        // and the page stays open.
                        SaveUser();
                        e.Cancel = true;
                    }
                }
                else
                {
                    // The request already exists or there is no certificate, so the handler only
                    // saves.
                    if (!SaveUser())
                        e.Cancel = true;
                    else
                    {

                    }
                }
            }
            else
            {
                //
                // Синхронная услуга
                // Сохраняем
                //
                if (!SaveUser())
                    e.Cancel = true;
                else
                {

                }
            }
        }

        /// <summary>
        /// Uploads the stored certificate request as the product's certification file and signs it.
        /// Returns false if the upload is rejected or any step throws, including a FormatException
        /// from a malformed Base64 request.
        /// </summary>
        bool SignCertificateRequest()
        {
            try
            {
                // RequestBase64 must be set on the current certificate. A null certificate or a
                // null request throws and ends in the catch below.
                Byte[] requestBytes = Convert.FromBase64String(oProduct.Certificate.RequestBase64);

                // The newest existing Certification file, if there is one, is deleted before the
                // new request is uploaded.
                SkuFileCollection cFiles = oProduct.Files.GetFilesByType(SkuFileType.Certification);
                XmlStoreFile oFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));

                if(oFile != null)
                    Context.ReqisterService.DeleteFile(3, oFile.Id);

                // The request bytes are uploaded as "request.req" under the "CertificationRequest"
                // kind for product oProduct.N. A false result stops the method before anything is
                // signed.
                Boolean isOk = Context.ReqisterService.UploadFile(oProduct.N, "CertificationRequest", "request.req", requestBytes);
                if (!isOk)
                    return false;
                // After SaveUser the Certification files are queried again. The newest one is then
                // passed to SignFile, and its result becomes the method's result.
                SaveUser();
                cFiles = oProduct.Files.GetFilesByType(SkuFileType.Certification);
                oFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(cFiles));
                return SignFile(oFile, null, true);
            }
            catch (Exception ex)
            {
                // Every failure is shown with the full exception text in the details dialog.
                MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Ошибка загрузки файла!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                mess.ShowDialog();
                return false;
            }
        }

        private string GetSelectedGender()
        {
            // Index 0 maps to "M" and every other index maps to "F", including -1. Callers check
            // for a selection first.
            return cmbGender.SelectedIndex == 0 ? "M" : "F";
        }

        /// <summary>
        /// Sends the chosen gender and birthday for oProduct.User.Id to the register service.
        /// Returns the service's boolean result. A false result, a service exception or any other
        /// exception shows a message and returns false. A null reply throws inside the try and is
        /// caught by the general handler.
        /// </summary>
        private bool SetBirthDayAndGender()
        {
            
            try
            {
                string gender = GetSelectedGender();
                RetBool ret = Context.ReqisterService.UpdateBirthDayAndGender(oProduct.User.Id, gender, dtpBirthDay.Value);
                if (ret.Value)
                {
                    return ret.Value;
                }
                else
                {
                    MessageBox.Show(this, "Ошибка сохранения данных пользователя!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }

            }
            catch (RegisterServiceException ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Ошибка запроса!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                mess.ShowDialog();
                return false;

            }
            catch (Exception ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Неопределенная ошибка!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                mess.ShowDialog();
                return false;
            }
            
        }

        /// <summary>
        /// Sends the trimmed passport issuer code for the user to the register service. The result
        /// and error handling follow the same pattern as SetBirthDayAndGender.
        /// </summary>
        private bool SetPassportIssuerCode()
        {

            try
            {
                string issuerCode = txtIssuerCode.Text.Trim();
                RetBool ret = Context.ReqisterService.UpdatePassportIssuerCode(oProduct.User.Id, issuerCode);
                if (ret.Value)
                {
                    return ret.Value;
                }
                else
                {
                    MessageBox.Show(this, "Ошибка сохранения данных пользователя!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    return false;
                }

            }
            catch (RegisterServiceException ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Ошибка запроса!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                mess.ShowDialog();
                return false;

            }
            catch (Exception ex)
            {
                MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Неопределенная ошибка!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                mess.ShowDialog();
                return false;
            }

        }

        /// <summary>
        /// Asks the register service to generate documents for oProduct.ProductionId. A null reply
        /// or any exception gives false, and exceptions also show their inner message after
        /// "=&gt;".
        /// </summary>
        bool GenerateRequestAndDocs()
        {
            // Сгенерировать DOCS
            try
            {
                RetBool ret = Context.ReqisterService.GetDocsOTP_OrderCabinet(oProduct.ProductionId);
                if (ret == null)
                    return false;
                else
                    return ret.Value;
            }
            catch (RegisterServiceException ex)
            {
                string inex = string.Empty;
                if (ex.InnerException != null)
                    inex = ex.InnerException.Message;
                MessageBox.Show(this, string.Format("Ошибка загрузки списка регионов!\r\n{0} => {1}", ex.Message, inex), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                string inex = string.Empty;
                if (ex.InnerException != null)
                    inex = ex.InnerException.Message;
                MessageBox.Show(this, string.Format("Неопределенная ошибка!\r\n{0} => {1}", ex.Message, inex), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return false;
            }
        }

        /// <summary>
        /// Leave handlers for the passport, SNILS and P4 pages only return early in read-only mode
        /// and do nothing else.
        /// </summary>
        private void wizardPagePassport_Leave(object sender, EventArgs e)
        {
            if (readOnly)
                return;
        }

        /// <summary>
        /// Requires a SNILS scan and then a personal INN scan before the page can commit. Nothing
        /// is saved here.
        /// </summary>
        private void wizardPageSnils_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (readOnly)
                return;
            // СНИЛС
            if (fileSnils.FileFromDb == null)
            {
                fileSnils.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не вложена сканированная копия \"СНИЛС\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else
                fileSnils.BackColor = System.Drawing.SystemColors.Window;
            // ИНН
            if (filesInnPhiz.FileFromDb == null)
            {
                filesInnPhiz.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не вложена сканированная копия \"ИНН физического лица\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
                return;
            }
            else
                filesInnPhiz.BackColor = System.Drawing.SystemColors.Window;
        }

        private void wizardPageSnils_Leave(object sender, EventArgs e)
        {
            if (readOnly)
                return;
        }

        /// <summary>
        /// Saves the user first, before any check, so entered data is stored even when a later
        /// check cancels the commit. Qualified products then complete the registration directly,
        /// while the other products go through warrant, scan and head e-mail checks.
        /// </summary>
        private void wizardPageP4_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (readOnly)
                return;
            SaveUser();

            //
            // Для Квалифицированной услуги ... 
            //
            if (IsQualified)
            {
                // A false result from SaveUserComplete keeps the wizard on this page.
                if (!SaveUserComplete(oProduct.ProductionId, oProduct.N))
                    e.Cancel = true;
                else
                {

                }
            }
            //
            // для простой услуги - в том числе и для ЮЛ
            //
            else
            {
                //
                // Доверенность заполнена
                if (txtUserWarrantNumber.Text.IsNullOrEmpty() && !IsFizik && (!IsAgent || isServiceCert))
                {
                    // The warrant number is required only for a non-individual who is either not
                    // an agent or is requesting a service certificate. For example, an agent
                    // without a service certificate skips this check.
                    txtUserWarrantNumber.BackColor = Color.Salmon;
                    MessageBox.Show(this, "Не заполнено поле \"Номер доверенности пользователя\" !", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                else
                    txtUserWarrantNumber.BackColor = System.Drawing.SystemColors.Window;

                // The P13 and P3 scans are required only when their panels are visible, so their
                // visibility decides whether these checks run.
                if(panelP13Scan.Visible)
                {
                    if (fileP13.FileFromDb == null)
                    {
                        fileP13.BackColor = Color.Salmon;
                        MessageBox.Show(this, "Не вложена сканированная копия \"Заявление на регистрацию служебного сертификата пользователя\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }
                    fileP13.BackColor = System.Drawing.SystemColors.Window;
                }
                if(panelP3Scan.Visible)
                {
                    if (fileP3.FileFromDb == null)
                    {
                        fileP3.BackColor = Color.Salmon;
                        MessageBox.Show(this, "Не вложена сканированная копия \"Заявление на регистрацию пользователя\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }
                    fileP3.BackColor = System.Drawing.SystemColors.Window;
                }
                // The warrant scan uses the same condition as the warrant number above.
                if (fileP4.FileFromDb == null && !IsFizik && (!IsAgent || isServiceCert))
                {
                    fileP4.BackColor = Color.Salmon;
                    MessageBox.Show(this, "Не вложена сканированная копия документа \"Доверенность\"!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                else
                    fileP4.BackColor = System.Drawing.SystemColors.Window;

                //
                // E-Mail 
                //
                bool isEp = (!readOnly && chkSignByEP.Checked);
                // For an agent with electronic signing that is not an individual, the
                // head-of-organisation e-mail is required. It is written first, and only then is
                // the e-mail sent to the head.
                if (IsAgentWithEp && isEp && !IsFizik)
                {
                    string thisHeadEmail = txtOrgHeaderEmail.Text.Trim();
                    if (thisHeadEmail.IsNullOrEmpty())
                    {
                        txtOrgHeaderEmail.BackColor = Color.Salmon;
                        MessageBox.Show(this, "Не заполнено поле \"E-Mail руководителя организации\" !", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                        chkCheckUserPassport.CheckState = CheckState.Unchecked;
                        e.Cancel = true;
                        return;
                    }
                    else
                    {
                        txtOrgHeaderEmail.BackColor = System.Drawing.SystemColors.Window;
                        // If writing the e-mail fails, the page does not commit and no mail is
                        // sent.
                        if (!WriteOrgHeadEmail(thisHeadEmail))
                        {
                            e.Cancel = true;
                            return;
                        }
                        try
                        {
                            // If sending throws, the message is shown and the handler returns
                            // without setting e.Cancel, and the asynchronous completion below is
                            // skipped.
                            Context.ReqisterService.SendOrgHeaderMail(oProduct.ProductionId);
                        }
                        catch (RegisterServiceException ex)
                        {
                            MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Ошибка запроса!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                            mess.ShowDialog();
                            return;
                        }
                        catch (Exception ex)
                        {
                            MessageBoxWithDetails.MessageBoxWithDetails mess = new MessageBoxWithDetails.MessageBoxWithDetails(string.Format("Неопределенная ошибка!\r\n{0}", ex.Message), "Кабинет заявки", ex.ToString());
                            mess.ShowDialog();
                            return;
                        }
                    }
                }
                // Only asynchronous non-qualified products complete the registration on this page.
                // Synchronous ones complete it on the service certificate page.
                if (oProduct.IssueType == IssueType.AsynchronousService)
                {
                    if (!SaveUserComplete(oProduct.ProductionId, oProduct.N))
                        e.Cancel = true;
                    else
                    {

                    }
                }
            }
            
        }

        private void wizardPageP4_Leave(object sender, EventArgs e)
        {
            if (readOnly)
                return;
        }

        /// <summary>
        /// Requires the scan of the service certificate signed by the user. For a synchronous
        /// service it then completes the registration, without checking the result.
        /// </summary>
        private void wizardPageServiceCert_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (readOnly)
                return;
            if (fileServiceCert.FileFromDb == null)
            {
                fileServiceCert.BackColor = Color.Salmon;
                MessageBox.Show(this, "Не вложена отсканированная копия служебного сертификата, подписанного пользователем!", "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else
            {
                fileServiceCert.BackColor = System.Drawing.SystemColors.Window;
                if (oProduct.IssueType == IssueType.SynchronousService)
                {
                    SaveUserComplete(oProduct.ProductionId, oProduct.N);
                }
            }
        }

        /// <summary>
        /// Fetches the document signing type when it applies, then sets the final text and locks
        /// the form.
        /// </summary>
        private void wizardPageUserCheck_Enter(object sender, EventArgs e)
        {
            // The signing type defaults to 0 and is queried only for an agent with electronic
            // signing. A null reply also leaves 0.
            int signDocType = 0;
            try
            {
                if (IsAgentWithEp)
                {
                    RetInt ret = Context.ReqisterService.GetClientDocSignType(oProduct.User.Id);
                    if (ret != null)
                        signDocType = ret.Value;
                }
            }
            catch (RegisterServiceException ex)
            {
                string inex = string.Empty;
                if (ex.InnerException != null)
                    inex = ex.InnerException.Message;
                MessageBox.Show(this, string.Format("Ошибка загрузки типа подписи документов!\r\n{0} => {1}", ex.Message, inex), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                // On an exception the handler returns before SetFinalText and SetReadOnly, so the
                // form is neither updated nor locked.
                return;
            }
            catch (Exception ex)
            {
                string inex = string.Empty;
                if (ex.InnerException != null)
                    inex = ex.InnerException.Message;
                MessageBox.Show(this, string.Format("Неопределенная ошибка!\r\n{0} => {1}", ex.Message, inex), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            SetFinalText(signDocType);
            SetReadOnly();
        }

        /// <summary>
        /// Builds the service certificate as XML from the Cert_access resource, the token's service
        /// certificate and the user's name and passport data, then shows it in a modal viewer.
        /// </summary>
        private void btnShowServiceCert_Click(object sender, EventArgs e)
        {
            string thisUser = oProduct.User.Name;
            // User.Warrant.Passport and ProductSku.Token must be present, because these reads sit
            // outside any try block.
            string thisPassport = oProduct.User.Warrant.Passport.SerialNumber;
            string thisIssuer = oProduct.User.Warrant.Passport.IssuerAndDate;
            string thisCert = oProduct.ProductSku.Token.ServiceCertificate;

            StringBuilder sb = new StringBuilder();

            StringBuilder sb1 = null;
            try
            {
                Utils u = new Utils();
                // A conversion exception shows only its message, and no viewer is opened.
                sb1 = u.ConvertServCertToXML(Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.Cert_access, thisCert, thisUser, thisPassport, thisIssuer);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }

            

            try
            {
                // A null result from the conversion returns silently.
                if (sb1 == null)
                    return;

                // The viewer is disposed when its modal dialog closes. An exception while it is
                // shown is reported as a conversion error.
                using (CertificateViewer cw = new CertificateViewer(sb1.ToString()))
                {
                    cw.ShowDialog(this);
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(this, string.Format("Неопределенная ошибка при конвертации сертификата в XML!\r\n{0}", ex.Message), "Кабинет заявки", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
                return;
            }
            finally
            {
            }
        }
    }
}
