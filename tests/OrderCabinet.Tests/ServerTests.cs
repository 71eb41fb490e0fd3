using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using OrderCabinetServer;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.WorkFlowEngine;
using Xunit;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// The stand-in of the centre's web service (stubs/OrderCabinetServer), driven over HTTP with 005's
    /// message classes in the SOAP envelope and the multipart form SoapDoc/HttpSender2 send.
    /// </summary>
    public class ServerTests : IDisposable
    {
        private readonly Server server;
        private readonly string url;

        public ServerTests()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            server = new Server(port, System.IO.Path.Combine(Store.BaseDir, "seed.xml"));
            server.Start();
            url = "http://127.0.0.1:" + port;
        }

        public void Dispose() { server.Dispose(); }

        private RetAbstractItem Call(string login, string pswd, GetAbstractItem get, string signature = null)
        {
            var req = new Request { Get = get, Login = login, Password = pswd, Signature = signature, Version = "1.0" };
            string env = "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                "<ProcessRequest xmlns=\"http://tempuri.org/OrderCabinet/\"><request>" + Convert.ToBase64String(Util.SerializeToByteArray(req)) +
                "</request></ProcessRequest></soap:Body></soap:Envelope>";
            using (var wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "text/xml; charset=utf-8";
                wc.Headers["SOAPAction"] = "\"http://tempuri.org/OrderCabinet/ProcessRequest\"";
                var doc = new XmlDocument();
                doc.LoadXml(Encoding.UTF8.GetString(wc.UploadData(url + "/OrderCabinet.asmx", Encoding.UTF8.GetBytes(env))));
                var result = doc.GetElementsByTagName("ProcessRequestResult")[0].InnerText;
                return Util.DeserializeXmlToClass<Response>(Convert.FromBase64String(result)).Value;
            }
        }

        private T Call<T>(string login, string pswd, GetAbstractItem get, string signature = null) where T : RetAbstractItem
        {
            var ret = Call(login, pswd, get, signature);
            Assert.True(ret is T, ret is RetError ? ((RetError)ret).Message : ret.GetType().Name);
            return (T)ret;
        }

        /// <summary>The multipart body HttpSender2 writes (Environment.NewLine line ends).</summary>
        private string Upload(Dictionary<string, string> fields, string fileName, byte[] data)
        {
            string b = "----------" + Guid.NewGuid().ToString("N"), nl = Environment.NewLine;
            var body = new System.IO.MemoryStream();
            Action<string> w = s => { var x = Encoding.UTF8.GetBytes(s); body.Write(x, 0, x.Length); };
            foreach (var f in fields) w("--" + b + nl + "Content-Disposition: form-data; name=\"" + f.Key + "\"" + nl + nl + f.Value + nl);
            w("--" + b + nl + "Content-Disposition: form-data; name=\"UploadFile\"; filename=\"" + fileName + "\"" + nl +
              "Content-Type: application/octet-stream" + nl + "Content-Transfer-Encoding: binary" + nl + nl);
            body.Write(data, 0, data.Length);
            w(nl + "--" + b + "--" + nl);
            using (var wc = new WebClient())
            {
                wc.Headers["Content-Type"] = "multipart/form-data; boundary=" + b;
                return Encoding.UTF8.GetString(wc.UploadData(url + "/Upload.aspx", body.ToArray()));
            }
        }

        /// <summary>The certificate of Петров П.П. (INN 5009876546, the edo organisation) with its RSA key.</summary>
        private static readonly X509Certificate2 Cert = new X509Certificate2(Convert.FromBase64String(
            "MIIISQIBAzCCCA8GCSqGSIb3DQEHAaCCCAAEggf8MIIH+DCCBPcGCSqGSIb3DQEHBqCCBOgwggTkAgEAMIIE3QYJKoZIhvcNAQcBMBwGCiqGSIb3DQEMAQMwDgQIf/67uB0igFkCAggA" +
            "gIIEsAUm5Jq5VfvuDPaAvBn6o0xr2I4qblva1BdA2akn31DSUekLSHJAZIrZ9l/0tarozeXRU7QVRRJvfvi78zKRlVTgITdE/4EOrGGFlCc2w2uJI99h5wj3l9vaidHa5FkBiO9OigBl" +
            "flsAixA/5+1nRN9zWQh3h1Ub5WWO9OSZS5SyxbE8J70AkkvIxfwY6ttk/njOFWFw8E/nEqavX01UEoP0NxrW/c28f6oBpmRHkd+Y8bvzE8hzlCzOpmWd2za/QcSbgKBJrOqOdnPRTRqk" +
            "1EpBV3H2bVvW/c302+cJc8icT23+TFbGE92cqJWtdQWkMPEyFrdKsKVWj6UYfUTWdqiqXiu+go/kZCEjHVNPIizCDoFKoUwN9QNlAoM0AupHXYeuRXgWemSAS7nO/lm2rRK352RZz7ni" +
            "gK1IjWfM2eDS5eKvpG1hCQ0VNPOzJGV4m6ErDi/GDfvJ+qk2WHNC7x/DEj8I8E0kkqQjgyMEp1pcuvMQVJpTMVWaX+E/TpfxeUzE/k3UEPzBofepN1e4hX/TDAUGWMXk1DHgWSeEMT8c" +
            "SGclRuiPnM3uTHUiJb0fhuU6UvB6OlKU9+K4p8yJ0IKmPzE7/gotJeakTbS3NgA0Cc2ohL84RsZPuFlRZkhRISCK39U+MMVI4cNE29RHnf8jWV+IiVS3mpQdaWgfIs/17ATgnbclLeE/" +
            "c1npzFnPrf0xtlkJ++zF7AW61W/L75hk4CQi9DcMdI953WM2BDX94t1aRSlzhsSGRFABbmRJB2aHYggnxpnMEBhHlbxKUg/4O/Jz6IjfwxWhfJbzojNZDTyUVM/X5sKkx67u8AQ1tWjp" +
            "mZFffs7FYfMGNOkbPEdoq2IEUSO0wORMG5GZ31lt61kWMA/ITj0BDlQgFMNRMamAzHhpTgbJiXaqddghSYm6rvorDiEmgxZdnpQOUpPjjTNAh/YrHxyll7ha+NsSM/iVEXwesPX9MvXW" +
            "RlcjfiDu8Uw8PjYdgZSk2qYk3XmfQF4sPVrQUnJm1aEGgusC3wpaL4b3UCkImrswTXUE/GjPU+2++Q41AI7xfxldpaDlkd7ZfqMtUlhKLhv0YbynA4DfRXaZ8EAXtOyShzmIO7cuSav8" +
            "fII0ArAJ11zM4xdvncuEoEBDJVLWUMSgjziextHcSigCpWEepcSRnf6+VJD0DUxoo+33syFYf8LVshuKrspeXXlRw+7vTD61VSxdHRFbsk0gMqsY4bWfw2qaYNNsKv1tY5bPqD9Zzpe1" +
            "HFF0z1XHFrqw4g/vqb/S7PHIQm+2O/ldF1gVgnzTJvTtOAKwDMzO/VR7W1+3kVOJ0G/CorpDgQX/KGi0PILc1tOhRr3mop1ZMEk1ikO9QpKw0j7rp+l1+S9LZAo8sVGNuy06aDB35AKT" +
            "Z6IPIrBlD73IH185FD6duKtfgcv5VyoDSb+SDCg6bW7Kc0Mmilt9lzdRYT1DLJT6rKU0a8Q9aS9tQgtLpSQ9OEDLT/41NENXK490gBPe8tpwQnu/T4oFMZqZWeLTHiYUsS7DcTl6nzbl" +
            "JkOysDnGzneK3/zTxDltTkLP0dXNDuZw6Ubn8I+IdKtIOwWowGXT2+5WLAnuEnh0DDCCAvkGCSqGSIb3DQEHAaCCAuoEggLmMIIC4jCCAt4GCyqGSIb3DQEMCgECoIICpjCCAqIwHAYK" +
            "KoZIhvcNAQwBAzAOBAiKcB98LTMvQAICCAAEggKAvYgUkPH/A5AwRqrHm15YBo0gDrySa7kplHGY5w/+wcux0xAbDoakCz3j1Rlux83mHg9qWsN8RhfovuRbxMxYi8uBtih6L5sjBKfd" +
            "4pgtUkKqsVhfQY+i+DAFmODSo5CGBTN4V/+G6XLbm7pu7GqVpC0NQpwdIdaT/6LfIyUtlkF+rY7g7sM+1u/p7dH14BZ+Lweulvqp0p13xqPPGC2tSbi6RftaCq5+//fvhud/RWT0PbIi" +
            "1m7xxFhbB88qKXr6dxUTWsIe11JpK7x2T8bpzvBrL7gVMP7Gq+OhMfM3VBK6FQgwDwgzpgZcyQUjJZ7zsK/Guwkds9AdVOL2f+1Lu/VXyCq4+FslBkQ1K2ts8iBoITS3aviOBZw1Tux/" +
            "V8gNVHmLspW3P3m9GkmSfFs//wz3fBfzYOpIJSoF5wlCrYf5sI1DIAVrhQHt76hWe0aEpNYE8aPRmsYonxVEL/nP34rtpghZIL62xWK7CW0APTLagiMJ8V0/l1rZynBD+WjmjHkbORCZ" +
            "1s2/u43yUorkBOPm66WFRAetXEEcqF45N2CzG4nz4MDJN4MIdUPWSPJRi09IBuUlHdIJeMZlvj/64qn5bCt4FU43B4FpodmQOSvlif9pZ/gNXv1FF261SNTHUqFH5sTG8rCFHMt9dIzc" +
            "7HTBHBR5dpPsDygogNPaWs/R+aa7rIGAoxbt1V/adKrGM8Bs+GhNe2cUK/jebBJLQomxU+WqChjinLwanCW0rm3IQ4PDOZbXojxW5mCeXIC4VYrnHlbLwY1X+zpio77lKWo218toKe/R" +
            "/navMJw72fVPiYzqWXQWdpDRjU8H0AdyNvudDssSeXmjI0TbWi10bjElMCMGCSqGSIb3DQEJFTEWBBQM/3+RRlAvEHO/acbTw2YnfLhK9DAxMCEwCQYFKw4DAhoFAAQUeDsOCGeQsit0" +
            "tplzJPT8haFDEZIECIA8ULH+riwoAgIIAA=="),
            "test", X509KeyStorageFlags.Exportable);

        /// <summary>Base64 detached CMS of data by Cert (SignedCms, reached by reflection: the project does not reference System.Security).</summary>
        private static string Sign(byte[] data)
        {
            var asm = Assembly.Load("System.Security, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a");
            Func<string, object[], object> make = (n, a) => Activator.CreateInstance(asm.GetType("System.Security.Cryptography.Pkcs." + n), a);
            object cms = make("SignedCms", new[] { make("ContentInfo", new object[] { data }), true }), signer = make("CmsSigner", new object[] { Cert });
            cms.GetType().GetMethod("ComputeSignature", new[] { signer.GetType() }).Invoke(cms, new[] { signer });
            return Convert.ToBase64String((byte[])cms.GetType().GetMethod("Encode").Invoke(cms, null));
        }

        private static readonly string CertSig = Sign(Encoding.UTF8.GetBytes(Cert.Thumbprint));

        [Fact]
        public void LoginIsChecked()
        {
            var err = Call<RetError>("demo", "wrong", new GetOrder_OrderCabinet());
            Assert.Equal("Неверный логин или пароль", err.Message);
            Assert.Equal(1001, Call<RetOrder_OrderCabinet>("demo", "demo123", new GetOrder_OrderCabinet()).Order.Id);
            // Certificate login: the detached CMS of the thumbprint opens the order of the certificate's organisation.
            Assert.Equal(2001, Call<RetOrder_OrderCabinet>(Cert.Thumbprint, null, new GetOrder_OrderCabinet(), CertSig).Order.Id);
            Assert.IsType<RetError>(Call(Cert.Thumbprint, null, new GetOrder_OrderCabinet(), Sign(Encoding.UTF8.GetBytes("other"))));
            Assert.Contains("not supported", Call<RetError>("demo", "demo123", new GetAllRegions_OrderCabinet()).Message);
            Assert.Contains("login test_login", new WebClient().DownloadString(url + "/Ask.aspx?Login=test_login"));
        }

        [Fact]
        public void MapIsSavedAndCompleted()
        {
            var map = Call<RetContagentMap_OrderCabinet>("demo", "demo123", new GetContagentMap_OrderCabinet()).Map;
            Assert.Equal("7712345671", map.Inn);
            map.BankName = "АО «Тест-Банк»";
            map.ContactPhone = "+7 900 000-00-00";
            Assert.True(Call<RetBool>("demo", "demo123", new UpdateContagentMap_OrderCabinet { UpdatedMap = map }).Value);
            map = Call<RetContagentMap_OrderCabinet>("demo", "demo123", new GetContagentMap_OrderCabinet()).Map;
            Assert.Equal("АО «Тест-Банк»", map.BankName);
            Assert.Equal("+7 900 000-00-00", map.ContactPhone);
            Assert.True(Call<RetBool>("demo", "demo123", new ContragentMapComplited_OrderCabinet()).Value);
            Assert.Equal(600, Call<RetOrder_OrderCabinet>("demo", "demo123", new GetOrder_OrderCabinet()).Order.CurrentStep.Id);
            var blank = Call<RetByteArray>("demo", "demo123", new GetOrgMapBlank_OrderCabinet()).Value;
            Assert.Equal("%PDF", Encoding.ASCII.GetString(blank, 0, 4));
        }

        [Fact]
        public void UploadedFileIsInTheOrder()
        {
            var data = Encoding.UTF8.GetBytes("баланс");
            Assert.Equal("OK", Upload(new Dictionary<string, string> { { "Login", "demo" }, { "Pswd", "demo123" }, { "FileType", "MspBalance" } }, "balance.txt", data));
            var file = Call<RetOrder_OrderCabinet>("demo", "demo123", new GetOrder_OrderCabinet()).Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCE);
            Assert.Equal("balance.txt", file.Name);
            Assert.Equal(data, Call<RetByteArray>("demo", "demo123", new GetFileContent_OrderCabinet { FileId = file.Id }).Value);
            Assert.True(Call<RetBool>("demo", "demo123", new DeleteFile_OrderCabinet { Owner = 1, FileId = file.Id }).Value);
            Assert.Null(Call<RetOrder_OrderCabinet>("demo", "demo123", new GetOrder_OrderCabinet()).Order.Files.GetFileByType(SkuFileType.SECURITY_SERVICE_FILE_BALANCE));
            Assert.Equal("Неверный логин или пароль", Upload(new Dictionary<string, string> { { "Login", "demo" }, { "Pswd", "x" }, { "FileType", "MspBalance" } }, "b.txt", data));
        }

        [Fact]
        public void InnAndSnilsChecksums()
        {
            Assert.True(Call<RetBool>("demo", "demo123", new CheckInn { Inn = "7712345671" }).Value);
            Assert.False(Call<RetBool>("demo", "demo123", new CheckInn { Inn = "7712345672" }).Value);
            Assert.True(Call<RetBool>("demo", "demo123", new CheckInn { Inn = "771234567859" }).Value);
            Assert.True(Call<RetBool>("demo", "demo123", new SnilsCheck { Snils = "112-233-445 95" }).Value);
            Assert.False(Call<RetBool>("demo", "demo123", new SnilsCheck { Snils = "112-233-445 96" }).Value);
        }

        [Fact]
        public void UserIsSavedWithDocumentsAndSentToCheck()
        {
            var order = Call<RetOrder_OrderCabinet>("edo", "edo123", new GetSubOrder_OrderCabinet { ProductionId = 2102 }).Order;
            Assert.Equal(SolvelinSteps.WaitCertificateData, order.CurrentStep.Id);
            var p = order.ProductsOrServices.GetOrderProduct(2);
            var cn = p.Product.CertificateDnTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName("CN");
            p.User = new User { Name = "Кузнецов Илья Андреевич", Warrant = new UserWarrant { Number = "5", ValidFrom = DateTime.Today, ValidTo = DateTime.Today.AddYears(1),
                Passport = new UserPassport { SerialNumber = "4510 111222", IssuerAndDate = "ОВД 01.02.2010" } } };
            p.Certificate = new UserCertificate { RequestBase64 = Convert.ToBase64String(Encoding.ASCII.GetBytes("PKCS#10")), DnComplectation = new UserCertificateDnComplectationCollection() };
            p.Certificate.DnComplectation.Add(new UserCertificateDnComplectation { Ingredient = cn, Value = "Кузнецов Илья Андреевич" });
            var saved = Call<RetOrder_OrderCabinet>("edo", "edo123", new SendCertificateDn_OrderCabinet { OrderProduct = p, GenerateDocs = true }).Order.ProductsOrServices.GetOrderProduct(2);
            Assert.True(saved.User.Id > 0);
            var app = saved.Files.GetFileByType(SkuFileType.Applic_P3DocBlank);
            Assert.Equal("%PDF", Encoding.ASCII.GetString(Call<RetByteArray>("edo", "edo123", new GetFileContent_OrderCabinet { FileId = app.Id }).Value, 0, 4));
            Assert.NotNull(saved.User.Warrant.WarrantDocFile);
            Assert.True(Call<RetBool>("edo", "edo123", new SendCertificateOrder_OrderCabinet { ProductionId = 2102, ProductionN = 2 }).Value);
            Assert.Equal(SolvelinSteps.ReviewCertificatereQuest, Call<RetInt>("edo", "edo123", new GetOrderWorkflowStep { ProductionId = 2102 }).Value);
        }

        [Fact]
        public void EdoSfApplicationIsSignedAndSent()
        {
            string login = Cert.Thumbprint;
            Assert.True(Call<RetBool>(login, null, new ReGenerateEdoSfParticipiation_OrderCabinet { ProductionId = 2101, ProductN = 1 }, CertSig).Value);
            var p = Call<RetOrder_OrderCabinet>(login, null, new GetSubOrder_OrderCabinet { ProductionId = 2101 }, CertSig).Order.ProductsOrServices[0];
            var blank = Call<RetByteArray>(login, null, new GetFileContent_OrderCabinet { FileId = p.Files.GetFileByType(SkuFileType.ApplicationPartsBlankEdoSf).Id }, CertSig).Value;
            Assert.IsType<RetError>(Call(login, null, new SendToEdoSfRegistration_OrderCabinet { ProductionId = 2101 }, CertSig));
            Assert.Equal("OK", Upload(new Dictionary<string, string> { { "Login", login }, { "Signature", CertSig }, { "FileType", "SignAppEdoSf" }, { "ProductN", "1" } },
                "SignAppEdoSf.p7b", Convert.FromBase64String(Sign(blank))));
            Assert.True(Call<RetBool>(login, null, new SendToEdoSfRegistration_OrderCabinet { ProductionId = 2101 }, CertSig).Value);
            Assert.Equal(SolvelinSteps.ManagerRegisterToEdoSf, Call<RetOrder_OrderCabinet>(login, null, new GetSubOrder_OrderCabinet { ProductionId = 2101 }, CertSig).Order.CurrentStep.Id);
            Assert.False(Call<RetBool>("edo", "edo123", new ActivateCertificate_OrderCabinet { ProductN = 1, ActivationCode = "0000" }).Value);
            Assert.True(Call<RetBool>("edo", "edo123", new ActivateCertificate_OrderCabinet { ProductN = 1, ActivationCode = "2101-4711" }).Value);
        }

        [Fact]
        public void MchdIsReadFromItsXml()
        {
            string guid = Guid.NewGuid().ToString();
            var xml = Encoding.UTF8.GetBytes("<Доверенность ВерсФорм=\"EMCHD_1\"><Документ><СвДов НомДовер=\"" + guid + "\" ДатаВыдДов=\"2024-01-10\" СрокДейст=\"2025-01-10\"/>" +
                "<Доверит><РосОргДовер><СвРосОрг НаимОрг=\"АО «Вектор-ЭДО»\" ИННЮЛ=\"5009876546\" КПП=\"500901001\" ОГРН=\"1025009876540\"/></РосОргДовер></Доверит>" +
                "<СвУпПред><Пред ТипПред=\"3\"><СведФизЛ ИННФЛ=\"771234567859\" СНИЛС=\"11223344595\"><ФИО Фамилия=\"Петров\" Имя=\"Пётр\" Отчество=\"Петрович\"/></СведФизЛ></Пред></СвУпПред>" +
                "<СвПолн><МашПолн КодПолн=\"01\" НаимПолн=\"Подписание счетов-фактур\"/></СвПолн></Документ></Доверенность>");
            var add = Call<RetMchdAddResult_OrderCabinet>("edo", "edo123", new AddMchd_OrderCabinet { Content = xml, Signature = Convert.FromBase64String(Sign(xml)), MchdFileName = "mchd.xml" });
            Assert.True(add.Value.Success, add.Comment);
            var info = Call<RetMchdInfo_OrderCabinet>("edo", "edo123", new GetMchdInfo_OrderCabinet { MchdGuid = guid, AlsoLoadToCustomBoss = true }).MchdData;
            Assert.Equal(guid, info.Guid.ToString());
            Assert.Equal("771234567859", info.AuthorizedRepresentatives.Single().ContragentInfo.INN);
            Assert.Equal("Петров", ((Ru.TorvaTro.MiraLix.Classes.Mchd.FLInfo)info.AuthorizedRepresentatives[0].ContragentInfo).Fio.LastName);
            Assert.Equal("Доверенность " + guid, Call<RetOrderContragentCustomBoss_OrderCabinet>("edo", "edo123", new GetOrderContragentCustomBoss_OrderCabinet()).OrderContragentCustomBoss.PowerDocName);
        }

        [Fact]
        public void RoamingRouteIsCreatedAndClosed()
        {
            string login = Cert.Thumbprint;
            var ids = Call<RetIntArray>(login, null, new GetRoamingOrder_OrderCabinet { ContragentId = 21 }, CertSig).Value;
            Assert.Equal(new[] { 3001 }, ids);
            var ro = new RoamingOrder { ContragentTheir = new Contragent { Id = 21, Inn = "5009876546", ShortName = "АО «Вектор-ЭДО»", LegalInfo = new ContragentLegalInfo { Kpp = "500901001" } } };
            var route = Call<RetEdoRoute_OrderCabinet>(login, null, new CreateRoamingOrder_OrderCabinet { EdoOperatorId = 4, Order = ro, ClientSystemType = ClientSystemType.Other }, CertSig).EdoRoute;
            Assert.Equal(2, route.N);
            Assert.IsType<RetError>(Call(login, null, new CreateRoamingOrder_OrderCabinet { EdoOperatorId = 4, Order = ro, ClientSystemType = ClientSystemType.Other }, CertSig));
            Assert.Equal("OK", Upload(new Dictionary<string, string> { { "Login", login }, { "Signature", CertSig }, { "RoamingOperatorId", "4" }, { "RoamingOperatorN", "2" }, { "IsRoaming", "true" }, { "FileType", "RoamingDoc" } },
                "roaming.pdf", new byte[] { 1, 2, 3 }));
            Assert.Equal("roaming.pdf", Call<RetEdoRoute_OrderCabinet>(login, null, new GetEdoRoute_OrderCabinet { OrderId = 3001, OperatorId = 4, N = 2 }, CertSig).EdoRoute.RoamingDoc.Name);
            Assert.True(Call<RetBool>(login, null, new DeleteRoute_OrderCabinet { OrderId = 3001, EdoOperatorId = 4, N = 2 }, CertSig).Value);
            var routes = Call<RetEdoRoutes_OrderCabinet>(login, null, new GetConnectedOperators_OrderCabinet { RoamingOrderId = 3001 }, CertSig).EdoRoutes;
            Assert.NotNull(routes.Single(r => r.N == 2).DeleteDate);
            Assert.True(Call<RetBool>(login, null, new IsActiveConnectionExists { INN = "5009876546", KPP = "500901001" }, CertSig).Value);
        }
    }
}
