/*
 * Runs a five-page wizard in which a client applies for roaming of electronic document exchange
 * through a chosen operator. On Shown it reads the client certificate (name, hash, subject), fills
 * the organization fields from the passed order or from the certificate, loads the operator list
 * and, when an order exists, the existing roaming order. Committing the first page checks INN/KPP
 * and fills the route list; committing the operator page either sends an invitation with a
 * user-typed EDO id or creates a roaming order, and one product choice adds a document-upload
 * page. Handlers share roamingOrderId, edoInfo (the route being worked on) and
 * checkd/isRoamingExists, which hold the result of the active-connection check for the life of the
 * form. Pages are shown or hidden by setting Suppress and then calling Refresh on the wizard
 * container.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BrightIdeasSoftware;
using CriptoApiExt;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.OrderCabinet.Forms;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class RoamingForm : Form
    {
        /// <summary>
        /// File helper created with this form; the detach, open and print handlers of the three
        /// file controls delegate to it.
        /// </summary>
        private FileControlExtras fe;
        /// <summary>
        /// May be null. Null makes Shown fill fields from the certificate, makes LoadRoamingOrder
        /// return false at once, and makes UpdateEmail skip the service call.
        /// </summary>
        private Order order;

        /// <summary>
        /// Filled once in Shown and bound to cmbEdoOperator. GetRoamingRows, ChoosePageContent and
        /// the operator-page commit look up entries with First by Id, which throws
        /// InvalidOperationException when the id is not in the list.
        /// </summary>
        private RetEdoOperators_OrderCabinet opers = null;
        /// <summary>
        /// These four operator ids are compared with the combo's SelectedValue and with route
        /// OperatorId values. IsInvite returns true for exactly these four.
        /// </summary>
        private int KALUGA_ASTRAL_ID = 5;
        private int KONTUR_ID = 2;
        private int TENSOR_ID = 4;
        private int TAXCOM = 3;

        /// <summary>
        /// Zero means no roaming order is known. GetRoamingRows then hides the routes page, and the
        /// operator-page commit skips its duplicate check. The value is set from element 0 of the
        /// array returned by GetRoamingOrder.
        /// </summary>
        private int roamingOrderId = 0;
        /// <summary>
        /// Route returned by CreateRoamingOrder. The attach handlers pass its EdoRoute, and
        /// FillEdoFiles refreshes the file controls from it. Commits of the document page and the
        /// wait page set it back to null, so a later file-column click builds the route from the
        /// clicked row.
        /// </summary>
        private RetEdoRoute_OrderCabinet edoInfo = null;
        /// <summary>
        /// Set in Shown from the certificate. The name goes into the email contact of a new roaming
        /// order and into UpdateEmail; the hash and subject go into the RoamingOrder.
        /// </summary>
        private string fioFromCert = null;
        private string certHash = null;
        private string certSubject = null;
        /// <summary>
        /// Becomes true only after IsActiveConnectionExists succeeds. After that the check is not
        /// repeated for this form, even if the operator changes. isRoamingExists holds the result
        /// of that check.
        /// </summary>
        private bool checkd = false;
        private bool isRoamingExists = false;

        /// <summary>
        /// F5 reloads the roaming order with refresh set, which also rebuilds the route list. The
        /// key is then passed to base so normal key handling still runs.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                LoadRoamingOrder(true);
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The order is stored before InitializeComponent, so designer-raised events that run
        /// during initialization already see it.
        /// </summary>
        public RoamingForm(Order order)
        {
            this.order = order;
            this.fe = new FileControlExtras(this);
            InitializeComponent();
        }

        /// <summary>
        /// GetContrType returns only UL or IP. FL is reached only through rdbFL.
        /// </summary>
        private enum ContragentType
        {
            UL,
            IP,
            FL
        }
        /// <summary>
        /// Trim is called on inn, so it must not be null. A 10-character INN gives UL; a
        /// 12-character INN starting with "00" also gives UL; every other value, including an empty
        /// one, gives IP. For example, 10 digits gives UL, "00" plus 10 digits gives UL, and 12
        /// digits starting with "77" gives IP. Substring runs only after the length is known to be
        /// 12.
        /// </summary>
        private ContragentType GetContrType(string inn)
        {
            inn = inn.Trim();
            if (inn.Length == 10)
                return ContragentType.UL;
            if (inn.Length == 12 && "00".Equals(inn.Substring(0, 2), StringComparison.OrdinalIgnoreCase))
                return ContragentType.UL;
            return ContragentType.IP;
        }

        /// <summary>
        /// Fields are filled first and operators are loaded last. LoadRoamingOrder needs opers
        /// because GetRoamingRows looks up operator names in it. If loading the operators fails,
        /// the form closes and returns before LoadRoamingOrder is reached.
        /// </summary>
        private void EdoSfForm_Shown(object sender, EventArgs e)
        {
            // Wraps the raw bytes of the current client certificate so its subject OIDs can be
            // read.
            var cert = new X509Certificate3(Context.ClientCertificate.RawData);
            if (order == null)
            {
                FillValuesFromCert(cert);
            }
            else
            {
                FillValuesFromOrderData();
            }

            // When the surname OID is empty, the description OID is used as the whole name.
            // Otherwise the name is the surname and the given name joined by one space.
            var lastName = cert.GetCertOIDValue(X509CertOID.SubjectSurname);
            var firstName = cert.GetCertOIDValue(X509CertOID.SubjectName);
            if (lastName.IsNullOrEmpty()) 
            {
                fioFromCert = cert.GetCertOIDValue(X509CertOID.SubjectDescription);
            }
            else
            {
                fioFromCert = lastName + " " + firstName; //фио возьмем из сертификата для заявки
            }

            // Kept for wizardPageChooseOperator_Commit, which copies both into the RoamingOrder it
            // sends.
            certHash = cert.GetCertHashString();
            certSubject = cert.Subject;


            try
            {
                opers = Context.ReqisterService.GetEdoOperators();
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
                return;
            }

            // With DisplayMember Name and ValueMember Id, SelectedValue becomes the operator's int
            // id. ChoosePageContent and the operator-page commit cast it to int. Binding can raise
            // SelectedIndexChanged before ValueMember is set, which is why ChoosePageContent first
            // checks that the value is an int.
            cmbEdoOperator.DataSource = opers.EdoInfos;
            cmbEdoOperator.DisplayMember = "Name";
            cmbEdoOperator.ValueMember = "Id";

            // Passing false loads the order id, email and files but not the route list. The list
            // is filled when the first page is committed.
            LoadRoamingOrder(false);
        }

        /// <summary>
        /// Returns false when there is no order, when the service call fails, when no roaming order
        /// exists, or when the email fetch fails. Returns true once the email and files are loaded.
        /// The routes page is shown or hidden here, but the list is rebuilt only when refresh is
        /// true.
        /// </summary>
        private bool LoadRoamingOrder(bool refresh)
        {
            if (order == null)
                return false;
            // Pages.Owner is the page container; calling its Refresh applies the Suppress flags
            // set below.
            var container = stepWizardRoaming.Pages.Owner;
            RetIntArray erio = null;
            try
            {
                // Looks the order up by the order's contragent id, so order.Contragent must be set
                // here.
                erio = Context.ReqisterService.GetRoamingOrder(order.Contragent.Id);
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            // The document page starts hidden on every load. It is shown only by a file-column
            // click or by the Kaluga product radios.
            wizardPageRoamingDoc.Suppress = true;

            // A null array means the contragent has no roaming order, so the routes page is
            // skipped.
            if (erio.Value == null)
            {
                wizardPageRoutes.Suppress = true;
                return false;
            }

            // FillEmail also sets roamingOrderId and shows the routes page, so it must run before
            // FillEdoFiles and GetRoamingRows.
            if (!FillEmail(erio))
                return false;

            // Does nothing while edoInfo is null, which is the case when this runs from Shown.
            FillEdoFiles();
            container.Refresh();

            if (refresh)
            {
                GetRoamingRows(container);
            }

            return true;
        }

        /// <summary>
        /// Returns early when there is no current route, or when the route already holds all three
        /// files. Otherwise it fetches the route from the service and, for each of the three files,
        /// either copies it into edoInfo and binds it to its control, or clears that control.
        /// </summary>
        private void FillEdoFiles()
        {
            if (edoInfo == null || edoInfo.EdoRoute == null)
                return;

            if (edoInfo.EdoRoute.RoamingDoc != null && edoInfo.EdoRoute.RoamingDocWord != null && edoInfo.EdoRoute.RoamingLetter != null)
                return;

            // A route is identified by the roaming order id, the operator id and the route number
            // N.
            var res = Context.ReqisterService.GetEdoRoute(roamingOrderId, edoInfo.EdoRoute.OperatorId, edoInfo.EdoRoute.N);
            if (res == null || res.EdoRoute == null)
            {
                // The message is shown and all three file controls are left as they were.
                MessageBox.Show(this, "Указанный маршрут не был найден", "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            if (res.EdoRoute.RoamingDoc != null)
            {
                edoInfo.EdoRoute.RoamingDoc = res.EdoRoute.RoamingDoc;
                // The control gets a store file built only from the id and name. Showing the
                // delete button lets the user detach the file through fileDocRoaming_Dettach.
                fileDocRoaming.FileFromDb =
                            Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile.GetInstance(
                            new Ru.TorvaTro.MiraLix.Classes.SkuFile() { Id = edoInfo.EdoRoute.RoamingDoc.Id, Name = edoInfo.EdoRoute.RoamingDoc.Name });
                fileDocRoaming.DeleteButtonVisible = true;
                fileDocRoaming.Refresh();
            }
            else
            {
                // A cleared FileFromDb on this control or on the Word control makes
                // wizardPageRoamingDoc_Commit refuse to continue.
                fileDocRoaming.FileFromDb = null;
                fileDocRoaming.Refresh();
            }

            if (res.EdoRoute.RoamingDocWord != null)
            {
                edoInfo.EdoRoute.RoamingDocWord = res.EdoRoute.RoamingDocWord;
                fileDocRoamingWord.FileFromDb =
                            Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile.GetInstance(
                            new Ru.TorvaTro.MiraLix.Classes.SkuFile() { Id = edoInfo.EdoRoute.RoamingDocWord.Id, Name = edoInfo.EdoRoute.RoamingDocWord.Name });
                fileDocRoamingWord.DeleteButtonVisible = true;
                fileDocRoamingWord.Refresh();
            }
            else
            {
                fileDocRoamingWord.FileFromDb = null;
                fileDocRoamingWord.Refresh();
            }

            if (res.EdoRoute.RoamingLetter != null)
            {
                edoInfo.EdoRoute.RoamingLetter = res.EdoRoute.RoamingLetter;
                fileLetterRoaming.FileFromDb =
                            Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile.GetInstance(
                            new Ru.TorvaTro.MiraLix.Classes.SkuFile() { Id = edoInfo.EdoRoute.RoamingLetter.Id, Name = edoInfo.EdoRoute.RoamingLetter.Name });
                fileLetterRoaming.DeleteButtonVisible = true;
                fileLetterRoaming.Refresh();
            }
            else
            {
                fileLetterRoaming.FileFromDb = null;
                fileLetterRoaming.Refresh();
            }
        }

        /// <summary>
        /// Shows the routes page and sets roamingOrderId from the first element of the array, so
        /// the array must have at least one element. roamingOrderId is set before the email call,
        /// so it keeps its value even when this method returns false.
        /// </summary>
        private bool FillEmail(RetIntArray erio)
        {
            wizardPageRoutes.Suppress = false;

            roamingOrderId = erio.Value[0];

            try
            {
                var ret = Context.ReqisterService.GetClientEmail(roamingOrderId);
                // A null result leaves any email already in the box, for example one from the
                // order's contact.
                if (ret != null)
                {
                    txtEmail.Text = ret.Value;
                }
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Copies the order's email, INN, short name and entity type into the form and locks the
        /// organization group. When the contragent is missing, the fields stay editable after the
        /// message.
        /// </summary>
        private void FillValuesFromOrderData()
        {
            var contact = order.Contacts.GetOrderContactByType(ContactType.Email);
            if (contact != null)
            {
                txtEmail.Text = contact.Value;
            }

            if (order.Contragent == null)
            {
                MessageBox.Show("К заявке не привязан контрагент");
                try
                {
                    // The tech-log call is wrapped in an empty catch, so a logging failure does
                    // not stop the form.
                    Context.ReqisterService.AddTechLog((int)Ru.TorvaTro.MiraLix.Classes.TechEventEnum.ImportantError, "Не привязан контрагент. Попытка подключить роуминг не увенчалась успехом");
                }
                catch { }
                return;
            }

            txtINN.Text = order.Contragent.Inn;
            txtOrgName.Text = order.Contragent.ShortName;
            // LegalInfo is checked first. When neither LegalInfo nor PersonalInfo is set, the
            // radio stays on rdbUL, which the designer checks by default.
            if (order.Contragent.LegalInfo != null)
            {
                rdbUL.Checked = true;
                txtKPP.Text = order.Contragent.LegalInfo.Kpp;
            }
            else if (order.Contragent.PersonalInfo != null)
            {
                // PersonalInfo with IndividualBusinessman set selects IP; otherwise it selects FL.
                if (order.Contragent.PersonalInfo.IndividualBusinessman)
                    rdbIP.Checked = true;
                else
                    rdbFL.Checked = true;
            }

            // Only the controls directly inside grpOrgInfo are locked: text boxes become read-only
            // and radio buttons are disabled. txtEmail sits outside the group and stays editable.
            lblCorrectData.Visible = true;
            foreach (Control txt in grpOrgInfo.Controls)
            {
                if (txt is TextBox)
                {
                    (txt as TextBox).ReadOnly = true;
                }
                else if (txt is RadioButton)
                {
                    (txt as RadioButton).Enabled = false;
                }
            }
        }

        /// <summary>
        /// Takes the INN from the individual OID and falls back to the legal-entity OID when that
        /// one is empty. The email from the certificate overwrites the email box. The entity type
        /// comes from GetContrType, so only IP or UL can be selected here.
        /// </summary>
        private void FillValuesFromCert(X509Certificate3 cert)
        {
            var org = cert.GetCertOIDValue(X509CertOID.OrganizationName);
            var inn1 = cert.GetCertOIDValue(X509CertOID.SubjectInnLegalEntity);
            var inn2 = cert.GetCertOIDValue(X509CertOID.SubjectInndIndividual);
            var inn = inn2;
            if (inn2.IsNullOrEmpty())
                inn = inn1;
            var email = cert.GetCertOIDValue(X509CertOID.SubjectEmail);
            txtEmail.Text = email;
            txtINN.Text = inn;
            txtOrgName.Text = org;
            var r = GetContrType(inn);
            switch (r)
            {
                case ContragentType.IP:
                    rdbIP.Checked = true;
                    break;
                default:
                    rdbUL.Checked = true;
                    break;
            }
        }

        /// <summary>
        /// Clears the container's page history, so Back has no earlier page to return to, then
        /// refreshes the container.
        /// </summary>
        private void SelectPage()
        {
            var container = stepWizardRoaming.Pages.Owner;
            container.PageHistory.Clear();
            container.Refresh();
        }


        /// <summary>
        /// Checks the fields and fills the route list with the roamingOrderId already known,
        /// without asking the service for the order again. Setting e.Cancel keeps the wizard on the
        /// first page.
        /// </summary>
        private void wizardPageBegin_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            GetRoamingOrderInfo(e, false);
        }

        /// <summary>
        /// Used after a row action or a document dialog. It passes no event args and asks the
        /// service for the order again.
        /// </summary>
        private void GetRoamingOrderInfo()
        {
            GetRoamingOrderInfo(null, true);
        }

        /// <summary>
        /// Reuses the known roamingOrderId and can cancel the page change through e.
        /// </summary>
        private void GetRoamingOrderInfo(AeroWizard.WizardPageConfirmEventArgs e)
        {
            GetRoamingOrderInfo(e, false);
        }

        /// <summary>
        /// An INN is always required; a KPP is required only when rdbUL is checked. e may be null,
        /// and Cancel is set only when it is present. With needReload, the order is looked up by
        /// contragent id when an order exists, otherwise by INN and KPP, and then the route list is
        /// rebuilt. Service errors are shown and cancel the page change.
        /// </summary>
        private void GetRoamingOrderInfo(AeroWizard.WizardPageConfirmEventArgs e, bool needReload)
        {
            string inn = txtINN.Text.Trim();
            string kpp = txtKPP.Text.Trim();

            if (inn.IsNullOrEmpty())
            {
                MessageBox.Show(this, "Не был передан ИНН компании", "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (e != null)
                    e.Cancel = true;
                return;
            }

            if (rdbUL.Checked && kpp.IsNullOrEmpty())
            {
                MessageBox.Show(this, "Не был передан КПП компании", "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (e != null)
                    e.Cancel = true;
                return;
            }

            var container = stepWizardRoaming.Pages.Owner;

            try
            {
                RetIntArray erio = null;
                if (needReload)
                {
                    if (order != null)
                    {
                        erio = Context.ReqisterService.GetRoamingOrder(order.Contragent.Id);
                    }
                    else
                    {
                        erio = Context.ReqisterService.GetRoamingOrder(inn, kpp);
                    }

                    // Returns before GetRoamingRows, so the list keeps its old rows and
                    // roamingOrderId keeps its earlier value.
                    if (erio.Value == null)
                    {
                        wizardPageRoutes.Suppress = true;
                        return;
                    }

                    wizardPageRoutes.Suppress = false;

                    roamingOrderId = erio.Value[0];

                    container.Refresh();
                }
                // Without a reload this uses the id set by LoadRoamingOrder or by an earlier
                // reload. When the id is zero, the routes page is hidden.
                GetRoamingRows(container);
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка загрузки заявки!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (e != null)
                    e.Cancel = true;
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                if (e != null)
                    e.Cancel = true;
            }
        }

        private void ReloadOrder()
        {
        }

        /// <summary>
        /// Going back from the operator page reloads the order and routes, so a route created
        /// meanwhile shows up in the list.
        /// </summary>
        private void wizardPageChooseOperator_Rollback(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            GetRoamingOrderInfo(e, true);
        }

        /// <summary>
        /// Going back from the wait page also reloads, so the route just created appears with its
        /// current status.
        /// </summary>
        private void wizardPageWait_Rollback(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            GetRoamingOrderInfo(e, true);
        }

        /// <summary>
        /// GetRoamingRows chooses one value per row. A click on the file column does nothing for
        /// rows set to Nothing.
        /// </summary>
        private enum DocActions
        {
            Upload,
            Show,
            Nothing
        }

        /// <summary>
        /// One row per route in olvFast. The aspect getters show Action, Status, EdoOperName,
        /// EdoId, Doc and CreatedAt. The other properties carry route data into the EdoRouteInfo
        /// built on a file click and into BlockUnblockRoamingRow.
        /// </summary>
        private class RoamingRow
        {
            public string Action { get; set; }
            public Actions ActionEnum { get; set; }
            public int OperId { get; set; }
            public string EdoId { get; set; }
            public string EdoOperName { get; set; }
            public int N { get; set; }
            public string Status { get; set; }
            public string Doc { get; set; }
            public int? FileId { get; set; }
            public int? FileWordId { get; set; }
            public int? LetterId { get; set; }
            public string FileName { get; set; }
            public string FileWordName { get; set; }
            public string FileLetterName { get; set; }
            public DocActions DocAction { get; set; }
            public ClientSystemType ClientSystemType { get; set; }
            public DateTime CreatedAt { get; set; }
            public bool AlreadyAsked { get; set; }
        }

        /// <summary>
        /// Fetches the routes of roamingOrderId, saves an email or name change, and binds one
        /// RoamingRow per route to olvFast. When there is no order or no route, it only hides the
        /// routes page. Service exceptions are not caught here; callers catch them.
        /// </summary>
        private void GetRoamingRows(AeroWizard.WizardPageContainer pageContainer)
        {
            RetEdoRoutes_OrderCabinet re = null;
            if (roamingOrderId == 0)
            {
                wizardPageRoutes.Suppress = true;
                return;
            }

            re = Context.ReqisterService.GetConnectedOperators(roamingOrderId);

            if (re.EdoRoutes == null || re.EdoRoutes.Length == 0)
            {
                wizardPageRoutes.Suppress = true;
                return;
            }

            wizardPageRoutes.Suppress = false;

            // Runs before the rows are built, so an error while saving the email stops the list
            // from being rebuilt.
            UpdateEmail(txtEmail.Text.Trim(), fioFromCert);

            pageContainer.Refresh();

            var rows = new List<RoamingRow>();
            foreach (var ero in re.EdoRoutes)
            {
                var row = new RoamingRow();
                // Both branches set an empty Action with Actions.Nothing, so clicks on column 0
                // end in the early return in olvFast_CellClick.
                if (!ero.EdoId.IsNullOrEmpty() && !ero.BlockDate.HasValue)
                {
                    row.Action = string.Empty;
                    row.ActionEnum = Actions.Nothing;
                }
                else
                {
                    row.Action = string.Empty;
                    row.ActionEnum = Actions.Nothing;
                }

                row.EdoId = ero.EdoId;
                row.N = ero.N;
                row.OperId = ero.OperatorId;
                // Operator names come from opers. A route whose operator is not in that list makes
                // First throw.
                row.EdoOperName = opers.EdoInfos.First(x => x.Id == ero.OperatorId).Name;
                row.ClientSystemType = ero.ClientSystemType;
                row.CreatedAt = ero.CreatedAt;
                row.AlreadyAsked = ero.AlreadyAsked;
                
                // A blocked route shows failure even when it also has a delete date. A deleted
                // route shows closed. Otherwise a route without an EDO id shows in progress, and
                // one with an EDO id shows completed.
                if (ero.BlockDate.HasValue)
                {
                    row.Status = "Не удалось настроить роуминг";
                }
                else if (ero.DeleteDate.HasValue)
                    row.Status = "Маршрут закрыт";
                else
                {
                    row.Status = ero.EdoId.IsNullOrEmpty() ? "Выполняется подключение" : "Подключение успешно завершено";
                }

                // An existing scan gives a "show" link. With no scan, only a route for
                // KALUGA_ASTRAL_ID with client system AT that is not blocked gives an "upload"
                // link. Any other route leaves Doc null, so its file cell is blank.
                if (ero.RoamingDoc != null)
                {
                    row.DocAction = DocActions.Show;
                    row.Doc = "показать";
                    row.FileId = ero.RoamingDoc.Id;
                    row.FileName = ero.RoamingDoc.Name;
                }
                else if (ero.OperatorId == KALUGA_ASTRAL_ID && ero.ClientSystemType == ClientSystemType.AT && !ero.BlockDate.HasValue)
                {
                    row.DocAction = DocActions.Upload;
                    row.Doc = "загрузить";
                }
                else
                {
                    row.DocAction = DocActions.Nothing;
                }

                if (ero.RoamingDocWord != null)
                {
                    row.FileWordId = ero.RoamingDocWord.Id;
                    row.FileWordName = ero.RoamingDocWord.Name;
                }

                if (ero.RoamingLetter != null)
                {
                    row.LetterId = ero.RoamingLetter.Id;
                    row.FileLetterName = ero.RoamingLetter.Name;
                }

                rows.Add(row);
            }

            // olvN shows CreatedAt, and sorting on it descending puts the newest route first. The
            // getters are reassigned on each call, which has the same effect every time.
            olvN.AspectGetter = x => ((RoamingRow)x).CreatedAt;
            olvColumnAction.AspectGetter = x => ((RoamingRow)x).Action;
            olvColumnUserStatus.AspectGetter = x => ((RoamingRow)x).Status;
            olvColumOperator.AspectGetter = x => ((RoamingRow)x).EdoOperName;
            olvColumnEdoId.AspectGetter = x => ((RoamingRow)x).EdoId;
            olvFile.AspectGetter = x => ((RoamingRow)x).Doc;
            olvFast.Objects = rows;
            olvFast.Sort(olvN, SortOrder.Descending);
        }

        /// <summary>
        /// Returns when there is no order. The new email and name are compared with the order's
        /// email contact ignoring case, and the service is called only when at least one differs.
        /// When the contact is missing, both stored values are null, so any non-null input triggers
        /// the update.
        /// </summary>
        private void UpdateEmail(string newEmail, string newFio)
        {
            string email = null;
            string fio = null;
            if (order == null)
                return;
            var contact = order.Contacts.GetOrderContactByType(ContactType.Email);
            if (contact != null)
            {
                email = contact.Value;
                fio = contact.Fio;
            }

            // For example, an email that differs only in letter case, with the same name, causes
            // no service call.
            if (string.Equals(email, newEmail, StringComparison.OrdinalIgnoreCase) && string.Equals(fio, newFio, StringComparison.OrdinalIgnoreCase))
                return;

            Context.ReqisterService.UpdateClientEmail(order.Id, newEmail, newFio);
        }

        /// <summary>
        /// Runs only on entering the operator page, so the panels, labels and AllowNext match the
        /// current combo value.
        /// </summary>
        private void stepWizardEdo_SelectedPageChanged(object sender, EventArgs e)
        {
            if (stepWizardRoaming.SelectedPage != wizardPageChooseOperator)
                return;

            ChoosePageContent();
        }

        /// <summary>
        /// Jumps straight to the operator page from the routes page, whose own Next is turned off
        /// in the designer.
        /// </summary>
        private void btnCreateRoute_Click(object sender, EventArgs e)
        {
            var container = stepWizardRoaming.Pages.Owner;
            container.NextPage(wizardPageChooseOperator, true);
        }

        /// <summary>
        /// Builds a RoamingOrder from the form, rejects a duplicate pending request for the same
        /// operator, then either sends an invitation or creates a roaming order. Any rejection or
        /// failure sets e.Cancel, so the wizard stays on this page.
        /// </summary>
        private void wizardPageChooseOperator_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            // The cast needs SelectedValue to be the int id set up by the binding in Shown.
            int opId = (int)cmbEdoOperator.SelectedValue;

            RoamingOrder ro = new RoamingOrder();
            ro.ContragentTheir = new Ru.TorvaTro.MiraLix.Classes.Contragent();
            // The contragent id is sent only when the order's contragent is already stored, that
            // is, when its Id is greater than zero.
            if (order != null && order.Contragent != null && order.Contragent.Id > 0)
                ro.ContragentTheir.Id = order.Contragent.Id;
            ro.ContragentTheir.Inn = txtINN.Text.Trim();
            ro.ContragentTheir.ShortName = txtOrgName.Text.Trim();

            ro.PreContragentReceiverName = txtOrgName.Text.Trim();

            // IP sets PersonalInfo with IndividualBusinessman, FL sets PersonalInfo with defaults,
            // and any other choice sets LegalInfo with the KPP.
            if (rdbIP.Checked)
            {
                ro.ContragentTheir.PersonalInfo = new ContragentPersonalInfo();
                ro.ContragentTheir.PersonalInfo.IndividualBusinessman = true;
            }
            else if (rdbFL.Checked)
            {
                ro.ContragentTheir.PersonalInfo = new ContragentPersonalInfo();
            }
            else
            {
                ro.ContragentTheir.LegalInfo = new ContragentLegalInfo();
                ro.ContragentTheir.LegalInfo.Kpp = txtKPP.Text.Trim();
            }

            ro.CertHash = certHash;
            ro.CertificateSubject = certSubject;

            ro.Contacts = new List<OrderContacts>();
            // The email contact uses the name from the certificate and the text currently in the
            // email box.
            ro.Contacts.Add(new OrderContacts() { Fio = fioFromCert, Type = ContactType.Email, Value = txtEmail.Text });

            // The system type is AT only when the document page is not suppressed, rdb1CEdo is
            // checked and the operator is KALUGA_ASTRAL_ID. Every other combination sends Other.
            ClientSystemType cst = ClientSystemType.Other;
            if (!wizardPageRoamingDoc.Suppress && rdb1CEdo.Checked && opId == KALUGA_ASTRAL_ID)
            {
                cst = ClientSystemType.AT;
            }

            RetEdoRoutes_OrderCabinet re = null;
            // Only pending routes count: those with no EDO id and no block date. For example, a
            // route for the same operator that already has an EDO id does not block a new request,
            // but one still waiting for its EDO id does.
            if (roamingOrderId != 0)
            {
                re = Context.ReqisterService.GetConnectedOperators(roamingOrderId);

                if (re.EdoRoutes != null && re.EdoRoutes.Length != 0)
                {
                    foreach (var ero in re.EdoRoutes)
                    {
                        if (!ero.EdoId.IsNullOrEmpty() || ero.BlockDate.HasValue)
                            continue;

                        if (ero.OperatorId == opId)
                        {
                            MessageBox.Show(this, "Заявка на роуминг для выбранного Оператора ЭДО СФ уже создана ранее. Дождитесь результата настройки или выберите нового Оператора ЭДО СФ для настройки роуминга.", "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }

            // IsInvite and the cached connection check together choose between sending an
            // invitation and creating an order.
            bool is_invite = IsInvite(opId);

            // IdEdo of the chosen operator is the prefix the typed EDO id must start with.
            string idPrefix = opers.EdoInfos.First(x => x.Id == opId).IdEdo;

            //если нужно отправлять приглашение
            if (is_invite && checkd && !isRoamingExists)
            {
                // Reached only for an invite operator after a successful check that found no
                // active connection. The typed id must be non-empty, at least 4 characters long,
                // and its first 3 characters must equal the operator prefix exactly, including
                // case.
                string edoid = txtEdoId.Text.Trim();

                if (edoid.IsNullOrEmpty())
                {
                    MessageBox.Show(this, "Не был передан ИД ЭДО",
                            "Кабинет заявки",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                // At least four characters means the id has the 3-character prefix plus at least
                // one more character. For example, "abc" is rejected here, and "abcd" goes on to
                // the prefix test.
                if (edoid.Length < 4)
                {
                    MessageBox.Show(this, "ИД ЭДО должен быть длиннее 3 символов",
                            "Кабинет заявки",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }

                if (!edoid.Substring(0, 3).Equals(idPrefix))
                {
                    MessageBox.Show(this, "Переданный ИД ЭДО не принадлежит Оператору", "Кабинет заявки",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }

                try
                {
                    // This path does not set edoInfo, so the file handlers still see the previous
                    // value.
                    var res = Context.ReqisterService.SendInvite(opId, ro, edoid);
                    if (res == null || !res.Value)
                    {
                        MessageBox.Show(this, "Не удалось отправить приглашение на ЭДО", "Кабинет заявки",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }

                }
                catch (RegisterServiceException ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Не удалось создать заявку на подключение роуминга!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                catch (Exception ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
            }
            else
            {
                try
                {
                    // The result is kept in edoInfo for the document page, whose attach handlers
                    // and FillEdoFiles work on edoInfo.EdoRoute.
                    edoInfo = Context.ReqisterService.CreateRoamingOrder(opId, ro, cst);
                    if (edoInfo == null || edoInfo.EdoRoute == null)
                    {
                        MessageBox.Show(this, "Не удалось создать заявку на подключение роуминга", "Кабинет заявки",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
                        e.Cancel = true;
                        return;
                    }
                }
                catch (RegisterServiceException ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Не удалось создать заявку на подключение роуминга!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
                catch (Exception ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    e.Cancel = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Column 0 is the action link and column 4 is the file link, matching the order of
        /// olvFast's columns in the designer. Clicks on any other column are ignored.
        /// </summary>
        private void olvFast_CellClick(object sender, CellClickEventArgs e)
        {
            var row = e.Model as RoamingRow;
            if (row == null)
                return;

            if (e.ColumnIndex == 0)
            {
                // After a delete or restore, the list is reloaded from the service. Rows with
                // Nothing return before that reload.
                if (row.ActionEnum == Actions.UnDelete)
                {
                    BlockUnblockRoamingRow(row, false);
                }
                else if (row.ActionEnum == Actions.Delete)
                {
                    BlockUnblockRoamingRow(row, true);
                }
                else if (row.ActionEnum == Actions.Nothing)
                {
                    return;
                }

                GetRoamingOrderInfo();
            }
            else if (e.ColumnIndex == 4)
            {
                // Rows without a document action do nothing. Otherwise the document page is turned
                // on and the document dialog opens for the route.
                if (row.DocAction == DocActions.Nothing)
                    return;

                wizardPageRoamingDoc.Suppress = false;

                // When a route was just created, a clone of edoInfo's route is used instead of the
                // clicked row's data. Otherwise the route is rebuilt from the row, with each file
                // included only when the row has its id.
                var eri = new EdoRouteInfo();
                if (edoInfo != null && edoInfo.EdoRoute != null)
                    eri = (EdoRouteInfo)edoInfo.EdoRoute.Clone();
                else
                {
                    eri.OperatorId = row.OperId;
                    eri.N = row.N;
                    eri.ClientSystemType = row.ClientSystemType;
                    eri.AlreadyAsked = row.AlreadyAsked;
                    eri.EdoId = row.EdoId;

                    if (row.FileId != null)
                    {
                        eri.RoamingDoc = new RoamingFile();
                        eri.RoamingDoc.Id = row.FileId.Value;
                        eri.RoamingDoc.Name = row.FileName;
                    }
                    if (row.FileWordId != null)
                    {
                        eri.RoamingDocWord = new RoamingFile();
                        eri.RoamingDocWord.Id = row.FileWordId.Value;
                        eri.RoamingDocWord.Name = row.FileWordName;
                    } 
                    if (row.LetterId != null)
                    {
                        eri.RoamingLetter = new RoamingFile();
                        eri.RoamingLetter.Id = row.LetterId.Value;
                        eri.RoamingLetter.Name = row.FileLetterName;
                    }
                }

                // The order and routes are reloaded when the dialog returns OK, or when it returns
                // anything else but sets NeedReload.
                using (var dfDialog = new DownloadDocForm(roamingOrderId, eri))
                {
                    var res = dfDialog.ShowDialog();
                    if (res != DialogResult.OK)
                    {
                        if (!dfDialog.NeedReload)
                            return;
                    }

                    GetRoamingOrderInfo();
                }
            }
        }

        /// <summary>
        /// Deleting first asks for confirmation, with No as the default button; restoring does not
        /// ask. A false or null result shows the same "could not delete" message in both cases.
        /// Errors are shown, not thrown.
        /// </summary>
        private void BlockUnblockRoamingRow(RoamingRow row, bool block)
        {
            try
            {
                RetBool er = null;
                if (block)
                {
                    if (MessageBox.Show(this, "Вы подтверждаете удаление маршрута?" + Environment.NewLine + "Обратите внимание на то, что при удалении маршрута Вы не сможете получать счета-фактуры на ИД ЭДО, указанный в маршруте!", "Кабинет заявки",
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.No)
                        return;

                    er = Context.ReqisterService.DeleteRoute(roamingOrderId, row.OperId, row.N);
                }
                else
                    er = Context.ReqisterService.UnDeleteRoute(roamingOrderId, row.OperId, row.N);

                if (er == null || !er.Value)
                {
                    MessageBox.Show(this, "Не удалось удалить маршрут", "Кабинет заявки",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Не удалось удалить маршрут!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void label3_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// rdbUL, rdbIP and rdbFL all use this handler, so the KPP label and box are visible only
        /// while the legal-entity option is checked.
        /// </summary>
        private void rdbIP_CheckedChanged(object sender, EventArgs e)
        {
            lblKpp.Visible = txtKPP.Visible = rdbUL.Checked;
        }

        /// <summary>
        /// Action kinds for column 0: Delete leads to DeleteRoute, UnDelete to UnDeleteRoute, and
        /// Nothing ignores the click.
        /// </summary>
        private enum Actions
        {
            Delete,
            UnDelete,
            Nothing
        }

        /// <summary>
        /// Both product radios use this handler. The document page is hidden while rdbKalugaAstral
        /// is checked and shown when rdb1CEdo is chosen.
        /// </summary>
        private void rdbKalugaAstral_CheckedChanged(object sender, EventArgs e)
        {
            wizardPageRoamingDoc.Suppress = rdbKalugaAstral.Checked;
            var container = stepWizardRoaming.Pages.Owner;
            container.Refresh();
        }

        /// <summary>
        /// Returns true for exactly the four ids held in the fields above and false for any other
        /// operator id.
        /// </summary>
        private bool IsInvite(int selectedId)
        {
            bool is_kaluga = selectedId == KALUGA_ASTRAL_ID;
            bool is_tensor = selectedId == TENSOR_ID;
            bool is_taxcom = selectedId == TAXCOM;
            bool is_kontur = selectedId == KONTUR_ID;

            return is_tensor || is_kaluga || is_taxcom || is_kontur;
        }

        private void cmbEdoOperator_SelectedIndexChanged(object sender, EventArgs e)
        {
            ChoosePageContent();
        }

        /// <summary>
        /// Sets up the operator page for the selected id: the invite panel and texts, a one-time
        /// check for an existing connection, and AllowNext. A selection that is not yet an int id
        /// is ignored.
        /// </summary>
        private void ChoosePageContent()
        {
            if (!(cmbEdoOperator.SelectedValue is int))
                return;

            int opId = (int)cmbEdoOperator.SelectedValue;

            bool is_kaluga = opId == KALUGA_ASTRAL_ID;
            bool is_kontur = opId == KONTUR_ID;
            bool is_tensor = opId == TENSOR_ID;
            bool is_taxcom = opId == TAXCOM;

            bool is_invite = IsInvite(opId);

            // This first value holds only if the connection check below fails. On success it is
            // replaced at the end of the method.
            wizardPageChooseOperator.AllowNext = (!is_kontur) && (!is_invite);

            panelInvite.Visible = is_invite;
            // Every change of operator hides the product panel and suppresses the document page,
            // so an earlier product choice does not carry over.
            panelKaluga.Visible = false;
            wizardPageRoamingDoc.Suppress = true;

            // {0} receives the operator's display name or its IdEdo prefix. Operators that are not
            // invite operators keep the previous label texts, but the invite panel is hidden for
            // them.
            string infoMessage = "Для получения счетов-фактур через Оператора ЭДО {0} должен быть настроен роуминговый маршрут";
            string idMessage = "Заполните Ваш ИД ЭДО (начинается с {0}...)";
            if (is_tensor)
            {
                lblRoamingMessage.Text = string.Format(infoMessage, "Тензор (СБИС)");
                lblFillEdoId.Text = string.Format(idMessage, opers.EdoInfos.First(x => x.Id == TENSOR_ID).IdEdo);
            }
            else if (is_kaluga)
            {
                lblRoamingMessage.Text = string.Format(infoMessage, "Калуга Астрал");
                lblFillEdoId.Text = string.Format(idMessage, opers.EdoInfos.First(x => x.Id == KALUGA_ASTRAL_ID).IdEdo);
            }
            else if (is_taxcom)
            {
                lblRoamingMessage.Text = string.Format(infoMessage, "Такском");
                lblFillEdoId.Text = string.Format(idMessage, opers.EdoInfos.First(x => x.Id == TAXCOM).IdEdo);
            }
            else if (is_kontur)
            {
                lblRoamingMessage.Text = string.Format(infoMessage, "Контур (Диадок)");
                lblFillEdoId.Text = string.Format(idMessage, opers.EdoInfos.First(x => x.Id == KONTUR_ID).IdEdo);
            }

            var container = stepWizardRoaming.Pages.Owner;
            container.Refresh();

            string inn = txtINN.Text.Trim();
            string kpp = txtKPP.Text.Trim();

            // The connection check is made by INN and KPP only once per form, on the first invite
            // operator selected. Later selections reuse the stored result.
            if (is_invite && !checkd)
            {
                try
                {
                    var ret = Context.ReqisterService.IsActiveConnectionExists(inn, kpp);
                    isRoamingExists = ret.Value;
                    checkd = true;
                }
                catch (RegisterServiceException ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Ошибка проверки существования маршрута!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // On failure checkd stays false, so the next selection tries again. Returning
                    // here skips the label and AllowNext updates below.
                    return;
                }
                catch (Exception ex)
                {
                    string innerErrorText = string.Empty;
                    if (ex.InnerException != null)
                        innerErrorText = ex.InnerException.Message;
                    MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                    "Кабинет заявки",
                                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
            }

            // The label text and colour depend only on the stored result. Whether the label is
            // visible is decided next.
            if (isRoamingExists)
            {
                lblRoumingRouteAlreadyExists.Text = "Роуминг уже настроен";
                lblRoumingRouteAlreadyExists.ForeColor = Color.ForestGreen;
            }
            else
            {
                lblRoumingRouteAlreadyExists.Text = "Роуминг не настроен";
                lblRoumingRouteAlreadyExists.ForeColor = Color.DodgerBlue;
            }
            lblRoumingRouteAlreadyExists.Visible = is_invite && checkd;
            // The EDO id box and its label appear only for an invite operator after a check that
            // found no active connection, the same condition under which the commit sends an
            // invitation.
            txtEdoId.Visible = lblFillEdoId.Visible = is_invite && checkd && !isRoamingExists;

            // For example, an operator id outside the four gives true, and an invite operator
            // whose check found an active connection gives false.
            wizardPageChooseOperator.AllowNext = (!is_invite) || (is_invite && checkd && !isRoamingExists);
        }

        private void btnDownloadRoaming_Click(object sender, EventArgs e)
        {
            // Functions.DownloadRoamingDocument handles the template download through saveDialog.
            Functions.DownloadRoamingDocument(this, saveDialog);
        }

        /// <summary>
        /// Passes false to AttachRoamingFile, while the Word control passes true. On success
        /// FillEdoFiles reloads the route so the control shows the stored file. This relies on
        /// edoInfo holding a route.
        /// </summary>
        private void fileDocRoaming_Attach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            bool success = Functions.AttachRoamingFile(this, openDialog, edoInfo.EdoRoute, false);
            if (!success)
                return;

            FillEdoFiles();
        }

        /// <summary>
        /// Continues only when rdb1CEdo is checked and both the scan and the Word document are
        /// attached. The letter is not required. Passing clears edoInfo, so the next file-column
        /// click rebuilds the route from its row.
        /// </summary>
        private void wizardPageRoamingDoc_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            if (!rdb1CEdo.Checked)
            {
                e.Cancel = true;
            }
            else if (fileDocRoaming.FileFromDb == null || fileDocRoamingWord.FileFromDb == null)
            {
                MessageBox.Show(this, "Не загружен документ для настройки роуминга", 
                    "Кабинет заявки",
                     MessageBoxButtons.OK, 
                     MessageBoxIcon.Information);
                e.Cancel = true;
            }
            else
                edoInfo = null;
        }

        /// <summary>
        /// Finishing the wizard from the wait page also clears the current route.
        /// </summary>
        private void wizardPageWait_Commit(object sender, AeroWizard.WizardPageConfirmEventArgs e)
        {
            edoInfo = null;
        }

        /// <summary>
        /// The control is cleared only when fe.Dettach, called with WarnLevel.Stop, returns true.
        /// </summary>
        private void fileDocRoaming_Dettach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            if (!fe.Dettach((int)WarnLevel.Stop, ref file))
                return;

            fileDocRoaming.FileFromDb = null;
            fileDocRoaming.Refresh();
        }

        /// <summary>
        /// Printing is wired only on the scan control.
        /// </summary>
        private void fileDocRoaming_Print(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            fe.Print(ref file);
        }

        private void fileDocRoaming_Open(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            fe.Open(ref file);
        }

        /// <summary>
        /// The true flag marks this as the Word version of the roaming document. It also relies on
        /// edoInfo holding a route.
        /// </summary>
        private void fileDocRoamingWord_Attach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            bool success = Functions.AttachRoamingFile(this, openDialog, edoInfo.EdoRoute, true);
            if (!success)
                return;

            FillEdoFiles();
        }

        private void fileDocRoamingWord_Dettach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            if (!fe.Dettach((int)WarnLevel.Stop, ref file))
                return;

            fileDocRoamingWord.FileFromDb = null;
            fileDocRoamingWord.Refresh();
        }

        /// <summary>
        /// Opens the operator's roaming page in the default browser through the shell.
        /// </summary>
        private void linkDiadoc_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://www.diadoc.ru/roaming");
        }

        /// <summary>
        /// Downloads the instruction archive from the service and lets the user save it. A service
        /// error or an empty file stops before the save dialog appears.
        /// </summary>
        private void btnLoadKonturInstruction_Click(object sender, EventArgs e)
        {
            byte[] fileData = null;
            try
            {
                var res = Context.ReqisterService.DownloadKontruInstruction();
                fileData = res.Value;
            }
            catch (RegisterServiceException ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Ошибка получения содержимого файла!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            catch (Exception ex)
            {
                string innerErrorText = string.Empty;
                if (ex.InnerException != null)
                    innerErrorText = ex.InnerException.Message;
                MessageBox.Show(this, "Неопределенная ошибка!\r\n" + ex.Message + " => " + innerErrorText,
                                "Кабинет заявки",
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // An empty or missing byte array is reported and nothing is written to disk.
            if (fileData.IsNullOrEmpty())
            {
                MessageBox.Show(this, "Получен пустой файл!", "Кабинет заявки",
                                     MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // The default name and a filter that allows only zip files are set before the dialog
            // opens.
            saveDialog.FileName = "Инструкция по отправке заявки.zip";
            saveDialog.Filter = "Архивы |*.zip";
            if (saveDialog.ShowDialog(this) == DialogResult.Cancel)
                return;

            try
            {
                File.WriteAllBytes(saveDialog.FileName, fileData);
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, "Ошибка сохранения файла!\r\n" + ex.Message, "Кабинет заявки",
                                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            
            // The "/select," argument makes Explorer open the folder with the saved file
            // highlighted.
            if (MessageBox.Show(this, "Шаблон декларации сохранен.\r\nОткрыть папку с файлом?", "Кабинет заявки",
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                System.Diagnostics.Process.Start("explorer.exe", "/select," + saveDialog.FileName);
            }
        }

        private void fileLetterRoaming_Attach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            // The letter goes through AttachRoamingLetterFile. As with the other attach handlers,
            // FillEdoFiles refreshes the controls on success.
            var success = Functions.AttachRoamingLetterFile(this, openDialog, edoInfo.EdoRoute);
            if (!success)
                return;

            FillEdoFiles();
        }

        private void fileLetterRoaming_Dettach(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            if (!fe.Dettach((int)WarnLevel.Stop, ref file))
                return;

            fileLetterRoaming.FileFromDb = null;
            fileLetterRoaming.Refresh();
        }

        private void fileLetterRoaming_Open(ref Ru.TorvaTro.MiraLix.OrderCabinet.Store.XmlStoreFile file)
        {
            fe.Open(ref file);
        }

        private void btnDownloadRoamingLetter_Click(object sender, EventArgs e)
        {
            // Functions.DownloadRoamingLetter handles the letter template download through
            // saveDialog.
            Functions.DownloadRoamingLetter(this, saveDialog);
        }

        private void linkTensor_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the invitation help page in the default browser through the shell.
            System.Diagnostics.Process.Start("https://sbis.ru/help/edo/invite");
        }
    }
}
