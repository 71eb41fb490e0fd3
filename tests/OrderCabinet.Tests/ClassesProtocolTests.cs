/*
 * Checks the message and model classes against the rules the server exchange relies on. For every
 * message type registered on Request.Get and Response.Value, a sample is built, serialized,
 * deserialized and serialized again. A nested order is also sent through a UTF-8 string. Smaller
 * tests pin collection lookups, FIO splitting and gluing, region names, and the rejection of a
 * non-GOST certificate. Make fills the samples by reflection, so new public properties are covered
 * without editing the tests.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Classification;
using Ru.TorvaTro.MiraLix.Classes.Helpers;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Xunit;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// 001 (модель заявки) и 005 (сообщения SkuRequest/SkuResponse): обмен с сервером, поиск в
    /// коллекциях, вспомогательные правила.
    /// </summary>
    public class ClassesProtocolTests
    {
        /// <summary>
        /// Самоподписанный RSA-сертификат (openssl, CN=Test): не ГОСТ.
        /// </summary>
        private const string RsaCertificate = "MIIBdzCCASGgAwIBAgIUPjkRUOHFYiJtIR74xIKfrbWbejwwDQYJKoZIhvcNAQELBQAwDzENMAsGA1UEAwwEVGVzdDAgFw0yNjEyMTQwMjMzMDhaGA8yMTI2MTEyMDAyMzMwOFowDzENMAsGA1UEAwwEVGVzdDBcMA0GCSqGSIb3DQEBAQUAA0sAMEgCQQDDLXyOn4tWn5Yo5S5Gl8dRt5TxJtSlq7Uz1jpRo6maVjuVMTEKp0s8FnY12PNXSLXYm/kpoKf1HleaL11s32VlAgMBAAGjUzBRMB0GA1UdDgQWBBR74nfDSq83/R3iydpM4363P+BxXjAfBgNVHSMEGDAWgBR74nfDSq83/R3iydpM4363P+BxXjAPBgNVHRMBAf8EBTADAQH/MA0GCSqGSIb3DQEBCwUAA0EAochiBM6ZPHApZNKkBLHceoZ7mDtPo8TylWgAPbGnu+W41LKMEtKb32xDNb9dbbI7AxOr/C8OOPZLCdRaA1qQFw==";

        [Fact]
        public void EveryRegisteredMessageRoundTrips()
        {
            // Each XmlElementAttribute on these two properties maps one element name to one
            // concrete type, so this list is the whole set of message types the protocol can
            // carry.
            var registered = typeof(Request).GetProperty("Get").GetCustomAttributes<XmlElementAttribute>()
                .Concat(typeof(Response).GetProperty("Value").GetCustomAttributes<XmlElementAttribute>()).ToList();
            // The exact count means that adding or removing a message type on either property
            // fails here until the number is updated.
            Assert.Equal(148, registered.Count);

            foreach (XmlElementAttribute element in registered)
            {
                object item = Make(element.Type, 6);
                // Request types derive from GetAbstractItem and are wrapped with a login. Every
                // other registered type is put in a Response.
                object message = item is GetAbstractItem
                    ? (object)new Request { Get = (GetAbstractItem)item, Login = "login" }
                    : new Response { Value = (RetAbstractItem)item };

                byte[] xml = Util.SerializeToByteArray(message);
                var document = new XmlDocument();
                document.Load(new MemoryStream(xml));
                // The root's first child is the Get or Value element, so this proves the
                // serializer picked the registered name for the runtime type.
                Assert.Equal(element.ElementName, document.DocumentElement.FirstChild.Name);

                object back = message is Request
                    ? (object)Util.DeserializeXmlToClass<Request>(xml).Get
                    : Util.DeserializeXmlToClass<Response>(xml).Value;
                Assert.IsType(element.Type, back);
                // Все поля вернулись: повторная сериализация даёт те же байты.
                object again = message is Request ? (object)new Request { Get = (GetAbstractItem)back, Login = "login" } : new Response { Value = (RetAbstractItem)back };
                // A property the serializer writes but cannot read back would be missing from the
                // second serialization and change the bytes.
                Assert.Equal(xml, Util.SerializeToByteArray(again));
            }

            // Заявка внутри ответа, через строку UTF-8: контрагент, продукты, пользователь, файлы с
            // подписями и словарь контекстов.
            Order sent = ((RetOrder_OrderCabinet)Make(typeof(RetOrder_OrderCabinet), 6)).Order;
            // This goes through the string overloads, unlike the byte-array path above, so the
            // encoding declared in the text must match how it is read back.
            string text = Util.SerializeToString(Encoding.UTF8, new Response { Value = new RetOrder_OrderCabinet { Order = sent } });
            Order order = ((RetOrder_OrderCabinet)Util.DeserializeXmlToClass<Response>(text).Value).Order;
            Assert.Equal(sent.Contragent.PersonalInfo.Family, order.Contragent.PersonalInfo.Family);
            // Make puts exactly one entry into every dictionary it creates, so Single holds on
            // both the sent and the received side.
            Assert.Equal(sent.OrderContexts.Single(), order.OrderContexts.Single());
            Assert.Equal(sent.ProductsOrServices[0].User.Name, order.ProductsOrServices[0].User.Name);
            Assert.Equal(sent.Files[0].FileSignatures[0].SignOwner, order.Files[0].FileSignatures[0].SignOwner);
            Assert.Equal(sent.CurrentStep.Id, order.CurrentStep.Id);
        }

        [Fact]
        public void LookupsFindFirstMatchOrNull()
        {
            var passport1 = new SkuFile { Id = 1, Type = SkuFileType.UserPassportScan };
            var passport2 = new SkuFile { Id = 2, Type = SkuFileType.Passport };
            var files = new SkuFileCollection(new[] { new SkuFile { Id = 3, Type = SkuFileType.Mchd }, passport1, passport2 });
            Assert.Same(passport1, files.GetFileByType(SkuFileType.UserPassportScan));
            Assert.Null(files.GetFileByType(SkuFileType.Snils));
            // A Passport query also returns file 1, whose type is UserPassportScan. Results keep
            // collection order, and the Mchd file 3 is left out.
            Assert.Equal(new[] { 1, 2 }, files.GetFilesByType(SkuFileType.Passport).Cast<SkuFile>().Select(f => f.Id));
            Assert.Empty(files.GetFilesByType(SkuFileType.Snils));

            var products = new OrderProductCollection(new[] { new OrderProduct { N = 1 }, new OrderProduct { N = 2 } });
            Assert.Equal(2, products.GetOrderProduct(2).N);
            Assert.Null(products.GetOrderProduct(3));

            var contexts = new UserContextCollection(new[] { new UserContext { Name = "NeedUN", Value = "1" }, new UserContext { Name = "NeedUN", Value = "2" } });
            // With duplicate names the first context wins. The null on the next line shows that
            // name matching is case-sensitive.
            Assert.Equal("1", contexts.GetParamByName("NeedUN").Value);
            Assert.Null(contexts.GetParamByName("needun"));

            var complectation = new ProductComplectationCollection();
            complectation.Add(new ProductComplectation { Ingredient = new ProductIngredient { Component = new ProductComponent { Id = ComponentId.sku_ta_gost_es } } });
            // The lookup by ingredient id 1 finds the complectation whose component is
            // sku_ta_gost_es. Id 8 matches nothing and gives null.
            Assert.NotNull(complectation.GetProductComplectationByIngredientId(1));
            Assert.Null(complectation.GetProductComplectationByIngredientId(8));
        }

        [Theory]
        [InlineData("Иванов Иван Иванович Оглы", "Иванов Иван Иванович_Оглы")]
        [InlineData("  Иванов  И. И. ", "Иванов И. И.")]
        public void FioComposerGluesExtraPartsWithUnderscore(string fio, string expected)
        {
            // Words beyond the third are joined to the third with an underscore, and extra spaces
            // are trimmed. FillGN does the same for name plus patronymic, and RemoveUnderScore
            // turns the underscore back into a space.
            Assert.Equal(expected, FioComposer.FillUserFio(fio).ToString());
            Assert.Equal("Иван Иванович_Оглы", FioComposer.FillGN("Иван Иванович Оглы").ToString());
            Assert.Equal("Иванович Оглы", FioComposer.RemoveUnderScore("Иванович_Оглы"));
        }

        [Theory]
        [InlineData("Петров  Пётр", "Петров", "Пётр", null)]
        [InlineData("Петров Пётр Петрович", "Петров", "Пётр", "Петрович")]
        public void GetUserInfoSplitsFio(string fio, string surname, string name, string secondName)
        {
            // Runs of spaces do not create empty parts. A missing patronymic comes back as null,
            // not as an empty string.
            var info = UserUtils.GetUserInfo(fio);
            Assert.Equal(new[] { surname, name, secondName }, new[] { info.Surname, info.Name, info.SecondName });
        }

        [Theory]
        [InlineData("77", "г. Москва")]
        [InlineData("07", null)]
        public void GetRegionNameByCode(string code, string expected)
        {
            // A code with no known subject gives null rather than throwing.
            Assert.Equal(expected, new RussianFederationSubjects().GetRegionName(code));
        }

        [Fact]
        public void NonGostCertificateFailsCheck()
        {
            Assert.False(Cryptography.Check(Convert.FromBase64String(RsaCertificate), false));
        }

        /// <summary>
        /// Заполняет все открытые свойства образцами (в списках - по одному элементу) до глубины depth.
        /// </summary>
        private static object Make(Type t, int depth)
        {
            // The depth suffix makes strings at different nesting levels differ, so a value read
            // back into the wrong property would change the bytes.
            if (t == typeof(string)) return "Тест-" + depth;
            if (t == typeof(int) || t == typeof(long) || t == typeof(short) || t == typeof(decimal) || t == typeof(double)) return Convert.ChangeType(7, t);
            if (t == typeof(bool)) return true;
            if (t == typeof(DateTime)) return new DateTime(2020, 3, 5, 10, 20, 30);
            if (t == typeof(byte[])) return new byte[] { 1, 2, 3 };
            if (Nullable.GetUnderlyingType(t) != null) return Make(Nullable.GetUnderlyingType(t), depth);
            // The last enum value is used, so it is usually not the default zero and a dropped
            // enum field would show up.
            if (t.IsEnum) { Array values = Enum.GetValues(t); return values.GetValue(values.Length - 1); }
            bool list = typeof(IList).IsAssignableFrom(t);
            // Below the depth limit, objects become null but lists are still created, only empty.
            // Abstract types and types without a parameterless constructor are always null.
            if ((depth <= 0 && !list) || t.IsAbstract || t.GetConstructor(Type.EmptyTypes) == null) return null;
            object o = Activator.CreateInstance(t);
            if (o is IDictionary d)
            {
                d.Add(Make(typeof(string), depth), Make(typeof(string), depth));
                return o;
            }
            if (o is IList l)
            {
                // Non-generic typed collections give their item type through the int indexer.
                Type itemType = t.IsGenericType ? t.GetGenericArguments()[0] : t.GetProperty("Item", new[] { typeof(int) }).PropertyType;
                object item = depth > 0 ? Make(itemType, depth - 1) : null;
                if (item != null) l.Add(item);
                return o;
            }
            foreach (PropertyInfo p in t.GetProperties().Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0))
            {
                try { p.SetValue(o, Make(p.PropertyType, depth - 1)); }
                catch (TargetInvocationException) { p.SetValue(o, "М"); } // User.Gender - одна буква
            }
            // Public fields are filled as well as properties, each one level deeper.
            foreach (FieldInfo f in t.GetFields())
                f.SetValue(o, Make(f.FieldType, depth - 1));
            return o;
        }
    }
}
