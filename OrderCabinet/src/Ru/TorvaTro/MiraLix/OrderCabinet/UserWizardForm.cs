/*
 * A WinForms wizard form for editing the user attached to one order product, built from a partial
 * class whose designer part creates the pages and controls. The constructor checks its argument,
 * builds the controls, then hands off to MakeUpInterface. That method reads the product and
 * Context.Order and sets the private flags IsQualified, IsFizik, IsFizikOrIP, IsAgent,
 * IsAgentWithEp and IsZenvenexProcess. It loads the identification kind, sign type, head email,
 * identification point and workflow step from Context.ReqisterService, then fills labels, template
 * names, radio buttons and the wizard title from those flags. The helper methods read the flags
 * and fields that MakeUpInterface has already set, so their call order inside it matters, and
 * SetControlState comes last.
 */
using System;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Windows.Forms;
using AeroWizard;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet.Enums;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.WorkFlowEngine;
using PdfiumViewer;
using System.Net.Sockets;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class UserWizardForm : Form
    {
        /// <summary>
        /// Created in MakeUpInterface with this form passed in, before any other setup runs.
        /// </summary>
        private FileControlExtras fe;
        /// <summary>
        /// Starting value copied into curRefreshSeconds each time MakeUpInterface runs.
        /// </summary>
        const int maxRefreshSeconds = 300;
        const int maxDnItemLengthSTREET = 128;
        const int maxContragentShortName = 128;
        /// <summary>
        /// Copied from the constructor argument, and forced to true by MakeUpInterface only under
        /// the view-mode condition at its end; SetControlState runs after that decision.
        /// </summary>
        private bool readOnly = false;
        /// <summary>
        /// Reset to false near the end of MakeUpInterface, whatever the loading steps did before.
        /// </summary>
        private bool generateDocs = false;
        private OrderProduct oProduct = null;
        /// <summary>
        /// Set from OidHealper.IsProductQualified, and it decides which service calls, labels,
        /// template names and title format MakeUpInterface uses.
        /// </summary>
        private bool IsQualified = false;
        /// <summary>
        /// True only when the order's contragent has personal info that is not marked as an
        /// individual businessman; IsFizikOrIP drops that last test.
        /// </summary>
        private bool IsFizik = false;
        private bool IsFizikOrIP = false;
        private bool SignByCert = false;
        /// <summary>
        /// Workflow number returned by Context.GetBaseOrderWorkflow; 0 until that call succeeds.
        /// </summary>
        private int baseOrder = 0;
        private X509Certificate2 clientCertificate = null;
        /// <summary>
        /// Stays Eauc unless the product is qualified and the register service returns a non-null
        /// value.
        /// </summary>
        private IdentificationKind identificationKind = IdentificationKind.Eauc;
        /// <summary>
        /// Stays Uc unless the product is qualified and GetUserIdentificationPoint returns a value;
        /// SetRdbIdentKind turns it into a checked radio button.
        /// </summary>
        private UserIdentificationPoint userIdentificationPoint = UserIdentificationPoint.Uc;
        /// <summary>
        /// Sign type code read by SetSignType and passed to SetFinalText: 0 or 1 selects signing by
        /// certificate and 2 selects signing by signature; it stays 0 unless the agent-with-EP
        /// branch sets it.
        /// </summary>
        int signType = 0;

        bool IsAgent = false;
        private bool IsAgentWithEp = false;
        private bool isServiceCert = false;
        private bool IsZenvenexProcess = false;
        /// <summary>
        /// Countdown value that starts at maxRefreshSeconds on each load.
        /// </summary>
        private int curRefreshSeconds = 0;

        /// <summary>
        /// Length limits for the user DN items, one constant per item suffix, used as plain counts.
        /// </summary>
        const int maxDnItemLengthL = 128;
        const int maxDnItemLengthCN = 64;
        const int maxDnItemLengthE = 128;
        const int maxDnItemLengthOU = 64;
        const int maxDnItemLengthT = 64;
        const int maxDnItemLengthSN = 64;
        const int maxDnItemLengthG = 64;
        const int maxDnItemLengthS = 128;
        const int maxDnItemLengthInn = 12;
        const int maxDnItemLengthInnLe = 10;
        const int maxDnItemLengthOgrn = 15;

        // Свойство для кабинета АЦ - задавать базу доступных типов сертификата
        private FreeForSelectCertType freeForSelectCertType = FreeForSelectCertType.BothTypes;
        /// <summary>
        /// Setter-only, so callers can change the allowed certificate types but cannot read them
        /// back through this property.
        /// </summary>
        public FreeForSelectCertType FreeForSelectCertType
        {
            set
            {
                freeForSelectCertType = value;
            }
        }

        /// <summary>
        /// Both template names stay null until MakeUpInterface picks them; for a non-qualified
        /// product whose issue type is not Qualified, only warrantTemplateName gets a value.
        /// </summary>
        private string applicTemplateName = null;
        private string warrantTemplateName = null;

        /// <summary>
        /// Workflow step of the sub-order, loaded only for qualified products; otherwise 0 is what
        /// SetControlState receives.
        /// </summary>
        private int currentSubOrderStep = 0;

        private IContainer components = null;

        private StepWizardControl wizard;
        private WizardPage wizardPageDn;
        private WizardPage wizardPageDocCertScans;
        private WizardPage wizardPageServiceCert;
        private Panel panel7;
        private Label label18;
        private Label label42;
        private Label label40;
        private Label label39;
        private Label label38;
        private Label label37;
        private Label label36;
        private TextBox txtUserDnC;
        private Label label35;
        private TextBox txtUserDnS;
        private Label label34;
        private TextBox txtUserDnL;
        private Label label33;
        private TextBox txtUserDnT;
        private Label label32;
        private TextBox txtUserDnOu;
        private TextBox txtUserDnO;
        private Label label31;
        private Label label30;
        private Label label29;
        private Label label28;
        private TextBox txtUserDnE;
        private Label label27;
        private TextBox txtUserDnCn;
        private WizardPage wizardPagePassport;
        private Panel panel1;
        private Label label1;
        private Label label85;
        private DateTimePicker dtUserPassportDate;
        private TextBox txtUserPassportIssuer;
        private Label label46;
        private Label label45;
        private CheckBox chkCheckUserDn;
        private CheckBox chkCheckUserPassport;
        private Panel panel2;
        private FilesControl fileServiceCert;
        private Panel panel3;
        private Label label8;
        private Button btnShowServiceCert;
        private Panel panel4;
        private Label label7;
        private WizardPage wizardPageUserCheck;
        private Panel panel5;
        private Label lblFinalText;
        private SaveFileDialog saveDialog;
        private OpenFileDialog openDialog;
        private FilesControl filePasport;
        private Label label9;
        private WizardPage wizardPageDocCertBlanks;
        private Panel panel6;
        private TextBox txtUserDnUn;
        private Label label13;
        private Panel panelDoverData;
        private Label label4;
        private Panel panel13;
        private Label label10;
        private Label label11;
        private Label label6;
        private Label label16;
        private Label label17;
        private Label label20;
        private Button btnHelp;
        private Label lblEtranCnInfo;
        private Label label15;
        private Button btnUpdateDocsP3;
        private MaskedTextBox txtUserPassportSn;
        private ComboBox cbUserPassportSnMask;
        private System.Windows.Forms.Timer timerReloadSubOrder;
        private WizardPage wizardPageEtranUn;
        private TableLayoutPanel tableLayoutPanel2;
        private Button btnGetUnAuto;
        private Panel panel16;
        private Label label43;
        private Label label44;
        private Label txtEtranUn;
        private Panel panel17;
        private Label label48;
        private Label lblEtranUnFromDn;
        private WizardPage wizardPageSnils;
        private Label label64;
        private Label label63;
        private FilesControl fileSnils;
        private Label label65;
        private Panel panel20;
        private Label label89;
        private TextBox textBox9;
        private Label label87;
        private Label label84;
        private Label label82;
        private TextBox textBox7;
        private TextBox textBox6;
        private Label label81;
        private TextBox textBox5;
        private Label label80;
        private TextBox textBox4;
        private Label label79;
        private TextBox textBox3;
        private Label label78;
        private TextBox textBox2;
        private Label label77;
        private Label label75;
        private Label label74;
        private Label label73;
        private Label label72;
        private Label label71;
        private CheckBox checkBox1;
        private TextBox textBox1;
        private Label label70;
        private Label label69;
        private Label label68;
        private Label label67;
        private Label label66;
        private Label label76;
        private Button btnRegenDocs;
        private Panel panelDoverTemplate;
        private Label lblWarrant;
        private Button button4;
        private Panel panelP13;
        private FilesControl fileP13Template;
        private Label label14;
        private Button button3;
        private Panel panelP3;
        private FilesControl fileP3Template;
        private Label lblApplic;
        private Button button2;
        private Label lblMiniStepInstructions;
        private Label lblStepGlobalInstruction;
        private ToolTip toolTipHint;
        private FilesControl fileP4Template;
        private Label label122;
        private Panel panelDoverScan;
        private FilesControl fileP4;
        private Label lblWarrantScan;
        private Button button6;
        private FilesControl fileP3;
        private Label lblApplicScan;
        private DateTimePicker dtUserWarrantDateTo;
        private DateTimePicker dtUserWarrantDateFrom;
        private Label label47;
        private TextBox txtUserWarrantNumber;
        private Panel panelP3Scan;
        private Button button5;
        private Panel panelP13Scan;
        private FilesControl fileP13;
        private Button button1;
        private Label label5;
        private Panel panelDoverDate;
        private DateTimePicker dtpNewWarrantDate;
        private Label label19;
        private Button button7;
        private WizardPage wizardPageCertType;
        private Label label25;
        private Label label124;
        private Label label125;
        private RadioButton rbQualifCert;
        private RadioButton rbEtran;
        private Label label126;
        private TextBox txtPassportType;
        private System.Windows.Forms.Timer timerSentCode;
        private GroupBox grpSmevData;
        private Label lblBirthDay;
        private ComboBox cmbGender;
        private Label lblGender;
        private DateTimePicker dtpBirthDay;
        private TextBox txtIssuerCode;
        private Label label148;
        private WizardPage wizardPageDocSignType;
        private Label label149;
        private Label label150;
        private RadioButton rdbBySign;
        private RadioButton rdbByCert;
        private Label label152;
        private TextBox txtEtranLogin;
        private CheckBox chkSignByEP;
        private Panel panelOrgHeader;
        private TextBox txtOrgHeaderEmail;
        private Label label151;
        private Label label154;
        private TextBox txtOrgHeaderEmailFirst;
        private Label label153;
        private Label label155;
        private Label label119;
        private FilesControl filesInnPhiz;
        private WizardPage wizardPageIdentificationKind;
        private Label label158;
        private WizardPage wizardPageCertRequestSign;
        private Label labelsignStatus;
        private Label label123;
        private Button btnSign;
        private PdfViewer pdfViewApp;
        private FilesControl fileApplicationBlankFirst;
        private Button btnRefreshDoc;
        private WizardPage wizardPageBlankConfirmKey;
        private Panel panel12;
        private Label label165;
        private FilesControl filesControlBlankConfirmScan;
        private Button button11;
        private Panel panel10;
        private FilesControl filesControlBlankConfirm;
        private Label label164;
        private Button button10;
        private Label label120;
        private Label label163;
        private WizardPage wizardPageSignInstruction;
        private Label label166;
        private Label label169;
        private Label label168;
        private Label label167;
        private FilesControl filesControlList;
        private FilesControl filesControlReceipt;
        private FilesControl filesControlInstruction;
        private Button btnInstallCertificate;
        private Button btnEdit;
        private WizardPage wizardPageDocCertBlanksQualif;
        private Label label2;
        private Button btnRegenDocsQualif;
        private Label label21;
        private Label label24;
        private Panel panel18;
        private FilesControl fileP3TemplateQualif;
        private Label lblApplicQualif;
        private Button button15;
        private WizardPage wizardPageInstallCert;
        private Label label50;
        private Label lblCertTested;
        private Label lblCertInstalled;
        private PictureBox picCertTested;
        private PictureBox picCertInstalled;
        private Button btnInstallQualifCert;
        private WizardPage wizardPageDNCFizik;
        private MaskedTextBox txtUserDncFizikSnils;
        private Label label51;
        private TextBox txtUserDncFizikG;
        private Label label52;
        private Label label53;
        private Label label54;
        private TextBox txtUserDncFizikE;
        private Label label55;
        private Label label56;
        private Label label58;
        private Label label60;
        private Label label62;
        private TextBox txtUserDncFizikInn;
        private Label label127;
        private TextBox txtUserDncFizikSn;
        private Label label128;
        private CheckBox chkCheckUserDncFizik;
        private Label label131;
        private Label label136;
        private TextBox txtUserDncFizikC;
        private Label label142;
        private Panel panel14;
        private RadioButton rdbMelsanex;
        private RadioButton rdbInUCFilial;
        private Label label156;
        private RadioButton rdbInUC;
        private Label label121;
        private TextBox txtQualifMailToHead;
        private Label label157;
        private Label label160;
        private RadioButton rdbByQualif;
        private Label label26;
        private ComboBox cmbRegion;

 /// <summary>
        /// Создание формы
        /// </summary>
        /// <param name="oProduct">Подзаявка</param>
        /// <param name="readOnly">Признак ReadOnly формы. В ReadOnly откроется
        /// окно по умолчанию при нажатии кнопки Редактировать</param>
        public UserWizardForm(OrderProduct oProduct, bool readOnly)
        {
            // The check comes before InitializeComponent, so a null product fails before any
            // control is built.
            if (oProduct == null) throw new ArgumentNullException("oProduct");
            InitializeComponent();
            // Must follow InitializeComponent, because MakeUpInterface writes straight into the
            // labels, text boxes and radio buttons that the designer code creates.
            MakeUpInterface(oProduct, readOnly);
        }


        #region начальная загрузка


        /// <summary>
        /// Загрузка данных подзаявки
        /// </summary>
        /// <param name="oProduct">заявка</param>
        /// <param name="readOnly">Признак RO</param>
        private void MakeUpInterface(OrderProduct oProduct, bool readOnly)
        {
            // The product and flag fields are set first because every later step in this method
            // reads them.
            fe = new FileControlExtras(this);
            this.oProduct = oProduct;
            this.readOnly = readOnly;
            IsQualified = OidHealper.IsProductQualified(oProduct);
            
            // Example: for a contragent whose PersonalInfo marks an individual businessman,
            // IsFizik is false and IsFizikOrIP is true; for an organisation with no PersonalInfo,
            // both are false.
            IsFizik = Context.Order.Contragent != null && Context.Order.Contragent.PersonalInfo != null && !Context.Order.Contragent.PersonalInfo.IndividualBusinessman;
            IsFizikOrIP = Context.Order.Contragent != null && Context.Order.Contragent.PersonalInfo != null;

            // Only the ServiceCert issue type sets this flag.
            isServiceCert = this.oProduct.IssueType == IssueType.ServiceCert;

            curRefreshSeconds = maxRefreshSeconds;

            FillPassportMasks();

            // The identification kind is needed only for qualified products, so other products
            // keep the Eauc default.
            if (IsQualified) //загружаем номер БП для квалификата
            {
                try
                {
                    RetInt ret = Context.ReqisterService.GetIdentificationKind(oProduct.ProductionId);
                    // The integer from the service is cast directly to the enum, with no range
                    // check.
                    if (ret != null) identificationKind = (IdentificationKind)ret.Value;
                }
                catch (RegisterServiceException ex)
                {
                    // The message joins the outer and inner exception texts; with no inner
                    // exception, the part after " => " is empty.
                    string innerEx = String.Empty;
                    if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                    MessageBox.Show(this, string.Concat("Ошибка загрузки номера БП!\r\n", ex.Message, " => ", innerEx), "Кабинет заявки",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    // Returning here ends MakeUpInterface before regions, user data, flags and
                    // SetControlState are applied, so the form stays as the designer left it.
                    return;
                }
                catch (Exception ex)
                {
                    string innerEx = String.Empty;
                    if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                    MessageBox.Show(this, string.Concat("Неопределенная ошибка!\r\n", ex.Message, " => ", innerEx), "Кабинет заявки",
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Regions are loaded before FillUser, which comes next.
            LoadRegions();
            FillUser();



            try
            {
                // Passes the form itself to the call; the returned number drives the agent flags
                // below.
                baseOrder = Context.GetBaseOrderWorkflow(this);

                // Workflows 30 and 31 both count as agent, only 31 as agent with EP, and 32 as the
                // Zenvenex process. Any other value leaves all three flags false.
                IsAgent = (baseOrder == 30 || baseOrder == 31);
                IsAgentWithEp = (baseOrder == 31);
                IsZenvenexProcess = (baseOrder == 32);

                if (IsQualified)
                {
                    // The appendix number is 2 for an individual or an individual businessman, and
                    // 1 otherwise. The label, the scan label and the template file name all use
                    // the same choice, so they stay consistent.
                    lblApplicQualif.Text = string.Format("1) Заявление на регистрацию пользователя (Приложение {0})", IsFizikOrIP ? "2" : "1");
                    applicTemplateName = string.Format("Приложение {0} (шаблон).pdf", IsFizikOrIP ? "2" : "1");

                    lblApplicScan.Text = string.Format("1) Заявление на регистрацию пользователя (Приложение {0})", IsFizikOrIP ? "2" : "1");
                    lblWarrantScan.Text = string.Format("2) Доверенность");

                    warrantTemplateName = "Доверенность (шаблон).pdf";
                }
                else
                {
                    // For non-qualified products, the Qualified issue type picks appendix 1 for
                    // agents and 3 for everyone else.
                    if (oProduct.IssueType == IssueType.Qualified)
                    {
                        lblApplic.Text = string.Format("1) Заявление на регистрацию пользователя (Приложение {0} Регламента УЦ ООО «Вектор-Сертификат»)", IsAgent ? "1" : "3");
                        applicTemplateName = string.Format("Приложение {0} (шаблон).pdf", IsAgent ? "1" : "3");
                        lblWarrant.Text = "2) Доверенность (Приложение 4  Регламента УЦ ООО «Вектор-Сертификат»)";

                        lblApplicScan.Text = string.Format("1) Заявление на регистрацию пользователя (Приложение {0} Регламента УЦ ООО «Вектор-Сертификат»)", IsAgent ? "1" : "3");
                        lblWarrantScan.Text = "2) Доверенность (Приложение 4  Регламента УЦ ООО «Вектор-Сертификат»)";

                        warrantTemplateName = "Приложение 4 (шаблон).pdf";
                    }
                    else
                    {
                        // Any other issue type sets only the warrant template; the applic template
                        // name and the labels keep their earlier values.
                        warrantTemplateName = "Приложение 4 (шаблон).pdf";
                    }
                }

                // Files, install buttons and the certificate picture are set after the template
                // names, inside the same try block, so a service failure here also stops the rest
                // of the setup.
                FillUserFiles();

                SetInstallCertButtonVisible(oProduct);
                SetInstallCertButtonVisibleByAgent(oProduct);

                SetInstallCertificatePicture();

                // Only workflow 31 runs this branch.
                if (IsAgentWithEp)
                {
                    if (!IsQualified)
                    {
                        if (oProduct.User != null)
                        {
                            // The stored sign type is fetched only when the product already has a
                            // user; a null result keeps the previous value.
                            RetInt ReturnClientDocSignType = Context.ReqisterService.GetClientDocSignType(oProduct.User.Id);
                            if (ReturnClientDocSignType != null)
                                signType = ReturnClientDocSignType.Value;
                        }

                        // Only orders from the Qd external system keep the value loaded above; any
                        // other system forces signing by signature (2).
                        if (Context.Order.ExternalSystem != ExternalSystemType.Qd)
                            signType = 2;
                    }

                    // One lookup fills all three head-email boxes, and a null result leaves them
                    // unchanged. Qualified agent products also reach this line.
                    RetString res = Context.ReqisterService.GetOrgHeadEmail(oProduct.N);
                    if (res != null)
                    {
                        txtOrgHeaderEmail.Text = res.Value;
                        txtOrgHeaderEmailFirst.Text = res.Value;
                        txtQualifMailToHead.Text = res.Value;
                    }
                }

                if (IsQualified)
                {
                    RetInt ret = Context.ReqisterService.GetUserIdentificationPoint(oProduct.ProductionId);
                    if (ret != null) userIdentificationPoint = (UserIdentificationPoint)ret.Value;

                    // SetRdbEnabled must run before SetRdbIdentKind, because the checked states
                    // there are worked out from the Enabled states set here.
                    SetRdbEnabled();
                    // Gvc orders name the personal visit after the GVC, and all other orders after
                    // the CFTO/MELSANEX.
                    rdbMelsanex.Text = Context.Order.ExternalSystem == ExternalSystemType.Gvc ? "Личное прибытие в ГВЦ" : "Личное прибытие в ЦФТО/ТЦФТО";
                    SetRdbIdentKind();

                    // The step loaded here feeds the view-mode test and SetControlState at the end
                    // of this method.
                    RetInt ret2 = Context.ReqisterService.GetOrderWorkflowStep(oProduct.ProductionId);
                    if (ret2 != null)
                        currentSubOrderStep = ret2.Value;
                }
            }
            catch (RegisterServiceException ex)
            {
                // Any RegisterServiceException in the block above shows this same message,
                // whichever call raised it.
                string innerEx = String.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, string.Concat("Ошибка загрузки номера БП!\r\n", ex.Message, " => ", innerEx), "Кабинет заявки",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }
            catch (Exception ex)
            {
                string innerEx = String.Empty;
                if (ex.InnerException != null) innerEx = ex.InnerException.Message;
                MessageBox.Show(this, string.Concat("Неопределенная ошибка!\r\n", ex.Message, " => ", innerEx), "Кабинет заявки",
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Asterisk);
                return;
            }

            // Runs after the try block, so it uses the signType that block settled on; the caption
            // of the certificate option follows IsQualified.
            if (IsAgentWithEp)
            {
                rdbByCert.Text = IsQualified ? "Действующим квалифицированным сертификатом" : "Действующим сертификатом ЭТРАН";
                SetSignType();
                if (signType == 2)
                {
                    // When the signature option is in force, the first head-email box is locked
                    // against editing.
                    txtOrgHeaderEmailFirst.Enabled = false;
                }
            }


            // Receives the final signType, which is 0 for any non-agent-with-EP product.
            SetFinalText(signType);

            generateDocs = false;

            if (IsQualified)
            {
                // Here the appendix number uses IsFizik alone, so an individual businessman gets
                // "1".
                this.wizard.Title = string.Format("Редактирование пользователя (Приложения {0}, 4)", IsFizik ? "2" : "1");
            }
            else
            {
                // For a non-qualified product that is neither Qualified nor ServiceCert, the
                // designer title is kept and only the suffix below is added.
                if (oProduct.IssueType == IssueType.Qualified)
                {
                    this.wizard.Title = string.Format("Редактирование пользователя (Приложения 3, 4)");
                }
                else if (oProduct.IssueType == IssueType.ServiceCert)
                    this.wizard.Title = string.Format("Редактирование пользователя (Приложения 13, 4)");
            }
            // The format uses placeholders 1 and 2 only, so the suffix reads like " - Заявка
            // 1200/7" for order 1200 and production id 7.
            this.wizard.Title += string.Format(" - Заявка {1}/{2}", Application.ProductVersion, Context.Order.Id, oProduct.ProductionId);

            // The form is forced into view mode with an Edit button only when all of these hold:
            // the product is qualified, its workflow step is WaitUserData, the order holds no
            // certificate request yet, and all files are present. In every other case the readOnly
            // flag passed to the constructor is kept.
            if (IsQualified && currentSubOrderStep == SolvelinSteps.WaitUserData && !IsUserCertRequestExists() && IsAllFilesExists())
            {
                this.readOnly = true;
                // readOnly is set first so that SetControlState sees view mode; both branches pass
                // the same step.
                this.SetControlState(currentSubOrderStep);
                btnEdit.Visible = true; //режим просмотра с появлением кнопки редактирования               
            }
            else
                this.SetControlState(currentSubOrderStep);
        }

        /// <summary>
        /// Shows the install button only when both the certificate request file and its signed copy
        /// exist and each has at least one signature. The button is hidden before any check, so
        /// each early return leaves it hidden.
        /// </summary>
        private void SetInstallCertButtonVisible(OrderProduct oProduct)
        {
            btnInstallCertificate.Visible = false;
            // A product with no file collection returns before any lookup.
            if (oProduct.Files == null)
                return;
            SkuFile skuFileUserCert = oProduct.Files.GetFileByType(SkuFileType.RequestForUserCertificate);
            SkuFile skuFileUserSignedCert = oProduct.Files.GetFileByType(SkuFileType.SignedRequestForUserCertificate);
            if (skuFileUserCert == null)
                return;
            // Empty and null signature lists are treated the same.
            if ((skuFileUserCert.FileSignatures == null) || (skuFileUserCert.FileSignatures.Count == 0))
                return;
            if (skuFileUserSignedCert == null)
                return;
            if ((skuFileUserSignedCert.FileSignatures == null) || (skuFileUserSignedCert.FileSignatures.Count == 0))
                return;
            btnInstallCertificate.Visible = true;
        }

        private void SetInstallCertButtonVisibleByAgent(OrderProduct oProduct)
        {
            // This follows the same pattern as the button above. Here each of the two files needs
            // a received-original date or a MELSANEX mark instead of a signature.
            btnInstallQualifCert.Visible = false;
            if (oProduct.Files == null)
                return;
            SkuFile skuFileUserCert = oProduct.Files.GetFileByType(SkuFileType.RequestForUserCertificate);
            SkuFile skuFileUserSignedCert = oProduct.Files.GetFileByType(SkuFileType.SignedRequestForUserCertificate);
            if (skuFileUserCert == null)
                return;
            // Example: a request file with no received-original date but with a MELSANEX mark
            // passes this test; with neither value it returns and the button stays hidden.
            if (!skuFileUserCert.RecivedOriginalDocDate.HasValue && !skuFileUserCert.MELSANEXMark.HasValue)
                return;
            if (skuFileUserSignedCert == null)
                return;
            if (!skuFileUserSignedCert.RecivedOriginalDocDate.HasValue && !skuFileUserSignedCert.MELSANEXMark.HasValue)
                return;
            btnInstallQualifCert.Visible = true;
        }

        private void SetRdbEnabled()
        {
            // Agents may only choose MELSANEX. Non-agents choose between the UC and its branch, and
            // the UC itself is unavailable for Gvc orders.
            rdbInUCFilial.Enabled = !IsAgent;
            // The MELSANEX option is enabled exactly when the UC-branch option is disabled.
            rdbMelsanex.Enabled = IsAgent;
            rdbInUC.Enabled = Context.Order.ExternalSystem != ExternalSystemType.Gvc && !IsAgent;
        }

        /// <summary>
        /// Each option is checked only when it is enabled and matches the loaded identification
        /// point, so a disabled option is never checked. rdbByQualif's Enabled state is not changed
        /// in the shown code, so its designer value counts here.
        /// </summary>
        private void SetRdbIdentKind()
        {
            rdbInUC.Checked = rdbInUC.Enabled && userIdentificationPoint == UserIdentificationPoint.Uc;
            // For agents the UC button is disabled, so the MELSANEX button is checked whatever
            // identification point was loaded.
            rdbMelsanex.Checked = rdbMelsanex.Enabled && (!rdbInUC.Enabled || userIdentificationPoint == UserIdentificationPoint.Gvc);
            // The UcFilial point checks this option only for non-agents, since agents have it
            // disabled.
            rdbInUCFilial.Checked = rdbInUCFilial.Enabled && userIdentificationPoint == UserIdentificationPoint.UcFilial;
            rdbByQualif.Checked = rdbByQualif.Enabled && userIdentificationPoint == UserIdentificationPoint.Qualified;
        }

        /// <summary>
        /// The values 0 and 1 both select the certificate option and 2 selects the signature
        /// option; any value above 2 checks neither of them.
        /// </summary>
        private void SetSignType()
        {
            rdbByCert.Checked = signType <= 1;
            rdbBySign.Checked = signType == 2;
        }

        #region Проверка файлов заявки
        /// <summary>
        /// Проверка, что в заявке есть сертификат
        /// </summary>
        /// <returns></returns>
        private bool IsUserCertRequestExists()
        {
            if (oProduct.Certificate == null)
                return false;
            if (String.IsNullOrEmpty(oProduct.Certificate.RequestBase64))
                return false;
            return true;
        }
        #endregion
        #endregion
    }
}
