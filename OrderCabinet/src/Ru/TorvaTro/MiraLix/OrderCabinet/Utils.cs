/*
 * Helpers for the order cabinet. One builds an authorization certificate's subject from a user
 * certificate's name components. Another has a native library render a service certificate as XML,
 * then applies a caller-supplied XSL stylesheet to that XML. The static methods hash, normalize or
 * split strings, check an order's products for one component, and read single subject values from
 * X.509 certificates. No state is shared, so the methods can be called in any order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Xml;
using System.Xml.Xsl;
using CriptoApiExt;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public class Utils
    {
        /// <summary>
        /// Adds exactly five entries, in the fixed order C, S, L, O, CN, each tagged with its
        /// standard X.500 attribute OID. Each value is looked up by component name in the source
        /// certificate. A name that isn't found still gets an entry, with a null Value.
        /// </summary>
        public AuthorizationCertificate ConvertToAuthCertificate(UserCertificate certModel)
        {
            var authCert = new AuthorizationCertificate();
            authCert.DnComplectation = new List<UserCertificateDnComplectation>();
            var dncomplectation = certModel.DnComplectation;

            authCert.DnComplectation.Add(new UserCertificateDnComplectation()
            {
                Ingredient = new UserCertificateDnTemplaceIngredient()
                {
                    DnComponent = new UserCertificateDnComponent()
                    {
                        Id = 9,
                        Name = "C",
                        Oid = "2.5.4.6"
                    }
                },
                Value = dncomplectation.GetUserCertificateDnComplectationByIngredientName("C")?.Value
            });
            authCert.DnComplectation.Add(new UserCertificateDnComplectation()
            {
                Ingredient = new UserCertificateDnTemplaceIngredient()
                {
                    DnComponent = new UserCertificateDnComponent()
                    {
                        Id = 8,
                        Name = "S",
                        Oid = "2.5.4.8"
                    }
                },
                Value = dncomplectation.GetUserCertificateDnComplectationByIngredientName("S")?.Value
            });
            authCert.DnComplectation.Add(new UserCertificateDnComplectation()
            {
                Ingredient = new UserCertificateDnTemplaceIngredient()
                {
                    DnComponent = new UserCertificateDnComponent()
                    {
                        Id = 7,
                        Name = "L",
                        Oid = "2.5.4.7"
                    }
                },
                Value = dncomplectation.GetUserCertificateDnComplectationByIngredientName("L")?.Value
            });
            authCert.DnComplectation.Add(new UserCertificateDnComplectation()
            {
                Ingredient = new UserCertificateDnTemplaceIngredient()
                {
                    DnComponent = new UserCertificateDnComponent()
                    {
                        Id = 4,
                        Name = "O",
                        Oid = "2.5.4.10"
                    }
                },
                Value = dncomplectation.GetUserCertificateDnComplectationByIngredientName("O")?.Value
            });
            authCert.DnComplectation.Add(new UserCertificateDnComplectation()
            {
                Ingredient = new UserCertificateDnTemplaceIngredient()
                {
                    DnComponent = new UserCertificateDnComponent()
                    {
                        Id = 1,
                        Name = "CN",
                        Oid = "2.5.4.3"
                    }
                },
                Value = dncomplectation.GetUserCertificateDnComplectationByIngredientName("CN")?.Value
            });
            return authCert;
        }

        public StringBuilder ConvertServCertToXML(string xsl, string serviceCert, string fio, string passNumber,
            string passIssuer)
        {
            // Setting Length on each builder pads it with 16384 characters, which gives the native
            // call that much capacity to write into; the buffer lengths are passed alongside.
            var bufsize = 16384;
            var cert = new StringBuilder(serviceCert);
            var buf = new StringBuilder();
            buf.Length = bufsize;
            var xmlstr = new StringBuilder();
            xmlstr.Length = bufsize;
            // A nonzero return means failure, and buf then holds the native error text that goes
            // into the exception.
            var ret = NativeMethods.ConvertCertToXMLString(cert, fio, passNumber, passIssuer, xmlstr,
                xmlstr.Length, buf, buf.Length);
            if (ret != 0)
                throw new Exception("Ошибка при конвертации сертификата в XML!\r\n" + buf);
            // These settings apply only to the stylesheet reader: DTDs are allowed, and with no
            // resolver, external resources it references are not fetched.
            var readerSettings = new XmlReaderSettings();
            readerSettings.ProhibitDtd = false;
            readerSettings.XmlResolver = null;
            var stringWriter = new StringBuilder();
            using (var writer = XmlWriter.Create(stringWriter))
                using (TextReader sr = new StringReader(xmlstr.ToString()))
                using (var reader = XmlReader.Create(sr))
                using (TextReader sr2 = new StringReader(xsl))
                using (var readerXls = XmlReader.Create(sr2, readerSettings))
                 {

                // The stylesheet is compiled anew on every call.
                var xslTran = new XslCompiledTransform();
                xslTran.Load(readerXls);
                xslTran.Transform(reader, writer);                
            }

            // By this point the using blocks have disposed the writer, so the builder holds the
            // complete transformed output.
            return stringWriter;

        }
        public static byte[] CreateSHA1Hash(string str)
        {
            // Null and empty input throw. Whitespace-only input passes this check, is trimmed to
            // nothing and hashes an empty buffer.
            if (string.IsNullOrEmpty(str)) throw new Exception("Передан пустая строка для вычисления хэша");
            // Trimming first makes " abc " and "abc" hash alike; SHA-1 gives a 20-byte result.
            var buffer = Encoding.UTF8.GetBytes(str.Trim());
            var sha = SHA1.Create();
            return sha.ComputeHash(buffer);
        }

        /// <summary>
        /// Удаление из строки дефисов и пробелов. 
        /// </summary>        
        public static string NormalizeString(string str)
        {
            // Null and empty are returned unchanged. For example, " 12-34 56 " becomes "123456".
            // Only hyphens and spaces are removed, so tabs inside the string remain.
            if (string.IsNullOrEmpty(str)) return str;
            str = str.Trim();
            str = str.Replace("-", "");
            str = str.Replace(" ", "");
            return str;
        }

        /// <summary>
        /// Разформирует строку в объект fio по пробелу в ФИО
        /// </summary>
        /// <param name="fioStr">Строка в формате Иванов Иван Иванович (может отсутсвовать отчество) </param>
        /// <returns>ФИО</returns>
        public static fio GetFioParts(string fioStr)
        {
            // Returns null for null or empty input. Whitespace-only input gets past this check and
            // yields an object with all three parts unset.
            if (fioStr.IsNullOrEmpty()) return null;
            // Runs of spaces count as one separator. "A  B C D" splits into A, B, C, D, giving
            // lastName A, firstName B and patronymic "C D", because every token after the second
            // is joined back with single spaces.
            var fioParser = fioStr.Split(new[] {' '}, StringSplitOptions.RemoveEmptyEntries);
            var fioObj = new fio();
            if (fioParser.Length > 0) fioObj.lastName = fioParser[0];
            if (fioParser.Length > 1) fioObj.firstName = fioParser[1];
            if (fioParser.Length > 2)
            {
                var fioSkiped = fioParser.Skip(2);
                var fioStrs = string.Join(" ", fioSkiped.ToArray());
                fioObj.patronymic = fioStrs;
            }
            return fioObj;
        }

        /// <summary>
        /// Returns true as soon as any product has an ingredient with component id 2. A null order,
        /// a null product list or an empty product list gives false.
        /// </summary>
        public static bool IsOrderServiceCert(Order order)
        {
            if (order == null) return false;
            if (order.ProductsOrServices == null) return false;
            foreach (var product in order.ProductsOrServices)
            {
                // The loop stops at the first product that has the component; products without it
                // are skipped.
                if (product.Product.Ingredients.GetProductIngredientByComponentId(2) == null) continue;
                return true;
            }
            return false;
        }
      
        /// <summary>
        /// The certificate's raw encoded bytes are wrapped in X509Certificate3, and the INN value
        /// is read by OID. A null certificate gives null.
        /// </summary>
        public static string GetInnFromCert(X509Certificate2 cert)
        {
            if (cert == null) return null;
            var cert3 = new X509Certificate3(cert.RawData);
            return cert3.GetCertOIDValue(X509CertOID.INN, false);
        }

        /// <summary>
        /// Same approach as GetInnFromCert, but reads the Title attribute.
        /// </summary>
        public static string GetTitleFromCert(X509Certificate2 cert)
        {
            if (cert == null) return null;
            var cert3 = new X509Certificate3(cert.RawData);
            return cert3.GetCertOIDValue(X509CertOID.Title, false);
        }

        /// <summary>
        /// Same approach again, reading the Locality attribute, which is the certificate's city.
        /// </summary>
        public static string GetCityFromCert(X509Certificate2 cert)
        {
            if (cert == null) return null;
            var cert3 = new X509Certificate3(cert.RawData);
            return cert3.GetCertOIDValue(X509CertOID.Locality, false);
        }


    }
}
