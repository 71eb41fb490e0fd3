// Stand-in for the certification centre's web service: the requests. Process takes the bytes of a
// SkuRequest (005's Request), checks the login, dispatches on the type of Request.Get and answers a
// SkuResponse with the result type SoapDoc.cs expects, or RetError {Id, Message}. Upload handles the
// multipart post of Upload.aspx. Generated documents are rendered with 004's renderers.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Classes.Mchd;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.WorkFlowEngine;
using PdfR = RU.TorvaTro.MiraLix.Pdf;

namespace OrderCabinetServer
{
    /// <summary>Who sent the request: a cabinet login or a certificate, and the order it works on.</summary>
    public class Session
    {
        public string Login, Inn;
        public X509Certificate2 Cert;
        public Order Order;
    }

    /// <summary>A refusal sent back as RetError.</summary>
    public class Fail : Exception
    {
        public Fail(string message) : base(message) { }
    }

    public class Handlers
    {
        public const string BadLogin = "Неверный логин или пароль";
        readonly Store store;
        readonly Dictionary<Type, Func<Session, GetAbstractItem, RetAbstractItem>> map =
            new Dictionary<Type, Func<Session, GetAbstractItem, RetAbstractItem>>();

        void On<T>(Func<Session, T, RetAbstractItem> f) where T : GetAbstractItem { map[typeof(T)] = (s, g) => f(s, (T)g); }
        static RetBool Ok(bool value = true) { return new RetBool { Value = value }; }
        static RetError Error(int id, string message) { return new RetError { Id = id, Message = message }; }

        /// <summary>Upload FileType → file type and where the file is kept.</summary>
        enum Slot { OrderFiles, ProductFiles, MapWithSign, MapWithoutSign, BossPower, Ustav, Ogrn, MapPassport, CustomBoss, WarrantScan, Signature }
        static readonly Dictionary<string, Tuple<SkuFileType, Slot>> orderUploads = new Dictionary<string, Tuple<SkuFileType, Slot>>
        {
            { "MapWithoutSign", T(SkuFileType.OrgMapWord, Slot.MapWithoutSign) },
            { "MapWithSign", T(SkuFileType.OrgMapScan, Slot.MapWithSign) },
            { "BossPower", T(SkuFileType.BossPowerDocScan, Slot.BossPower) },
            { "Ustav", T(SkuFileType.ClientUstav, Slot.Ustav) },
            { "Ogrn", T(SkuFileType.OrgnFile, Slot.Ogrn) },
            { "UserPassport", T(SkuFileType.Passport, Slot.MapPassport) },
            { "CustomBossPower", T(SkuFileType.BossPowerDocScan, Slot.CustomBoss) },
            { "MspBalance", T(SkuFileType.SECURITY_SERVICE_FILE_BALANCE, Slot.OrderFiles) },
            { "MspBalancereceipt", T(SkuFileType.SECURITY_SERVICE_FILE_BALANCERECEIPT, Slot.OrderFiles) },
            { "MspPersonalCount", T(SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNT, Slot.OrderFiles) },
            { "MspPersonalCountReciept", T(SkuFileType.SECURITY_SERVICE_FILE_PERSONALCOUNTRECIEPT, Slot.OrderFiles) },
            { "MspDeclaration", T(SkuFileType.SECURITY_SERVICE_FILE_DECLARATION, Slot.OrderFiles) },
            { "RekvizitsConfirm", T(SkuFileType.ORDER_REKVIZIT_CONFIRM, Slot.OrderFiles) },
        };
        static readonly Dictionary<string, Tuple<SkuFileType, Slot>> productUploads = new Dictionary<string, Tuple<SkuFileType, Slot>>
        {
            { "UserCertApplication", T(SkuFileType.Applic_P3BlankScan, Slot.ProductFiles) },
            { "UserWarrant", T(SkuFileType.UserWarrantScanClientSign, Slot.WarrantScan) },
            { "UserServiceCertApplication", T(SkuFileType.Applic_P13Scan, Slot.ProductFiles) },
            { "UserServiceCert", T(SkuFileType.Applic_Otozv, Slot.ProductFiles) },
            { "UserPassport", T(SkuFileType.Passport, Slot.ProductFiles) },
            { "UserSnils", T(SkuFileType.Snils, Slot.ProductFiles) },
            { "InnPhiz", T(SkuFileType.INN_Phys, Slot.ProductFiles) },
            { "KeyOwnerShipEvidenceScan", T(SkuFileType.Applic_P3DocBlankConfirmScan, Slot.ProductFiles) },
            { "CertificationRequest", T(SkuFileType.Certification, Slot.ProductFiles) },
            { "SignAppEdoSf", T(SkuFileType.ApplicationPartsSignEdoSf, Slot.ProductFiles) },
            { "ScanAppEdoSf", T(SkuFileType.ApplicationPartsScanEdoSf, Slot.ProductFiles) },
            { "SimOperatorContractOp", T(SkuFileType.SimOperatorContractOperatorScan, Slot.ProductFiles) },
            { "SimOperatorApplicationAddSignService", T(SkuFileType.SimOperatorApplicationAddSignServiceScan, Slot.ProductFiles) },
            { "SimOperatorPaymentOrder", T(SkuFileType.SimOperatorPaymentOrderScan, Slot.ProductFiles) },
            { "SignFile", T(SkuFileType.Sign, Slot.Signature) },
        };
        static Tuple<SkuFileType, Slot> T(SkuFileType t, Slot s) { return Tuple.Create(t, s); }

        public Handlers(Store store)
        {
            this.store = store;
            Register();
        }

        #region Entry points

        public byte[] Process(byte[] requestBytes, List<string> macs)
        {
            RetAbstractItem ret = null;
            Request req = null;
            try { req = Util.DeserializeXmlToClass<Request>(requestBytes); }
            catch (Exception ex) { ret = Error(400, "Ошибка разбора запроса: " + ex.Message); }
            if (req != null)
                lock (store.Sync)
                {
                    try
                    {
                        var s = Authenticate(req.Login, req.Password, req.Signature);
                        Func<Session, GetAbstractItem, RetAbstractItem> handler;
                        if (s == null) ret = Error(1, BadLogin);
                        else if (req.Get == null || !map.TryGetValue(req.Get.GetType(), out handler))
                            ret = Error(3, "not supported: " + (req.Get == null ? "(no request)" : req.Get.GetType().Name));
                        else
                        {
                            if (macs.Count > 0) store.Log("connect", s.Login + " MAC " + string.Join(", ", macs) + " v" + req.Version);
                            ret = handler(s, req.Get);
                        }
                    }
                    catch (Fail f) { ret = Error(2, f.Message); }
                    catch (Exception ex)
                    {
                        store.Log("error", ex.ToString());
                        ret = Error(500, ex.Message);
                    }
                }
            return Util.SerializeToByteArray(new Response { Value = ret });
        }

        /// <summary>Upload.aspx: stores the file by FileType on the order, map, signer, product or roaming route.</summary>
        public string Upload(Dictionary<string, Part> form)
        {
            Func<string, string> f = n => { Part p; return form.TryGetValue(n, out p) ? p.Text : null; };
            lock (store.Sync)
            {
                try
                {
                    var s = Authenticate(f("Login"), f("Pswd"), f("Signature"));
                    if (s == null) return BadLogin;
                    Part file;
                    if (!form.TryGetValue("UploadFile", out file)) return "Не передан файл";
                    string type = f("FileType") ?? "", name = Path.GetFileName(file.FileName ?? type);
                    if (string.Equals(f("IsRoaming"), "true", StringComparison.OrdinalIgnoreCase))
                        return UploadRoaming(s, type, name, file.Data, Int(f("RoamingOperatorId")), Int(f("RoamingOperatorN")));
                    var o = NeedOrder(s);
                    string n = f("ProductN");
                    Tuple<SkuFileType, Slot> where;
                    if (!(n == null ? orderUploads : productUploads).TryGetValue(type, out where))
                        return "Неизвестный тип файла: " + type;
                    OrderProduct product = n == null ? null : NeedProduct(s, Int(n));
                    if (where.Item2 == Slot.WarrantScan && product.User == null) throw new Fail("Пользователь не создан");
                    if (where.Item2 == Slot.Signature && string.IsNullOrEmpty(f("guid"))) throw new Fail("Не передан guid подписи");
                    var sku = store.NewFile(o.Id, 0, where.Item1, name, file.Data, f("guid"));
                    var org = store.Org(o);
                    switch (where.Item2)
                    {
                        case Slot.OrderFiles: Add(o.Files = o.Files ?? new SkuFileCollection(), sku); break;
                        case Slot.ProductFiles: Add(product.Files = product.Files ?? new SkuFileCollection(), sku); break;
                        case Slot.MapWithSign: Replace(o, org.Map.FileMapWithSign); org.Map.FileMapWithSign = sku; break;
                        case Slot.MapWithoutSign: Replace(o, org.Map.FileMapWithoutSign); org.Map.FileMapWithoutSign = sku; break;
                        case Slot.BossPower: Replace(o, org.Map.FileBossPower); org.Map.FileBossPower = sku; break;
                        case Slot.Ustav: Replace(o, org.Map.FileUstav); org.Map.FileUstav = sku; break;
                        case Slot.Ogrn:
                            Replace(o, org.Map.FileOgrn);
                            org.Map.FileOgrn = sku;
                            Add(o.Contragent.Files = o.Contragent.Files ?? new SkuFileCollection(), sku);
                            break;
                        case Slot.MapPassport:
                            if (org.Map.Passport == null) org.Map.Passport = new UserPassport();
                            Replace(o, org.Map.Passport.ScanFile);
                            org.Map.Passport.ScanFile = sku;
                            break;
                        case Slot.CustomBoss: Replace(o, org.Boss.PowerDocFile); org.Boss.PowerDocFile = sku; break;
                        case Slot.WarrantScan:
                            if (product.User.Warrant == null) product.User.Warrant = new UserWarrant();
                            Replace(o, product.User.Warrant.WarrantScanFile);
                            product.User.Warrant.WarrantScanFile = sku;
                            break;
                        case Slot.Signature: break; // kept by guid until PutFileSignature links it
                    }
                    return "OK";
                }
                catch (Fail e) { return e.Message; }
            }
        }

