// Stand-in for the certification centre's web service: its data. A seed file (seed.xml, 001's
// classes inside a small holder of its own) is loaded at start; every change is kept in memory
// for the run. Sub-orders are views: a product's production (Production) gives it its own
// workflow and step, the product itself (user, certificate, files) lives in the main order.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.WorkFlowEngine;

namespace OrderCabinetServer
{
    [XmlRoot("OrderCabinetSeed")]
    public class Seed
    {
        /// <summary>Next free id for files, users, orders, productions and roaming orders.</summary>
        public int NextId = 100000;
        public List<Account> Accounts = new List<Account>();
        public List<Order> Orders = new List<Order>();
        public List<Production> Productions = new List<Production>();
        public List<OrgData> Orgs = new List<OrgData>();
        /// <summary>Certificate templates: Id 1 non-qualified, Id 2 qualified (SetCertificateTemplate).</summary>
        public List<UserCertificateDnTemplate> Templates = new List<UserCertificateDnTemplate>();
        /// <summary>The product a new order (NewOrderEdo, NewOrderFromQualifiedCert) is made with.</summary>
        public Product NewOrderProduct;
        public List<Region> Regions = new List<Region>();
        public List<EdoInfo> EdoOperators = new List<EdoInfo>();
        public List<RoamingRecord> RoamingOrders = new List<RoamingRecord>();
    }

    /// <summary>A login/password pair of the cabinet and the order it opens.</summary>
    public class Account
    {
        [XmlAttribute] public string Login;
        [XmlAttribute] public string Password;
        [XmlAttribute] public int OrderId;
    }

