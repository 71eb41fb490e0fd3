using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Windows.Forms;
using BrightIdeasSoftware;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.WorkFlowEngine;
using Xunit;
using static OrderCabinet.Tests.Priv;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The users page, the user wizard and the user's scans and blanks run against the
    /// stand-in as a user does them, and the rules they rest on.
    /// </summary>
    public class UserJobsTests
    {
        const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;

        static void Pump(int n = 5)
        {
            for (int i = 0; i < n; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); }
        }

        static void Click(object form, string button) { Get<Button>(form, button).PerformClick(); Pump(); }
        static void Press(Form form, string filesControl, string button) { Click(Get<FilesControl>(form, filesControl), button); }
        static void Set(Form form, string control, string text) { Get<Control>(form, control).Text = text; }

        /// <summary>A click on a check box as the user makes it (the box toggles, then Click).</summary>
        static void Tick(Form form, string checkBox)
        {
            typeof(Control).GetMethod("OnClick", Any).Invoke(Get<CheckBox>(form, checkBox), new object[] { EventArgs.Empty });
            Pump();
        }

        static AeroWizard.WizardPage Page(Form f) { return Get<AeroWizard.StepWizardControl>(f, "wizard").SelectedPage; }

        /// <summary>Presses Next and gives the page the wizard shows then.</summary>
        static string Next(Form f)
        {
            Get<AeroWizard.StepWizardControl>(f, "wizard").NextButton.PerformClick();
            Pump();
            return Page(f).Name;
        }

        /// <summary>The user form of product N as WizardForm.EditUser opens it (editable), on its first page shown.</summary>
        static UserWizardForm Open(int n)
        {
            var uwf = new UserWizardForm(Context.Order.ProductsOrServices.GetOrderProduct(n), false);
            uwf.Show();
            Pump(10);
            // The wizard stand-in selects its first page before the form suppresses pages.
            while (Page(uwf).Suppress) Next(uwf);
            return uwf;
        }

        static UserCertificateDnComplectation Dn(string name, string value)
        {
            return new UserCertificateDnComplectation
            {
                Ingredient = new UserCertificateDnTemplaceIngredient { DnComponent = new UserCertificateDnComponent { Name = name } },
                Value = value
            };
        }

        static string DnValue(OrderProduct p, string name)
        {
            var d = p.Certificate.DnComplectation.GetUserCertificateDnComplectationByIngredientName(name);
            return d == null ? null : d.Value;
        }

        /// <summary>
        /// Answers the modal windows a job opens: message boxes (their texts kept, answered by
        /// <see cref="Reply"/>), file dialogs (with <see cref="File"/>) and other dialogs through <see cref="OnForm"/>.
        /// </summary>
        sealed class Modals : IDisposable
        {
            public readonly List<string> Texts = new List<string>();
            public Func<string, DialogResult> Reply = t => DialogResult.Yes;
            public string File;
            public Action<Form> OnForm;
            readonly HashSet<Form> seen = new HashSet<Form>();
            int ticks;
            readonly Timer timer = new Timer { Interval = 50 };

            public Modals()
            {
                timer.Tick += delegate
                {
                    var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible).ToList();
                    seen.RemoveWhere(f => !open.Contains(f));
                    foreach (Form f in open)
                    {
                        string type = f.GetType().Name;
                        if (type == "DialogForm")
                        {
                            // The same form each time. Mono's dialog may pass over a click while it fills its
                            // lists, so it is clicked every third tick until it closes, never under a message box.
                            if (++ticks % 3 != 0 || open.Any(x => x.GetType().Name.Contains("MessageBox"))) continue;
                            var d = Get<FileDialog>(f, "owner");
                            Get<ComboBox>(d, "fileNameComboBox").Text = File;
                            f.BeginInvoke((Action)Get<Button>(d, "openSaveButton").PerformClick);
                            continue;
                        }
                        if (!seen.Add(f)) continue;
                        if (type.Contains("MessageBox"))
                        {
                            string text = f.GetType().GetField("msgbox_text", Any) != null ? Get<string>(f, "msgbox_text") : Get<Label>(f, "lblText").Text;
                            Texts.Add(text);
                            f.DialogResult = Reply(text);
                            f.Close();
                        }
                        else if (OnForm != null) OnForm(f);
                    }
                };
                timer.Start();
            }

            public string All { get { return string.Join("\n", Texts); } }

            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>
        /// The users page of the edo order shows each product's status and action, opens the
        /// user's documents (files column) and the order's documents, and sends a filled-in user to check.
        /// </summary>
        [Fact]
        public void UsersPageShowsStatusesAndDocumentsAndSendsUserToCheck()
        {
            using (var s = new StandIn())
            using (var m = new Modals())
            {
                var store = s.Server.Store;
                var order = store.FindOrder(2001);
                order.ProductsOrServices.GetOrderProduct(3).Files.Add(store.NewFile(2001, 0, SkuFileType.Passport, "passport.pdf", new byte[] { 1 }, null));
                order.Files.Add(store.NewFile(2001, 0, SkuFileType.ORDER_REKVIZIT_CONFIRM, "rekvizits.pdf", new byte[] { 1 }, null));
                // The user of product 2 is filled in (the user wizard), so the row offers editing and sending to check.
                var p2 = order.ProductsOrServices.GetOrderProduct(2);
                p2.User = new User { Id = 2202, Name = "Кузнецов Иван Сергеевич" };
                p2.Certificate = new UserCertificate { DnComplectation = new UserCertificateDnComplectationCollection { Dn("CN", p2.User.Name) } };
                s.LogIn("edo", "edo123");
                var wf = new WizardForm();
                wf.Show();
                Pump(20);
                var olv = Get<FastObjectListView>(wf, "olvFast");
                var rows = olv.Objects.Cast<OlvUser>().ToList();
                Assert.Equal(new[] { "Подключиться к ЭДО СФ", "Ожидание данных пользователя", "Установите выпущенный сертификат" }, rows.Select(r => r.UserStatus).ToArray());
                Assert.Equal(new[] { OlvUserAction.RegisterEdoSf, OlvUserAction.Edit, OlvUserAction.IssueMainCert }, rows.Select(r => r.ActionEnum).ToArray());

                // The map of this order has no passport: the order documents list the rest.
                var docs = new List<string>();
                m.OnForm = f =>
                {
                    docs.Add(f.GetType().Name + ": " + string.Join(", ", Get<ListView>(f, "lvDocs").Items.Cast<ListViewItem>().Select(i => i.Text)));
                    f.Close();
                };
                olv.ClickCell(rows.FindIndex(r => r.N == 3), 1);
                Pump();
                Click(wf, "btnDocuments");
                Assert.Equal(new[] { "SubOrderDocsForm: passport.pdf", "OrderDocsForm: rekvizits.pdf" }, docs);

                olv.Items[rows.FindIndex(r => r.N == 2)].Selected = true;
                Pump();
                Click(wf, "btnSendToCheck");
                Assert.Equal(SolvelinSteps.ReviewCertificatereQuest, store.FindProduction(2102).StepId);
                Assert.Equal("Проверка пользователя", olv.Objects.Cast<OlvUser>().Single(r => r.N == 2).UserStatus);
                Assert.Empty(m.Texts);
                wf.Close();
            }
        }

        /// <summary>
        /// The user wizard: a new user of product 2 (first issue) gets DN, ETRAN UN, passport and a generated
        /// warrant, and the passport comes back when the user is opened again (dates as the program
        /// writes them, read with the culture start.sh gives it); the qualified user of product 1 is
        /// edited: the server checks SNILS and INN, and the request of a qualified key stops where
        /// CryptoPro CSP is needed.
        /// </summary>
        [Fact]
        public void UserIsCreatedAndEditedInTheUserWizard()
        {
            using (var s = new StandIn())
            using (var m = new Modals())
            {
                var store = s.Server.Store;
                var order = store.FindOrder(2001);
                var p2 = order.ProductsOrServices.GetOrderProduct(2);
                p2.Files.Add(store.NewFile(2001, 0, SkuFileType.Passport, "passport.pdf", new byte[] { 1 }, null));
                // Product 2 may have a city longer than 128; a short one is asked nothing.
                p2.UserContexts = new UserContextCollection { new UserContext { Name = "AllowLongDnNameL", Value = "200" } };
                // Product 1: its key is made by the cabinet (asynchronous issue); the scans are attached.
                var p1 = order.ProductsOrServices.GetOrderProduct(1);
                p1.IssueType = IssueType.AsynchronousService;
                foreach (var t in new[] { SkuFileType.Snils, SkuFileType.INN_Phys, SkuFileType.Passport })
                    p1.Files.Add(store.NewFile(2001, 0, t, t + ".pdf", new byte[] { 1 }, null));
                s.LogIn("edo", "edo123");

                var uwf = Open(2);
                Set(uwf, "txtUserDnCn", "Кузнецов Иван Сергеевич");
                Set(uwf, "txtUserDnE", "kuznetsov@vector-edo.example");
                Set(uwf, "txtUserDnT", "Инженер");
                Set(uwf, "txtUserDnL", "Домодедово");
                var region = Get<ComboBox>(uwf, "cmbRegion");
                region.SelectedIndex = region.FindStringExact("Московская область");
                Tick(uwf, "chkCheckUserDn");
                Assert.Equal("wizardPageEtranUn", Next(uwf));
                Set(uwf, "txtEtranLogin", "kuznetsov");
                Click(uwf, "btnGetUnAuto");
                string un = Get<Control>(uwf, "txtEtranUn").Text;
                Assert.StartsWith("5009876546", un);
                Assert.Equal("wizardPagePassport", Next(uwf));
                Set(uwf, "txtUserPassportSn", "4510 123 456");
                Set(uwf, "txtUserPassportIssuer", "ОВД Домодедово");
                Set(uwf, "txtIssuerCode", "500-001");
                Get<DateTimePicker>(uwf, "dtUserPassportDate").Value = new DateTime(2005, 6, 17);
                Get<ComboBox>(uwf, "cmbGender").SelectedIndex = 0;
                Get<DateTimePicker>(uwf, "dtpBirthDay").Value = new DateTime(1985, 4, 2);
                Tick(uwf, "chkCheckUserPassport");
                Assert.Equal("wizardPageDocCertBlanks", Next(uwf));

                var u = p2.User;
                Assert.Equal("Кузнецов Иван Сергеевич", u.Name);
                Assert.Equal(new[] { "Инженер", "Домодедово", "Московская область", un },
                    new[] { "T", "L", "S", "UN" }.Select(n => DnValue(p2, n)));
                Assert.Equal("kuznetsov", store.FindProduction(2102).EtranLogin);
                Assert.Equal(new[] { "4510 123 456", "500-001", "M" }, new[] { u.Warrant.Passport.SerialNumber, u.Warrant.Passport.IssuerCode, u.Gender });
                Assert.Equal(new DateTime(1985, 4, 2), u.BirthDay);
                Assert.Equal(u.Warrant.ValidFrom.AddYears(1).AddMonths(3), u.Warrant.ValidTo);
                Assert.Equal(u.Warrant.WarrantDocFile.Id, Get<FilesControl>(uwf, "fileP4Template").FileFromDb.Id);
                uwf.Close();
                Assert.True(Context.LoadOrder(null)); // as the users page reloads the order when the user form closes
                uwf = Open(2);
                Assert.Equal("ОВД Домодедово", Get<Control>(uwf, "txtUserPassportIssuer").Text);
                Assert.Equal(new DateTime(2005, 6, 17), Get<DateTimePicker>(uwf, "dtUserPassportDate").Value.Date);
                uwf.Close();

                uwf = Open(1);
                Assert.Equal("wizardPageDNCFizik", Page(uwf).Name);
                Set(uwf, "txtUserDncFizikSnils", "112-233-445 96");
                Set(uwf, "txtUserDncFizikInn", "500912345662");
                Tick(uwf, "chkCheckUserDncFizik");
                Assert.Equal("Введен неверный СНИЛС", m.All);
                Assert.False(Page(uwf).AllowNext);
                Tick(uwf, "chkCheckUserDncFizik");
                Set(uwf, "txtUserDncFizikSnils", "112-233-445 95");
                Tick(uwf, "chkCheckUserDncFizik");
                Assert.Equal(new[] { "11223344595", "500912345662" }, new[] { DnValue(p1, "SNILS"), DnValue(p1, "INN") });

                m.OnForm = f => f.DialogResult = DialogResult.Yes; // MakeRequestQuestionForm: generate the key
                Assert.Equal("wizardPageIdentificationKind", Next(uwf));
                Assert.Equal("wizardPageSnils", Next(uwf));
                Assert.Equal("wizardPagePassport", Next(uwf));
                Tick(uwf, "chkCheckUserPassport");
                Assert.Equal("wizardPagePassport", Next(uwf));
                Assert.EndsWith("Не установлено ПО КриптоПро CSP версии 4.0 и выше, необходимое для работы с ГОСТ Р 34.10-2012!", m.All);
                Assert.Null(p1.Certificate.RequestBase64);
                uwf.Close();
            }
        }

        /// <summary>
        /// The user's scans and blanks: the user of product 2 attaches the passport scan, renews, saves and prints the
        /// warrant blank, attaches the scans of the application and the warrant, removes one and is
        /// asked for it again.
        /// </summary>
        [Fact]
        public void UserScansAreAttachedAndBlanksSaved()
        {
            using (var s = new StandIn())
            using (var m = new Modals())
            {
                var store = s.Server.Store;
                var p2 = store.FindOrder(2001).ProductsOrServices.GetOrderProduct(2);
                p2.User = new User
                {
                    Id = 2202, Name = "Кузнецов Иван Сергеевич", Gender = "M", BirthDay = new DateTime(1985, 4, 2),
                    Warrant = new UserWarrant
                    {
                        Number = "12", ValidFrom = DateTime.Today, ValidTo = DateTime.Today.AddMonths(15),
                        Passport = new UserPassport { SerialNumber = "4510 123 456", IssuerAndDate = "ОВД Домодедово 01.01.2010", IssuerCode = "500-001" }
                    }
                };
                p2.Certificate = new UserCertificate
                {
                    DnComplectation = new UserCertificateDnComplectationCollection { Dn("CN", p2.User.Name), Dn("T", "Инженер"), Dn("UN", "5009876546020003") }
                };
                string dir = Path.Combine(Path.GetTempPath(), "user-jobs");
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
                string scan = Path.Combine(dir, "scan.pdf"), saved = Path.Combine(dir, "warrant.pdf");
                File.WriteAllBytes(scan, Encoding.ASCII.GetBytes("%PDF-1.4 scan"));
                m.File = scan;
                m.Reply = t => t.Contains("Открыть папку") ? DialogResult.No : DialogResult.Yes;
                s.LogIn("edo", "edo123");

                var uwf = Open(2);
                Tick(uwf, "chkCheckUserDn");
                Assert.Equal("wizardPageEtranUn", Next(uwf));
                Assert.Equal("wizardPagePassport", Next(uwf)); // keeps the UN stored before
                Press(uwf, "filePasport", "btnAttach");
                Assert.Equal("scan.pdf", p2.Files.GetFileByType(SkuFileType.Passport).Name);
                Tick(uwf, "chkCheckUserPassport");
                Assert.Equal("wizardPageDocCertBlanks", Next(uwf));

                Click(uwf, "btnUpdateDocsP3");
                m.File = saved;
                Press(uwf, "fileP4Template", "btnSave");
                Assert.Equal(store.Blobs[p2.User.Warrant.WarrantDocFile.Id].Data, File.ReadAllBytes(saved));
                Press(uwf, "fileP4Template", "btnPrint"); // downloaded; Linux has no print handler for it
                Assert.DoesNotContain("содержимого файла", m.All);

                Assert.Equal("wizardPageDocCertScans", Next(uwf));
                m.File = scan;
                Press(uwf, "fileP3", "btnAttach");
                Press(uwf, "fileP4", "btnAttach");
                int first = p2.Files.GetFileByType(SkuFileType.Applic_P3BlankScan).Id;
                Assert.Equal("scan.pdf", p2.User.Warrant.WarrantScanFile.Name);
                Press(uwf, "fileP3", "btnDelete");
                Assert.False(store.Blobs.ContainsKey(first));
                Assert.Equal("wizardPageDocCertScans", Next(uwf));
                Assert.EndsWith("Не вложена сканированная копия \"Заявление на регистрацию пользователя\"!", m.All);
                Press(uwf, "fileP3", "btnAttach");
                Assert.Equal("wizardPageUserCheck", Next(uwf));
                Assert.Single(p2.Files.GetFilesByType(SkuFileType.Applic_P3BlankScan));
                uwf.Close();
            }
        }

        [Theory]
        [InlineData("7712345671", true)]
        [InlineData("007712345671", true)]
        [InlineData("771234567123", false)]
        [InlineData("77123456710", false)]
        [InlineData("", false)]
        [InlineData(null, false)]
        public void CertInnIsUlForTenDigitsOrTwelveStartingWithZeros(string inn, bool ul)
        {
            Assert.Equal(ul, OrderUtils.IsCertInnIsUL(inn));
        }

        /// <summary>
        /// CertificateChecker.Sign refuses a key whose certificate began more than 15 months ago.
        /// Data/key-old.pfx begins 01.01.2023, Data/key-new.pfx on the day it was made (14.12.2026),
        /// so this "fresh" case holds until March 2028.
        /// </summary>
        [Theory]
        [InlineData("key-old.pfx", false)]
        [InlineData("key-new.pfx", true)]
        public void SignRefusesKeysOlderThanFifteenMonths(string pfx, bool signs)
        {
            var cert = new X509Certificate2(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", pfx), "test",
                X509KeyStorageFlags.Exportable | X509KeyStorageFlags.PersistKeySet);
            var store = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            store.Open(OpenFlags.ReadWrite);
            store.Add(cert);
            // Mono's store keeps only the certificate; its key goes where `certmgr -importKey` puts it:
            // a key pair named by Mono's hash of the certificate.
            RSACryptoServiceProvider key = null;
            Type mono = Type.GetType("Mono.Security.X509.X509Certificate, Mono.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0738eb9f132ed756");
            if (mono != null)
            {
                var hash = (byte[])mono.GetProperty("Hash").GetValue(Activator.CreateInstance(mono, cert.RawData));
                key = new RSACryptoServiceProvider(new CspParameters { KeyContainerName = BitConverter.ToString(hash).Replace("-", "") });
                key.ImportParameters(((RSA)cert.PrivateKey).ExportParameters(true));
                key.PersistKeyInCsp = true;
            }
            try
            {
                byte[] data = Encoding.UTF8.GetBytes("1234567890");
                if (!signs)
                {
                    var e = Assert.Throws<Exception>(() => CertificateChecker.Sign(data, cert.Thumbprint));
                    Assert.Equal("Срок действия закрытого ключа истек. Подпись невозможна", e.Message);
                    return;
                }
                var cms = new SignedCms(new ContentInfo(data), true);
                cms.Decode(CertificateChecker.Sign(data, cert.Thumbprint));
                cms.CheckSignature(true);
                Assert.Equal(cert.Thumbprint, cms.SignerInfos[0].Certificate.Thumbprint);
            }
            finally
            {
                store.Remove(cert);
                store.Close();
                if (key != null)
                {
                    key.PersistKeyInCsp = false;
                    key.Clear();
                }
            }
        }
    }
}
