/*
 * Tests that X509Certificate3 reads subject and issuer name attributes by X509CertOID, returning
 * an empty string for an absent attribute, and that each alias member gives the same value as the
 * member it is paired with. They also check that GetCSPCollection lists the providers from the
 * file named by CAPI_PROVIDERS_FILE and throws CryptographicException when there are none. Each
 * test loads a fresh certificate through LoadCertificate. The provider tests share the
 * process-wide environment variable, so the test that sets it clears it in finally.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using CriptoApiExt;
using Xunit;

namespace OrderCabinet.Tests
{
    /// <summary>
    /// CriptoApiExt через стенд-ин stubs/capi: атрибуты имени сертификата и список провайдеров.
    /// Data/capi-user.cer сделан openssl (RSA): издатель - маленький УЦ "C=RU, CN=Тестовый УЦ" (CN как BMPString),
    /// субъект - CN, SN, GN, O (UTF8String), INN, OGRN, SNILS (NumericString), emailAddress (IA5String),
    /// 1.2.643.100.4 (UTF8String).
    /// </summary>
    public class CriptoApiExtTests
    {
        private static X509Certificate3 LoadCertificate()
        {
            // The path is resolved against the test output folder, so Data/capi-user.cer must be
            // copied there on build.
            string path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "capi-user.cer");
            return new X509Certificate3(File.ReadAllBytes(path));
        }

        /// <summary>
        /// The expected INN keeps its leading zeros, so the attribute is compared as text and never
        /// as a number.
        /// </summary>
        [Theory]
        [InlineData(X509CertOID.CommonName, false, "Иванов Иван Иванович")]
        [InlineData(X509CertOID.SurName, false, "Иванов")]
        [InlineData(X509CertOID.GivenName, false, "Иван Иванович")]
        [InlineData(X509CertOID.Organization, false, "ООО \"Ромашка\"")]
        [InlineData(X509CertOID.INN, false, "007701234567")]
        [InlineData(X509CertOID.OGRN, false, "1027700132195")]
        [InlineData(X509CertOID.SNILS, false, "12345678901")]
        [InlineData(X509CertOID.Email, false, "ivanov@example.ru")]
        [InlineData(X509CertOID.INNLE, false, "7701234567")]
        [InlineData(X509CertOID.CommonName, true, "Тестовый УЦ")]
        [InlineData(X509CertOID.Country, true, "RU")]
        // Атрибута нет - пустая строка, как в CryptoAPI.
        [InlineData(X509CertOID.Title, false, "")]
        [InlineData(X509CertOID.OGRNIP, false, "")]
        [InlineData(X509CertOID.Country, false, "")]
        [InlineData(X509CertOID.INN, true, "")]
        public void GetCertOIDValue_ReadsSubjectAndIssuer(X509CertOID oid, bool forIssuer, string expected)
        {
            // With forIssuer true the issuer is read: CommonName gives "Тестовый УЦ" there, and
            // the subject's full name otherwise.
            Assert.Equal(expected, LoadCertificate().GetCertOIDValue(oid, forIssuer));
        }

        [Fact]
        public void GetCertOIDValue_AliasGivesValueOfOriginal()
        {
            X509Certificate3 cert = LoadCertificate();
            var pairs = new[]
            {
                Tuple.Create(X509CertOID.OID_COMMON_NAME, X509CertOID.CommonName),
                Tuple.Create(X509CertOID.OID_INN, X509CertOID.INN),
                Tuple.Create(X509CertOID.OID_INN_UL, X509CertOID.INNLE),
                Tuple.Create(X509CertOID.OID_OGRN, X509CertOID.OGRN),
                Tuple.Create(X509CertOID.SubjectSurname, X509CertOID.SurName),
                Tuple.Create(X509CertOID.SubjectName, X509CertOID.GivenName),
                Tuple.Create(X509CertOID.OrganizationName, X509CertOID.Organization),
                Tuple.Create(X509CertOID.SubjectEmail, X509CertOID.Email),
                Tuple.Create(X509CertOID.szOID_SNILS, X509CertOID.SNILS),
            };
            foreach (var p in pairs)
            {
                // Both subject and issuer are compared, so an alias must also agree where the
                // value is empty, as INN is on the issuer.
                Assert.Equal(cert.GetCertOIDValue(p.Item2, false), cert.GetCertOIDValue(p.Item1, false));
                Assert.Equal(cert.GetCertOIDValue(p.Item2, true), cert.GetCertOIDValue(p.Item1, true));
                // Форма с одним аргументом читает субъект.
                Assert.Equal(cert.GetCertOIDValue(p.Item2, false), cert.GetCertOIDValue(p.Item1));
            }
            // This check ensures the pairwise checks are not passing only because both sides come
            // back empty.
            Assert.Equal("Тестовый УЦ", cert.GetCertOIDValue(X509CertOID.OID_COMMON_NAME, true));
        }

        [Fact]
        public void GetCSPCollection_ListsProvidersOfFile()
        {
            string file = Path.GetTempFileName();
            try
            {
                // The content has a '#' line, an empty line and two "name;type" lines, each with a
                // trailing newline.
                File.WriteAllText(file, "# тестовый список\nCrypto-Pro GOST R 34.10-2012 Cryptographic Service Provider;80\n\n"
                    + "Тестовый криптопровайдер с длинным именем;75\n");
                Environment.SetEnvironmentVariable("CAPI_PROVIDERS_FILE", file);

                var providers = LoadCertificate().GetCSPCollection().ToList();

                // A count of two shows that the '#' line and the empty line are skipped. Each
                // remaining line is split at ';', so "…Provider;80" gives that name and type 80.
                Assert.Equal(2, providers.Count);
                Assert.Equal("Crypto-Pro GOST R 34.10-2012 Cryptographic Service Provider", providers[0].ProviderName);
                Assert.Equal(80, providers[0].ProviderType);
                Assert.Equal("Тестовый криптопровайдер с длинным именем", providers[1].ProviderName);
                Assert.Equal(75, providers[1].ProviderType);
            }
            finally
            {
                // Clearing the variable keeps the next test from reading this temporary file,
                // which is deleted on the following line.
                Environment.SetEnvironmentVariable("CAPI_PROVIDERS_FILE", null);
                File.Delete(file);
            }
        }

        [Fact]
        public void GetCSPCollection_WithoutProviders_Throws()
        {
            // Без CAPI_PROVIDERS_FILE читается capi-providers.txt стенд-ина, а в нём провайдеров нет.
            Environment.SetEnvironmentVariable("CAPI_PROVIDERS_FILE", null);

            // ToList forces enumeration inside the lambda, so the exception is caught by
            // Assert.Throws whether GetCSPCollection throws at once or while it is enumerated.
            Assert.Throws<CryptographicException>(() => LoadCertificate().GetCSPCollection().ToList());
        }
    }
}