        static void Add(SkuFileCollection c, SkuFile f) { c.Add(f); }

        void Replace(Order o, SkuFile old) { if (old != null) store.RemoveFile(o, old.Id); }

        string UploadRoaming(Session s, string type, string name, byte[] data, int operatorId, int n)
        {
            var rec = Accessible(s).LastOrDefault(r => r.Order.EdoInfos.Any(e => e.OperatorId == operatorId && e.N == n));
            if (rec == null) return "Маршрут не найден";
            var route = rec.Order.EdoInfos.First(e => e.OperatorId == operatorId && e.N == n);
            SkuFileType t;
            if (!Enum.TryParse(type, out t) || (t != SkuFileType.RoamingDoc && t != SkuFileType.RoamingDocWord && t != SkuFileType.RoamingLetter))
                return "Неизвестный тип файла: " + type;
            var sku = store.NewFile(0, rec.Order.Id, t, name, data, null);
            var rf = new RoamingFile { Id = sku.Id, Name = name, GUID = Guid.NewGuid().ToString() };
            if (t == SkuFileType.RoamingDoc) { DropRoamingFile(route.RoamingDoc); route.RoamingDoc = rf; }
            else if (t == SkuFileType.RoamingDocWord) { DropRoamingFile(route.RoamingDocWord); route.RoamingDocWord = rf; }
            else { DropRoamingFile(route.RoamingLetter); route.RoamingLetter = rf; }
            return "OK";
        }

        void DropRoamingFile(RoamingFile f) { if (f != null) store.Blobs.Remove(f.Id); }

        #endregion

        #region Authentication

        /// <summary>
        /// Login + password against the seed, or a certificate: Login = thumbprint, Signature = Base64
        /// detached CMS of the UTF-8 thumbprint, accepted when it verifies and was made by that
        /// certificate. A certificate opens the order of its organisation (by INN), or the order named
        /// by Password (the reference order) when it is of the same organisation.
        /// </summary>
        Session Authenticate(string login, string password, string signature)
        {
            if (string.IsNullOrEmpty(login)) return null;
            if (!string.IsNullOrEmpty(signature))
            {
                var cert = Verify(Encoding.UTF8.GetBytes(login), signature);
                if (cert == null || !string.Equals(cert.Thumbprint, login, StringComparison.OrdinalIgnoreCase)) return null;
                var s = new Session { Login = cert.Thumbprint.ToUpperInvariant(), Cert = cert, Inn = Attr(cert, "INN") };
                int refOrder;
                var own = store.Data.Accounts.Where(a => a.Password == null && string.Equals(a.Login, s.Login, StringComparison.OrdinalIgnoreCase))
                    .Select(a => store.FindOrder(a.OrderId)).Where(o => o != null);
                var orgOrders = store.Data.Orders.Where(o => s.Inn != null && o.Contragent != null && o.Contragent.Inn == s.Inn).Concat(own);
                if (!string.IsNullOrEmpty(password) && int.TryParse(password, out refOrder))
                    s.Order = orgOrders.FirstOrDefault(o => o.Id == refOrder);
                else
                    s.Order = orgOrders.LastOrDefault(o => !o.Deleted);
                return s;
            }
            var acc = store.Data.Accounts.FirstOrDefault(a => a.Password != null && a.Login == login && a.Password == password);
            if (acc == null) return null;
            var order = store.FindOrder(acc.OrderId);
            return new Session { Login = acc.Login, Order = order, Inn = order == null ? null : order.Contragent.Inn };
        }

        /// <summary>Verifies a Base64 CMS (detached over content, or attached) and returns the signer's certificate, or null.</summary>
        static X509Certificate2 Verify(byte[] content, string signatureBase64)
        {
            try
            {
                byte[] sig = Convert.FromBase64String(signatureBase64);
                var cms = new SignedCms(new ContentInfo(content), true);
                try { cms.Decode(sig); cms.CheckSignature(true); }
                catch (Exception)
                {
                    cms = new SignedCms();
                    cms.Decode(sig);
                    if (!cms.ContentInfo.Content.SequenceEqual(content)) return null;
                    cms.CheckSignature(true);
                }
                return cms.SignerInfos.Count > 0 ? cms.SignerInfos[0].Certificate : null;
            }
            catch (Exception) { return null; }
        }

        static readonly Dictionary<string, string[]> attrNames = new Dictionary<string, string[]>
        {
            { "INN", new[] { "1.2.643.3.131.1.1", "1.2.643.100.4", "INN", "ИНН", "INNLE" } },
            { "OGRN", new[] { "1.2.643.100.1", "OGRN", "ОГРН" } },
            { "SNILS", new[] { "1.2.643.100.3", "SNILS", "СНИЛС" } },
            { "O", new[] { "O", "2.5.4.10" } }, { "CN", new[] { "CN", "2.5.4.3" } },
            { "SN", new[] { "SN", "2.5.4.4" } }, { "G", new[] { "G", "GN", "2.5.4.42" } },
            { "T", new[] { "T", "2.5.4.12" } }, { "L", new[] { "L", "2.5.4.7" } }, { "E", new[] { "E", "1.2.840.113549.1.9.1" } },
        };

        /// <summary>A name attribute of the certificate's subject (OID values shown as #hex are decoded).</summary>
        static string Attr(X509Certificate2 cert, string key)
        {
            foreach (var part in Regex.Split(cert.SubjectName.Decode(X500DistinguishedNameFlags.UseNewLines), "\r?\n"))
            {
                int eq = part.IndexOf('=');
                if (eq < 0) continue;
                string name = part.Substring(0, eq).Trim(), value = part.Substring(eq + 1).Trim().Trim('"');
                if (name.StartsWith("OID.")) name = name.Substring(4);
                if (!attrNames[key].Contains(name, StringComparer.OrdinalIgnoreCase)) continue;
                if (value.StartsWith("#") && value.Length > 5)
                {
                    var bytes = Enumerable.Range(0, (value.Length - 1) / 2).Select(i => Convert.ToByte(value.Substring(1 + i * 2, 2), 16)).ToArray();
                    value = Encoding.UTF8.GetString(bytes, 2, bytes.Length - 2);
                }
                if (key == "INN" && value.Length == 12 && value.StartsWith("00")) value = value.Substring(2);
                return value;
            }
            return null;
        }

        #endregion

        #region Lookups

        static Order NeedOrder(Session s)
        {
            if (s.Order == null) throw new Fail("Заявка не найдена");
            return s.Order;
        }

        OrderProduct NeedProduct(Session s, int n)
        {
            var p = NeedOrder(s).ProductsOrServices == null ? null : s.Order.ProductsOrServices.GetOrderProduct(n);
            if (p == null) throw new Fail("Продукт " + n + " не найден в заявке");
            return p;
        }

        Production NeedProduction(Session s, int id)
        {
            var p = store.FindProduction(id);
            if (p == null || p.OrderId != NeedOrder(s).Id) throw new Fail("Подзаявка " + id + " не найдена");
            return p;
        }

        Production ProductionOfN(Session s, int n)
        {
            NeedProduct(s, n);
            var p = store.ProductionOf(s.Order.Id, n);
            if (p == null) throw new Fail("Подзаявка продукта " + n + " не найдена");
            return p;
        }

