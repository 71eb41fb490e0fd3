/*
 * These tests run the program's SOAP client against a local server started with seed data and
 * assert on the orders, values and exceptions it returns. The client takes its credentials from
 * the static Context, which each test sets before its calls: login and password through As or
 * StandIn.LogIn, or a certificate through TestCert.LogIn. xUnit makes a new instance for each
 * test, so every test gets its own server and fresh Context settings, and Dispose stops the
 * server. The tests depend on the seed data, such as orders 1001 and 2001, sub-orders 2101 and
 * 2102, and route order 3001.
 */
using System;
using System.Linq;
using System.Text;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.WorkFlowEngine;
using Xunit;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The stand-in of the centre's web service (stubs/OrderCabinetServer) driven through the program's own
    /// client: SoapDoc with Context pointed at the stand-in (StandIn), by password or by certificate log-in.
    /// </summary>
    public class ServerTests : IDisposable
    {
        /// <summary>
        /// Field initializers run in textual order: StandIn must be created first because it stores
        /// the SoapDoc in Context.ReqisterService, which the next field reads. If the two fields
        /// were swapped, s would hold the previous test's client or null.
        /// </summary>
        private readonly StandIn standIn = new StandIn();
        private readonly IRegisterService s = Context.ReqisterService;

        public void Dispose() { standIn.Dispose(); }

        private static void As(string login, string pswd)
        {
            // The certificate is cleared so that a certificate log-in left from another test does
            // not take over from the password.
            Context.ClientCertificate = null;
            Context.Login = login;
            Context.Pswd = pswd;
        }

        [Fact]
        public void LoginIsChecked()
        {
            As("demo", "wrong");
            Assert.Equal("Неверный логин или пароль", Assert.Throws<RegisterServiceException>(() => s.GetOrder()).Message);
            As("demo", "demo123");
            // The demo account opens order 1001, while the certificate below opens 2001, so the
            // server tells the two log-in kinds apart.
            Assert.Equal(1001, s.GetOrder(true).Order.Id);
            Assert.Contains("not supported", Assert.Throws<RegisterServiceException>(() => s.GetAllRegions()).Message);
            // Test() is expected to report "login test_login" even though Context holds "demo".
            Assert.Contains("login test_login", s.Test());
            // Certificate log-in: the detached CMS of the thumbprint opens the order of the certificate's organisation.
            TestCert.LogIn();
            Assert.Equal(2001, s.GetOrder().Order.Id);
            // A signature by the same certificate over other data than the thumbprint must be
            // rejected.
            Context.Pswd = TestCert.Sign(Encoding.UTF8.GetBytes("other"));
            Assert.Throws<RegisterServiceException>(() => s.GetOrder());
        }

        [Fact]
        public void MapIsSavedAndCompleted()
        {
            standIn.LogIn("demo", "demo123");
            Assert.Equal("7712345671", Context.Map.Inn);
            Context.Map.BankName = "АО «Тест-Банк»";
            Context.Map.ContactPhone = "+7 900 000-00-00";
            // The map is sent and then reloaded from the server, so the two asserts below prove it
            // was stored, not just kept in Context.
            Assert.True(s.SendContagentMap().Value);
            Assert.True(Context.LoadMap(null));
            Assert.Equal("АО «Тест-Банк»", Context.Map.BankName);
            Assert.Equal("+7 900 000-00-00", Context.Map.ContactPhone);
            Assert.True(s.MapComplited().Value);
            // Marking the map complete is expected to move the order to step 600.
            Assert.Equal(600, s.GetOrder().Order.CurrentStep.Id);
            // Every PDF file begins with the bytes "%PDF"; here and below they are the check that
            // a real PDF came back.
            Assert.Equal("%PDF", Encoding.ASCII.GetString(s.DownloadOrgMapBlank().Value, 0, 4));
        }

        [Fact]
        public void UploadedFileIsInTheOrder()
        {
            As("demo", "demo123");
            var data = Encoding.UTF8.GetBytes("баланс");
            // The type name "MspBalance" has to map to the SECURITY_SERVICE_FILE_BALANCE file
            // looked up next.
            Assert.True(s.UploadFile(null, "MspBalance", "balance.txt", data));
            var file = s.GetOrder().Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCE);
            Assert.Equal("balance.txt", file.Name);
            Assert.Equal(data, s.DownloadFile(file.Id).Value);
            Assert.True(s.DeleteFile(1, file.Id).Value);
            Assert.Null(s.GetOrder().Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCE));
            As("demo", "x");
            // Uploads check the password too, with the same message as GetOrder.
            Assert.Equal("Неверный логин или пароль", Assert.Throws<RegisterServiceException>(() => s.UploadFile(null, "MspBalance", "b.txt", data)).Message);
        }

        [Fact]
        public void InnAndSnilsChecksums()
        {
            As("demo", "demo123");
            Assert.True(s.CheckInn("7712345671").Value);
            // The two INNs differ only in the last digit, so the check digit decides the result.
            Assert.False(s.CheckInn("7712345672").Value);
            Assert.True(s.CheckInn("771234567859").Value);
            // A SNILS written with hyphens and a space is accepted, and again only the last digit
            // differs in the rejected value.
            Assert.True(s.CheckSnils("112-233-445 95").Value);
            Assert.False(s.CheckSnils("112-233-445 96").Value);
        }

        [Fact]
        public void UserIsSavedWithDocumentsAndSentToCheck()
        {
            As("edo", "edo123");
            var order = s.GetSubOrder(2102).Order;
            Assert.Equal(SolvelinSteps.WaitCertificateData, order.CurrentStep.Id);
            var p = order.ProductsOrServices.GetOrderProduct(2);
            // The CN ingredient is taken from the product's own DN template, so the value added
            // below refers to an ingredient the server knows.
            var cn = p.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("CN");
            p.User = new User { Name = "Кузнецов Илья Андреевич", Warrant = new UserWarrant { Number = "5", ValidFrom = DateTime.Today, ValidTo = DateTime.Today.AddYears(1),
                Passport = new UserPassport { SerialNumber = "4510 111222", IssuerAndDate = "ОВД 01.02.2010" } } };
            p.Certificate = new UserCertificate { RequestBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes("PKCS#10")), DnComplectation = new UserCertificateDnComplectationCollection() };
            p.Certificate.DnComplectation.Add(new UserCertificateDnComplectation { Ingredient = cn, Value = "Кузнецов Илья Андреевич" });
            // On saving, the server has to give the new user an Id, build the P3 document blank as
            // a PDF and attach a warrant document file.
            var saved = s.SendCertificateDn(p, true).Order.ProductsOrServices.GetOrderProduct(2);
            Assert.True(saved.User.Id > 0);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(s.DownloadFile(saved.Files.GetFileByType(SkuFileType.Applic_P3DocBlank).Id).Value, 0, 4));
            Assert.NotNull(saved.User.Warrant.WarrantDocFile);
            Assert.True(s.SendServiceCertificateOrderComplete(2102, 2).Value);
            Assert.Equal(SolvelinSteps.ReviewCertificatereQuest, s.GetOrderWorkflowStep(2102).Value);
        }

        [Fact]
        public void EdoSfApplicationIsSignedAndSent()
        {
            TestCert.LogIn();
            Assert.True(s.ReGenerateEdoSfParticipiation(2101, 1).Value);
            var order = s.GetSubOrder(2101).Order;
            var blank = s.DownloadFile(order.ProductsOrServices[0].Files.GetFileByType(SkuFileType.ApplicationPartsBlankEdoSf).Id).Value;
            // Sending before the signed blank is uploaded must fail.
            Assert.Throws<RegisterServiceException>(() => s.SendToEdoSfRegistration(2101, order.Timestamp));
            // The detached signature covers the blank exactly as downloaded after regeneration.
            Assert.True(s.UploadFile(1, "SignAppEdoSf", "SignAppEdoSf.p7b", Convert.FromBase64String(TestCert.Sign(blank))));
            Assert.True(s.SendToEdoSfRegistration(2101, order.Timestamp).Value);
            Assert.Equal(SolvelinSteps.ManagerRegisterToEdoSf, s.GetSubOrder(2101).Order.CurrentStep.Id);
            // "0000" is rejected and "2101-4711" accepted, so activation depends on the code.
            Assert.False(s.ActivateCertificate(1, "0000").Value);
            Assert.True(s.ActivateCertificate(1, "2101-4711").Value);
        }

        [Fact]
        public void MchdIsReadFromItsXml()
        {
            As("edo", "edo123");
            // A new GUID on each run means every run adds a new power of attorney.
            string guid = Guid.NewGuid().ToString();
            var xml = Encoding.UTF8.GetBytes("<Доверенность ВерсФорм=\"EMCHD_1\"><Документ><СвДов НомДовер=\"" + guid + "\" ДатаВыдДов=\"2024-01-10\" СрокДейст=\"2025-01-10\"/>" +
                "<Доверит><РосОргДовер><СвРосОрг НаимОрг=\"АО «Вектор-ЭДО»\" ИННЮЛ=\"5009876546\" КПП=\"500901001\" ОГРН=\"1025009876540\"/></РосОргДовер></Доверит>" +
                "<СвУпПред><Пред ТипПред=\"3\"><СведФизЛ ИННФЛ=\"771234567859\" СНИЛС=\"11223344595\"><ФИО Фамилия=\"Петров\" Имя=\"Пётр\" Отчество=\"Петрович\"/></СведФизЛ></Пред></СвУпПред>" +
                "<СвПолн><МашПолн КодПолн=\"01\" НаимПолн=\"Подписание счетов-фактур\"/></СвПолн></Документ></Доверенность>");
            // The organisation INN in the XML matches the test certificate's organisation; the
            // signature is a detached CMS over the same XML bytes.
            var add = s.AddMchd(xml, Convert.FromBase64String(TestCert.Sign(xml)), "mchd.xml", true);
            // The reply's Comment is shown as the failure message when adding fails.
            Assert.True(add.Value.Success, add.Comment);
            var info = s.GetMchdInfo(guid, true).MchdData;
            Assert.Equal(guid, info.Guid.ToString());
            Assert.Equal("Петров", ((Ru.TorvaTro.MiraLix.Classes.Mchd.FLInfo)info.AuthorizedRepresentatives.Single().ContragentInfo).Fio.LastName);
            // Adding the power of attorney also sets the boss's power document name to
            // "Доверенность " followed by the GUID.
            Assert.Equal("Доверенность " + guid, s.GetOrderContragentCustomBoss().OrderContragentCustomBoss.PowerDocName);
        }

        [Fact]
        public void RoamingRouteIsCreatedAndClosed()
        {
            TestCert.LogIn(true);
            Assert.Equal(new[] { 3001 }, s.GetRoamingOrder(21).Value);
            var ro = new RoamingOrder { ContragentTheir = new Contragent { Id = 21, Inn = "5009876546", ShortName = "АО «Вектор-ЭДО»", LegalInfo = new ContragentLegalInfo { Kpp = "500901001" } } };
            // The new route is expected to get number 2 in route order 3001; a second create with
            // the same counterparty must throw.
            Assert.Equal(2, s.CreateRoamingOrder(4, ro, ClientSystemType.Other).EdoRoute.N);
            Assert.Throws<RegisterServiceException>(() => s.CreateRoamingOrder(4, ro, ClientSystemType.Other));
            Assert.True(s.UploadRoamingFile(4, 2, "RoamingDoc", "roaming.pdf", new byte[] { 1, 2, 3 }));
            Assert.Equal("roaming.pdf", s.GetEdoRoute(3001, 4, 2).EdoRoute.RoamingDoc.Name);
            Assert.True(s.DeleteRoute(3001, 4, 2).Value);
            // Deleting keeps the route in the list and sets its DeleteDate.
            Assert.NotNull(s.GetConnectedOperators(3001).EdoRoutes.Single(r => r.N == 2).DeleteDate);
            Assert.True(s.IsActiveConnectionExists("5009876546", "500901001").Value);
        }
    }
}
