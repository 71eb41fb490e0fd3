/*
 * Drives a step wizard that shows where an order stands and which documents and details it still
 * needs. When the form is shown with no loaded order but with a login and a client certificate,
 * most pages are hidden and the wizard jumps to the new-order page. Otherwise FillAndSelectPage
 * builds everything from Context.Order. SuppressPages first decides which pages are visible from
 * the workflow id, external system, current step and ordered products. The page contents are
 * filled next, and SelectPage runs last. Pressing F5 repeats either the user-page refresh or the
 * whole reload, depending on whether timerRefreshUsers is running. Most decisions read
 * Context.Order directly, so they assume an order is already loaded.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.Classes;
using System.Threading;
using System.Globalization;
using PdfiumViewer;
using System.Xml.XPath;
using System.Linq;
using System.Xml.Serialization;
using Ru.TorvaTro.WorkFlowEngine;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public partial class WizardForm : Form
    {
        /// <summary>
        /// Helper built in the constructor with this form as its argument; nothing else in this
        /// class assigns it.
        /// </summary>
        private FileControlExtras fe;
        private AeroWizard.StepWizardControl wizard;
        private AeroWizard.WizardPage wizardPageCompany;
        private AeroWizard.WizardPage wizardPageUser;
        private AeroWizard.WizardPage wizardPageBegin;
        private AeroWizard.WizardPage wizardPageEnd;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtContragentFullName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtContragenLegalAdr;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtContragenShortName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtContragenInn;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txtContragenOrderSystem;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtContragenKPP;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblOrderNumber;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label9;
        private FilesControl fileBossPowerDoc;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.OpenFileDialog openDialog;
        private FilesControl fileUserAppPdf;
        private FilesControl fileUserWarrantPdf;
        private FilesControl fileUserPassportScan;
        private FilesControl fileUserWarrantScan;
        private FilesControl fileUserAppScan;
        private System.Windows.Forms.Panel panel8;
        private System.Windows.Forms.SaveFileDialog saveDialog;
        private System.Windows.Forms.TablessControl TabsInstallCert;
        private System.Windows.Forms.TabPage tabWaiting;
        private System.Windows.Forms.TabPage tabInstallCert;
        private System.Windows.Forms.Panel panel11;
        private System.Windows.Forms.Label label49;
        private System.Windows.Forms.Panel panel12;
        private System.Windows.Forms.Label label50;
        private System.Windows.Forms.Button btnInstallCertificate;
        private System.Windows.Forms.PictureBox picCertTested;
        private System.Windows.Forms.PictureBox picCertInstalled;
        private System.Windows.Forms.PictureBox picCertPrinted;
        private System.Windows.Forms.Label lblCertTested;
        private System.Windows.Forms.Label lblCertInstalled;
        private System.Windows.Forms.Label lblCertPrinted;
        private System.Windows.Forms.Panel panel13;
        private System.Windows.Forms.Label label51;
        private AeroWizard.WizardPage wizardPageCheckMap;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label88;
        private AeroWizard.WizardPage wizardPageBill;
        private FilesControl fileScanBill;
        private System.Windows.Forms.Label lblPaymentStatus;
        private System.Windows.Forms.Label label92;
        private BrightIdeasSoftware.FastObjectListView olvFast;
        private BrightIdeasSoftware.OLVColumn olvColumnUser;
        private BrightIdeasSoftware.OLVColumn olvColumnFiles;
        private BrightIdeasSoftware.OLVColumn olvColumnUserStatus;
        private BrightIdeasSoftware.OLVColumn olvColumnProductName;
        private BrightIdeasSoftware.OLVColumn olvColumnAction;
        private AeroWizard.WizardPage wizardPageUserDocsSigner;
        private System.Windows.Forms.Panel panel23;
        private FilesControl fileOrderContagentBossPowerDoc;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label label29;
        private System.Windows.Forms.Label label30;
        private System.Windows.Forms.TextBox txtOrderContagentBossPowerDocName;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.TextBox txtOrderContagentBossTitle;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.TextBox txtOrderContagentBossName;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Panel panel24;
        private System.Windows.Forms.Label label34;
        private System.Windows.Forms.CheckBox chkCustomBoss;
        private System.Windows.Forms.CheckBox chkCheckBoss;
        private System.Windows.Forms.TextBox txtOrderContagentBossCity;
        private System.Windows.Forms.Label label93;
        private System.Windows.Forms.Button btnEditUser;
        private System.Windows.Forms.Button btnSendToCheck;
        private System.Windows.Forms.Timer timerRefreshUsers;
        private AeroWizard.WizardPage wizardPageOrgMapFile;
        private FilesControl fileMapWithoutSign2;
        private FilesControl fileMapWithSign2;
        private System.Windows.Forms.Button btnDownloadOrgMapBlank;
        private AeroWizard.WizardPage wizardPageCompanyBossFile;
        private FilesControl fileMapUstav2;
        private FilesControl fileMapBossPowerDoc2;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Panel panel10;
        private AeroWizard.WizardPage wizardPageReginsterInSystem;
        private System.Windows.Forms.Panel panel25;
        private System.Windows.Forms.Label label24;
        private AeroWizard.WizardPage wizardPageWaitingBill;
        private System.Windows.Forms.Panel panel26;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Timer timerRefreshOrder;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Panel panel27;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Panel panel28;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.PictureBox pictureBox5;
        private System.Windows.Forms.Panel panel29;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Panel panel30;
        private System.Windows.Forms.Label label35;
        private System.Windows.Forms.PictureBox pictureBox6;
        private System.Windows.Forms.Panel panel31;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Panel panel33;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.Label label39;
        private AeroWizard.WizardPage wizardPageComplectation;
        private System.Windows.Forms.PictureBox pictureBox7;
        private System.Windows.Forms.Panel panel35;
        private System.Windows.Forms.Label lblBillExists;
        private System.Windows.Forms.PictureBox pictureBox8;
        private System.Windows.Forms.PictureBox pictureBox9;
        private System.Windows.Forms.Panel panel36;
        private System.Windows.Forms.Label label41;
        private System.Windows.Forms.Panel panel37;
        private System.Windows.Forms.Label label42;
        private System.Windows.Forms.PictureBox pictureBox10;
        private System.Windows.Forms.Panel panel39;
        private System.Windows.Forms.Label label44;
        private System.Windows.Forms.Panel panel38;
        private System.Windows.Forms.Label label43;
        private System.Windows.Forms.Panel panel40;
        private System.Windows.Forms.Panel panel41;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Panel panel42;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.Panel panel43;
        private System.Windows.Forms.Label lblAboutBill;
        private System.Windows.Forms.Label label48;
        private System.Windows.Forms.Panel panel45;
        private System.Windows.Forms.Label label89;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Panel panel46;
        private System.Windows.Forms.Label label90;
        private System.Windows.Forms.Button btnHelp;
        private System.Windows.Forms.ComboBox cmbOrderContagentBossPowerDocName;
        private System.Windows.Forms.Label label91;
        private System.Windows.Forms.PictureBox pictureBox11;
        private System.Windows.Forms.Button btnRefresh;
        private AeroWizard.WizardPage wizardPageOgrnFile;
        private System.Windows.Forms.Panel panel47;
        private System.Windows.Forms.Label label94;
        private System.Windows.Forms.Panel panel48;
        private System.Windows.Forms.Label label95;
        private System.Windows.Forms.TextBox txtOgrn;
        private System.Windows.Forms.Label label98;
        private System.Windows.Forms.Label label99;
        private System.Windows.Forms.TextBox txtOgrnNumber;
        private System.Windows.Forms.Label label100;
        private System.Windows.Forms.TextBox txtOgrnSerial;
        private System.Windows.Forms.Label label97;
        private System.Windows.Forms.DateTimePicker dtOgrnDate;
        private System.Windows.Forms.Label label101;
        private System.Windows.Forms.TextBox txtOgrnIssuer;
        private System.Windows.Forms.Panel panel49;
        private System.Windows.Forms.Label label96;
        private FilesControl fileOgrn;
        private System.Windows.Forms.Label lblOgrnExample;
        private System.Windows.Forms.Button btnDocuments;
        private AeroWizard.WizardPage wizardPageNewOrder;
        private System.Windows.Forms.Label label121;
        private System.Windows.Forms.Label label120;
        private System.Windows.Forms.Label label119;
        private System.Windows.Forms.TextBox textBoxMail;
        private System.Windows.Forms.Label label118;
        private System.Windows.Forms.MaskedTextBox textBoxPhone;
        private AeroWizard.WizardPage wizardPageMSP;
        private System.Windows.Forms.Label label124;
        private FilesControl fileMspDeclaration;
        private System.Windows.Forms.Label label127;
        private FilesControl fileMspBalancereceipt;
        private System.Windows.Forms.Label label126;
        private FilesControl fileMspPersonalCountReciept;
        private System.Windows.Forms.Label label125;
        private FilesControl fileMspPersonalCount;
        private System.Windows.Forms.Label label123;
        private System.Windows.Forms.Label label122;
        private FilesControl fileMspBalance;
        private AeroWizard.WizardPage wizardPageEtzpDate;
        private System.Windows.Forms.CheckBox cbIgnoreEtzpDate;
        private System.Windows.Forms.DateTimePicker dtpEtzpDate;
        private System.Windows.Forms.Label label128;
        private BrightIdeasSoftware.OLVColumn olvColumnButton;
        private System.Windows.Forms.Label label129;
        private System.Windows.Forms.Button btnDownloadDeclaration;
        private AeroWizard.WizardPage wizardPageComplectationFree;
        private System.Windows.Forms.Panel panel57;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.PictureBox pictureBox12;
        private System.Windows.Forms.Panel panel58;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.PictureBox pictureBox14;
        private System.Windows.Forms.PictureBox pictureBox15;
        private System.Windows.Forms.Panel panel60;
        private System.Windows.Forms.Label label115;
        private System.Windows.Forms.Panel panel61;
        private System.Windows.Forms.Label label116;
        private AeroWizard.WizardPage wizardPagePhis;
        private System.Windows.Forms.CheckBox chkCheckUserPassport;
        private System.Windows.Forms.Label label47;
        private System.Windows.Forms.DateTimePicker dtUserPassportDate;
        private System.Windows.Forms.TextBox txtUserPassportIssuer;
        private System.Windows.Forms.Label label130;
        private System.Windows.Forms.Label label131;
        private System.Windows.Forms.TextBox txtPassportType;
        private System.Windows.Forms.ComboBox cbUserPassportSnMask;
        private System.Windows.Forms.MaskedTextBox txtUserPassportSn;
        private System.Windows.Forms.Label label132;
        private System.Windows.Forms.Label label133;
        private FilesControl filePasport;
        private System.Windows.Forms.Label label134;
        private System.Windows.Forms.TextBox txtFio;
        private System.Windows.Forms.Label label135;
        private System.Windows.Forms.Button btnSavePassport;
        private BrightIdeasSoftware.OLVColumn olvSKP;
        private System.Windows.Forms.CheckBox chkPowerSignByEP;
        private AeroWizard.WizardPage wizardPageConfirmRekvizits;
        private System.Windows.Forms.Label label136;
        private FilesControl filesControlRekvizitsConfirm;
        private AeroWizard.WizardPage wizardPageBankInfo;
        private System.Windows.Forms.TextBox txtMapBankName;
        private System.Windows.Forms.Label label72;
        private System.Windows.Forms.TextBox txtMapCorAccount;
        private System.Windows.Forms.Label label65;
        private System.Windows.Forms.TextBox txtMapCurrentAccount;
        private System.Windows.Forms.Label label63;
        private System.Windows.Forms.TextBox txtMapBankBic;
        private System.Windows.Forms.Label label64;
        private System.Windows.Forms.Label label69;
        private AeroWizard.WizardPage wizardPageDeliveryAddress;
        private System.Windows.Forms.TextBox txtAddressText;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtCity;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.TextBox txtIndex;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.ComboBox cmbUserDncS;
        private AeroWizard.WizardPage wizardPageFizikPayInfo;
        private System.Windows.Forms.LinkLabel linkGetINN;
        private System.Windows.Forms.Label lblRegFamily;
        private System.Windows.Forms.Label label52;
        private System.Windows.Forms.Label label55;
        private System.Windows.Forms.Label label62;
        private System.Windows.Forms.Label lblINN;
        private System.Windows.Forms.TextBox txtRegInn;
        private System.Windows.Forms.TextBox txtRegLastName;
        private System.Windows.Forms.CheckBox chkConfirmInfo;
        private System.Windows.Forms.Label lblRegPatronimic;
        private System.Windows.Forms.Label lblRegName;
        private System.Windows.Forms.TextBox txtRegPatronimic;
        private System.Windows.Forms.TextBox txtRegFirstName;
        private AeroWizard.WizardPage wizardPageRegAddress;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.GroupBox grpRegAddress;
        private System.Windows.Forms.TextBox txtRegApartment;
        private System.Windows.Forms.Label label61;
        private System.Windows.Forms.TextBox txtRegBuilding;
        private System.Windows.Forms.Label label60;
        private System.Windows.Forms.Label label59;
        private System.Windows.Forms.TextBox txtRegHouse;
        private System.Windows.Forms.TextBox txtRegSettlement;
        private System.Windows.Forms.Label label58;
        private System.Windows.Forms.TextBox txtRegCity;
        private System.Windows.Forms.Label label57;
        private System.Windows.Forms.ComboBox cmbRegRegion;
        private System.Windows.Forms.TextBox txtRegStreet;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.TextBox txtRegArea;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtRegIndex;
        private System.Windows.Forms.Label label56;
        private System.Windows.Forms.Label label54;
        /// <summary>
        /// Starts false; no method here reads or changes it.
        /// </summary>
        private Boolean needFillOgrn = false;
        /// <summary>
        /// Fixed Russian label text kept as a field so it can be compared with or shown in the
        /// form's controls.
        /// </summary>
        private string notarialDover = "Нотариальная доверенность";
        /// <summary>
        /// Designer container field; it starts null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Creates the controls, then the file helper.
        /// </summary>
        public WizardForm()
        {
            InitializeComponent();

            // Runs after InitializeComponent, so the form handed to FileControlExtras already has
            // its designer controls.
            fe = new FileControlExtras(this);
        }

        /// <summary>
        /// Intercepts F5 before normal key handling so it works from any focused control. The
        /// method always returns the base result, even after handling F5, so base key processing
        /// still runs for F5 too.
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.F5)
            {
                // A running user-refresh timer means only the user list is reloaded. Otherwise the
                // order is fetched again and every page is rebuilt, including page visibility and
                // the selected page.
                if (timerRefreshUsers.Enabled)
                    FillUserPage();
                else
                {
                    // The order must be reloaded before FillAndSelectPage, because every fill and
                    // visibility rule reads Context.Order.
                    Context.LoadOrder(this);
                    FillAndSelectPage();
                }
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// Picks one of two modes when the form first appears. New-order mode needs all three
        /// conditions: no current order, a non-empty login and a client certificate. Any other
        /// combination goes to the order branch, which reads Context.Order.
        /// </summary>
        private void WizardForm_Shown(object sender, EventArgs e)
        {
            // Version-only title, used as is in new-order mode; the order branch overwrites it
            // with one that also carries the order numbers.
            this.wizard.Title = String.Format("Кабинет заявки (v.{0})", Application.ProductVersion);

            if (Context.Order == null && Context.Login.Length > 0 && Context.ClientCertificate != null)
            {
                // The page container, not the page list, is what accepts the forced jump to a
                // chosen page below.
                AeroWizard.WizardPageContainer pages = this.wizard.Pages.Owner;

                // Hides the fourteen pages that belong to an existing order. The new-order page
                // itself is not touched here, so it remains reachable.
                this.wizardPageBegin.Suppress = true;
                this.wizardPageEtzpDate.Suppress = true;
                this.wizardPageMSP.Suppress = true;
                this.wizardPageCompany.Suppress = true;
                this.wizardPageWaitingBill.Suppress = true;
                this.wizardPageBill.Suppress = true;
                this.wizardPageComplectation.Suppress = true;
                this.wizardPageComplectationFree.Suppress = true;
                this.wizardPageUserDocsSigner.Suppress = true;
                this.wizardPageConfirmRekvizits.Suppress = true;
                this.wizardPageBankInfo.Suppress = true;
                this.wizardPageDeliveryAddress.Suppress = true;
                this.wizardPageFizikPayInfo.Suppress = true;
                this.wizardPageRegAddress.Suppress = true;

                // Called after every flag has changed and before the jump, so the wizard redraws
                // with the new visibility before moving.
                wizard.Refresh();
                // Jumps straight to the new-order page instead of walking through the pages in
                // between.
                pages.NextPage(wizardPageNewOrder, true);
            }
            else
            {
                // The order numbers appear as "Id/ProductionId", the same format lblOrderNumber
                // uses in FillPageCompany.
                this.wizard.Title = String.Format("Кабинет заявки (v.{0}) - Заявка {1}/{2}", Application.ProductVersion, Context.Order.Id, Context.Order.ProductionId);

                // Passport masks are prepared before the pages are filled and selected.
                FillPassportMasks();

                FillAndSelectPage();
            }
        }

        private void WizardForm_FormClosing(object sender, FormClosingEventArgs e)
        {
        }

        /// <summary>
        /// Cancelling closes the form at once; e.Cancel is never set, so no confirmation step sits
        /// in between.
        /// </summary>
        private void wizard_Cancelling(object sender, CancelEventArgs e)
        {
            Close();
        }

        private void wizard_Finished(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Starts null; LoadRegions is called from FillAndSelectPage only for workflow 32 orders.
        /// </summary>
        private List<Ru.TorvaTro.MiraLix.Classes.Region> regions = null;

        private void SuppressPages()
        {
            // The reset hides the org map pages, and the next line shows them again. After this
            // method they are always visible.
            SuppessAllPages();
            SuppessOrgMapPages(false);

            if (Context.Order.Contragent != null)
            {
                wizardPageCompany.Suppress = false;
            }
            // The ETZP date page is shown only for ExternalSystemType.EtzpManual orders.
            wizardPageEtzpDate.Suppress = Context.Order.ExternalSystem != ExternalSystemType.EtzpManual ? true : false;
            // The MSP page appears as soon as any ordered product is marked ForSmallBusiness.
            this.SuppressPageMsp(!this.NeedPageMsp());
            // The passport page is hidden on every pass through here, whatever the order.
            this.SuppressPassportPage(true);
            // Both bill pages are hidden together for free orders and for workflows 30 and 31.
            this.SuppressBillPages(NotNeedMoney());
            this.SuppressOgrnPage(!NeedOgrnPage());
            this.SuppressRegisterInSystemPage(IsMELSANEXOrder());

            // Runs after SuppressBillPages, so EdoSf orders never see either bill page, even when
            // payment is needed.
            if(Context.Order.ExternalSystem == ExternalSystemType.EdoSf)
            {
                wizardPageWaitingBill.Suppress = true;
                wizardPageBill.Suppress = true;
            }

            Boolean needConfirmRek = IsNeedConfirmRek();
            Boolean fizik = IsFizik();
            Boolean zenvenex = IsZenvenexProcess();
            Boolean needDeliveryAddress = NeedDeliveryAddressPage();

            // The signer page is hidden for a private person, during requisite confirmation, or
            // when no product has the GOST certificate component. Example: workflow 31 at step 300
            // gives needConfirmRek true, so the page is hidden whatever the products are.
            SuppressCumtomBossPage(fizik || needConfirmRek || NoCerts());
            SuppressRekvizitsConfirm(!needConfirmRek);
            // Bank details are shown only in workflow 32, and not for a private person.
            SuppressBankInfo(!zenvenex || fizik);

            // The delivery page needs workflow 32 plus at least one product with component 8.
            SuppressDeliveryAddress(!zenvenex || !needDeliveryAddress);
            // Payment info and registration address share one flag and are shown only for a
            // private person in workflow 32.
            Boolean fizikInform = fizik && zenvenex;
            SuppressFizikPayInfo(!fizikInform);
            // True only when the first product is 313 and the order is free. With the MELSANEX
            // check this becomes the final value for the register page.
            Boolean fizikRegistry = IsFizikKvalif() && Context.Order.Free;
            SuppressContrRegistry(fizikRegistry || IsMELSANEXOrder());

            // Must come after SuppressCumtomBossPage because it ORs with that result. A page
            // already hidden stays hidden, and a visible one is hidden when every product is
            // qualified. Example: 420 shows the page and IsAllProductsQualified returns true, so
            // the page ends hidden.
            this.wizardPageUserDocsSigner.Suppress = this.wizardPageUserDocsSigner.Suppress || OidHealper.IsAllProductsQualified(Context.Order);
        }

        /// <summary>
        /// True only for workflow 31 at step 300; any other step, or any other workflow, gives
        /// false. Unlike the other checks here it tolerates a null order.
        /// </summary>
        private Boolean IsNeedConfirmRek()
        {
            if (Context.Order == null)
                return false;
            else if (IsEtranEp() && Context.Order.CurrentStep.Id == 300)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Each single-purpose helper below sets one flag and then refreshes the wizard, so the
        /// change shows without waiting for the next full pass.
        /// </summary>
        private void SuppressRekvizitsConfirm(Boolean suppress)
        {
            wizardPageConfirmRekvizits.Suppress = suppress;
            wizard.Refresh();
        }
        private void SuppressBankInfo(Boolean suppress)
        {
            wizardPageBankInfo.Suppress = suppress;
            wizard.Refresh();
        }
        private void SuppressDeliveryAddress(Boolean suppress)
        {
            wizardPageDeliveryAddress.Suppress = suppress;
            wizard.Refresh();
        }

        private void SuppressCumtomBossPage(Boolean suppress)
        {
            wizardPageUserDocsSigner.Suppress = suppress;
            wizard.Refresh();
        }
        /// <summary>
        /// Two pages share one flag here, so they are always shown or hidden together.
        /// </summary>
        private void SuppressFizikPayInfo(Boolean suppress)
        {
            wizardPageFizikPayInfo.Suppress = suppress;
            wizardPageRegAddress.Suppress = suppress;
            wizard.Refresh();
        }
        private void SuppressContrRegistry(Boolean suppress)
        {
            wizardPageReginsterInSystem.Suppress = suppress;
            wizard.Refresh();
        }

        /// <summary>
        /// Public so the bill text can be reset from outside as well as from FillAndSelectPage. It
        /// uses the same NotNeedMoney rule that hides the bill pages.
        /// </summary>
        public void ChangeTextBillLabels()
        {
            if (!NotNeedMoney())
            {
                // Used when payment is needed: a longer notice that an email about the invoice
                // follows registration, ending with the note that the wizard moves on by itself.
                lblAboutBill.Text = "По окончании процедуры регистрации в информационной системе УЦ АО «НИИАС» Вам будет направлено по электронной почте письмо о статусе оформления счета на оплату выбранного коробочного продукта. Переход на следующий шаг произойдет автоматически.";
            }
            else
                lblAboutBill.Text = "Переход на следующий шаг произойдет автоматически.";
        }

        /// <summary>
        /// Baseline for SuppressPages: the begin page is shown and the listed pages are hidden.
        /// Pages not named here, such as the two complectation pages, keep whatever flag they
        /// already had; SuppressPages does not set them either.
        /// </summary>
        private void SuppessAllPages()
        {
            wizardPageBegin.Suppress = false;
            wizardPageNewOrder.Suppress = true;
            wizardPageEtzpDate.Suppress = true;
            wizardPageConfirmRekvizits.Suppress = true;
            wizardPageCompany.Suppress = true;
            wizardPageBankInfo.Suppress = true;
            wizardPageDeliveryAddress.Suppress = true;
            wizardPageFizikPayInfo.Suppress = true;
            wizardPageRegAddress.Suppress = true;

            SuppessOrgMapPages(true);
            SuppressPageMsp(true);
            SuppressOgrnPage(true);
        }
        /// <summary>
        /// The org map file page and the company boss file page always change together.
        /// </summary>
        private void SuppessOrgMapPages(bool suppress)
        {
            wizardPageOrgMapFile.Suppress = suppress;
            wizardPageCompanyBossFile.Suppress = suppress;

            this.wizard.Refresh();
        }
        private void SuppressOgrnPage(bool suppress)
        {
            this.wizardPageOgrnFile.Suppress = suppress;

            this.wizard.Refresh();
        }
        private void SuppressPassportPage(bool suppress)
        {
            wizardPagePhis.Suppress = suppress;

            this.wizard.Refresh();
        }
        /// <summary>
        /// Public, so callers outside the class can hide or show both bill pages at once.
        /// </summary>
        public void SuppressBillPages(bool suppress)
        {
            wizardPageWaitingBill.Suppress = suppress;
            wizardPageBill.Suppress = suppress;

            this.wizard.Refresh();
        }

        private void SuppressPageMsp(bool suppress)
        {
            this.wizardPageMSP.Suppress = suppress;

            this.wizard.Refresh();
        }
        private void SuppressRegisterInSystemPage(bool suppress)
        {
            this.wizardPageReginsterInSystem.Suppress = suppress;

            this.wizard.Refresh();
        }

        /// <summary>
        /// True for the four qualified external systems: Qualified, QualifiedEtran, QualifiedEtzp
        /// and QualifiedGvc.
        /// </summary>
        private Boolean IsAccredited()
        {
            return Context.Order.ExternalSystem == ExternalSystemType.Qualified ||
                    Context.Order.ExternalSystem == ExternalSystemType.QualifiedEtran ||
                    Context.Order.ExternalSystem == ExternalSystemType.QualifiedEtzp ||
                    Context.Order.ExternalSystem == ExternalSystemType.QualifiedGvc;
        }
        /// <summary>
        /// A product counts as accredited when its certificate template id is 2 or 3. A product
        /// with no template gives false.
        /// </summary>
        private Boolean IsSubOrderAccredited(OrderProduct op)
        {
            return op.CertificateTemplate != null && (op.CertificateTemplate.Id == 2 || op.CertificateTemplate.Id == 3);
        }

        /// <summary>
        /// Covers workflow 30 and, through IsEtranEp, workflow 31.
        /// </summary>
        private Boolean IsMELSANEXOrder()
        {
            return Context.Order.WorkFlow.Id == 30 || IsEtranEp();
        }

        private Boolean IsEtranEp()
        {
            return Context.Order.WorkFlow.Id == 31;
        }
        private Boolean IsZenvenexProcess()
        {
            return Context.Order.WorkFlow.Id == 32;
        }
        /// <summary>
        /// Looks only at the first product; a null or empty list gives false. Product 313 in any
        /// other position does not count.
        /// </summary>
        private Boolean IsFizikKvalif()
        {
            return Context.Order.ProductsOrServices != null && Context.Order.ProductsOrServices.Count > 0
                && Context.Order.ProductsOrServices[0].Product.Id == 313;
        }

        /// <summary>
        /// Two ways lead to true. The first is workflow 32 with product 313 first in the list. The
        /// second is any order whose contragent has PersonalInfo with IndividualBusinessman false,
        /// whatever the workflow. A missing contragent or PersonalInfo gives false on the second
        /// way.
        /// </summary>
        private Boolean IsFizik()
        {
            // IsZenvenexProcess is checked first, so IsFizikKvalif, which indexes the first
            // product, is reached only for workflow 32 orders.
            if (IsZenvenexProcess() && IsFizikKvalif())
                return true;
            else
                return Context.Order.Contragent != null && Context.Order.Contragent.PersonalInfo != null && Context.Order.Contragent.PersonalInfo.IndividualBusinessman == false;
        }

        /// <summary>
        /// Stops at the first ForSmallBusiness product. A null list or an empty list both give
        /// false.
        /// </summary>
        private Boolean NeedPageMsp()
        {
            if (Context.Order.ProductsOrServices == null)
                return false;

            foreach (OrderProduct m in Context.Order.ProductsOrServices)
            {
                if (!m.Product.ForSmallBusiness) continue;

                return true;
            }
            return false;
        }
        /// <summary>
        /// Only workflow 32 orders can need delivery. The answer is true when any product's
        /// ingredients contain component 8. A null list gives false.
        /// </summary>
        private Boolean NeedDeliveryAddressPage()
        {
            if (Context.Order.ProductsOrServices == null)
                return false;
            if (!IsZenvenexProcess())
                return false;

            foreach (OrderProduct m in Context.Order.ProductsOrServices)
            {
                var ppi = m.Product.Ingredients.GetProductIngredientByComponentId(8);

                if (ppi == null)
                    continue;

                return true;
            }
            return false;
        }

        /// <summary>
        /// Reads as "no product carries sku_ta_gost_es". A null list and an empty list both give
        /// true, and the loop returns false at the first product that has that component.
        /// </summary>
        private Boolean NoCerts()
        {
            if (Context.Order.ProductsOrServices == null)
                return true;

            foreach (OrderProduct m in Context.Order.ProductsOrServices)
            {
                var ppi = m.Product.Ingredients.GetProductIngredientByComponentId(ComponentId.sku_ta_gost_es);

                if (ppi == null)
                    continue;

                return false;
            }
            return true;
        }

        /// <summary>
        /// Free orders and workflows 30 and 31 skip payment. The IsEtranEp term repeats the
        /// workflow 31 test.
        /// </summary>
        private Boolean NotNeedMoney()
        {
            return Context.Order.Free ||
                Context.Order.WorkFlow.Id == 30 ||
                Context.Order.WorkFlow.Id == 31 ||
                IsEtranEp();
        }

        /// <summary>
        /// Mixes workflow and product rules. Workflow 30 returns true on any product with template
        /// 2 or 3. If none has one, it falls through to the product id range test. Another workflow
        /// returns true at once for a qualified external system. Workflow 20 always returns true.
        /// Example: workflow 30 with products holding template 1 and product id 211 misses the
        /// first loop, then matches 211, so the page is shown.
        /// </summary>
        private Boolean NeedOgrnPage()
        {
            Boolean needOgrn = false;

            if (Context.Order.WorkFlow.Id == 30)
            {
                // For workflow 30, IsAccredited is never consulted; only the product templates
                // count.
                foreach (OrderProduct op in Context.Order.ProductsOrServices)
                    if (IsSubOrderAccredited(op))
                        return true;
            }
            else if (IsAccredited())
            {
                return true;
            }

            if (Context.Order.WorkFlow.Id == 20)
            {
                return true;
            }
            else
            {
                // A null product list skips this test and leaves the answer false.
                if (Context.Order.ProductsOrServices != null)
                {
                    foreach (OrderProduct op in Context.Order.ProductsOrServices)
                    {
                        // Inclusive range: 210 and 213 both count, 214 does not.
                        if (op.Product.Id >= 210 && op.Product.Id <= 213)
                        {
                            needOgrn = true;
                            break;
                        }
                    }
                }
                return needOgrn;
            }
        }

        /// <summary>
        /// Rebuilds the whole form for the current order. Visibility and bill text come first, then
        /// the page contents, and page selection comes last. SelectPage therefore sees the final
        /// suppression flags and filled controls.
        /// </summary>
        private void FillAndSelectPage()
        {
            this.SuppressPages();
            this.ChangeTextBillLabels();

            // With no OrderContexts at all, neither the date picker nor the ignore checkbox is
            // touched.
            if (Context.Order.OrderContexts != null)
            {
                if(Context.Order.OrderContexts.Keys.Contains("EtzpFinalDate"))
                {
                    // Parsed with en-US rules, so the stored text is read month before day. Text
                    // that does not parse under that format makes DateTime.Parse throw.
                    dtpEtzpDate.Value = DateTime.Parse(Context.Order.OrderContexts["EtzpFinalDate"], new CultureInfo("en-US").DateTimeFormat);
                }
                else
                {
                    // Without a stored final date, the picker shows a date 14 days from now and
                    // the ignore box is ticked. When a date is stored, the checkbox keeps its
                    // earlier state.
                    dtpEtzpDate.Value = DateTime.Now.AddDays(14);
                    cbIgnoreEtzpDate.Checked = true;
                }
            }

            FillPageCompany();
            FillRekvizitFiles();
            this.FillMapPages();
            this.FillMapOgrnData();
            FillOrderFiles();
            this.FillBillPage();

            // User data and the custom signer fields load only after step 1400; step 1400 itself
            // does not qualify.
            if (Context.Order.CurrentStep.Id > 1400)
            {
                // The list view is set up before FillUserPage fills it.
                InitFastOlv();
                FillUserPage();
                FillOrderCustomBoss();
            }

            // Bank, delivery and private-person data exist only in workflow 32, which matches the
            // page rules in SuppressPages.
            if(IsZenvenexProcess())
            {
                FillMapBankInfo();
                if (NeedDeliveryAddressPage())
                {
                    // LoadRegions runs in both branches, so it runs twice when an order needs
                    // delivery and also belongs to a private person.
                    LoadRegions();
                    FillDeliveryAddress();
                }
                if (IsFizik())
                {
                    LoadRegions();
                    FillFizikPayInfo();
                }
            }

            // Runs after all fills, so the chosen page already holds current data.
            this.SelectPage();
        }

        private void FillMapPages()
        {
            FillMapFiles();
        }

        /// <summary>
        /// Returns early when there is no contragent. The company fields and the order number label
        /// then keep their previous text.
        /// </summary>
        private void FillPageCompany()
        {
            if (Context.Order.Contragent == null) return;

            this.txtContragentFullName.Text = Context.Order.Contragent.FullName;
            this.txtContragenShortName.Text = Context.Order.Contragent.ShortName;
            this.txtContragenInn.Text = Context.Order.Contragent.Inn;
            // KPP is filled only when LegalInfo exists; otherwise the box keeps its earlier
            // content.
            if (Context.Order.Contragent.LegalInfo != null)
                this.txtContragenKPP.Text = Context.Order.Contragent.LegalInfo.Kpp;

            // Turns the external system into a display name. An ExternalSystem value with no case
            // leaves the text box as it was.
            switch (Context.Order.ExternalSystem)
            {
                case ExternalSystemType.Unknown:
                    this.txtContragenOrderSystem.Text = "Неизвестно";
                    break;
                case ExternalSystemType.Manual:
                    this.txtContragenOrderSystem.Text = "Другое";
                    break;
                case ExternalSystemType.EtranManual:
                    this.txtContragenOrderSystem.Text = "Этран";
                    break;
                case ExternalSystemType.EtzpManual:
                    this.txtContragenOrderSystem.Text = "ЭТЗП";
                    break;
                case ExternalSystemType.Qualified:
                    this.txtContragenOrderSystem.Text = "Квалифицированный";
                    break;
                case ExternalSystemType.Merkury:
                    this.txtContragenOrderSystem.Text = "Меркурий";
                    break;
                case ExternalSystemType.EtzpEtp:
                    this.txtContragenOrderSystem.Text = "ЭТЗП - ЦРИ";
                    break;
                case ExternalSystemType.EdoSf:
                    this.txtContragenOrderSystem.Text = "ЭДО СФ";
                    break;
                case ExternalSystemType.EtranEp:
                    this.txtContragenOrderSystem.Text = "Экспресс ЭП";
                    break;
                case ExternalSystemType.QualifiedEtran:
                    this.txtContragenOrderSystem.Text = "Квалифицированный ЭТРАН";
                    break;
                case ExternalSystemType.QualifiedEtzp:
                    this.txtContragenOrderSystem.Text = "Квалифицированный ЭТЗП";
                    break;
                case ExternalSystemType.QualifiedGvc:
                    this.txtContragenOrderSystem.Text = "Квалифицированный ГВЦ";
                    break;
            }

            if (Context.Order.Contragent.Addresses != null)
            {
                // Only the address of type Registered is shown, using its ToString form. If there
                // is none, the field is left unchanged.
                Address a = Context.Order.Contragent.Addresses.GetAddressByType(AddressType.Registered);
                if (a != null)
                    this.txtContragenLegalAdr.Text = a.ToString();
            }

            // Sits after the early return, so orders without a contragent never get their number
            // shown here.
            this.lblOrderNumber.Text = String.Format("{0}/{1}", Context.Order.Id, Context.Order.ProductionId);
        }
    }
}