        OrderProduct ProductOf(Production p) { return store.FindOrder(p.OrderId).ProductsOrServices.GetOrderProduct(p.ProductN); }

        Production BySku(Session s, string login, string password)
        {
            var p = store.Data.Productions.FirstOrDefault(x => x.SkuLogin != null && x.SkuLogin == login && x.SkuPassword == password
                && (s.Order == null || x.OrderId == s.Order.Id));
            if (p == null) throw new Fail("Неверный логин или пароль СКУ");
            return p;
        }

        User FindUser(Session s, int userId)
        {
            var p = store.Products(NeedOrder(s)).FirstOrDefault(x => x.User != null && x.User.Id == userId);
            if (p == null) throw new Fail("Пользователь " + userId + " не найден");
            return p.User;
        }

        SkuFile FindFile(Session s, int fileId)
        {
            var f = store.Files(NeedOrder(s)).FirstOrDefault(x => x.Id == fileId);
            if (f == null) throw new Fail("Файл " + fileId + " не найден");
            return f;
        }

        IEnumerable<RoamingRecord> Accessible(Session s)
        {
            string inn = s.Inn ?? (s.Order == null ? null : s.Order.Contragent.Inn);
            return store.Data.RoamingOrders.Where(r => string.Equals(r.Owner, s.Login, StringComparison.OrdinalIgnoreCase)
                || (inn != null && r.Order.ContragentTheir != null && r.Order.ContragentTheir.Inn == inn));
        }

        RoamingRecord NeedRoaming(Session s, int id)
        {
            var r = Accessible(s).FirstOrDefault(x => x.Order.Id == id);
            if (r == null) throw new Fail("Заявка на роуминг " + id + " не найдена");
            return r;
        }

        EdoRouteInfo NeedRoute(Session s, int roamingId, int operatorId, int n)
        {
            var route = NeedRoaming(s, roamingId).Order.EdoInfos.FirstOrDefault(e => e.OperatorId == operatorId && e.N == n);
            if (route == null) throw new Fail("Маршрут не найден");
            return route;
        }

        static int Int(string s) { int v; return int.TryParse(s, out v) ? v : 0; }

        static T Clone<T>(T x) { return Util.DeserializeXmlToClass<T>(Util.SerializeToByteArray(x)); }

        static string Dn(OrderProduct p, string name)
        {
            if (p.Certificate == null || p.Certificate.DnComplectation == null) return null;
            foreach (UserCertificateDnComplectation d in p.Certificate.DnComplectation)
                if (d.Ingredient != null && d.Ingredient.DnComponent != null && d.Ingredient.DnComponent.Name == name) return d.Value;
            return null;
        }

        bool IsQualified(OrderProduct p) { return p.CertificateTemplate != null && (p.CertificateTemplate.Id == 2 || p.CertificateTemplate.Id == 3); }

        #endregion

        #region Checks

        /// <summary>INN check digits: 10 digits (legal entity) or 12 digits (person).</summary>
        public static bool InnValid(string inn)
        {
            if (inn == null || !Regex.IsMatch(inn, "^(\\d{10}|\\d{12})$")) return false;
            Func<int[], int> check = w => w.Select((k, i) => k * (inn[i] - '0')).Sum() % 11 % 10;
            if (inn.Length == 10) return check(new[] { 2, 4, 10, 3, 5, 9, 4, 6, 8 }) == inn[9] - '0';
            return check(new[] { 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 }) == inn[10] - '0'
                && check(new[] { 3, 7, 2, 4, 10, 3, 5, 9, 4, 6, 8 }) == inn[11] - '0';
        }

        /// <summary>SNILS checksum: digits weighted 9..1, modulo 101, 100 and 101 give 00.</summary>
        public static bool SnilsValid(string snils)
        {
            string d = (snils ?? "").Replace("-", "").Replace(" ", "");
            if (!Regex.IsMatch(d, "^\\d{11}$")) return false;
            int sum = Enumerable.Range(0, 9).Sum(i => (d[i] - '0') * (9 - i));
            int control = sum % 101;
            if (control == 100) control = 0;
            return control == int.Parse(d.Substring(9));
        }

        #endregion