    /// <summary>A production (sub-order) of one product of an order and what the centre keeps on it.</summary>
    public class Production
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public int OrderId;
        [XmlAttribute] public int ProductN;
        [XmlAttribute] public int WorkFlowId;
        [XmlAttribute] public int StepId;
        /// <summary>SKU login of the product (GetOrderBySkuId, *BySkuId).</summary>
        [XmlAttribute] public string SkuLogin;
        [XmlAttribute] public string SkuPassword;
        /// <summary>Activation code the centre issued for the certificate (ActivateCertificate).</summary>
        [XmlAttribute] public string ActivationCode;
        [XmlAttribute] public string OrgHeadEmail;
        [XmlAttribute] public string EtranLogin;
        [XmlAttribute] public string EtranUn;
        [XmlAttribute] public IdentificationKind IdentificationKind;
        [XmlAttribute] public int IdentificationPoint = 1;
        /// <summary>Base64 certificates issued earlier to the product's user (GetOldCertificates).</summary>
        [XmlElement("OldCertificate")] public List<string> OldCertificates = new List<string>();
    }

    /// <summary>What the centre keeps per order besides the order: the contragent map and the signer.</summary>
    public class OrgData
    {
        [XmlAttribute] public int OrderId;
        [XmlAttribute] public bool MapCompleted;
        public ContragentMapInfo Map;
        public OrderContragentCustomBoss Boss;
        /// <summary>Client document sign type per user id (Get/SetClientDocSignType).</summary>
        [XmlElement("DocSignType")] public List<IdValue> DocSignTypes = new List<IdValue>();
    }

    public class IdValue
    {
        [XmlAttribute] public int Id;
        [XmlAttribute] public int Value;
    }

    /// <summary>A roaming order and the login (certificate thumbprint) that made it.</summary>
    public class RoamingRecord
    {
        [XmlAttribute] public string Owner;
        public RoamingOrder Order;
    }

    /// <summary>Content of a stored file: the order (or roaming order) it belongs to and the bytes.</summary>
    public class Blob
    {
        public int OrderId, RoamingId;
        public string Guid, Name;
        public byte[] Data;
    }

    public class Store
    {
        public readonly object Sync = new object();
        public Seed Data;
        public readonly Dictionary<int, Blob> Blobs = new Dictionary<int, Blob>();
        /// <summary>AddLog, AddTechLog, mails sent, connection info, errors.</summary>
        public readonly List<string> Journal = new List<string>();
        /// <summary>The program's folder: blanks/ and csp/ are shipped there.</summary>
        public static readonly string BaseDir = Path.GetDirectoryName(typeof(Store).Assembly.Location);

        public static Store Load(string path)
        {
            var store = new Store();
            using (var f = File.OpenRead(path))
                store.Data = (Seed)new XmlSerializer(typeof(Seed)).Deserialize(f);
            // The seed names templates by Id and DN parts by name: take them from Templates.
            foreach (var p in store.Data.Orders.SelectMany(o => store.Products(o)))
            {
                p.CertificateTemplate = store.Template(p.CertificateTemplate);
                if (p.Product != null) p.Product.CertificateDnTemplate = store.Template(p.Product.CertificateDnTemplate);
                if (p.Certificate != null && p.Certificate.DnComplectation != null && p.CertificateTemplate != null)
                    foreach (UserCertificateDnComplectation d in p.Certificate.DnComplectation)
                        d.Ingredient = p.CertificateTemplate.Ingredients.GetUserCertificateDnTemplaceIngredientByName(d.Ingredient.DnComponent.Name) ?? d.Ingredient;
            }
            if (store.Data.NewOrderProduct != null)
                store.Data.NewOrderProduct.CertificateDnTemplate = store.Template(store.Data.NewOrderProduct.CertificateDnTemplate);
            // The bills the seed names are printed from their order (Bill.cs).
            foreach (var o in store.Data.Orders.Where(o => o.Bills != null))
                foreach (OrderBill b in o.Bills)
                    if (b.ScanBillFile != null)
                    {
                        byte[] pdf = new BillRender(o, b).Save();
                        b.ScanBillFile.Size = pdf.Length;
                        store.Blobs[b.ScanBillFile.Id] = new Blob { OrderId = o.Id, Name = b.ScanBillFile.Name, Data = pdf };
                    }
            return store;
        }

        /// <summary>A copy of the seed's template with the Id of the given one (which may carry only its Id).</summary>
        public UserCertificateDnTemplate Template(UserCertificateDnTemplate t)
        {
            var full = t == null ? null : Data.Templates.FirstOrDefault(x => x.Id == t.Id);
            return full == null ? t : Ru.TorvaTro.MiraLix.Xml.Util.DeserializeXmlToClass<UserCertificateDnTemplate>(Ru.TorvaTro.MiraLix.Xml.Util.SerializeToByteArray(full));
        }

        public void Log(string kind, string text)
        {
            lock (Journal) Journal.Add(string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}: {2}", DateTime.Now, kind, text));
            Console.WriteLine("{0}: {1}", kind, text);
        }

        public int NextId() { return ++Data.NextId; }

        public Order FindOrder(int id) { return Data.Orders.FirstOrDefault(o => o.Id == id); }

        public Production FindProduction(int id) { return Data.Productions.FirstOrDefault(p => p.Id == id); }

        public Production ProductionOf(int orderId, int productN)
        {
            return Data.Productions.FirstOrDefault(p => p.OrderId == orderId && p.ProductN == productN);
        }

        public OrgData Org(Order order)
        {
            var org = Data.Orgs.FirstOrDefault(o => o.OrderId == order.Id);
            if (org == null) Data.Orgs.Add(org = new OrgData { OrderId = order.Id });
            if (org.Map == null) org.Map = MapFromContragent(order.Contragent);
            if (org.Boss == null)
                org.Boss = new OrderContragentCustomBoss
                {
                    Name = order.Contragent.BossName, Title = order.Contragent.BossTitle,
                    PowerDocName = order.Contragent.BossPowerDoc, City = ""
                };
            return org;
        }

        static ContragentMapInfo MapFromContragent(Contragent c)
        {
            return new ContragentMapInfo
            {
                ShortName = c.ShortName, FullName = c.FullName, Inn = c.Inn, Ogrn = c.Ogrn,
                KppOrg = c.LegalInfo == null ? null : c.LegalInfo.Kpp,
                BossFio = c.BossName, BossTitle = c.BossTitle, BossPowerDoc = c.BossPowerDoc,
                OrgMapActualDate = DateTime.Today
            };
        }

        public static WorkFlowStep Step(int id) { return new WorkFlowStep { Id = id }; }

        /// <summary>The sub-order of a production: the main order with the production's workflow and step and only its product.</summary>
        public Order SubOrder(Production p)
        {
            var o = FindOrder(p.OrderId);
            var product = o.ProductsOrServices.GetOrderProduct(p.ProductN);
            return new Order
            {
                Id = o.Id, ProductionId = p.Id, CreatedDate = o.CreatedDate, Contragent = o.Contragent, Contract = o.Contract,
                ExternalSystem = o.ExternalSystem, Contacts = o.Contacts, Free = o.Free, Files = o.Files,
                OrderContexts = o.OrderContexts, Timestamp = o.Timestamp, ShortName = o.ShortName,
                WorkFlow = new WorkFlow { Id = p.WorkFlowId, Name = ((WorkFlowTypes)p.WorkFlowId).ToString() },
                CurrentStep = Step(p.StepId),
                ProductsOrServices = new OrderProductCollection(new[] { product })
            };
        }

        public IEnumerable<OrderProduct> Products(Order o)
        {
            if (o == null || o.ProductsOrServices == null) yield break;
            foreach (OrderProduct p in o.ProductsOrServices) yield return p;
        }

        /// <summary>Stores the bytes and gives back the file record (not yet placed anywhere).</summary>
        public SkuFile NewFile(int orderId, int roamingId, SkuFileType type, string name, byte[] data, string guid)
        {
            var f = new SkuFile
            {
                Id = NextId(), CreatedDate = DateTime.Now, Type = type, Name = name, Size = data.Length,
                MimeType = Mime(name), Guid = guid, FileSignatures = new List<FileSignature>()
            };
            Blobs[f.Id] = new Blob { OrderId = orderId, RoamingId = roamingId, Guid = guid, Name = name, Data = data };
            return f;
        }

        static string Mime(string name)
        {
            switch (Path.GetExtension(name ?? "").ToLowerInvariant())
            {
                case ".pdf": return "application/pdf";
                case ".doc": case ".rtf": return "application/msword";
                case ".docx": return "application/vnd.openxmlformats-officedocument.wordprocessingml.document";
                case ".jpg": case ".jpeg": return "image/jpeg";
                case ".png": return "image/png";
                case ".xml": return "text/xml";
                case ".zip": return "application/zip";
                default: return "application/octet-stream";
            }
        }

        /// <summary>Every file record of an order, wherever it is placed.</summary>
        public IEnumerable<SkuFile> Files(Order o)
        {
            var all = new List<SkuFile>();
            if (o.Files != null) foreach (SkuFile f in o.Files) all.Add(f);
            if (o.Contragent != null && o.Contragent.Files != null) foreach (SkuFile f in o.Contragent.Files) all.Add(f);
            var org = Org(o);
            var m = org.Map;
            all.AddRange(new[] { m.FileMapWithSign, m.FileMapWithoutSign, m.FileOgrn, m.FileUstav, m.FileBossPower,
                m.Passport == null ? null : m.Passport.ScanFile, org.Boss.PowerDocFile });
            foreach (var p in Products(o))
            {
                if (p.Files != null) foreach (SkuFile f in p.Files) all.Add(f);
                if (p.User != null && p.User.Warrant != null)
                    all.AddRange(new[] { p.User.Warrant.WarrantDocFile, p.User.Warrant.WarrantScanFile });
            }
            return all.Where(f => f != null);
        }

        /// <summary>Removes a file from every place that holds it and drops its bytes.</summary>
        public bool RemoveFile(Order o, int id)
        {
            bool found = false;
            Func<SkuFile, SkuFile> keep = f => { if (f != null && f.Id == id) { found = true; return null; } return f; };
            Action<SkuFileCollection> drop = c =>
            {
                if (c == null) return;
                foreach (var f in c.Cast<SkuFile>().Where(f => f.Id == id).ToList()) { c.Remove(f); found = true; }
            };
            drop(o.Files);
            if (o.Contragent != null) drop(o.Contragent.Files);
            var org = Org(o);
            var m = org.Map;
            m.FileMapWithSign = keep(m.FileMapWithSign);
            m.FileMapWithoutSign = keep(m.FileMapWithoutSign);
            m.FileOgrn = keep(m.FileOgrn);
            m.FileUstav = keep(m.FileUstav);
            m.FileBossPower = keep(m.FileBossPower);
            if (m.Passport != null) m.Passport.ScanFile = keep(m.Passport.ScanFile);
            org.Boss.PowerDocFile = keep(org.Boss.PowerDocFile);
            foreach (var p in Products(o))
            {
                drop(p.Files);
                if (p.User != null && p.User.Warrant != null)
                {
                    p.User.Warrant.WarrantDocFile = keep(p.User.Warrant.WarrantDocFile);
                    p.User.Warrant.WarrantScanFile = keep(p.User.Warrant.WarrantScanFile);
                }
            }
            if (found) Blobs.Remove(id);
            return found;
        }

        public RoamingRecord Roaming(int id) { return Data.RoamingOrders.FirstOrDefault(r => r.Order.Id == id); }

        /// <summary>A file the centre ships (blanks/…), read from the program's folder.</summary>
        public byte[] Shipped(string name) { return File.ReadAllBytes(Path.Combine(BaseDir, "blanks", name)); }
    }
}
