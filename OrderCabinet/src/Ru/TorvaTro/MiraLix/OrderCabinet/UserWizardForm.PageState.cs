/*
 * Drives the state of a WinForms order-cabinet wizard for one order product held in oProduct. The
 * code checks that the required stored files and the user's warrant are present for the chosen
 * identification point, and picks the closing text for the last page. It hides or shows wizard
 * pages and panels from the issue type, the agent, qualification and Fizik flags, the
 * identification kind and the current step, and switches input controls between editable and
 * read-only. SetControlState runs SuppressSomePages and then SetReadOnly. SaveUser builds a
 * product copy from the form, sends it, and on success replaces oProduct, refreshes files through
 * FillUserFiles and clears generateDocs.
 */
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Helpers;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.OrderCabinet.Store;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        /// <summary>
        /// Returns false at the first missing piece. For each file type it takes the file chosen by
        /// fe.GetMaxSkuFile from that type's collection and wraps it with XmlStoreFile.GetInstance;
        /// a null result counts as missing. The three sign-application files, the user and the
        /// user's warrant are required in every case, and then more checks depend on
        /// userIdentificationPoint.
        /// </summary>
        public bool IsAllFilesExists()
        {
            SkuFileCollection fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignApplicationRequest);
            XmlStoreFile signApplicationFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
            if (signApplicationFile == null)
                return false;

            fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignApplicationProfile);
            XmlStoreFile signApplicationProfileFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
            if (signApplicationProfileFile == null)
                return false;

            fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignApplication);
            XmlStoreFile signApplication = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
            if (signApplication == null)
                return false;

            // User and Warrant are checked before the branch because both branches below read
            // oProduct.User.Warrant without further null checks.
            if (oProduct.User == null)
                return false;

            if (oProduct.User.Warrant == null)
                return false;

            // For FromCenter, the check file must exist and carry at least one signature owned by
            // SignOwner.Center. A null FileSignatures collection fails the same way as an empty
            // one.
            if (userIdentificationPoint == UserIdentificationPoint.FromCenter)
            {
                fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignApplicationCheck);
                XmlStoreFile signApplicationCheckFile = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
                if (signApplicationCheckFile == null)
                    return false;

                if (signApplicationCheckFile.FileSignatures == null || !signApplicationCheckFile.FileSignatures.Any(x => x.SignOwner == SignOwner.Center))
                    return false;

                SkuFile warrantDoc = oProduct.User.Warrant.WarrantDocFile;
                SkuFile scan = oProduct.User.Warrant.WarrantScanFile;

                // The warrant needs a document, a scan, or both. For example, a null document with
                // a scan present passes this block, because the checks that follow only run when a
                // document exists.
                if (warrantDoc == null && scan == null)
                    return false;

                if (warrantDoc != null)
                {
                    // A document that needs an electronic signature must itself carry a
                    // Center-owned signature. A missing or empty signature list returns false.
                    if (warrantDoc.NeedEp && (warrantDoc.FileSignatures == null || !warrantDoc.FileSignatures.Any(x => x.SignOwner == SignOwner.Center)))
                        return false;

                    // A document that does not need an electronic signature is only accepted
                    // together with a scan. For example, NeedEp false and scan null returns false.
                    if (!warrantDoc.NeedEp && scan == null)
                        return false;
                }
            }
            else
            {
                // Every identification point other than FromCenter needs the certificate request
                // file and a warrant scan. The check file of type SignCertAndClaimCheck is also
                // required, except for SelfOnCenter.
                fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignDocCertRequest);
                XmlStoreFile docCertAndClaim = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
                if (docCertAndClaim == null)
                    return false;

                SkuFile scan = oProduct.User.Warrant.WarrantScanFile;
                if (scan == null)
                    return false;

                if (userIdentificationPoint != UserIdentificationPoint.SelfOnCenter) 
                {
                    fileCollection = oProduct.Files.GetFilesByType(SkuFileType.SignCertAndClaimCheck);
                    XmlStoreFile signCertAndClaimCheck = XmlStoreFile.GetInstance(fe.GetMaxSkuFile(fileCollection));
                    if (signCertAndClaimCheck == null)
                        return false;
                }
            }

            return true;
        }
        /// <summary>
        /// Fills lblFinalText by putting the chosen message into the {0} slot of str, which adds a
        /// blank line and a fixed notice about email alerts. mcOrFto goes into some messages: "ГВЦ"
        /// when the order's external system is ESPPP, "ТЦФТО" otherwise. For an agent with EP whose
        /// signType is neither 1 nor 2, the label is left unchanged.
        /// </summary>
        private void SetFinalText(int signType)   //Текст на последней странице
        {
            String str = "{0}" + Environment.NewLine + Environment.NewLine + "В случае неточности введенных данных, Вам будет отправлено оповещение о необходимости доработки Вашей заявки на Ваш адрес электронной почты с комментарием оператора УЦ АО «RALVOVIK».";
            string mcOrFto = Context.Order.ExternalSystem == ExternalSystemType.ESPPP ? "ГВЦ" : "ТЦФТО";

            if (IsAgent)
            {
                if (IsAgentWithEp)
                {
                    // With signType 2, a checked chkSignByEP selects the message that names the
                    // head's address from txtOrgHeaderEmail. Otherwise the "request passed for
                    // checking" message is used.
                    if (signType == 2)
                    {
                        if (chkSignByEP.Checked)
                            lblFinalText.Text = String.Format(str, String.Format("На указанный адрес руководителя организации или иного уполномоченного лица организации {0} отправлено письмо со ссылкой на ресурс \"Руководитель Web\" для подписи документов с помощью квалифицированной электронной подписи организации", txtOrgHeaderEmail.Text));
                        else
                            lblFinalText.Text = String.Format(str, String.Format("Заявка с подготовленными документами (в электронном виде) на получение сертификата ключа проверки электронной подписи передана в Удостоверяющий центр АО «RALVOVIK» для проверки.\r\n\r\nВ случае положительного результата проверки предоставленных данных и копий документов, Вам будет отправлено оповещение на Ваш адрес электронной почты с перечнем документов, оригиналы которых необходимо предоставить в {0}.", mcOrFto));
                    }
                    else if (signType == 1)
                    {
                        // With signType 1, the choice is made by qualification instead: a
                        // qualified request gets the "passed for checking" message, and a
                        // non-qualified one gets the head-email message. That message reads
                        // txtOrgHeaderEmailFirst, not txtOrgHeaderEmail.
                        if (IsQualified)
                            lblFinalText.Text = String.Format(str, String.Format("Заявка с подготовленными документами (в электронном виде) на получение сертификата ключа проверки электронной подписи передана в Удостоверяющий центр АО «RALVOVIK» для проверки.\r\n\r\nВ случае положительного результата проверки предоставленных данных и копий документов, Вам будет отправлено оповещение на Ваш адрес электронной почты с перечнем документов, оригиналы которых необходимо предоставить в {0}.", mcOrFto));
                        else
                            lblFinalText.Text = String.Format(str, String.Format("На указанный адрес руководителя организации или иного уполномоченного лица организации {0} отправлено письмо со ссылкой на ресурс \"Руководитель Web\" для подписи документов с помощью квалифицированной электронной подписи организации", txtOrgHeaderEmailFirst.Text));
                    }
                }
                else
                    lblFinalText.Text = String.Format(str, String.Format("Заявка с подготовленными документами (в электронном виде) на получение сертификата ключа проверки электронной подписи передана в Удостоверяющий центр АО «RALVOVIK» для проверки.\r\n\r\nВ случае положительного результата проверки предоставленных данных и копий документов, Вам будет отправлено оповещение на Ваш адрес электронной почты с перечнем документов, оригиналы которых необходимо предоставить в {0}.", mcOrFto));
            }
            else
                lblFinalText.Text = String.Format(str, "Заявка с подготовленными документами (в электронном виде) на получение сертификата ключа проверки электронной подписи передана в Удостоверяющий центр АО «RALVOVIK» для проверки.\r\n\r\nВ случае положительного результата проверки предоставленных данных и копий документов, Вам будет отправлено оповещение на Ваш адрес электронной почты с перечнем документов, оригиналы которых необходимо предоставить в УЦ АО «RALVOVIK».");
        }

        /// <summary>
        /// Uses the form's readOnly field as the checkbox state for the two-argument overload.
        /// </summary>
        private void SetControlState(int currentStep)
        {
            SetControlState(currentStep, readOnly);
        }
        /// <summary>
        /// Page suppression runs first, then control locking. The delete buttons on the five file
        /// controls are made visible on every call. Whether they actually work is set by
        /// DeleteFileEnabled inside SetReadOnly.
        /// </summary>
        private void SetControlState(int currentStep, bool chkChecked)
        {
            SuppressSomePages(currentStep);

            //пометка можно удалить на каждом оставшемся заявленном файле
            SetReadOnly(chkChecked);
            filePasport.DeleteButtonVisible = true;
            fileP3.DeleteButtonVisible = true;
            fileP13.DeleteButtonVisible = true;
            fileP4.DeleteButtonVisible = true;
            fileServiceCert.DeleteButtonVisible = true;

            // The user-check page is suppressed exactly when the form is read-only, and shown
            // otherwise.
            if (readOnly)
            {
                wizardPageUserCheck.Suppress = true;
            }
            else
            {
                wizardPageUserCheck.Suppress = false;
            }
        }
        private void SuppressSomePages(int currentStep)
        {
            // The certificate-type page is suppressed on every call, whatever the other flags are.
            wizardPageCertType.Suppress = true;

            // The ETRAN page can only appear for Primary or Internal issue types. An agent sees it
            // only for a non-qualified product when the external system is ETRAN. A non-agent sees
            // it whenever the system is ETRAN.
            if (oProduct.IssueType == IssueType.Primary || oProduct.IssueType == IssueType.Internal)
            {
                if (IsAgent)
                    // если выпускаем неквалифицированный сертификат на юрлицо, то спрашиваем про е-транспорт
                    wizardPageEtranUn.Suppress = SkuFunc.IsQualified(oProduct) || !(Context.Order.ExternalSystem == ExternalSystemType.ETRAN);
                else
                    // если выпускаем сертификат на физлицо, то не спрашиваем
                    wizardPageEtranUn.Suppress = !(Context.Order.ExternalSystem == ExternalSystemType.ETRAN);
            }
            else
            {
                wizardPageEtranUn.Suppress = true;
            }

            // The document-sign-type page appears only for an agent with EP on an ETRAN order.
            wizardPageDocSignType.Suppress = !IsAgentWithEp || !(Context.Order.ExternalSystem == ExternalSystemType.ETRAN);

            wizardPageIdentificationKind.Suppress = !IsQualified;   //Выбор план - квал - удал

            //Различие между необходимыми данными ДФЛ и ДЮЛ
            if (IsQualified)
            {
                // Qualified requests use the DNCFizik and SNILS pages instead of the Dn page.
                // Non-qualified requests use the reverse.
                wizardPageDn.Suppress = true;
                wizardPageDNCFizik.Suppress = false;
                wizardPageSnils.Suppress = false;
            }
            else
            {
                wizardPageDn.Suppress = false;
                wizardPageDNCFizik.Suppress = true;
                wizardPageSnils.Suppress = true;
            }

            // Warrant panels appear only for a non-Fizik, non-qualified request where the user is
            // not an agent or the request is for a service certificate. For example, an agent
            // without isServiceCert gets false.
            bool showWarrantPanels = (!IsFizik
                         && (!IsAgent || (IsAgent && isServiceCert))
                         && !IsQualified);

            panelDoverTemplate.Visible = showWarrantPanels;
            panelDoverDate.Visible = showWarrantPanels;
            panelDoverData.Visible = showWarrantPanels;
            panelDoverScan.Visible = showWarrantPanels;
            wizardPageDocCertScans.Suppress = false;

            // Primary issue shows the P3 panels and hides P13 and the service-certificate page.
            // Internal shows P13 and that page instead. Other issue types leave these panels and
            // that page as they already were.
            if (oProduct.IssueType == IssueType.Primary) //Первичное получение
            {
                panelP13.Visible = false;
                panelP3.Visible = true;

                panelP13Scan.Visible = false;
                panelP3Scan.Visible = true;

                wizardPageServiceCert.Suppress = true;
            }
            else if (oProduct.IssueType == IssueType.Internal)   //Все, кроме первичного получения
            {
                panelP13.Visible = true;
                panelP3.Visible = false;

                panelP13Scan.Visible = true;
                panelP3Scan.Visible = false;

                wizardPageServiceCert.Suppress = false;
            }

            /* Скрытие страниц в завивимости от тип запроса */
            var skanDoc = (IsQualified && identificationKind == IdentificationKind.PhysicalPresence) ||
                      (!IsQualified && signType == 1);

            // skanDoc, computed above, is true for a qualified request with physical presence or a
            // non-qualified one with signType 1. The blank page shows only when non-qualified. The
            // scans page hides when skanDoc. The qualified blank shows when qualified and not
            // skanDoc. The request-sign page shows only when qualified and skanDoc. The
            // confirm-key page shows when qualified and neither isIdentity nor skanDoc. From step
            // 1800 on, a qualified request gets the sign-instruction page for physical presence
            // and the install page otherwise.
            var isIdentity = userIdentificationPoint == UserIdentificationPoint.SelfOnCenter;

            /* бланк заявки */
            wizardPageDocCertBlanks.Suppress = IsQualified;
            /* Страница со сканами*/
            wizardPageDocCertScans.Suppress = skanDoc;

            /* Страница бланка */
            wizardPageDocCertBlanksQualif.Suppress = !IsQualified | skanDoc;

            /* Страница с печатью и подписью заявления */
            wizardPageCertRequestSign.Suppress = !IsQualified || (IsQualified && !skanDoc);

            /* Страница с инструкцией*/
            wizardPageBlankConfirmKey.Suppress = !IsQualified || (IsQualified && (isIdentity || skanDoc));

            /* Страница с инструкцией*/
            wizardPageSignInstruction.Suppress = !(IsQualified && currentStep >= 1800 && identificationKind == IdentificationKind.PhysicalPresence);

            /* Страница с установкой */
            wizardPageInstallCert.Suppress = !(IsQualified && currentStep >= 1800 && identificationKind != IdentificationKind.PhysicalPresence);
        }

        /// <summary>
        /// Passes the readOnly field as the checkbox state to the overload below.
        /// </summary>
        private void SetReadOnly()
        {
            SetReadOnly(readOnly);
        }
        /// <summary>
        /// Nearly every control here follows the readOnly field. The chkChecked argument only sets
        /// chkCheckUserDncFizik.Checked. Read-only text boxes are also given the Control background
        /// colour, and editable ones the Window colour.
        /// </summary>
        private void SetReadOnly(bool chkChecked)
        {
            txtUserDnCn.ReadOnly = readOnly;
            txtUserDnE.ReadOnly = readOnly;
            txtUserDnOu.ReadOnly = readOnly;
            txtUserDnT.ReadOnly = readOnly;
            txtUserDnL.ReadOnly = readOnly;
            txtUserDnS.ReadOnly = readOnly;
            chkCheckUserDn.Checked = readOnly;
            chkCheckUserDn.Enabled = !readOnly;

            // For a Fizik order that has a Contragent, the given name, surname and INN stay locked
            // even when the form is editable. For example, IsFizik true, a non-null Contragent and
            // readOnly false lock those three fields while email and SNILS stay editable.
            bool lockPersonFields = (IsFizik ? Context.Order.Contragent != null : false) || readOnly;

            txtUserDncFizikE.ReadOnly = readOnly;
            txtUserDncFizikE.BackColor = readOnly ? SystemColors.Control : SystemColors.Window;
            txtUserDncFizikG.ReadOnly = lockPersonFields;
            txtUserDncFizikG.BackColor = lockPersonFields ? SystemColors.Control : SystemColors.Window;
            txtUserDncFizikSn.ReadOnly = lockPersonFields;
            txtUserDncFizikSn.BackColor = lockPersonFields ? SystemColors.Control : SystemColors.Window;
            txtUserDncFizikSnils.ReadOnly = readOnly;
            txtUserDncFizikSnils.BackColor = readOnly ? SystemColors.Control : SystemColors.Window;
            txtUserDncFizikInn.ReadOnly = lockPersonFields;
            txtUserDncFizikInn.BackColor = lockPersonFields ? SystemColors.Control : SystemColors.Window;

            chkCheckUserDncFizik.Checked = chkChecked;
            chkCheckUserDncFizik.Enabled = !readOnly;

            txtUserPassportSn.ReadOnly = readOnly;
            txtUserPassportIssuer.ReadOnly = readOnly;
            dtUserPassportDate.Enabled = !readOnly;
            filePasport.DeleteFileEnabled = !readOnly;
            filePasport.SignButtonEnabled = !readOnly;
            fileSnils.DeleteFileEnabled = !readOnly;
            fileSnils.SignButtonEnabled = !readOnly;
            filesInnPhiz.DeleteFileEnabled = !readOnly;
            filesInnPhiz.SignButtonEnabled = !readOnly;
            chkCheckUserPassport.Checked = readOnly;
            chkCheckUserPassport.Enabled = !readOnly;

            fileP3.DeleteFileEnabled = !readOnly;
            fileP3.SignButtonEnabled = !readOnly;
            fileP13.DeleteFileEnabled = !readOnly;
            fileP13.SignButtonEnabled = !readOnly;
            txtUserWarrantNumber.ReadOnly = readOnly;
            fileP4.DeleteFileEnabled = !readOnly;
            fileP4.SignButtonEnabled = !readOnly;
            fileServiceCert.DeleteFileEnabled = !readOnly;
            fileServiceCert.SignButtonEnabled = !readOnly;

            filesControlBlankConfirmScan.DeleteFileEnabled = !readOnly;
            filesControlBlankConfirmScan.SignButtonEnabled = !readOnly;
            // The Dn and Passport pages allow moving on when the form is read-only, and do not
            // when it is editable.
            wizardPageDn.AllowNext = readOnly;
            wizardPagePassport.AllowNext = readOnly;

            btnUpdateDocsP3.Enabled = !readOnly;
            // The head email box is shown whenever chkSignByEP is checked, but can only be edited
            // if the form is also editable. The first head email box follows rdbByCert the same
            // way.
            txtOrgHeaderEmail.Enabled = chkSignByEP.Checked && !readOnly;
            txtOrgHeaderEmail.Visible = chkSignByEP.Checked;
            txtOrgHeaderEmailFirst.Enabled = rdbByCert.Checked && !readOnly;

            rdbByCert.Enabled = !readOnly;
            rdbBySign.Enabled = !readOnly;
            chkSignByEP.Enabled = !readOnly;

            rdbInUC.Enabled = !readOnly;
            rdbInUCFilial.Enabled = !readOnly;
            rdbMelsanex.Enabled = !readOnly;
            rdbByQualif.Enabled = !readOnly;

            SetRdbEnabled();

            /* Сканы сертификатов*/
            filesInnPhiz.DeleteFileEnabled = !readOnly;
            filesInnPhiz.SignButtonEnabled = !readOnly;
        }

        /// <summary>
        /// In read-only mode it returns true at once and sends nothing. Otherwise it validates the
        /// form, builds an OrderProduct from oProduct and the form fields, and sends it through
        /// Context.ReqisterService. It returns true only when the response holds an order.
        /// </summary>
        private bool SaveUser()
        {
            if (readOnly)
                return true;
                        
            string oldName = string.Empty;
            string oldUn = string.Empty;

            // Because && binds tighter than ||, this fails in two cases. The first is a missing
            // user on a non-qualified request with an empty CN. The second is any qualified
            // request with an empty surname or given name, even when a user already exists.
            if (oProduct.User == null && (!IsQualified && String.IsNullOrEmpty(txtUserDnCn.Text.Trim())) || (IsQualified && (String.IsNullOrEmpty(txtUserDncFizikSn.Text.Trim()) || String.IsNullOrEmpty(txtUserDncFizikG.Text.Trim()))))
            {
                return false;
            }

            // The request is sent from this new OrderProduct. oProduct is replaced only after a
            // response that contains an order.
            OrderProduct orderProduct = new OrderProduct() { N = oProduct.N, ProductionId = oProduct.ProductionId, Product = oProduct.Product, ProductSku = oProduct.ProductSku, User = oProduct.User, Certificate = oProduct.Certificate, Files = oProduct.Files, Timestamp = oProduct.Timestamp, IssueType = oProduct.IssueType, CertificateTemplate = oProduct.CertificateTemplate };

            if (orderProduct.User == null)
            {
                orderProduct.User = new User() { Id = 0 };
            }

            // A missing certificate is created empty. An existing one has its old CN and UN values
            // read first, because the DN collection is replaced right after and the old values are
            // needed for the UN comparison below.
            if (orderProduct.Certificate == null)
            {
                orderProduct.Certificate = new UserCertificate();
            }
            else if (orderProduct.Certificate.DnComplectation != null)
            {
                UserCertificateDnComplectation dn = null;

                dn = orderProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("CN");

                oldName = dn == null ? string.Empty : dn.Value;

                dn = orderProduct.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName("UN");

                oldUn = dn == null ? string.Empty : dn.Value;
            }

            // The DN list is always rebuilt from the form, and each ingredient is added only if
            // its field is non-empty after trimming.
            orderProduct.Certificate.DnComplectation = new UserCertificateDnComplectationCollection();

            if (!IsQualified)
            {
                // Non-qualified ingredients come from Product.CertificateDnTemplate. The CN value
                // goes through FioComposer.FillUserFio.
                orderProduct.User.Name = txtUserDnCn.Text.Trim();

                if (!String.IsNullOrEmpty(txtUserDnCn.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("CN"), Value = FioComposer.FillUserFio(txtUserDnCn.Text.Trim()).ToString() });

                string prevName = FioComposer.RemoveUnderScore(oldName);
                string currentName = FioComposer.RemoveUnderScore(txtUserDnCn.Text.Trim());
                // If the name without underscores has changed while the UN box still holds the
                // old, non-empty UN, the box is cleared. Because this happens before the UN step
                // below, the old UN is not sent again for the renamed user.
                if (prevName.CompareTo(currentName) != 0 & !String.IsNullOrEmpty(oldUn) && oldUn.CompareTo(txtUserDnUn.Text.Trim()) == 0)
                {
                    txtUserDnUn.Text = string.Empty;
                }

                if (!String.IsNullOrEmpty(txtUserDnE.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("E"), Value = txtUserDnE.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnO.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("O"), Value = txtUserDnO.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnOu.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("OU"), Value = txtUserDnOu.Text.Trim() });

                if (!String.IsNullOrEmpty(txtUserDnT.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("T"), Value = txtUserDnT.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnL.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("L"), Value = txtUserDnL.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnS.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("S"), Value = txtUserDnS.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnC.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("C"), Value = txtUserDnC.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDnUn.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = orderProduct.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("UN"), Value = txtUserDnUn.Text.Trim() });
            }
            else
            {
                // Qualified ingredients come from oProduct.CertificateTemplate. The name joins
                // surname and given name with a space, so it is never empty. For example, two
                // empty fields give " ", though the earlier validation rejects that case.
                orderProduct.User.Name = txtUserDncFizikSn.Text.Trim() + " " + txtUserDncFizikG.Text.Trim();

                if (!String.IsNullOrEmpty(orderProduct.User.Name))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("CN"), Value = orderProduct.User.Name });
                if (!String.IsNullOrEmpty(txtUserDncFizikE.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("E"), Value = txtUserDncFizikE.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDncFizikC.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("C"), Value = txtUserDncFizikC.Text.Trim() });
                if (!String.IsNullOrEmpty(txtUserDncFizikG.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("G"), Value = FioComposer.FillGN(txtUserDncFizikG.Text.Trim()).ToString() });

                if (!String.IsNullOrEmpty(txtUserDncFizikSn.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("SN"), Value = txtUserDncFizikSn.Text.Trim() });
                // SNILS is sent without hyphens and spaces. For example, "123-456-789 01" becomes
                // "12345678901".
                var snils = txtUserDncFizikSnils.Text.Replace("-", "").Replace(" ", "");
                if (!String.IsNullOrEmpty(snils))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("SNILS"), Value = snils });
                if (!String.IsNullOrEmpty(txtUserDncFizikInn.Text.Trim()))
                    orderProduct.Certificate.DnComplectation.Add(new UserCertificateDnComplectation() { Ingredient = oProduct.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("INN"), Value = txtUserDncFizikInn.Text.Trim() });
            }

            if (orderProduct.User.Warrant == null)
            {
                orderProduct.User.Warrant = new UserWarrant();
            }

            // Qualified requests use the fixed warrant number "б/н". Others take the number from
            // txtUserWarrantNumber.
            if (IsQualified)
            {
                orderProduct.User.Warrant.Number = "б/н";
            }
            else
            {
                orderProduct.User.Warrant.Number = txtUserWarrantNumber.Text.Trim();
            }

            if (generateDocs)
            {
                // When documents are generated, a qualified request uses yesterday as the warrant
                // start date. A non-qualified one uses the picked date, and a date later than
                // today is rejected.
                DateTime date = DateTime.Now.AddDays(-1);

                if (!IsQualified)
                {
                    date = dtpNewWarrantDate.Value;
                }

                if (date.Date.CompareTo(DateTime.Now.Date) > 0)
                {
                    MessageBox.Show("Дата формирования доверенности задана неверно");
                    return false;
                }

                // For a non-Fizik request that is either not an agent, or an agent with a service
                // certificate or qualification, the start date may be at most one year and three
                // months old. For example, a date 16 months back is rejected.
                if (((!IsAgent || (IsAgent && (isServiceCert || IsQualified))) && !IsFizik) && (date.Date.CompareTo(DateTime.Now.Date.AddYears(-1).AddMonths(-3)) < 0))
                {
                    MessageBox.Show("Задана дата формирования истекшей доверенности!");
                    return false;
                }

                orderProduct.User.Warrant.ValidFrom = date;

                if (!IsQualified)
                    dtUserWarrantDateFrom.Value = date;
                // The end date is the start date plus one year and three months, the same window
                // as the age check. The non-qualified date pickers are updated to match.
                orderProduct.User.Warrant.ValidTo = date.AddYears(1).AddMonths(3);
                if (!IsQualified)
                    dtUserWarrantDateTo.Value = date.AddYears(1).AddMonths(3);
            }
            else
            {
                // Without document generation, non-qualified dates come from the pickers.
                // Qualified dates run from yesterday to five years ahead.
                if (!IsQualified)
                {
                    orderProduct.User.Warrant.ValidFrom = dtUserWarrantDateFrom.Value;
                    orderProduct.User.Warrant.ValidTo = dtUserWarrantDateTo.Value;
                }
                else
                {
                    orderProduct.User.Warrant.ValidFrom = DateTime.Now.AddDays(-1);
                    orderProduct.User.Warrant.ValidTo = DateTime.Now.AddYears(5);
                }
            }

            if (orderProduct.User.Warrant.Passport == null)
            {
                orderProduct.User.Warrant.Passport = new UserPassport();
            }

            orderProduct.User.Warrant.Passport.SerialNumber = txtUserPassportSn.Text.Trim();
            // Issuer and date are stored as one string: the untrimmed issuer text, a space, and
            // the date in dd.MM.yyyy form.
            orderProduct.User.Warrant.Passport.IssuerAndDate = String.Format("{0} {1}", txtUserPassportIssuer.Text, dtUserPassportDate.Value.ToString("dd.MM.yyyy"));
            orderProduct.User.Warrant.Passport.IssuerCode = txtIssuerCode.Text.Trim();

            orderProduct.User.BirthDay = dtpBirthDay.Value;
            orderProduct.User.Gender = GetSelectedGender();

            try
            {
                // On success, oProduct becomes the response product with the same N, its files are
                // reloaded, and generateDocs is cleared so the next save does not generate
                // documents again. A response without an order shows an error and returns false.
                RetOrder_OrderCabinet sendResult = Context.ReqisterService.SendCertificateDn(orderProduct, generateDocs);
                if (sendResult.Order != null)
                {
                    oProduct = sendResult.Order.ProductsOrServices.GetOrderProduct(orderProduct.N);
                    FillUserFiles();

                    generateDocs = false;

                    return true;
                }
                else
                {
                    MessageBox.Show(this, "Ошибка сохранения данных пользователя!", "Кабинет заявки", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return false;
                }
            }
            catch (RegisterServiceException ex)
            {
                // RegisterServiceException is caught before the general handler, so it gets the
                // request-error text. Both handlers show the full exception text as details and
                // return false.
                MessageBoxWithDetails.MessageBoxWithDetails messageBox = new MessageBoxWithDetails.MessageBoxWithDetails("Ошибка запроса!\r\n" + ex.Message, "Кабинет заявки", ex.ToString());
                messageBox.ShowDialog();
                return false;
            }
            catch (Exception exc)
            {
                // Any other exception is shown as an undefined error with its full text, and the
                // save reports failure.
                MessageBoxWithDetails.MessageBoxWithDetails messageBox = new MessageBoxWithDetails.MessageBoxWithDetails("Неопределенная ошибка!\r\n" + exc.Message, "Кабинет заявки", exc.ToString());
                messageBox.ShowDialog();
                return false;
            }

        }
    }
}