        void Register()
        {
            #region Order, sub-orders, map

            On<GetOrder_OrderCabinet>((s, g) => new RetOrder_OrderCabinet { Order = s.Order });
            On<GetSubOrder_OrderCabinet>((s, g) => new RetOrder_OrderCabinet
            {
                Order = g.ProductionId == 0 || g.ProductionId == NeedOrder(s).ProductionId ? s.Order : store.SubOrder(NeedProduction(s, g.ProductionId))
            });
            On<GetOrderWorkflowStep>((s, g) => new RetInt { Value = NeedProduction(s, g.ProductionId).StepId });
            On<GetContagentMap_OrderCabinet>((s, g) => new RetContagentMap_OrderCabinet { Map = store.Org(NeedOrder(s)).Map });
            On<UpdateContagentMap_OrderCabinet>((s, g) =>
            {
                var o = NeedOrder(s);
                var org = store.Org(o);
                var m = g.UpdatedMap;
                if (m == null) throw new Fail("Карта не передана");
                // Files are the centre's (Upload.aspx / DeleteFile), the rest is the client's.
                m.FileMapWithSign = org.Map.FileMapWithSign; m.FileMapWithoutSign = org.Map.FileMapWithoutSign;
                m.FileOgrn = org.Map.FileOgrn; m.FileUstav = org.Map.FileUstav; m.FileBossPower = org.Map.FileBossPower;
                if (m.Passport != null || org.Map.Passport != null)
                {
                    if (m.Passport == null) m.Passport = new UserPassport();
                    m.Passport.ScanFile = org.Map.Passport == null ? null : org.Map.Passport.ScanFile;
                }
                m.Inn = o.Contragent.Inn;
                org.Map = m;
                var c = o.Contragent;
                if (!string.IsNullOrEmpty(m.ShortName)) c.ShortName = m.ShortName;
                if (!string.IsNullOrEmpty(m.FullName)) c.FullName = m.FullName;
                if (!string.IsNullOrEmpty(m.Ogrn)) c.Ogrn = m.Ogrn;
                if (!string.IsNullOrEmpty(m.BossFio)) c.BossName = m.BossFio;
                if (!string.IsNullOrEmpty(m.BossTitle)) c.BossTitle = m.BossTitle;
                if (!string.IsNullOrEmpty(m.BossPowerDoc)) c.BossPowerDoc = m.BossPowerDoc;
                if (c.LegalInfo != null && !string.IsNullOrEmpty(m.KppOrg)) c.LegalInfo.Kpp = m.KppOrg;
                if (!string.IsNullOrEmpty(m.BankAccountNumber))
                    c.BankAccount = new ContragentBankAccount { Number = m.BankAccountNumber, CorAccNumber = m.BankCorAccNumber, BankBic = m.BankBic, BankName = m.BankName };
                return Ok();
            });
            On<ContragentMapComplited_OrderCabinet>((s, g) =>
            {
                var o = NeedOrder(s);
                var org = store.Org(o);
                if (string.IsNullOrEmpty(org.Map.FullName ?? org.Map.ShortName)) throw new Fail("В карте предприятия не указано наименование");
                org.MapCompleted = true;
                org.Map.OrgMapActualDate = DateTime.Today;
                // New or cancelled order → the centre checks the map (step 600).
                if (o.CurrentStep == null || o.CurrentStep.Id < 600) { o.CurrentStep = Store.Step(600); o.LastStatusDate = DateTime.Now; }
                return Ok();
            });
            On<SetEtzpFinalDate_OrderCabinet>((s, g) =>
            {
                var o = NeedOrder(s);
                if (o.OrderContexts == null) o.OrderContexts = new XmlSerializableDictionary<string, string>();
                // The cabinet reads the value back with en-US rules (month first).
                if (g.date.HasValue) o.OrderContexts["EtzpFinalDate"] = g.date.Value.ToString("d", CultureInfo.GetCultureInfo("en-US"));
                else o.OrderContexts.Remove("EtzpFinalDate");
                return Ok();
            });
            On<GetOrderContragentCustomBoss_OrderCabinet>((s, g) =>
                new RetOrderContragentCustomBoss_OrderCabinet { OrderContragentCustomBoss = store.Org(NeedOrder(s)).Boss });
            On<SendOrderContragentCustomBoss_OrderCabinet>((s, g) =>
            {
                var org = store.Org(NeedOrder(s));
                var b = g.OrderContragentCustomBoss ?? new OrderContragentCustomBoss();
                b.PowerDocFile = org.Boss.PowerDocFile;
                org.Boss = b;
                return Ok();
            });
            On<NewOrderEdo_OrderCabinet>((s, g) => new RetOrder_OrderCabinet { Order = NewOrder(s, g.eMail, g.Phone, false) });
            On<NewOrderFromQualifiedCert_OrderCabinet>((s, g) => new RetOrder_OrderCabinet { Order = NewOrder(s, Attr(CertOf(s), "E"), null, true) });

            #endregion

            #region Files and blanks

            On<GetFileContent_OrderCabinet>((s, g) =>
            {
                Blob b;
                if (!store.Blobs.TryGetValue(g.FileId, out b) || !((s.Order != null && b.OrderId == s.Order.Id)
                    || (b.RoamingId != 0 && Accessible(s).Any(r => r.Order.Id == b.RoamingId))))
                    throw new Fail("Файл " + g.FileId + " не найден");
                return new RetByteArray { Value = b.Data };
            });
            On<DeleteFile_OrderCabinet>((s, g) =>
            {
                Blob b;
                if (store.Blobs.TryGetValue(g.FileId, out b) && b.RoamingId != 0)
                {
                    foreach (var route in NeedRoaming(s, b.RoamingId).Order.EdoInfos)
                    {
                        if (route.RoamingDoc != null && route.RoamingDoc.Id == g.FileId) route.RoamingDoc = null;
                        if (route.RoamingDocWord != null && route.RoamingDocWord.Id == g.FileId) route.RoamingDocWord = null;
                        if (route.RoamingLetter != null && route.RoamingLetter.Id == g.FileId) route.RoamingLetter = null;
                    }
                    store.Blobs.Remove(g.FileId);
                    return Ok();
                }
                if (!store.RemoveFile(NeedOrder(s), g.FileId)) throw new Fail("Файл " + g.FileId + " не найден");
                return Ok();
            });
            On<GetNeedEpAuthPers>((s, g) => Ok(FindFile(s, g.FileId).NeedEp));
            On<SetNeedEpAuthPers>((s, g) => { FindFile(s, g.FileId).NeedEp = g.NeedEp; return Ok(); });
            On<PutFileSignature>((s, g) =>
            {
                var file = FindFile(s, g.FileId);
                NeedProduction(s, g.ProductionId);
                var sig = store.Blobs.FirstOrDefault(b => b.Value.Guid == g.Guid && b.Value.OrderId == s.Order.Id);
                if (sig.Value == null) throw new Fail("Подпись " + g.Guid + " не загружена");
                Blob content;
                if (!store.Blobs.TryGetValue(file.Id, out content) || Verify(content.Data, Convert.ToBase64String(sig.Value.Data)) == null)
                    throw new Fail("Подпись не соответствует файлу");
                if (file.FileSignatures == null) file.FileSignatures = new List<FileSignature>();
                file.FileSignatures.Add(new FileSignature
                {
                    Id = sig.Key, N = file.FileSignatures.Count + 1, GUID = g.Guid, CreateDate = DateTime.Now,
                    FileName = sig.Value.Name, SignOwner = g.SignOwner, FileId = file.Id
                });
                return Ok();
            });
            On<GetOrgMapBlank_OrderCabinet>((s, g) => new RetByteArray { Value = new PdfR.OrgMap_Render(Printable(store.Org(NeedOrder(s)).Map)).Save() });
            On<GetDeclarationBlank_OrderCabinet>((s, g) => new RetByteArray { Value = store.Shipped("Declaration.rtf") });
            On<GetRoutesBlank_OrderCabinet>((s, g) => new RetByteArray { Value = store.Shipped("RoamingDoc.rtf") });
            On<GetRoamingLetter_OrderCabinet>((s, g) => new RetByteArray { Value = store.Shipped("RoamingLetter.rtf") });
            On<GetKonturInstruction_OrderCabinet>((s, g) =>
            {
                using (var ms = new MemoryStream())
                {
                    using (var zip = new ZipArchive(ms, ZipArchiveMode.Create, true))
                    using (var w = zip.CreateEntry("Инструкция по отправке заявки.txt").Open())
                    {
                        var text = store.Shipped("KonturInstruction.txt");
                        w.Write(text, 0, text.Length);
                    }
                    return new RetByteArray { Value = ms.ToArray() };
                }
            });

            #endregion

            #region Users of the products

            On<SendCertificateDn_OrderCabinet>((s, g) =>
            {
                if (g.OrderProduct == null) throw new Fail("Продукт не передан");
                var p = NeedProduct(s, g.OrderProduct.N);
                var prod = ProductionOfN(s, p.N);
                var u = g.OrderProduct.User ?? new User();
                var old = p.User;
                u.Id = old == null ? store.NextId() : old.Id;
                u.CreatedDate = old == null ? DateTime.Now : old.CreatedDate;
                if (u.Warrant == null && old != null) u.Warrant = old.Warrant;
                else if (u.Warrant != null)
                {
                    u.Warrant.WarrantDocFile = old == null || old.Warrant == null ? null : old.Warrant.WarrantDocFile;
                    u.Warrant.WarrantScanFile = old == null || old.Warrant == null ? null : old.Warrant.WarrantScanFile;
                }
                p.User = u;
                var c = g.OrderProduct.Certificate ?? new UserCertificate();
                if (p.Certificate == null) p.Certificate = new UserCertificate { CreatedDate = DateTime.Now };
                p.Certificate.DnComplectation = c.DnComplectation;
                if (!string.IsNullOrEmpty(c.RequestBase64) && c.RequestBase64 != p.Certificate.RequestBase64)
                {
                    p.Certificate.RequestBase64 = c.RequestBase64;
                    p.Certificate.RequestCreateDate = DateTime.Now;
                }
                if (c.ContainerName != null) p.Certificate.ContainerName = c.ContainerName;
                if (c.TokenSn != null) p.Certificate.TokenSn = c.TokenSn;
                if (p.Files == null) p.Files = new SkuFileCollection();
                if (g.GenerateDocs) GenerateUserDocs(s.Order, p);
                return new RetOrder_OrderCabinet { Order = store.SubOrder(prod) };
            });
            On<UpdateBirthDayAndGender>((s, g) => { var u = FindUser(s, g.UserId); u.BirthDay = g.BirthDay; u.Gender = g.Gender; return Ok(); });
            On<UpdatePassportIssuerCode>((s, g) =>
            {
                var u = FindUser(s, g.UserId);
                if (u.Warrant == null) u.Warrant = new UserWarrant();
                if (u.Warrant.Passport == null) u.Warrant.Passport = new UserPassport();
                u.Warrant.Passport.IssuerCode = g.Code;
                return Ok();
            });
            On<SetCertificateTemplate_OrderCabinet>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                var t = store.Data.Templates.FirstOrDefault(x => x.Id == (g.IsQualified ? 2 : 1));
                if (t == null) throw new Fail("Шаблон сертификата не найден");
                ProductOf(prod).CertificateTemplate = Clone(t);
                return Ok();
            });
            On<GetIdentificationKind>((s, g) => new RetInt { Value = (int)NeedProduction(s, g.ProductionId).IdentificationKind });
            On<GetUserIdentificationPoint>((s, g) => new RetInt { Value = NeedProduction(s, g.ProductionId).IdentificationPoint });
            On<SetIdentificationKind>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                prod.IdentificationKind = g.IdentificationKind;
                prod.IdentificationPoint = (int)g.UserIdentificationPoint;
                return Ok();
            });
            On<GetClientDocSignType>((s, g) =>
            {
                FindUser(s, g.UserId);
                var v = store.Org(s.Order).DocSignTypes.FirstOrDefault(x => x.Id == g.UserId);
                return new RetInt { Value = v == null ? 0 : v.Value };
            });
            On<SetClientDocSignType>((s, g) =>
            {
                FindUser(s, g.UserId);
                var list = store.Org(s.Order).DocSignTypes;
                list.RemoveAll(x => x.Id == g.UserId);
                list.Add(new IdValue { Id = g.UserId, Value = g.SignType });
                return Ok();
            });
            On<GetOrgHeadEmail>((s, g) => new RetString { Value = ProductionOfN(s, g.ProductN).OrgHeadEmail });
            On<SetOrgHeadEmail>((s, g) =>
            {
                if (!Regex.IsMatch(g.Email ?? "", "^[^@\\s]+@[^@\\s]+\\.[^@\\s]+$")) throw new Fail("Неверный адрес электронной почты: " + g.Email);
                ProductionOfN(s, g.ProductN).OrgHeadEmail = g.Email;
                return Ok();
            });
            On<SendOrgHeaderMail>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                if (string.IsNullOrEmpty(prod.OrgHeadEmail)) throw new Fail("Не указан адрес электронной почты руководителя");
                var p = ProductOf(prod);
                store.Log("mail", string.Format("to {0}: заявка {1}, документы пользователя «{2}» ждут подписи руководителя",
                    prod.OrgHeadEmail, prod.Id, p.User == null ? "" : p.User.Name));
                return Ok();
            });
            On<SetUserEtranLogin>((s, g) => { ProductionOfN(s, g.ProductN).EtranLogin = g.Login; return Ok(); });
            On<GetUserEtranLogin>((s, g) => new RetString { Value = ProductionOfN(s, g.ProductN).EtranLogin });
            On<GetUN>((s, g) =>
            {
                var prod = ProductionOfN(s, g.ProductN);
                if (string.IsNullOrEmpty(g.Fio)) throw new Fail("Не указано ФИО пользователя");
                // An impersonal number: the organisation's INN, the product and a running number.
                if (string.IsNullOrEmpty(prod.EtranUn))
                    prod.EtranUn = string.Format("{0}{1:D2}{2:D4}", g.Inn, g.ProductN % 100, store.NextId() % 10000);
                return new RetString { Value = prod.EtranUn };
            });
            On<CheckInn>((s, g) => Ok(InnValid(g.Inn)));
            On<SnilsCheck>((s, g) => Ok(SnilsValid(g.Snils)));
            On<GetRegions>((s, g) => new RetRegions { Regions = store.Data.Regions });
            On<GetRegionName_OrderCabinet>((s, g) =>
            {
                var r = store.Data.Regions.FirstOrDefault(x => x.Code == g.CodeId);
                if (r == null) throw new Fail("Регион " + g.CodeId + " не найден");
                return new RetString { Value = r.Name };
            });
            On<GetOrderProductFromOldOrder>((s, g) =>
            {
                foreach (var o in store.Data.Orders)
                    foreach (var p in store.Products(o))
                        if (p.Certificate != null && string.Equals(p.Certificate.CertificateHash, g.CertHash, StringComparison.OrdinalIgnoreCase))
                            return new RetOrderProduct { OrderProduct = p, OldInn = o.Contragent.Inn };
                return new RetOrderProduct();
            });
            On<CloneUserFilesFromBaseOrder>((s, g) =>
            {
                if (g.BaseOrderProduct == null || g.BaseOrderProduct.User == null) throw new Fail("Продукт не передан");
                var baseOrder = store.Data.Orders.FirstOrDefault(o => o.Contragent.Inn == NeedOrder(s).Contragent.Inn
                    && store.Products(o).Any(p => p.ProductionId == g.BaseOrderProduct.ProductionId && p.N == g.BaseOrderProduct.N));
                if (baseOrder == null) throw new Fail("Исходная заявка не найдена");
                var from = baseOrder.ProductsOrServices.GetOrderProduct(g.BaseOrderProduct.N);
                var types = new[] { SkuFileType.Passport, SkuFileType.Snils, SkuFileType.INN_Phys };
                int copied = 0;
                foreach (var to in store.Products(s.Order).Where(p => p != from && p.User != null && p.User.Name == from.User.Name))
                    foreach (var f in (from.Files == null ? new SkuFile[0] : from.Files.Cast<SkuFile>().Where(f => types.Contains(f.Type) && store.Blobs.ContainsKey(f.Id)).ToArray()))
                    {
                        if (to.Files == null) to.Files = new SkuFileCollection();
                        to.Files.Add(store.NewFile(s.Order.Id, 0, f.Type, f.Name, store.Blobs[f.Id].Data, null));
                        copied++;
                    }
                return Ok(copied > 0);
            });

            #endregion

            #region Workflow of the sub-orders

            On<SendCertificateOrder_OrderCabinet>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                var p = ProductOf(prod);
                if (p.N != g.ProductionN) throw new Fail("Продукт " + g.ProductionN + " не относится к подзаявке " + prod.Id);
                if (p.User == null || p.Certificate == null || p.Certificate.DnComplectation == null || p.Certificate.DnComplectation.Count == 0)
                    throw new Fail("Не заполнены данные пользователя");
                if (prod.StepId == SolvelinSteps.WaitCertificateData) prod.StepId = SolvelinSteps.ReviewCertificatereQuest;
                else if (prod.StepId == SolvelinSteps.WaitUserData) prod.StepId = SolvelinSteps.SmReviewCertificatereQuestionary;
                else throw new Fail("Подзаявка " + prod.Id + " не ожидает данных пользователя (шаг " + prod.StepId + ")");
                return Ok();
            });
            On<SetStatusStartWorkWithResource>((s, g) => StartWork(NeedProduction(s, g.ProductionId)));
            On<SetStatusStartWorkWithResource_OrderCabinet>((s, g) => StartWork(BySku(s, g.SkuLogin, g.SkuPswd)));
            On<SetCertificatePrintedByOrderId>((s, g) => Printed(NeedProduction(s, g.ProductionId)));
            On<SetCertificatePrintedBySkuId_OrderCabinet>((s, g) => Printed(BySku(s, g.SkuLogin, g.SkuPswd)));
            On<SetCertificateInstalledByOrderId>((s, g) => Installed(NeedProduction(s, g.ProductionId)));
            On<SetCertificateInstalledBySkuId_OrderCabinet>((s, g) => Installed(BySku(s, g.SkuLogin, g.SkuPswd)));
            On<SetCertificateTestedByOrderId>((s, g) => Tested(NeedProduction(s, g.ProductionId), g.TestSign));
            On<SetCertificateTestedBySkuId_OrderCabinet>((s, g) => Tested(BySku(s, g.SkuLogin, g.SkuPswd), g.TestSign));
            On<GetOrderBySkuId_OrderCabinet>((s, g) => new RetOrder_OrderCabinet { Order = store.SubOrder(BySku(s, g.SkuLogin, g.SkuPswd)) });
            On<GetOldCertificates_OrderCabinet>((s, g) => new RetStringArray { Value = NeedProduction(s, g.ProductionId).OldCertificates.ToArray() });
            On<ActivateCertificate_OrderCabinet>((s, g) =>
            {
                var prod = ProductionOfN(s, g.ProductN);
                if (string.IsNullOrEmpty(prod.ActivationCode)) throw new Fail("Для сертификата не выдавался код активации");
                if (!string.Equals((g.ActivationCode ?? "").Trim(), prod.ActivationCode, StringComparison.OrdinalIgnoreCase)) return Ok(false);
                Activate(ProductOf(prod));
                return Ok();
            });
            On<ActivateCertificateByCert_OrderCabinet>((s, g) =>
            {
                var prod = ProductionOfN(s, g.ProductN);
                byte[] der;
                try { der = Convert.FromBase64String(g.CertificateBase64 ?? ""); }
                catch (FormatException) { throw new Fail("Сертификат передан неверно"); }
                if (!prod.OldCertificates.Any(c => Convert.FromBase64String(c).SequenceEqual(der)))
                    throw new Fail("Сертификат не был выдан пользователю этого продукта");
                // The cabinet proves the certificate as at log-in: a CMS made with it over its UTF-8 thumbprint.
                var signer = Verify(Encoding.UTF8.GetBytes(new X509Certificate2(der).Thumbprint), g.SignatureBase64 ?? "");
                if (signer == null || !signer.RawData.SequenceEqual(der)) return Ok(false);
                Activate(ProductOf(prod));
                return Ok();
            });

            #endregion

            #region EDO SF and MChD

            On<ReGenerateEdoSfParticipiation_OrderCabinet>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                var p = ProductOf(prod);
                if (p.N != g.ProductN) throw new Fail("Продукт " + g.ProductN + " не относится к подзаявке " + prod.Id);
                var pdf = RenderEdoSf(s.Order, p);
                foreach (var f in p.Files.GetFilesByType(SkuFileType.ApplicationPartsBlankEdoSf).Cast<SkuFile>().ToList()) store.RemoveFile(s.Order, f.Id);
                p.Files.Add(store.NewFile(s.Order.Id, 0, SkuFileType.ApplicationPartsBlankEdoSf, "Заявление об участии в ЭДО СФ.pdf", pdf, null));
                return Ok();
            });
            On<SendToEdoSfRegistration_OrderCabinet>((s, g) =>
            {
                var prod = NeedProduction(s, g.ProductionId);
                var p = ProductOf(prod);
                if (prod.StepId != SolvelinSteps.RegisterToEdoSf && prod.StepId != SolvelinSteps.WorkFlowEnded)
                    throw new Fail("Подзаявка " + prod.Id + " не на шаге регистрации в ЭДО СФ (шаг " + prod.StepId + ")");
                if (p.Files == null || (p.Files.GetFileByType(SkuFileType.ApplicationPartsSignEdoSf) == null && p.Files.GetFileByType(SkuFileType.ApplicationPartsScanEdoSf) == null))
                    throw new Fail("Не загружено подписанное заявление об участии в ЭДО СФ");
                prod.StepId = SolvelinSteps.ManagerRegisterToEdoSf;
                return Ok();
            });
            On<AddMchd_OrderCabinet>((s, g) =>
            {
                var o = NeedOrder(s);
                MchdShortInfo info;
                try { info = ParseMchd(g.Content); }
                catch (Exception ex) { return new RetMchdAddResult_OrderCabinet { Comment = "Файл не является МЧД: " + ex.Message }; }
                if (g.Signature == null || Verify(g.Content, Convert.ToBase64String(g.Signature)) == null)
                    return new RetMchdAddResult_OrderCabinet { Value = new MchdAddResult(info.Guid, false, "Подпись МЧД не прошла проверку") };
                if (o.Files == null) o.Files = new SkuFileCollection();
                foreach (var old in o.Files.GetFilesByType(SkuFileType.AuthorizedRepresentativeMchd).Cast<SkuFile>().ToList()) store.RemoveFile(o, old.Id);
                string name = Path.GetFileName(g.MchdFileName ?? "mchd.xml");
                var f = store.NewFile(o.Id, 0, SkuFileType.AuthorizedRepresentativeMchd, name, g.Content, info.Guid.ToString());
                f.Description = "МЧД " + info.Guid;
                var sig = store.NewFile(o.Id, 0, SkuFileType.Sign, name + ".sig", g.Signature, null);
                f.FileSignatures.Add(new FileSignature { Id = sig.Id, N = 1, GUID = sig.Name, FileName = sig.Name, CreateDate = DateTime.Now, SignOwner = SignOwner.OrgHead, FileId = f.Id });
                o.Files.Add(f);
                if (g.AlsoLoadToCustomBoss) MchdToBoss(o, f, info);
                return new RetMchdAddResult_OrderCabinet { Value = new MchdAddResult(info.Guid, true, null) };
            });
            On<GetMchdInfo_OrderCabinet>((s, g) =>
            {
                var o = NeedOrder(s);
                Guid guid;
                if (!Guid.TryParse(g.MchdGuid ?? "", out guid)) return new RetMchdInfo_OrderCabinet { Comment = "Неверный GUID МЧД" };
                var f = o.Files == null ? null : o.Files.Cast<SkuFile>().FirstOrDefault(x => x.Type == SkuFileType.AuthorizedRepresentativeMchd && x.Description == "МЧД " + guid);
                if (f == null) return new RetMchdInfo_OrderCabinet { Comment = "МЧД " + guid + " не найдена" };
                var info = ParseMchd(store.Blobs[f.Id].Data);
                if (g.AlsoLoadToCustomBoss) MchdToBoss(o, f, info);
                return new RetMchdInfo_OrderCabinet { MchdData = info };
            });

            #endregion

            #region Roaming

            On<GetEdoOperators_OrderCabinet>((s, g) => new RetEdoOperators_OrderCabinet { EdoInfos = store.Data.EdoOperators.ToArray() });
            On<GetRoamingOrder_OrderCabinet>((s, g) =>
            {
                var ids = Accessible(s).Where(r => r.Order.ContragentTheir != null && (g.ContragentId.HasValue
                        ? r.Order.ContragentTheir.Id == g.ContragentId.Value
                        : r.Order.ContragentTheir.Inn == g.INN && (string.IsNullOrEmpty(g.KPP) || Kpp(r.Order.ContragentTheir) == g.KPP)))
                    .Select(r => r.Order.Id).ToArray();
                return new RetIntArray { Value = ids.Length == 0 ? null : ids };
            });
            On<GetConnectedOperators_OrderCabinet>((s, g) => new RetEdoRoutes_OrderCabinet { EdoRoutes = NeedRoaming(s, g.RoamingOrderId).Order.EdoInfos.ToArray() });
            On<GetEdoRoute_OrderCabinet>((s, g) => new RetEdoRoute_OrderCabinet { EdoRoute = NeedRoute(s, g.OrderId, g.OperatorId, g.N) });
            On<DeleteRoute_OrderCabinet>((s, g) => { NeedRoute(s, g.OrderId, g.EdoOperatorId, g.N).DeleteDate = DateTime.Now; return Ok(); });
            On<UnDeleteRoute_OrderCabinet>((s, g) => { NeedRoute(s, g.OrderId, g.EdoOperatorId, g.N).DeleteDate = null; return Ok(); });
            On<CreateRoamingOrder_OrderCabinet>((s, g) => new RetEdoRoute_OrderCabinet { EdoRoute = AddRoute(s, g.EdoOperatorId, g.Order, g.ClientSystemType, null) });
            On<SendInvite>((s, g) =>
            {
                var op = store.Data.EdoOperators.FirstOrDefault(x => x.Id == g.EdoOperatorId);
                if (op == null) throw new Fail("Оператор ЭДО не найден");
                if ((g.EdoId ?? "").Length < 4 || !g.EdoId.StartsWith(op.IdEdo, StringComparison.Ordinal))
                    throw new Fail("Переданный ИД ЭДО не принадлежит Оператору");
                AddRoute(s, g.EdoOperatorId, g.Order, ClientSystemType.Other, g.EdoId);
                return Ok();
            });
            On<IsActiveConnectionExists>((s, g) => Ok(store.Data.RoamingOrders.Any(r => r.Order.ContragentTheir != null
                && r.Order.ContragentTheir.Inn == g.INN && (string.IsNullOrEmpty(g.KPP) || Kpp(r.Order.ContragentTheir) == g.KPP)
                && r.Order.EdoInfos.Any(e => !string.IsNullOrEmpty(e.EdoId) && e.BlockDate == null && e.DeleteDate == null))));
            On<GetRoamingEmail_OrderCabinet>((s, g) =>
            {
                var c = (NeedRoaming(s, g.OrderId).Order.Contacts ?? new List<OrderContacts>()).FirstOrDefault(x => x.Type == ContactType.Email);
                return new RetString { Value = c == null ? null : c.Value };
            });
            On<UpdateEmailRoaming_OrderCabinet>((s, g) =>
            {
                var ro = NeedRoaming(s, g.RoamingOrderId).Order;
                if (ro.Contacts == null) ro.Contacts = new List<OrderContacts>();
                var c = ro.Contacts.FirstOrDefault(x => x.Type == ContactType.Email);
                if (c == null) ro.Contacts.Add(c = new OrderContacts { Id = store.NextId(), Type = ContactType.Email });
                c.Value = g.Email;
                c.Fio = g.Fio;
                return Ok();
            });

            #endregion

            On<AddLog_OrderCabinet>((s, g) => { store.Log("log", string.Format("{0} production {1}: {2}", s.Login, g.ProductionId, g.Text)); return Ok(); });
            On<AddTechLog_OrderCabinet>((s, g) => { store.Log("techlog", string.Format("{0} product {1}: {2}", s.Login, g.ProductN, g.Text)); return Ok(); });
        }

        #region Helpers of the handlers

        static string Kpp(Contragent c) { return c.LegalInfo == null ? null : c.LegalInfo.Kpp; }

        static X509Certificate2 CertOf(Session s)
        {
            if (s.Cert == null) throw new Fail("Заявку можно создать только при входе по сертификату");
            return s.Cert;
        }

        RetBool StartWork(Production prod)
        {
            // 1800 (certificate issued) → 1900 (work with the resource started).
            if (prod.StepId == 1800) prod.StepId = 1900;
            return Ok(prod.StepId >= 1900);
        }

        RetBool Printed(Production prod)
        {
            var p = ProductOf(prod);
            if (p.Certificate == null || string.IsNullOrEmpty(p.Certificate.CertificateBase64)) throw new Fail("Сертификат ещё не выпущен");
            p.Certificate.PrintBlankDate = DateTime.Now;
            return Ok();
        }

        RetBool Installed(Production prod)
        {
            var p = ProductOf(prod);
            if (p.Certificate == null || string.IsNullOrEmpty(p.Certificate.CertificateBase64)) throw new Fail("Сертификат ещё не выпущен");
            p.Certificate.InstallDate = DateTime.Now;
            return Ok();
        }

        RetBool Tested(Production prod, string testSign)
        {
            var p = ProductOf(prod);
            if (p.Certificate == null || p.Certificate.InstallDate == null) throw new Fail("Сертификат ещё не установлен");
            try { if (Convert.FromBase64String(testSign ?? "").Length == 0) throw new FormatException(); }
            catch (FormatException) { throw new Fail("Не передана тестовая подпись"); }
            p.Certificate.TestDate = DateTime.Now;
            p.Certificate.TestSign = testSign;
            if (prod.StepId >= 1900) prod.StepId = SolvelinSteps.WorkFlowEnded;
            return Ok();
        }

        static void Activate(OrderProduct p)
        {
            if (p.Certificate == null) throw new Fail("Сертификат ещё не выпущен");
            if (p.Certificate.ActivationDate == null) p.Certificate.ActivationDate = DateTime.Now;
        }

        Order NewOrder(Session s, string email, string phone, bool fromCert)
        {
            var cert = CertOf(s);
            if (s.Order != null) throw new Fail("Заявка организации уже создана: № " + s.Order.Id);
            string inn = s.Inn, org = Attr(cert, "O") ?? Attr(cert, "CN");
            if (!InnValid(inn)) throw new Fail("В сертификате нет ИНН организации");
            var c = new Contragent
            {
                Id = store.NextId(), Inn = inn, ShortName = org, FullName = org, Ogrn = Attr(cert, "OGRN"), Files = new SkuFileCollection(),
                LegalInfo = inn.Length == 10 ? new ContragentLegalInfo() : null,
                PersonalInfo = inn.Length == 12 ? new ContragentPersonalInfo() : null,
            };
            var o = new Order
            {
                Id = store.NextId(), ProductionId = store.NextId(), CreatedDate = DateTime.Now, LastStatusDate = DateTime.Now,
                PreContragentName = org, Contragent = c, WorkFlow = new WorkFlow { Id = 20, Name = "AutoApp" }, CurrentStep = Store.Step(100),
                Contacts = new OrderContactsCollection(), Files = new SkuFileCollection(), ProductsOrServices = new OrderProductCollection(),
                OrderContexts = new XmlSerializableDictionary<string, string>()
            };
            if (!string.IsNullOrEmpty(email)) o.Contacts.Add(new OrderContacts { Id = store.NextId(), Type = ContactType.Email, Fio = Attr(cert, "CN"), Value = email });
            if (!string.IsNullOrEmpty(phone)) o.Contacts.Add(new OrderContacts { Id = store.NextId(), Type = ContactType.Phone, Fio = Attr(cert, "CN"), Value = phone });
            var template = store.Data.Templates.First(t => t.Id == (fromCert ? 2 : 1));
            var p = new OrderProduct
            {
                N = 1, ProductionId = store.NextId(), Product = Clone(store.Data.NewOrderProduct), CertificateTemplate = Clone(template),
                IssueType = fromCert ? IssueType.Qualified : IssueType.Auto, Files = new SkuFileCollection()
            };
            if (fromCert)
            {
                // The certificate's owner is the product's user, the certificate's name attributes its DN.
                p.User = new User { Id = store.NextId(), CreatedDate = DateTime.Now, Name = ((Attr(cert, "SN") ?? "") + " " + (Attr(cert, "G") ?? "")).Trim() };
                p.Certificate = new UserCertificate { CreatedDate = DateTime.Now, DnComplectation = new UserCertificateDnComplectationCollection() };
                foreach (UserCertificateDnTemplaceIngredient i in p.CertificateTemplate.Ingredients)
                {
                    string v = i.DnComponent == null || !attrNames.ContainsKey(i.DnComponent.Name) ? null : Attr(cert, i.DnComponent.Name);
                    if (!string.IsNullOrEmpty(v)) p.Certificate.DnComplectation.Add(new UserCertificateDnComplectation { Ingredient = i, Value = v });
                }
            }
            o.ProductsOrServices.Add(p);
            store.Data.Orders.Add(o);
            store.Data.Productions.Add(new Production
            {
                Id = p.ProductionId, OrderId = o.Id, ProductN = 1,
                WorkFlowId = (int)(inn.Length == 10 ? WorkFlowTypes.UcStroyLegally : WorkFlowTypes.UcStroyPhysically),
                StepId = inn.Length == 10 ? SolvelinSteps.WaitCertificateData : SolvelinSteps.WaitUserData
            });
            store.Data.Accounts.Add(new Account { Login = s.Login, OrderId = o.Id });
            s.Order = o;
            return o;
        }

        EdoRouteInfo AddRoute(Session s, int operatorId, RoamingOrder ro, ClientSystemType type, string inviteEdoId)
        {
            if (!store.Data.EdoOperators.Any(x => x.Id == operatorId)) throw new Fail("Оператор ЭДО не найден");
            if (ro == null || ro.ContragentTheir == null || !InnValid(ro.ContragentTheir.Inn)) throw new Fail("Неверный ИНН организации");
            var rec = Accessible(s).LastOrDefault(r => r.Order.ContragentTheir != null && r.Order.ContragentTheir.Inn == ro.ContragentTheir.Inn
                && Kpp(r.Order.ContragentTheir) == Kpp(ro.ContragentTheir));
            if (rec == null)
            {
                if (ro.ContragentTheir.Id == 0 && s.Order != null && s.Order.Contragent.Inn == ro.ContragentTheir.Inn) ro.ContragentTheir.Id = s.Order.Contragent.Id;
                ro.Id = store.NextId();
                ro.CreateDate = DateTime.Now;
                ro.EdoInfos = new List<EdoRouteInfo>();
                ro.CurrentStep = Store.Step(100);
                store.Data.RoamingOrders.Add(rec = new RoamingRecord { Owner = s.Login, Order = ro });
            }
            if (rec.Order.EdoInfos.Any(e => e.OperatorId == operatorId && string.IsNullOrEmpty(e.EdoId) && e.BlockDate == null && e.DeleteDate == null))
                throw new Fail("Заявка на роуминг для выбранного Оператора ЭДО СФ уже создана ранее");
            var route = new EdoRouteInfo
            {
                OperatorId = operatorId, N = rec.Order.EdoInfos.Count == 0 ? 1 : rec.Order.EdoInfos.Max(e => e.N) + 1,
                CreatedAt = DateTime.Now, ClientSystemType = type, ByInvite = inviteEdoId != null, EdoIdFrom = inviteEdoId
            };
            rec.Order.EdoInfos.Add(route);
            return route;
        }

        void MchdToBoss(Order o, SkuFile f, MchdShortInfo info)
        {
            var boss = store.Org(o).Boss;
            boss.PowerDocFile = f;
            boss.PowerDocName = "Доверенность " + info.Guid;
            boss.UseCustom = true;
        }

        /// <summary>The parts of an MChD (FNS format EMCHD_1) the cabinet reads: GUID, dates, principals, representatives, powers.</summary>
        static MchdShortInfo ParseMchd(byte[] content)
        {
            XDocument doc;
            using (var ms = new MemoryStream(content)) doc = XDocument.Load(ms);
            Func<XElement, string, IEnumerable<XElement>> all = (e, n) => e.Descendants().Where(x => x.Name.LocalName == n);
            Func<XElement, string, string> a = (e, n) => e == null ? null : (string)e.Attributes().FirstOrDefault(x => x.Name.LocalName == n);
            var sv = all(doc.Root, "СвДов").FirstOrDefault();
            var info = new MchdShortInfo
            {
                Guid = Guid.Parse(a(sv, "НомДовер")), InternalNumber = a(sv, "ВнНомДовер"), Version = a(doc.Root, "ВерсФорм"),
                MchdType = all(doc.Root, "СвПереДовер").Any() ? MchdType.Передоверие : MchdType.Доверенность,
                ValidFrom = Date(a(sv, "ДатаВыдДов") ?? a(sv, "ДатаНачДейст")), ValidTo = Date(a(sv, "СрокДейст") ?? a(sv, "ДатаКонДейст")),
            };
            Func<XElement, Fio> fio = e =>
            {
                var f = e == null ? null : all(e, "ФИО").FirstOrDefault();
                return f == null ? null : new Fio { LastName = a(f, "Фамилия"), FirstName = a(f, "Имя"), Patronimic = a(f, "Отчество") };
            };
            Func<XElement, FLInfo> fl = e =>
            {
                var p = all(e, "СведФизЛ").Concat(all(e, "СвФЛ")).FirstOrDefault() ?? e;
                return new FLInfo
                {
                    INN = a(p, "ИННФЛ"), Fio = fio(p),
                    PersonInfo = new PersonInfo { SNILS = a(p, "СНИЛС"), Title = a(p, "Должность") ?? a(e, "Должность") }
                };
            };
            Func<XElement, ContragentInfo> party = e =>
            {
                var ul = all(e, "СвРосОрг").Concat(all(e, "СвОрг")).Concat(all(e, "СведОрг")).FirstOrDefault();
                if (ul != null) return new ULInfo { Name = a(ul, "НаимОрг"), INN = a(ul, "ИННЮЛ"), KPP = a(ul, "КПП"), ogrn = a(ul, "ОГРН") };
                var ip = all(e, "СведИП").Concat(all(e, "СвИП")).FirstOrDefault();
                if (ip != null) return new IPInfo { Name = a(ip, "НаимИП"), INN = a(ip, "ИННФЛ"), OGRNIP = a(ip, "ОГРНИП"), FLInfo = fl(ip) };
                return fl(e);
            };
            info.Trustees = all(doc.Root, "Доверит").Select(e =>
            {
                var c = party(e);
                return new Trustee { TrusteeType = c is ULInfo ? TrusteeType.ЮЛ : c is IPInfo ? TrusteeType.ИП : TrusteeType.ФЛ, TrusteeInfo = new TrusteeInfo { ContragentInfo = c } };
            }).ToArray();
            info.AuthorizedRepresentatives = all(doc.Root, "СвУпПред").SelectMany(e => e.Elements().Where(x => x.Name.LocalName == "Пред" || x.Name.LocalName == "СвПред"))
                .Select(e =>
                {
                    var c = party(e);
                    return new AuthorizedRepresentative
                    {
                        AuthorizedRepresentativeType = c is ULInfo ? AuthorizedRepresentativeType.ЮЛ : c is IPInfo ? AuthorizedRepresentativeType.ИП : AuthorizedRepresentativeType.ФЛ,
                        ContragentInfo = c
                    };
                }).ToArray();
            info.Powers = all(doc.Root, "МашПолн").Select(e => new Power { Code = a(e, "КодПолн"), Text = a(e, "НаимПолн") })
                .Concat(all(doc.Root, "ТекстПолн").Select(e => new Power { Text = e.Value })).ToArray();
            return info;
        }

        static DateTime Date(string s)
        {
            DateTime d;
            return DateTime.TryParseExact(s ?? "", new[] { "yyyy-MM-dd", "dd.MM.yyyy" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : DateTime.MinValue;
        }

        #endregion

        #region Documents rendered with 004

        /// <summary>A copy of the map whose addresses print: 001's Address.ToString needs a country or a text.</summary>
        static ContragentMapInfo Printable(ContragentMapInfo m)
        {
            var c = Clone(m);
            c.LegalAddress = Printable(c.LegalAddress);
            c.FactAddress = Printable(c.FactAddress);
            c.MailingAddress = Printable(c.MailingAddress);
            c.DeliveryAddress = Printable(c.DeliveryAddress);
            return c;
        }

        static Address Printable(Address a)
        {
            if (a == null) a = new Address();
            if (string.IsNullOrEmpty(a.Text) && a.Country == null)
                a.Text = string.Join(", ", new[] { a.PostIndex, a.RegionName, a.Area, a.City, a.Settlement, a.Street, a.House, a.Building, a.Apartment }
                    .Where(x => !string.IsNullOrEmpty(x)));
            if (string.IsNullOrEmpty(a.Text) && a.Country == null) a.Text = "-";
            return a;
        }

        /// <summary>The data of a user's blanks: the organisation, its signer and the user.</summary>
        PdfR.Ex.User ExUser(Order o, OrderProduct p)
        {
            var boss = store.Org(o).Boss;
            bool custom = boss.UseCustom && !string.IsNullOrEmpty(boss.Name);
            var u = p.User;
            var pass = u.Warrant == null ? null : u.Warrant.Passport;
            var dn = new Dictionary<string, string>();
            if (p.Certificate != null && p.Certificate.DnComplectation != null)
                foreach (UserCertificateDnComplectation d in p.Certificate.DnComplectation)
                    if (d.Ingredient != null && d.Ingredient.DnComponent != null) dn[d.Ingredient.DnComponent.Name] = d.Value;
            var phone = o.Contacts == null ? null : o.Contacts.GetOrderContactByType(ContactType.Phone);
            return new PdfR.Ex.User
            {
                City = boss.City, OrgShortName = o.Contragent.ShortName, OrgFullName = o.Contragent.FullName, OrgInn = o.Contragent.Inn,
                BossTitle = custom ? boss.Title : o.Contragent.BossTitle, BossName = custom ? boss.Name : o.Contragent.BossName,
                BossPower = custom ? boss.PowerDocName : o.Contragent.BossPowerDoc,
                UserName = u.Name, Snils = Dn(p, "SNILS"), Gender = u.Gender, BirthDate = u.BirthDay ?? DateTime.MinValue,
                UserPassportSn = pass == null ? null : pass.SerialNumber, UserPassportIssuerAndDate = pass == null ? null : pass.IssuerAndDate,
                PassportIssuerCode = pass == null ? null : pass.IssuerCode,
                UserWarrantDateFrom = u.Warrant == null ? DateTime.Today : u.Warrant.ValidFrom, UserWarrantDateTo = u.Warrant == null ? DateTime.Today : u.Warrant.ValidTo,
                ExSystem = o.ExternalSystem, UserDn = dn, CertificateRequestB64 = p.Certificate == null ? null : p.Certificate.RequestBase64,
                RequestCreateDate = p.Certificate == null ? null : p.Certificate.RequestCreateDate,
                RequestLiveUntil = p.Certificate == null || p.Certificate.RequestCreateDate == null ? (DateTime?)null : p.Certificate.RequestCreateDate.Value.AddMonths(15),
                IsCertLifeDateExists = p.Certificate != null && p.Certificate.RequestCreateDate != null, OrderNumber = p.ProductionId.ToString(),
                Phone = phone == null ? null : phone.Value, IsLegal = o.Contragent.PersonalInfo == null,
                IsIP = o.Contragent.PersonalInfo != null && o.Contragent.PersonalInfo.IndividualBusinessman, IsQualified = IsQualified(p)
            };
        }

        /// <summary>SendCertificateDn with generateDocs: the application and the warrant of the user, as the cabinet shows them.</summary>
        void GenerateUserDocs(Order o, OrderProduct p)
        {
            var user = ExUser(o, p);
            string tmp = Path.GetTempPath();
            // The application of a non-qualified certificate prints the certificate request: none is formed without it.
            if (IsQualified(p) || !string.IsNullOrEmpty(user.CertificateRequestB64))
            {
                byte[] app = IsQualified(p)
                    ? new PdfR.AppForUser_Qualified_Render(user, tmp, new PdfR.Ex.CustomPadeg()).Save()
                    : new PdfR.AppForUser_Render(user, tmp, new PdfR.Ex.CustomPadeg()).Save();
                foreach (var f in p.Files.GetFilesByType(SkuFileType.Applic_P3DocBlank).Cast<SkuFile>().ToList()) store.RemoveFile(o, f.Id);
                p.Files.Add(store.NewFile(o.Id, 0, SkuFileType.Applic_P3DocBlank, "Заявление на регистрацию пользователя.pdf", app, null));
            }
            byte[] warrant = new PdfR.Warrant_Qualified_Render(user, tmp, new PdfR.Ex.CustomPadeg()).Save();
            if (p.User.Warrant == null) p.User.Warrant = new UserWarrant();
            Replace(o, p.User.Warrant.WarrantDocFile);
            p.User.Warrant.WarrantDocFile = store.NewFile(o.Id, 0, SkuFileType.UserWarrantWord, "Доверенность.pdf", warrant, null);
        }

        /// <summary>The statement of participation in EDO SF: the organisation, its signer, the users with qualified certificates.</summary>
        byte[] RenderEdoSf(Order o, OrderProduct p)
        {
            var boss = store.Org(o).Boss;
            var map = store.Org(o).Map;
            // EdoSfForm sends its signer without UseCustom: the statement names the signer sent.
            bool custom = !string.IsNullOrEmpty(boss.Name);
            var certs = new Dictionary<string, Dictionary<string, string>>();
            foreach (var x in store.Products(o).Where(x => x.User != null && x.Certificate != null && !string.IsNullOrEmpty(x.Certificate.CertificateSn)))
                certs[x.User.Name] = new Dictionary<string, string> { { "Серийный номер", x.Certificate.CertificateSn }, { "Отпечаток", x.Certificate.CertificateHash } };
            var email = o.Contacts == null ? null : o.Contacts.GetOrderContactByType(ContactType.Email);
            var data = new PdfR.EdoSf_StatementOfParticipationData
            {
                OrganizationFullName = o.Contragent.FullName, OrganizationInn = o.Contragent.Inn + (Kpp(o.Contragent) == null ? "" : "/" + Kpp(o.Contragent)),
                OrganizationAddress = Printable(map.LegalAddress == null ? null : Clone(map.LegalAddress)).ToString(),
                OrganizationContactInfo = email == null ? map.ContactEmail : email.Value, OrganizationTaxAuthority = "",
                PersonRepresentingOrganizationPosition = custom ? boss.Title : o.Contragent.BossTitle,
                PersonRepresentingOrganizationFio = custom ? boss.Name : o.Contragent.BossName,
                PersonRepresentingOrganizationPowerDoc = custom ? boss.PowerDocName : o.Contragent.BossPowerDoc,
                FioWithQualifiedCertificateDictionary = certs, RoamingAgreement = Accessible(new Session { Inn = o.Contragent.Inn }).Any()
            };
            return new PdfR.EdoSf_StatementOfParticipation(data, Path.GetTempPath(), new PdfR.Ex.CustomPadeg()).Save();
        }

        #endregion
    }
}
