using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.Forms;
using Xunit;
using Region = Ru.TorvaTro.MiraLix.Classes.Region;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// StartForm and WizardForm jobs run as the user runs them under Xvfb against the
    /// stand-in, and the rules they rest on.
    /// </summary>
    public class WizardFormJobsTests : IDisposable
    {
        private readonly StandIn standIn = new StandIn();
        private readonly Dialogs dialogs = new Dialogs();
        private readonly FileAnswers files = new FileAnswers();
        private readonly List<Form> forms = new List<Form>();

        public void Dispose()
        {
            foreach (var f in forms) f.Dispose();
            files.Dispose();
            dialogs.Dispose();
            standIn.Dispose();
        }

        private OrderCabinetServer.Store Store { get { return standIn.Server.Store; } }
        private Order Demo { get { return Store.FindOrder(1001); } }

        /// <summary>The order a seed login opens.</summary>
        private Order OrderOf(string login) { return Store.FindOrder(Store.Data.Accounts.Single(a => a.Login == login).OrderId); }

        /// <summary>A file the centre already holds for the order (as if uploaded before).</summary>
        private SkuFile Held(SkuFileType type, string name, int orderId)
        {
            return Store.NewFile(orderId, 0, type, name, new byte[] { 1, 2, 3 }, null);
        }

        /// <summary>The scans of the MSP page, held for the etzp order so that its Next passes.</summary>
        private void HoldMspFiles()
        {
            foreach (var t in new[] { SkuFileType.SECURITY_SERVICE_FILE_BALANCE, SkuFileType.SECURITY_SERVICE_FILE_BALANCERECEIPT,
                SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNT, SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNTRECIEPT, SkuFileType.SECURITY_SERVICE_FILE_DECLARATION })
                OrderOf("etzp").Files.Add(Held(t, t + ".pdf", 1002));
        }

        private string Text(SkuFile f) { return System.Text.Encoding.UTF8.GetString(Store.Blobs[f.Id].Data); }

        /// <summary>Logs in and opens the order in WizardForm, as StartForm does.</summary>
        private WizardForm Open(string login, string pswd)
        {
            standIn.LogIn(login, pswd);
            var wf = new WizardForm();
            forms.Add(wf);
            wf.Show();
            Ui.Pump(300);
            return wf;
        }

        private static AeroWizard.StepWizardControl Wizard(WizardForm wf) { return Ui.Find<AeroWizard.StepWizardControl>(wf, "wizard"); }

        private static string Page(WizardForm wf) { return Wizard(wf).SelectedPage.Name; }

        /// <summary>Presses Next and gives the page the wizard shows then.</summary>
        private static string Next(WizardForm wf)
        {
            Wizard(wf).NextButton.PerformClick();
            Ui.Pump();
            return Page(wf);
        }

        /// <summary>StartForm's settings are saved, the connection test answers, CryptoPro is downloaded.</summary>
        [Fact]
        public void StartFormSettings()
        {
            using (var start = new StartForm())
            {
                start.Show();
                Ui.Find<TabControl>(start, "tabControl").SelectedTab = Ui.Find<TabPage>(start, "tabSettings");
                Ui.Pump();
                Ui.Find<TextBox>(start, "txtUrl").Text = standIn.Url;
                Ui.Find<TextBox>(start, "txtUrlNoSsl").Text = standIn.Url;
                Ui.Click(start, "btnSaveSettings");
                string settings = Path.Combine(Context.StorePath(), "settings.xml");
                Assert.Contains("<Url>" + standIn.Url + "</Url>", File.ReadAllText(settings));
                File.Delete(settings);
                Ui.Click(start, "btnTestConnection");
                string csp = Temp("CSPSetup.exe", null);
                files.Next.Enqueue(csp);
                Ui.Click(start, "btnDownloadCsp");
                Assert.Equal(File.ReadAllBytes(Path.Combine(OrderCabinetServer.Store.BaseDir, "csp", "CSPSetup.exe")), File.ReadAllBytes(csp));
                Assert.Equal(new[] { "Настройки сохранены.", "Ответ сервера:", "Файл сохранен." },
                    dialogs.Texts.Select(x => x.Split('\r', '\n')[0]));
                Assert.Contains("login test_login", dialogs.Texts[1]);
            }
        }

        /// <summary>
        /// Log-in by login and password on StartForm, with the settings file pointing at the
        /// stand-in. An empty password gives the message and sends nothing, a wrong one the server's error
        /// and StartForm stays; the right one loads the order and the map (sending the MAC addresses) and
        /// opens WizardForm on the page of the order's state.
        /// </summary>
        [Fact]
        public void StartFormLogIn()
        {
            Context.SaveSettings();
            using (var start = new StartForm())
            {
                File.Delete(Path.Combine(Context.StorePath(), "settings.xml"));
                start.Show();
                Assert.Equal(standIn.Url, Context.Settings.Url);
                Ui.Find<TextBox>(start, "txtLogin").Text = "demo";
                Ui.Click(start, "btnLogin");
                Assert.Equal("Не указан логин или пароль!", dialogs.All);
                Ui.Find<TextBox>(start, "txtPassword").Text = "wrong";
                Ui.Click(start, "btnLogin");
                Assert.Contains("Ошибка загрузки заявки!\r\nНеверный логин или пароль", dialogs.Texts[1]);
                Assert.True(start.Visible && Context.Order == null);
                Ui.Find<TextBox>(start, "txtPassword").Text = "demo123";
                string page = null, title = null;
                Ui.WhenShown<WizardForm>(wf => { page = Page(wf); title = Wizard(wf).Title; });
                Ui.Click(start, "btnLogin");
                Assert.Equal("wizardPageBegin", page);
                Assert.EndsWith("Заявка 1001/1100", title);
                Assert.Equal("ООО «Ромашка»", Context.Map.ShortName);
                // Only the log-in load sends the MAC addresses (the stand-in notes them when there are any).
                Assert.Equal(InetDataCollector.GetNetworkData().Length > 0 ? 1 : 0, Store.Journal.Count(x => x.Contains("connect: demo MAC ")));
                Assert.Equal(2, dialogs.Texts.Count);
            }
        }

        /// <summary>
        /// The organisation card from the seed logins. etzp (workflow 1, product 210): the OGRN page (a wrong number
        /// refused), the card saved on leaving it and marked complete from the company page. bank
        /// (workflow 32): bank details then the delivery address, both shown again after a new log-in.
        /// fizik (product 313): the INN check (a wrong one refused), then the registration address.
        /// </summary>
        [Theory]
        [InlineData("etzp")]
        [InlineData("bank")]
        [InlineData("fizik")]
        public void OrganisationCard(string login)
        {
            var order = OrderOf(login);
            var org = Store.Org(order);
            if (login == "etzp")
            {
                HoldMspFiles();
                org.Map.FileMapWithoutSign = Held(SkuFileType.OrgMapWord, "map.doc", 1002);
                org.Map.FileMapWithSign = Held(SkuFileType.OrgMapScan, "map.pdf", 1002);
                org.Map.FileBossPower = Held(SkuFileType.BossPowerDocScan, "boss.pdf", 1002);
                org.Map.FileOgrn = Held(SkuFileType.OrgnFile, "ogrn.pdf", 1002);
            }
            string inn = order.Contragent.Inn;
            if (login == "fizik") order.Contragent.Inn = "772512345620";
            var wf = Open(login, login + "123");
            if (login == "etzp")
            {
                Assert.Equal("wizardPageEtzpDate", Next(wf));
                Assert.Equal("wizardPageMSP", Next(wf));
                Assert.Equal("wizardPageOrgMapFile", Next(wf));
                Assert.Equal("wizardPageOgrnFile", Next(wf));
                Ui.Find<TextBox>(wf, "txtOgrn").Text = "1027700001118";
                Assert.Equal("wizardPageOgrnFile", Next(wf));
                Ui.Find<TextBox>(wf, "txtOgrn").Text = "1027700001119";
                Ui.Find<TextBox>(wf, "txtOgrnSerial").Text = "77";
                Ui.Find<TextBox>(wf, "txtOgrnNumber").Text = "001234567";
                Ui.Find<TextBox>(wf, "txtOgrnIssuer").Text = "МИФНС № 46 по г. Москве";
                Assert.Equal("wizardPageCompanyBossFile", Next(wf));
                Assert.Equal("wizardPageCompany", Next(wf));
                Assert.Equal("ООО «Лютик»", Ui.Find<TextBox>(wf, "txtContragenShortName").Text);
                Assert.Equal("wizardPageCheckMap", Next(wf));
                Assert.Equal("001234567", org.Map.OgrnNumber);
                Assert.Equal(600, order.CurrentStep.Id);
                Assert.Contains("введено некорректное значение", dialogs.All);
            }
            else if (login == "bank")
            {
                Assert.Equal("wizardPageBankInfo", Page(wf));
                Ui.Find<TextBox>(wf, "txtMapBankName").Text = "ПАО Сбербанк";
                Ui.Find<TextBox>(wf, "txtMapCurrentAccount").Text = "40702810900000000002";
                Ui.Find<TextBox>(wf, "txtMapCorAccount").Text = "30101810400000000225";
                Ui.Find<TextBox>(wf, "txtMapBankBic").Text = "044525225";
                Assert.Equal("wizardPageDeliveryAddress", Next(wf));
                Assert.Equal("044525225", order.Contragent.BankAccount.BankBic);
                Ui.Find<TextBox>(wf, "txtIndex").Text = "101000";
                Ui.Find<TextBox>(wf, "txtCity").Text = "Москва";
                Ui.Find<TextBox>(wf, "txtAddressText").Text = "ул. Мясницкая, 1";
                var region = Ui.Find<ComboBox>(wf, "cmbUserDncS");
                region.SelectedItem = region.Items.Cast<Region>().First(x => x.Code == 77);
                Assert.Equal("wizardPageReginsterInSystem", Next(wf));
                Assert.Equal("77", org.Map.DetailedDeliveryAddress.RegionCode);
                wf.Close();
                wf = Open("bank", "bank123");
                Assert.Equal("ПАО Сбербанк", Ui.Find<TextBox>(wf, "txtMapBankName").Text);
                Assert.Equal("wizardPageDeliveryAddress", Next(wf));
                Assert.Equal("ул. Мясницкая, 1", Ui.Find<TextBox>(wf, "txtAddressText").Text);
                Assert.Equal("г. Москва", Ui.Find<ComboBox>(wf, "cmbUserDncS").Text);
            }
            else
            {
                Assert.Equal("wizardPageFizikPayInfo", Page(wf));
                Ui.Find<CheckBox>(wf, "chkConfirmInfo").Checked = true;
                Assert.Equal("wizardPageFizikPayInfo", Next(wf));
                Assert.Contains("Введен неверный ИНН физического лица", dialogs.All);
                // The centre corrects the INN; the user refreshes the order.
                order.Contragent.Inn = inn;
                Ui.Click(wf, "btnRefresh");
                Assert.Equal("wizardPageRegAddress", Next(wf));
                Ui.Find<TextBox>(wf, "txtRegIndex").Text = "101000";
                Ui.Find<TextBox>(wf, "txtRegCity").Text = "Москва";
                Ui.Find<TextBox>(wf, "txtRegStreet").Text = "ул. Мясницкая";
                var region = Ui.Find<ComboBox>(wf, "cmbRegRegion");
                region.SelectedItem = region.Items.Cast<Region>().First(x => x.Code == 77);
                Assert.Equal("wizardPageReginsterInSystem", Next(wf));
                Assert.Equal("ул. Мясницкая", org.Map.RegistryAddress.Street);
            }
            Assert.True(org.MapCompleted, dialogs.All);
        }

        /// <summary>
        /// The card's documents are attached (refused before), opened, saved and removed through
        /// the pages' file controls.
        /// </summary>
        [Fact]
        public void OrganisationDocuments()
        {
            HoldMspFiles();
            var map = Store.Org(OrderOf("etzp")).Map;
            var wf = Open("etzp", "etzp123");
            Assert.Equal("wizardPageEtzpDate", Next(wf));
            Assert.Equal("wizardPageMSP", Next(wf));
            Assert.Equal("wizardPageOrgMapFile", Next(wf));
            Assert.Equal("wizardPageOrgMapFile", Next(wf));
            Assert.Contains("Не вложена форма документа \"Карта предприятия\"", dialogs.All);
            string word = Temp("map.doc", "word"), scan = Temp("map.pdf", "scan"), ogrn = Temp("ogrn.pdf", "ogrn");
            var fWord = Ui.Find<FilesControl>(wf, "fileMapWithoutSign2");
            var fScan = Ui.Find<FilesControl>(wf, "fileMapWithSign2");
            files.Next.Enqueue(word);
            Ui.Click(fWord, "btnAttach");
            files.Next.Enqueue(scan);
            Ui.Click(fScan, "btnAttach");
            Assert.Equal("map.doc", map.FileMapWithoutSign.Name);
            Assert.Equal("scan", Text(map.FileMapWithSign));

            string opened = Path.Combine(Path.GetTempPath(), "map.doc");
            File.Delete(opened);
            Ui.OpenLink(fWord);
            Assert.Equal("word", File.ReadAllText(opened));

            dialogs.Answer = DialogResult.Yes;
            Ui.Click(fScan, "btnDelete");
            dialogs.Answer = DialogResult.No;
            Assert.Null(map.FileMapWithSign);
            Assert.Null(fScan.FileFromDb);
            files.Next.Enqueue(scan);
            Ui.Click(fScan, "btnAttach");

            Assert.Equal("wizardPageOgrnFile", Next(wf));
            var fOgrn = Ui.Find<FilesControl>(wf, "fileOgrn");
            files.Next.Enqueue(ogrn);
            Ui.Click(fOgrn, "btnAttach");
            Assert.Equal("ogrn", Text(map.FileOgrn));
            string saved = Temp("saved.pdf", null);
            files.Next.Enqueue(saved);
            Ui.Click(fOgrn, "btnSave");
            Assert.Equal("ogrn", File.ReadAllText(saved));
            dialogs.Answer = DialogResult.Yes;
            Ui.Click(fOgrn, "btnDelete");
            dialogs.Answer = DialogResult.No;
            Assert.Null(map.FileOgrn);
            Assert.Empty(OrderOf("etzp").Contragent.Files);
        }

        /// <summary>
        /// Blanks and the bill from the seed logins: the bill the centre printed for the bill order, saved from the bill
        /// page; the declaration blank (MSP page) and the org map blank of the etzp order; the EDO SF
        /// template from the users page.
        /// </summary>
        [Fact]
        public void BlanksAndBill()
        {
            var wf = Open("bill", "bill123");
            Assert.Equal("wizardPageBill", Page(wf));
            Assert.Equal("Оплата поступила", Ui.Find<Label>(wf, "lblPaymentStatus").Text);
            string bill = Temp("bill.pdf", null), declaration = Temp("declaration.doc", null), map = Temp("map.doc", null), edoSf = Temp("edosf.docx", null);
            files.Next.Enqueue(bill);
            Ui.Click(Ui.Find<FilesControl>(wf, "fileScanBill"), "btnSave");
            Assert.Equal(Store.Blobs[OrderOf("bill").Bills[0].ScanBillFile.Id].Data, File.ReadAllBytes(bill));
            Assert.Contains("Счет на оплату № 1303-1", PdfTests.Text(bill));
            wf.Close();

            HoldMspFiles();
            wf = Open("etzp", "etzp123");
            Assert.Equal("wizardPageEtzpDate", Next(wf));
            Assert.Equal("wizardPageMSP", Next(wf));
            files.Next.Enqueue(declaration);
            Ui.Click(wf, "btnDownloadDeclaration");
            Assert.Equal(Store.Shipped("Declaration.rtf"), File.ReadAllBytes(declaration));
            Assert.Equal("wizardPageOrgMapFile", Next(wf));
            files.Next.Enqueue(map);
            Ui.Click(wf, "btnDownloadOrgMapBlank");
            Assert.StartsWith("%PDF", File.ReadAllText(map));
            wf.Close();

            wf = Open("edo", "edo123");
            files.Next.Enqueue(edoSf);
            Ui.Click(wf, "btnOpenTemplateFromResourse");
            Assert.Equal(Ru.TorvaTro.MiraLix.OrderCabinet.Properties.Resources.zop_edosf, File.ReadAllBytes(edoSf));
            using (var docx = new System.IO.Compression.ZipArchive(File.OpenRead(edoSf)))
            using (var body = new StreamReader(docx.GetEntry("word/document.xml").Open()))
                Assert.Contains("Заявление об участии в электронном документообороте счетов-фактур", body.ReadToEnd());
            Assert.Equal(4, dialogs.Texts.Count(x => x.Contains("Открыть папку с файлом?")));
        }

        /// <summary>The ETZP end date; a date earlier than 3 working days ahead asks first (No keeps the page).</summary>
        [Fact]
        public void EtzpEndDate()
        {
            var wf = Open("etzp", "etzp123");
            Assert.Equal("wizardPageEtzpDate", Next(wf));
            Ui.Find<CheckBox>(wf, "cbIgnoreEtzpDate").Checked = false;
            var date = Ui.Find<DateTimePicker>(wf, "dtpEtzpDate");
            date.Value = DateTime.Today.AddDays(1);
            string warning = null;
            Ui.WhenShown<EtzpDateCorrect>(f => { warning = Ui.Find<Label>(f, "lblWarning").Text; Ui.Click(f, "btnNo"); });
            Assert.Equal("wizardPageEtzpDate", Next(wf));
            Assert.Contains("ранее, чем через 3 рабочих дня", warning);
            Assert.False(OrderOf("etzp").OrderContexts.ContainsKey("EtzpFinalDate"));
            Ui.WhenShown<EtzpDateCorrect>(f => Ui.Click(f, "btnYes"));
            Assert.Equal("wizardPageMSP", Next(wf));
            Assert.True(OrderOf("etzp").OrderContexts.ContainsKey("EtzpFinalDate"), dialogs.All);
            date.Value = DateTime.Today.AddDays(30);
            Ui.Click(wf, "btnRefresh");
            Assert.Equal(DateTime.Today.AddDays(1), date.Value.Date);
        }

        /// <summary>
        /// The document signer from the done login (users page, every certificate issued): Back to the signer page,
        /// another signer with a power of attorney; the city is asked for, the signer is confirmed and
        /// saved, the users page follows, Next leads to the end page and Finish closes the wizard.
        /// </summary>
        [Fact]
        public void DocumentSigner()
        {
            var wf = Open("done", "done123");
            Assert.Equal("wizardPageUser", Page(wf));
            Wizard(wf).BackButton.PerformClick();
            Ui.Pump();
            Assert.Equal("wizardPageUserDocsSigner", Page(wf));
            var check = Ui.Find<CheckBox>(wf, "chkCheckBoss");
            check.Checked = false;
            Ui.Find<TextBox>(wf, "txtOrderContagentBossCity").Text = "";
            Ui.Find<CheckBox>(wf, "chkCustomBoss").Checked = true;
            Ui.Find<TextBox>(wf, "txtOrderContagentBossName").Text = "Петров Пётр Петрович";
            Ui.Find<TextBox>(wf, "txtOrderContagentBossTitle").Text = "Коммерческий директор";
            Ui.Find<ComboBox>(wf, "cmbOrderContagentBossPowerDocName").Text = "Доверенность";
            Ui.Find<TextBox>(wf, "txtOrderContagentBossPowerDocName").Text = "№ 5 от 01.03.2024";
            var power = Ui.Find<FilesControl>(wf, "fileOrderContagentBossPowerDoc");
            files.Next.Enqueue(Temp("power.pdf", "power"));
            Ui.Click(power, "btnAttach");
            Assert.Equal("power", Text(Store.Org(OrderOf("done")).Boss.PowerDocFile));
            check.Checked = true;
            Assert.Equal("wizardPageUserDocsSigner", Next(wf));
            Assert.Contains("Не указан город", dialogs.All);
            check.Checked = false;
            Ui.Find<TextBox>(wf, "txtOrderContagentBossCity").Text = "Москва";
            check.Checked = true;
            Assert.Equal("wizardPageUser", Next(wf));
            var boss = Store.Org(OrderOf("done")).Boss;
            Assert.True(boss.UseCustom && boss.BossChecked);
            Assert.Equal("Петров Пётр Петрович|Москва|Доверенность № 5 от 01.03.2024", boss.Name + "|" + boss.City + "|" + boss.PowerDocName);
            Assert.Equal("wizardPageEnd", Next(wf));
            Wizard(wf).NextButton.PerformClick();
            Ui.Pump();
            Assert.True(wf.IsDisposed);
        }

        /// <summary>The users page of the done login: a product that issues nothing (IssueType None) reaching its end step does not hold Next back.</summary>
        [Fact]
        public void UsersPageNextWithAProductThatIssuesNothing()
        {
            var order = OrderOf("done");
            order.ProductsOrServices.Add(new OrderProduct { N = 2, ProductionId = 13052, Product = order.ProductsOrServices.GetOrderProduct(1).Product, IssueType = IssueType.None, Files = new SkuFileCollection() });
            Store.Data.Productions.Add(new OrderCabinetServer.Production { Id = 13052, OrderId = order.Id, ProductN = 2, WorkFlowId = 50, StepId = 9999999 });
            var wf = Open("done", "done123");
            Assert.Equal("wizardPageUser", Page(wf));
            Assert.Equal("wizardPageEnd", Next(wf));
        }

        /// <summary>
        /// Registration, waiting for the bill, the bill and its payment, complectation: the order
        /// timer follows the centre's steps.
        /// </summary>
        [Fact]
        public void BillAndPayment()
        {
            var wf = Open("reg", "reg123");
            Assert.Equal("wizardPageReginsterInSystem", Page(wf));
            Assert.StartsWith("По окончании процедуры регистрации", Ui.Find<Label>(wf, "lblAboutBill").Text);
            var timer = (Timer)typeof(WizardForm).GetField("timerRefreshOrder", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(wf);
            Assert.True(timer.Enabled);
            timer.Interval = 100;
            Func<Action<Order>, string> centre = change =>
            {
                lock (Store.Sync) change(OrderOf("reg"));
                Ui.Pump(400);
                return Page(wf);
            };
            Assert.Equal("wizardPageWaitingBill", centre(o => o.CurrentStep.Id = 1200));
            Assert.Equal("wizardPageBill", centre(o =>
            {
                o.Bills = new OrderBillCollection { new OrderBill { N = 1, ScanBillFile = Held(SkuFileType.BillScanWithFacsimile, "bill.pdf", o.Id) } };
                o.CurrentStep.Id = 1300;
            }));
            var status = Ui.Find<Label>(wf, "lblPaymentStatus");
            Assert.Equal("Ожидание оплаты", status.Text);
            Assert.Equal("Счет.pdf", Ui.Find<FilesControl>(wf, "fileScanBill").FileFromDb.Name);
            centre(o => o.Payments = new PaymentCollection { new Payment() });
            Assert.Equal("Оплата поступила", status.Text);
            Assert.Equal("wizardPageComplectation", centre(o => o.CurrentStep.Id = 1400));
            Assert.Equal("", dialogs.All);
        }

        /// <summary>
        /// SuppressPages with SelectPage, per workflow: the page shown on opening and the pages left in
        /// the step list (external systems: EtzpManual shows the date page, EdoSf drops the bill pages).
        /// </summary>
        [Theory]
        [InlineData(1, 100, 10, false, ExternalSystemType.Etran, "Begin: Begin OrgMapFile CompanyBossFile Company CheckMap ReginsterInSystem WaitingBill Bill Complectation UserDocsSigner User End")]
        [InlineData(1, 100, 10, true, ExternalSystemType.EtzpManual, "Begin: Begin EtzpDate OrgMapFile CompanyBossFile Company CheckMap ReginsterInSystem ComplectationFree UserDocsSigner User End")]
        [InlineData(5, 1200, 10, false, ExternalSystemType.EdoSf, "WaitingBill: Begin OrgMapFile CompanyBossFile Company CheckMap ReginsterInSystem UserDocsSigner User End")]
        [InlineData(20, 100, 10, false, ExternalSystemType.Etran, "OrgMapFile: NewOrder OrgMapFile OgrnFile CompanyBossFile Company CheckMap ReginsterInSystem WaitingBill Bill UserDocsSigner User End")]
        [InlineData(30, 100, 210, false, ExternalSystemType.Etran, "Begin: Begin OrgMapFile OgrnFile CompanyBossFile Company CheckMap ComplectationFree UserDocsSigner User End")]
        [InlineData(31, 300, 10, false, ExternalSystemType.Etran, "ConfirmRekvizits: ConfirmRekvizits Company ComplectationFree")]
        [InlineData(31, 1500, 10, false, ExternalSystemType.Qualified, "UserDocsSigner: ComplectationFree UserDocsSigner User End")]
        [InlineData(32, 950, 10, false, ExternalSystemType.Etran, "BankInfo: BankInfo ReginsterInSystem WaitingBill Bill ComplectationFree UserDocsSigner User End")]
        [InlineData(32, 950, 313, true, ExternalSystemType.Etran, "FizikPayInfo: FizikPayInfo RegAddress ComplectationFree User End")]
        public void SuppressPagesPerWorkflow(int workflow, int step, int product, bool free, ExternalSystemType system, string pages)
        {
            Demo.WorkFlow.Id = workflow;
            Demo.CurrentStep.Id = step;
            Demo.ProductsOrServices[0].Product.Id = product;
            Demo.Free = free;
            Demo.ExternalSystem = system;
            var wf = Open("demo", "demo123");
            Assert.Equal(pages, (Page(wf) + ": " + string.Join(" ", Wizard(wf).Pages.Cast<AeroWizard.WizardPage>().Where(x => !x.Suppress).Select(x => x.Name))).Replace("wizardPage", ""));
            Assert.Equal("", dialogs.All);
        }

        /// <summary>AddOnlyWorkingDays: the weekend days among the days added are added again, a weekend result moves to Monday.</summary>
        [Theory]
        [InlineData("2024-03-04 10:30", 3, "2024-03-07 10:30")]
        [InlineData("2024-03-07 10:30", 3, "2024-03-12 10:30")]
        [InlineData("2024-03-08 10:30", 1, "2024-03-11 10:30")]
        [InlineData("2024-03-06 10:30", 3, "2024-03-11 10:30")]
        [InlineData("2024-03-09 10:30", 3, "2024-03-13 10:30")]
        public void AddOnlyWorkingDays(string from, int days, string to)
        {
            Assert.Equal(DateTime.Parse(to), DateTime.Parse(from).AddOnlyWorkingDays(days));
        }

        /// <summary>The user wizard of the edo order's product 2, as WizardForm's EditUser opens it.</summary>
        private UserWizardForm UserWizard()
        {
            standIn.LogIn("edo", "edo123");
            var uwf = new UserWizardForm(Context.Order.ProductsOrServices.GetOrderProduct(2), false);
            forms.Add(uwf);
            return uwf;
        }

        private static void Set(object o, string field, object value)
        {
            o.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(o, value);
        }

        /// <summary>
        /// IsAllFilesExists: the signed applications, the user with a warrant, then for FromCenter the
        /// check file signed by the centre and the warrant (signed by the centre when it needs an EP, or
        /// with its scan); otherwise the request document, the warrant scan and, except SelfOnCenter,
        /// the claim check.
        /// </summary>
        [Theory]
        [InlineData(UserIdentificationPoint.Uc, "prof app user claim scan claimcheck", false)]
        [InlineData(UserIdentificationPoint.Uc, "req prof app claim scan claimcheck", false)]
        [InlineData(UserIdentificationPoint.Uc, "req prof app user scan claimcheck", false)]
        [InlineData(UserIdentificationPoint.Uc, "req prof app user claim claimcheck", false)]
        [InlineData(UserIdentificationPoint.Uc, "req prof app user claim scan", false)]
        [InlineData(UserIdentificationPoint.SelfOnCenter, "req prof app user claim scan", true)]
        [InlineData(UserIdentificationPoint.Uc, "req prof app user claim scan claimcheck", true)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check doc scan", false)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center", false)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center doc:ep", false)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center doc:ep:center", true)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center doc", false)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center doc scan", true)]
        [InlineData(UserIdentificationPoint.FromCenter, "req prof app user check:center scan", true)]
        public void IsAllFilesExists(UserIdentificationPoint point, string have, bool expected)
        {
            var types = new Dictionary<string, SkuFileType>
            {
                { "req", SkuFileType.SignApplicationRequest }, { "prof", SkuFileType.SignApplicationProfile }, { "app", SkuFileType.SignApplication },
                { "check", SkuFileType.SignApplicationCheck }, { "claim", SkuFileType.SignDocCertRequest }, { "claimcheck", SkuFileType.SignCertAndClaimCheck },
            };
            Func<string, SkuFile> file = token =>
            {
                var parts = (have.Split(' ').FirstOrDefault(x => x.Split(':')[0] == token) ?? "").Split(':');
                if (parts[0].Length == 0) return null;
                var f = new SkuFile { Id = Array.IndexOf(have.Split(' '), string.Join(":", parts)) + 1, Name = token, NeedEp = parts.Contains("ep"), FileSignatures = new List<FileSignature>() };
                if (parts.Contains("center")) f.FileSignatures.Add(new FileSignature { SignOwner = SignOwner.Center });
                if (types.ContainsKey(token)) f.Type = types[token];
                return f;
            };
            var op = new OrderProduct { N = 2, Files = new SkuFileCollection() };
            foreach (var t in types.Keys) if (file(t) != null) op.Files.Add(file(t));
            if (file("user") != null) op.User = new User { Warrant = new UserWarrant { WarrantDocFile = file("doc"), WarrantScanFile = file("scan") } };
            var uwf = UserWizard();
            Set(uwf, "oProduct", op);
            Set(uwf, "userIdentificationPoint", point);
            Assert.Equal(expected, uwf.IsAllFilesExists());
        }

        /// <summary>
        /// SetFinalText: the last page's text for a client, an agent without EP (ТЦФТО, or ГВЦ for ESPPP
        /// orders) and an agent with EP by sign type: the head's mail for signing by EP, else the check.
        /// </summary>
        [Theory]
        [InlineData(false, false, 1, false, false, ExternalSystemType.Etran, "предоставить в УЦ АО «RALVOVIK».")]
        [InlineData(true, false, 1, false, false, ExternalSystemType.Etran, "предоставить в ТЦФТО.")]
        [InlineData(true, false, 1, false, false, ExternalSystemType.ESPPP, "предоставить в ГВЦ.")]
        [InlineData(true, true, 2, false, true, ExternalSystemType.Etran, "руководителя организации или иного уполномоченного лица организации head@example.ru отправлено")]
        [InlineData(true, true, 2, false, false, ExternalSystemType.Etran, "предоставить в ТЦФТО.")]
        [InlineData(true, true, 1, true, false, ExternalSystemType.Etran, "предоставить в ТЦФТО.")]
        [InlineData(true, true, 1, false, false, ExternalSystemType.Etran, "уполномоченного лица организации first@example.ru отправлено")]
        [InlineData(true, true, 3, false, false, ExternalSystemType.Etran, "прежний текст")]
        public void SetFinalText(bool agent, bool withEp, int signType, bool qualified, bool signByEp, ExternalSystemType system, string text)
        {
            var uwf = UserWizard();
            Context.Order.ExternalSystem = system;
            Set(uwf, "IsAgent", agent);
            Set(uwf, "IsAgentWithEp", withEp);
            Set(uwf, "IsQualified", qualified);
            Ui.Find<CheckBox>(uwf, "chkSignByEP").Checked = signByEp;
            Ui.Find<TextBox>(uwf, "txtOrgHeaderEmail").Text = "head@example.ru";
            Ui.Find<TextBox>(uwf, "txtOrgHeaderEmailFirst").Text = "first@example.ru";
            var label = Ui.Find<Label>(uwf, "lblFinalText");
            label.Text = "прежний текст";
            typeof(UserWizardForm).GetMethod("SetFinalText", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(uwf, new object[] { signType });
            Assert.Contains(text, label.Text);
            Assert.Equal(signType != 3, label.Text.EndsWith("с комментарием оператора УЦ АО «RALVOVIK»."));
        }

        /// <summary>A path in a new folder, with the text written there unless it is null.</summary>
        private static string Temp(string name, string text)
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            if (text != null) File.WriteAllText(Path.Combine(dir, name), text);
            return Path.Combine(dir, name);
        }

        /// <summary>Finds and clicks the program's controls; pumps the message loop.</summary>
        internal static class Ui
        {
            public static T Find<T>(Control root, string name) where T : Control
            {
                return (T)root.Controls.Find(name, true).Single();
            }

            /// <summary>A click on the file name of a file control (opens the file).</summary>
            public static void OpenLink(FilesControl fc)
            {
                var link = Find<LinkLabel>(fc, "linkFile");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                Pump();
            }

            public static void Click(Control root, string name)
            {
                Find<Button>(root, name).PerformClick();
                Pump();
            }

            public static void Pump(int ms = 100)
            {
                var end = DateTime.Now.AddMilliseconds(ms);
                do Application.DoEvents(); while (DateTime.Now < end);
            }

            /// <summary>Runs <paramref name="act"/> once the next form of type T is shown (a modal one blocks its caller), then closes it.</summary>
            public static void WhenShown<T>(Action<T> act) where T : Form
            {
                var timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    T f = Application.OpenForms.OfType<T>().FirstOrDefault(x => x.Visible);
                    if (f == null) return;
                    timer.Dispose();
                    f.BeginInvoke((Action)(() => { Pump(300); act(f); if (f.Visible) f.Close(); }));
                };
                timer.Start();
            }
        }

        /// <summary>
        /// Answers the program's open/save file dialogs (Mono's own dialog form) with the queued paths, or
        /// cancels them when none is queued. Mono lists a dialog's folder in the background (and may start in
        /// a folder that no longer exists): the dialog is moved to the answer's folder once its first listing
        /// is done, and the name is given with its Open/Save button once that folder is listed.
        /// </summary>
        internal sealed class FileAnswers : IDisposable
        {
            public readonly Queue<string> Next = new Queue<string>();
            private readonly Timer timer = new Timer { Interval = 50 };
            private readonly HashSet<FileDialog> hooked = new HashSet<FileDialog>();
            private int ticks;
            private string path;
            private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Instance;

            public FileAnswers()
            {
                timer.Tick += delegate
                {
                    Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.Modal && x.Visible && x.GetType().FullName == "System.Windows.Forms.CommonDialog+DialogForm");
                    if (f == null) { ticks = 0; path = null; return; }
                    var dialog = (FileDialog)f.GetType().GetField("owner", Any).GetValue(f);
                    // Accepted: whatever shows after it is the next showing.
                    if (hooked.Add(dialog)) dialog.FileOk += delegate { ticks = -5; path = null; };
                    Func<string, Control> field = n => (Control)typeof(FileDialog).GetField(n, Any).GetValue(dialog);
                    ticks++;
                    if (ticks == 5 && Next.Count > 0)
                    {
                        path = Next.Dequeue();
                        typeof(FileDialog).GetMethod("SetFileAndDirectory", Any).Invoke(dialog, new object[] { path });
                    }
                    else if (ticks == 10 && path != null)
                    {
                        field("fileNameComboBox").Text = Path.GetFileName(path);
                        f.BeginInvoke((Action)(() => ((Button)field("openSaveButton")).PerformClick()));
                    }
                    else if ((ticks == 5 && path == null) || ticks == 200)
                        f.BeginInvoke((Action)(() => ((Button)field("cancelButton")).PerformClick()));
                };
                timer.Start();
            }

            public void Dispose()
            {
                timer.Dispose();
            }
        }
    }
}
