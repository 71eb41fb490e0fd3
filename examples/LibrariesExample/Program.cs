// Example of the libraries together: 001 (order model), 005 (XML protocol), 002 (certificate attributes), 004 (PDF).
// mono LibrariesExample.exe "Фамилия Имя Отчество" "Организация" out.pdf [certificate.cer]
using System;
using System.Collections.Generic;
using System.IO;
using CriptoApiExt;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Xml;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using RU.TorvaTro.MiraLix.Pdf;

namespace LibrariesExample
{
    /// <summary>
    /// Runs four steps in sequence, each using the result of the one before. The read-back order
    /// feeds the certificate step, and both feed the PDF.
    /// </summary>
    internal static class Program
    {
        private static int Main(string[] args)
        {
            // Name, organisation and output path are required, while the certificate path is
            // optional. Fewer than three arguments print the usage line and exit with code 1.
            if (args.Length < 3)
            {
                Console.Error.WriteLine("usage: LibrariesExample.exe \"Фамилия Имя Отчество\" \"Организация\" out.pdf [certificate.cer]");
                return 1;
            }

            // 001: an order of the organisation with one user.
            Order order = new Order
            {
                Id = 1001,
                CreatedDate = DateTime.Now,
                Contragent = new Contragent { FullName = args[1], ShortName = args[1] },
                ProductsOrServices = new OrderProductCollection(new[] { new OrderProduct { N = 1, User = new User { Name = args[0] } } })
            };

            // 005: the order travels in a server answer and is read back.
            byte[] xml = Util.SerializeToByteArray(new Response { Value = new RetOrder_OrderCabinet { Order = order } });
            // Everything after this uses the deserialized copy, not the order built above, so the
            // printed values show what survived the XML round trip.
            Order received = ((RetOrder_OrderCabinet)Util.DeserializeXmlToClass<Response>(xml).Value).Order;
            // Index 0 is the only product added to the order above.
            User user = received.ProductsOrServices[0].User;
            Console.WriteLine("SkuResponse: {0} bytes; order {1}, {2}, user {3}", xml.Length, received.Id, received.Contragent.FullName, user.Name);

            // 002: attributes of a certificate file.
            var dn = new Dictionary<string, string> { ["CN"] = user.Name, ["O"] = received.Contragent.ShortName };
            // Without a fourth argument, dn keeps only the CN and O taken from the order.
            if (args.Length > 3)
            {
                var cert = new X509Certificate3(File.ReadAllBytes(args[3]));
                foreach (var attr in new[] { ("CN", X509CertOID.CommonName), ("O", X509CertOID.Organization), ("T", X509CertOID.Title), ("E", X509CertOID.Email),
                                             ("INN", X509CertOID.INN), ("OGRN", X509CertOID.OGRN), ("SNILS", X509CertOID.SNILS) })
                {
                    string value = cert.GetCertOIDValue(attr.Item2);
                    Console.WriteLine("{0}: {1}", attr.Item1, value);
                    // Existing keys are not overwritten, so CN and O from the order beat the
                    // certificate's values. The certificate's CN is printed, but dn keeps the user
                    // name. Only T, E, INN, OGRN and SNILS can be added here.
                    if (!string.IsNullOrEmpty(value) && !dn.ContainsKey(attr.Item1)) dn[attr.Item1] = value;
                }
            }

            // 004: the user's registration application.
            var pdfUser = new RU.TorvaTro.MiraLix.Pdf.Ex.User
            {
                UserName = user.Name,
                OrgShortName = received.Contragent.ShortName,
                OrgFullName = received.Contragent.FullName,
                OrderNumber = received.Id.ToString(),
                UserPassportSn = string.Empty,
                UserPassportIssuerAndDate = string.Empty,
                CertificateRequestB64 = string.Empty,
                UserWarrantDateFrom = DateTime.Today,
                UserWarrantDateTo = DateTime.Today.AddYears(1),
                ExSystem = ExternalSystemType.Etran,
                UserDn = dn
            };
            // Save writes the PDF to args[2]. The renderer also gets the system temp path and null
            // as its other arguments.
            new AppForUser_Render(pdfUser, Path.GetTempPath(), null).Save(args[2]);
            Console.WriteLine("PDF: {0}", Path.GetFullPath(args[2]));
            // Exceptions from reading the certificate or rendering are not caught, so they end the
            // program instead of returning a code.
            return 0;
        }
    }
}
