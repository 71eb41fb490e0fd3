using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Xunit;
using static OrderCabinet.Tests.Priv;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The program's dialog jobs (SKU log-in, activation, EDO SF registration, roaming) and the rules of the
    /// dialogs they open, run as the user runs them: the forms shown under Xvfb, modal dialogs answered from timers.
    /// </summary>
    public class DialogJobsTests
    {
        /// <summary>A click as the user makes it (a check box toggles, then raises Click).</summary>
        static void UserClick(Control c) { c.GetType().GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { EventArgs.Empty }); }
        static void Pump(int n = 10) { for (int i = 0; i < n; i++) { Application.DoEvents(); System.Threading.Thread.Sleep(20); } }

        /// <summary>
        /// Acts on each form (not a message box) named by its type or its caption when it shows, each entry used
        /// once in turn; the action runs outside the timer's tick, a file dialog's right in it. Mono shows the same
        /// file dialog form again for the same dialog, at times without hiding it: a new file name tells it anew.
        /// </summary>
        sealed class Modals : IDisposable
        {
            readonly Timer timer = new Timer { Interval = 100 };
            readonly Dictionary<Form, string> seen = new Dictionary<Form, string>();
            readonly Dictionary<Form, int> ticks = new Dictionary<Form, int>();
            public Modals(params KeyValuePair<string, Action<Form>>[] acts)
            {
                var left = acts.ToList();
                timer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                    {
                        bool common = f.GetType().Name == "DialogForm";
                        string seenAs;
                        if (!f.Visible || (seen.TryGetValue(f, out seenAs) && (!common || seenAs == FileText(f)))) continue;
                        var a = left.FirstOrDefault(x => x.Key == f.GetType().Name || x.Key == f.Text);
                        if (a.Value == null) continue;
                        // A file dialog lists its folder in the background: it is answered once that is done.
                        if (common && (ticks[f] = ticks.ContainsKey(f) ? ticks[f] + 1 : 0) < 5) continue;
                        ticks.Remove(f);
                        left.Remove(a);
                        if (common) a.Value(f);
                        else f.BeginInvoke(a.Value, f);
                        seen[f] = common ? FileText(f) : null;
                    }
                };
                timer.Start();
            }
            public void Dispose() { timer.Dispose(); }
        }

        /// <summary>The file name box of Mono's file dialog (none in the print dialog).</summary>
        static ComboBox FileBox(Form dialog)
        {
            return dialog.Controls.OfType<ComboBox>().FirstOrDefault(x => x.GetType() == typeof(ComboBox) && x.DropDownStyle == ComboBoxStyle.DropDown);
        }
        static string FileText(Form dialog) { var box = FileBox(dialog); return box == null ? null : box.Text; }

        /// <summary>
        /// Answers a file dialog with the path typed into its file name box. Mono's dialog, when it starts in its
        /// Desktop view (its last folder gone), refuses any name while the Desktop folder does not exist.
        /// </summary>
        static Action<Form> Pick(string path)
        {
            return f =>
            {
                Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.Desktop));
                FileBox(f).Text = path;
                ((Button)f.AcceptButton).PerformClick();
            };
        }

        static KeyValuePair<string, Action<Form>> On(string name, Action<Form> a) { return new KeyValuePair<string, Action<Form>>(name, a); }

        /// <summary>
        /// A network printer for Mono's printing, which goes through libcups: an IPP endpoint on loopback that
        /// lists one A4 PostScript printer and keeps the documents sent to it.
        /// </summary>
        sealed class TestPrinter : IDisposable
        {
            public readonly List<byte[]> Jobs = new List<byte[]>();
            readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            [DllImport("libcups")] static extern void cupsSetServer(string server);
            const string Ppd = "*PPD-Adobe: \"4.3\"\n*FormatVersion: \"4.3\"\n*LanguageVersion: English\n*LanguageEncoding: ISOLatin1\n" +
                "*ModelName: \"Test\"\n*NickName: \"Test\"\n*ColorDevice: False\n*DefaultPageSize: A4\n*PageSize A4/A4: \"\"\n" +
                "*DefaultImageableArea: A4\n*ImageableArea A4/A4: \"18 36 577 806\"\n*DefaultPaperDimension: A4\n*PaperDimension A4/A4: \"595 842\"\n";

            public TestPrinter()
            {
                listener.Start();
                cupsSetServer("127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port);
                new System.Threading.Thread(() => { try { while (true) { var c = listener.AcceptTcpClient(); new System.Threading.Thread(() => Serve(c)) { IsBackground = true }.Start(); } } catch (SocketException) { } }) { IsBackground = true }.Start();
            }

            static byte[] Attr(byte tag, string name, byte[] value)
            {
                var n = System.Text.Encoding.ASCII.GetBytes(name);
                return new[] { tag, (byte)(n.Length >> 8), (byte)n.Length }.Concat(n).Concat(new[] { (byte)(value.Length >> 8), (byte)value.Length }).Concat(value).ToArray();
            }
            static byte[] Int(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
            static byte[] Str(string v) { return System.Text.Encoding.ASCII.GetBytes(v); }

            void Serve(TcpClient c)
            {
                using (c)
                {
                    var r = new BinaryReader(c.GetStream());
                    Func<string> line = () => { var sb = new System.Text.StringBuilder(); char ch; while ((ch = (char)r.ReadByte()) != '\n') if (ch != '\r') sb.Append(ch); return sb.ToString(); };
                    try
                    {
                        while (true)
                        {
                            string request = line(), h;
                            var headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                            while ((h = line()).Length > 0) headers[h.Substring(0, h.IndexOf(':'))] = h.Substring(h.IndexOf(':') + 1).Trim();
                            var body = new MemoryStream();
                            if (headers.ContainsKey("Transfer-Encoding"))
                                for (int n; (n = Convert.ToInt32(line().Split(';')[0], 16)) > 0; line()) body.Write(r.ReadBytes(n), 0, n);
                            else if (headers.ContainsKey("Content-Length"))
                                body.Write(r.ReadBytes(int.Parse(headers["Content-Length"])), 0, int.Parse(headers["Content-Length"]));
                            byte[] b = body.ToArray(), answer;
                            if (request.StartsWith("GET")) answer = Str(Ppd);
                            else
                            {
                                int op = b[2] << 8 | b[3];
                                var ipp = new List<byte> { 2, 0, 0, 0, b[4], b[5], b[6], b[7], 1 };
                                ipp.AddRange(Attr(0x47, "attributes-charset", Str("utf-8")).Concat(Attr(0x48, "attributes-natural-language", Str("en"))));
                                if (op == 0x4001 || op == 0x4002 || op == 0x000B)
                                    ipp.AddRange(new byte[] { 4 }.Concat(Attr(0x42, "printer-name", Str("test"))).Concat(Attr(0x45, "printer-uri-supported", Str("ipp://" + headers["Host"] + "/printers/test")))
                                        .Concat(Attr(0x23, "printer-type", Int(0x801C))).Concat(Attr(0x23, "printer-state", Int(3))).Concat(Attr(0x22, "printer-is-accepting-jobs", new byte[] { 1 })));
                                if (op == 0x0005) ipp.AddRange(new byte[] { 2 }.Concat(Attr(0x21, "job-id", Int(1))).Concat(Attr(0x23, "job-state", Int(3))));
                                // The document follows the attributes: tag, name length, name, value length, value.
                                int i = 8;
                                while (b[i] != 3)
                                {
                                    if (b[i] < 0x10) { i++; continue; }
                                    int nl = b[i + 1] << 8 | b[i + 2];
                                    i += 5 + nl + (b[i + 3 + nl] << 8 | b[i + 4 + nl]);
                                }
                                if (op == 0x0006) lock (Jobs) Jobs.Add(b.Skip(i + 1).ToArray());
                                ipp.Add(3);
                                answer = ipp.ToArray();
                            }
                            var w = c.GetStream();
                            var head = Str("HTTP/1.1 200 OK\r\nContent-Type: " + (request.StartsWith("GET") ? "text/plain" : "application/ipp") + "\r\nContent-Length: " + answer.Length + "\r\n\r\n");
                            w.Write(head, 0, head.Length);
                            w.Write(answer, 0, answer.Length);
                        }
                    }
                    catch (IOException) { }
                }
            }

            public void Dispose()
            {
                listener.Stop();
                cupsSetServer(null);
            }
        }


        static OrderProduct ServerProduct(StandIn s, int orderId, int n) { return s.Server.Store.FindOrder(orderId).ProductsOrServices.GetOrderProduct(n); }

        static WizardForm EdoWizard(StandIn s)
        {
            s.LogIn("edo", "edo123");
            var wf = new WizardForm();
            wf.Show();
            Pump();
            return wf;
        }

        /// <summary>Clicks the given column of the users grid in the row of the given action.</summary>
        static void ClickUserRow(WizardForm wf, OlvUserAction action, string column)
        {
            var olv = Get<BrightIdeasSoftware.FastObjectListView>(wf, "olvFast");
            olv.ClickCell(olv.Items.Cast<BrightIdeasSoftware.OLVListItem>().ToList().FindIndex(x => ((OlvUser)x.RowObject).ActionEnum == action),
                olv.Columns.IndexOf(Get<BrightIdeasSoftware.OLVColumn>(wf, column)));
        }

        /// <summary>
        /// SkuLoginForm's job and rule: the row action "Установить" of the issued certificate asks the SKU
        /// log-in (a wrong password is refused and the dialog stays), opens InstallMainCertificate; its first step
        /// shows the blank in CertificateViewer and prints it on the printer chosen, the server records the print,
        /// and the install step stops at the native LinkCertToStore.dll.
        /// </summary>
        [Fact]
        public void Job16_SkuLogin_InstallMainCertificate_PrintsBlank_StopsAtCsp()
        {
            using (var s = new StandIn())
            using (var printer = new TestPrinter())
            using (var d = new Dialogs { Answer = DialogResult.OK })
            {
                var wf = EdoWizard(s);
                bool stayed = false;
                string shown = null;
                using (new Modals(
                    On("SkuLoginForm", f =>
                    {
                        Get<TextBox>(f, "txtLogin").Text = "sku2103";
                        Get<TextBox>(f, "txtPassword").Text = "wrong";
                        Get<Button>(f, "btnOk").PerformClick();
                        stayed = f.Visible;
                        Get<TextBox>(f, "txtPassword").Text = "sku2103pw";
                        Get<Button>(f, "btnOk").PerformClick();
                    }),
                    On("InstallMainCertificate", f => { Get<Button>(f, "btnInstallCertificate").PerformClick(); f.Close(); }),
                    On("CertificateViewer", f => { shown = Get<TextBox>(f, "txtDocument").Text; Get<Button>(f, "btnPrint").PerformClick(); }),
                    On("Print", f => ((Button)f.AcceptButton).PerformClick())))
                    ClickUserRow(wf, OlvUserAction.IssueMainCert, "olvColumnAction");
                wf.Close();

                Assert.True(stayed);
                Assert.StartsWith("Ошибка входа!\r\nНеверный логин или пароль СКУ", d.Texts[0]);
                Assert.Contains("Владелец\tСидорова Анна Сергеевна", shown);
                Assert.StartsWith("%!PS", System.Text.Encoding.ASCII.GetString(printer.Jobs.Single()));
                var cert = ServerProduct(s, 2001, 3).Certificate;
                Assert.NotNull(cert.PrintBlankDate);
                Assert.StartsWith("Сейчас будет произведена установка", d.Texts[1]);
                Assert.StartsWith("Неопределенная ошибка при установке сертификата пользователя в контейнер!\r\nLinkCertToStore.dll", d.Texts[2]);
                Assert.Null(cert.InstallDate);
            }
        }

        /// <summary>
        /// ActivateForm's job and rule: WizardForm.ActivateUser (the row action Activate) opens ActivateForm
        /// with the old certificates; an empty code is refused before anything is sent, a wrong one is refused by
        /// the server, the valid one activates the certificate on the server.
        /// </summary>
        [Fact]
        public void Job18_ActivateForm_Code()
        {
            using (var s = new StandIn())
            using (var d = new Dialogs { Answer = DialogResult.OK })
            {
                var wf = EdoWizard(s);
                var texts = new List<string>();
                using (new Modals(On("ActivateForm", f =>
                {
                    foreach (var code in new[] { " ", "2103-0000", "2103-0815" })
                    {
                        Get<TextBox>(f, "txtCode").Text = code;
                        Get<Button>(f, "btnActivate").PerformClick();
                        texts.Add(d.Texts.Last() + (f.Visible ? " (open)" : " (closed)"));
                    }
                })))
                    wf.GetType().GetMethod("ActivateUser", BindingFlags.NonPublic | BindingFlags.Instance)
                        .Invoke(wf, new object[] { new OlvUser { N = 3, ProductionId = 2103, ActionEnum = OlvUserAction.Activate } });
                wf.Close();

                Assert.Equal(new[] { "Не указан код активации! (open)", "Код активации не принят! (open)", "Сертификат активирован! (closed)" }, texts);
                Assert.NotNull(ServerProduct(s, 2001, 3).Certificate.ActivationDate);
            }
        }

        /// <summary>A personal certificate of Petrov P.P. (INN 500100732259, no OGRN): EdoSfForm asks its holder for an MChD.</summary>
        const string PersonalCert = "MIIDbjCCAtcCFE37KNzsRa6MVnIb1UpHmvItFhrPMA0GCSqGSIb3DQEBCwUAMIH1MS8wLQYDVQQDDCbQn9C10YLRgNC+0LIg0J/RkdGC0YAg0J/QtdGC0YDQvtCy0LjRhzEVMBMGA1UEBAwM0J/QtdGC0YDQvtCyMSIwIAYDVQQqDBnQn9GR0YLRgCDQn9C10YLRgNC+0LLQuNGHMSowKAYDVQQMDCHQk9C70LDQstC90YvQuSDQsdGD0YXQs9Cw0LvRgtC10YAxFTATBgNVBAcMDNCc0L7RgdC60LLQsDEaMBgGCCqFAwOBAwEBEgw1MDAxMDA3MzIyNTkxKDAmBgkqhkiG9w0BCQEWGXBldHJvdkB2ZWN0b3ItZWRvLmV4YW1wbGUwHhcNMjYxMjE0MDI1OTE5WhcNNDYxMjA5MDI1OTE5WjCB9TEvMC0GA1UEAwwm0J/QtdGC0YDQvtCyINCf0ZHRgtGAINCf0LXRgtGA0L7QstC40YcxFTATBgNVBAQMDNCf0LXRgtGA0L7QsjEiMCAGA1UEKgwZ0J/RkdGC0YAg0J/QtdGC0YDQvtCy0LjRhzEqMCgGA1UEDAwh0JPQu9Cw0LLQvdGL0Lkg0LHRg9GF0LPQsNC70YLQtdGAMRUwEwYDVQQHDAzQnNC+0YHQutCy0LAxGjAYBggqhQMDgQMBARIMNTAwMTAwNzMyMjU5MSgwJgYJKoZIhvcNAQkBFhlwZXRyb3ZAdmVjdG9yLWVkby5leGFtcGxlMIGfMA0GCSqGSIb3DQEBAQUAA4GNADCBiQKBgQC9wnbUecPKW2UJmh3InR4N21Diwt/VFkn13R0b69yCPQx0u8eLsYpj4ruo6csSR3IMk9ZK0UC5IvIPlIy0p8V1usaX+pST81wk3slIqFWLvR/tpIaCGMMmSjHr51EQgPfUeMqU42eXzdXZnb0obh0LuxahdVzg71smt5O84uOlJwIDAQABMA0GCSqGSIb3DQEBCwUAA4GBAC4y5K8YoFTl359Eh34KiGl359T+FiTmnlQVn/f+mJbprKIhpuybygt9TBP9ItTrHqIJUJxLzHUoOG4paET6gMXsTdC8PmkCBUGzqMMFlS4sYJMU0RtVT8LcRCrVmyqnj9kVAdV3g5XGQyGk4XLkHRMKB4a5cRYBJlsMw7mZ/MSB";

        /// <summary>
        /// EDO SF registration: the row button "Подключить" of product 2101 opens EdoSfForm on the sub-order; its user holds a
        /// personal certificate, so the form first takes the MChD (XML and signature uploaded with AddMchd and read
        /// back with GetMchdInfo); then on paper: another signer with the power document (the statement the
        /// server generates anew names that signer), the scan of the signed application, and Next sends it to
        /// registration (server step 3500 → 3600); Cancel closes the form and the users page shows the new status.
        /// </summary>
        [Fact]
        public void Job20_EdoSf_Mchd_PaperScan_SentToRegistration()
        {
            using (var s = new StandIn())
            using (var d = new Dialogs { Answer = DialogResult.OK })
            {
                ServerProduct(s, 2001, 1).Certificate.CertificateBase64 = PersonalCert;
                string dir = Path.Combine(Path.GetTempPath(), "ordercabinet-edosf");
                Directory.CreateDirectory(dir);
                var guid = Guid.NewGuid();
                var mchd = System.Text.Encoding.UTF8.GetBytes("<?xml version=\"1.0\" encoding=\"utf-8\"?><Доверенность ВерсФорм=\"EMCHD_1\"><Документ>" +
                    "<СвДов НомДовер=\"" + guid + "\" ДатаВыдДов=\"2024-01-10\" СрокДейст=\"2030-01-10\"/>" +
                    "<Доверит><РосОргДовер><СвРосОрг НаимОрг=\"АО «Вектор-ЭДО»\" ИННЮЛ=\"5009876546\" КПП=\"500901001\" ОГРН=\"1025009876540\"/></РосОргДовер></Доверит>" +
                    "<СвУпПред><Пред><СведФизЛ ИННФЛ=\"500100732259\" Должность=\"Главный бухгалтер\"><ФИО Фамилия=\"Петров\" Имя=\"Пётр\" Отчество=\"Петрович\"/></СведФизЛ></Пред></СвУпПред>" +
                    "<Полн><МашПолн КодПолн=\"02.01\" НаимПолн=\"Подписание заявления об участии в ЭДО СФ\"/></Полн></Документ></Доверенность>");
                File.WriteAllBytes(Path.Combine(dir, "mchd.xml"), mchd);
                File.WriteAllBytes(Path.Combine(dir, "mchd.xml.sig"), Convert.FromBase64String(TestCert.Sign(mchd)));
                File.WriteAllBytes(Path.Combine(dir, "power.pdf"), new byte[] { 37, 80, 68, 70, 1 });
                File.WriteAllBytes(Path.Combine(dir, "scan.pdf"), new byte[] { 37, 80, 68, 70, 2 });

                var wf = EdoWizard(s);
                var pages = new List<string>();
                using (new Modals(
                    On("EdoSfForm", f =>
                    {
                        var w = Get<AeroWizard.StepWizardControl>(f, "stepWizardEdo");
                        Action next = () => { w.NextButton.PerformClick(); Pump(); pages.Add(w.SelectedPage.Name); };
                        Pump();
                        pages.Add(w.SelectedPage.Name);
                        Get<Button>(f, "btnLoadFileMchd").PerformClick();
                        Get<Button>(f, "btnLoadSigMchd").PerformClick();
                        Get<Button>(f, "btnAddMchd").PerformClick();
                        pages.Add("МЧД загружена: " + Get<Label>(f, "lblSuccess").Visible);
                        next();
                        Get<RadioButton>(f, "rbPaperDocSign").Checked = true;
                        next();
                        UserClick(Get<CheckBox>(f, "chkCheckBoss"));
                        Get<TextBox>(f, "txtOrderContagentBossName").Text = "Кузнецова Мария Ивановна";
                        Get<TextBox>(f, "txtOrderContagentBossTitle").Text = "Главный бухгалтер";
                        Get<Button>(Get<FilesControl>(f, "fileOrderContagentBossPowerDoc"), "btnAttach").PerformClick();
                        UserClick(Get<CheckBox>(f, "chkCheckBoss"));
                        next();
                        Get<Button>(Get<FilesControl>(f, "fileApplicationEdoScan"), "btnAttach").PerformClick();
                        next();
                        w.CancelButton.PerformClick();
                        pages.Add("Отмена: " + f.DialogResult);
                    }),
                    On("Open", Pick(Path.Combine(dir, "mchd.xml"))),
                    On("Open", Pick(Path.Combine(dir, "mchd.xml.sig"))),
                    On("Open", Pick(Path.Combine(dir, "power.pdf"))),
                    On("Open", Pick(Path.Combine(dir, "scan.pdf")))))
                    ClickUserRow(wf, OlvUserAction.RegisterEdoSf, "olvColumnButton");
                string status = Get<BrightIdeasSoftware.FastObjectListView>(wf, "olvFast").Objects.Cast<OlvUser>().Single(r => r.N == 1).UserStatus;
                wf.Close();

                Assert.Empty(d.Texts);
                Assert.Equal(new[] { "wizardPageMchd", "МЧД загружена: True", "wizardPageBegin", "wizardPageSigner", "wizardPageAppScan", "wizardPageCheckDocuments", "Отмена: Cancel" }, pages);
                Assert.Equal("Просмотреть статус регистрации в ЭДО СФ", status);
                var order = s.Server.Store.FindOrder(2001);
                Assert.Contains(order.Files.Cast<SkuFile>(), x => x.Type == SkuFileType.AuthorizedRepresentativeMchd && x.Description == "МЧД " + guid);
                Assert.Contains(ServerProduct(s, 2001, 1).Files.Cast<SkuFile>(), x => x.Type == SkuFileType.ApplicationPartsScanEdoSf && x.Name == "scan.pdf");
                Assert.Equal(3600, s.Server.Store.FindProduction(2101).StepId);
                string statement = Path.Combine(dir, "statement.pdf");
                File.WriteAllBytes(statement, s.Server.Store.Blobs[ServerProduct(s, 2001, 1).Files.GetFileByType(SkuFileType.ApplicationPartsBlankEdoSf).Id].Data);
                string text = PdfTests.Text(statement);
                Assert.Contains("(должность) Кузнецовой Марии Ивановны", text);
                Assert.Contains("Главный бухгалтер /Кузнецова М.И./", text);
            }
        }

        /// <summary>
        /// The roaming request with DownloadDocForm's rule, under the roaming certificate log-in: a new route (operator
        /// ЭДО-Лайт), on RoamingForm's documents page both blanks downloaded and the signed document uploaded for
        /// the route. The page can't be reached with Next as the program stands (each showing of the operator page
        /// hides it), so the test shows it. Then from the routes grid DownloadDocForm replaces the document (remove,
        /// attach) and reports NeedReload.
        /// </summary>
        [Fact]
        public void Job22_RoamingDocuments_DownloadDocForm_NeedReload()
        {
            using (var s = new StandIn())
            using (var d = new Dialogs { Answer = DialogResult.No })
            {
                string dir = Path.Combine(Path.GetTempPath(), "ordercabinet-roaming");
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                Directory.CreateDirectory(dir);
                File.WriteAllBytes(Path.Combine(dir, "doc1.pdf"), new byte[] { 37, 80, 68, 70, 1 });
                File.WriteAllBytes(Path.Combine(dir, "doc2.pdf"), new byte[] { 37, 80, 68, 70, 2 });
                TestCert.LogIn(true);
                Assert.True(Context.LoadOrder(null, true));
                Func<EdoRouteInfo> route = () => s.Server.Store.Roaming(3001).Order.EdoInfos.Single(x => x.OperatorId == 7);

                var rf = new RoamingForm(Context.Order);
                var w = Get<AeroWizard.StepWizardControl>(rf, "stepWizardRoaming");
                rf.Show();
                Pump();
                w.NextButton.PerformClick();
                Get<Button>(rf, "btnCreateRoute").PerformClick();
                Get<ComboBox>(rf, "cmbEdoOperator").SelectedValue = 7;
                w.NextButton.PerformClick();
                Assert.Equal("wizardPageWait", w.SelectedPage.Name);
                w.Pages.Owner.SetSelectedPage(Get<AeroWizard.WizardPage>(rf, "wizardPageRoamingDoc"));
                using (new Modals(
                    On("Save As", Pick(Path.Combine(dir, "blank.doc"))),
                    On("Save As", Pick(Path.Combine(dir, "letter.doc"))),
                    On("Open", Pick(Path.Combine(dir, "doc1.pdf")))))
                {
                    Get<Button>(rf, "btnDownloadRoaming").PerformClick();
                    Get<Button>(rf, "btnDownloadRoamingLetter").PerformClick();
                    Get<Button>(Get<FilesControl>(rf, "fileDocRoaming"), "btnAttach").PerformClick();
                }
                Assert.Equal(s.Server.Store.Shipped("RoamingDoc.rtf"), File.ReadAllBytes(Path.Combine(dir, "blank.doc")));
                Assert.Equal(s.Server.Store.Shipped("RoamingLetter.rtf"), File.ReadAllBytes(Path.Combine(dir, "letter.doc")));
                Assert.Equal("doc1.pdf", route().RoamingDoc.Name);
                Assert.Equal("doc1.pdf", Get<FilesControl>(rf, "fileDocRoaming").FileFromDb.Name);
                rf.Close();

                rf = new RoamingForm(Context.Order);
                w = Get<AeroWizard.StepWizardControl>(rf, "stepWizardRoaming");
                rf.Show();
                Pump();
                w.NextButton.PerformClick();
                var olv = Get<BrightIdeasSoftware.FastObjectListView>(rf, "olvFast");
                int row = olv.Items.Cast<BrightIdeasSoftware.OLVListItem>().ToList().FindIndex(x => (int)x.RowObject.GetType().GetProperty("OperId").GetValue(x.RowObject) == 7);
                bool reload = false;
                using (new Modals(
                    On("DownloadDocForm", f =>
                    {
                        d.Answer = DialogResult.Yes;
                        var fc = Get<FilesControl>(f, "fileDocRoaming");
                        Get<Button>(fc, "btnDelete").PerformClick();
                        Get<Button>(fc, "btnAttach").PerformClick();
                        reload = ((DownloadDocForm)f).NeedReload;
                        f.Close();
                    }),
                    On("Open", Pick(Path.Combine(dir, "doc2.pdf")))))
                    olv.ClickCell(row, olv.Columns.IndexOf(Get<BrightIdeasSoftware.OLVColumn>(rf, "olvFile")));
                rf.Close();

                Assert.True(reload);
                Assert.Equal("doc2.pdf", route().RoamingDoc.Name);
                Assert.Equal("Открепить файл \"doc1.pdf\"?", d.Texts.Last());
            }
        }
    }
}
