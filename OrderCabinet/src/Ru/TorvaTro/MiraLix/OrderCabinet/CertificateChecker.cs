/*
 * Builds lists of certificates from the current user's personal store and lets the user pick one
 * of them, signs data with a certificate found by thumbprint, and sorts certificates into personal
 * or legal-entity ones by their INN fields. Each ChooseCert variant keeps only certificates that
 * have a private key and pass Classes.Helpers.Cryptography.Check, then applies its own filter:
 * issuer name, a filled OID, or matching INNs. Each then shows a single-selection dialog and
 * returns the chosen certificate, or null when nothing is chosen. Sign looks up its certificate
 * through GetCertificate and refuses to sign once IsPrivateKeyExpired reports the 15-month key
 * period as over.
 */
using System;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography.Pkcs;
using Ru.TorvaTro.MiraLix.OrderCabinet;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    internal static class CertificateChecker
    {
        /// <summary>
        /// Выбирает сертификат
        /// </summary>
        /// <param name="onlyQualified">Выбирать только с квалифицированной подписью</param>
        /// <returns>Возвращает выбранный сертификат, но выбрать можно отменить</returns>
        public static X509Certificate2 ChooseCert(bool onlyQualified, bool isOur)
        {
            // OpenExistingOnly opens the store only if it already exists; otherwise Open throws
            // instead of creating it.
            var s = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            s.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection collection = s.Certificates;
            X509Certificate2Collection sciBuf = new X509Certificate2Collection();

            foreach (X509Certificate2 cert in collection)
            {
                // A certificate without a private key is never offered, because it could not be
                // used for signing later.
                if (cert.HasPrivateKey && Classes.Helpers.Cryptography.Check(cert, onlyQualified))
                {
                    // With isOur set, the continue skips the plain Add below, so a certificate
                    // from another issuer is dropped rather than added.
                    if (isOur)
                    {
                        if (IsOurUC(cert))
                        {
                            sciBuf.Add(cert);
                        }
                        continue;
                    }
                    sciBuf.Add(cert);
                }
            }

            // The dialog is shown even when sciBuf is empty. The user then just sees an empty
            // list.
            var certs = X509Certificate2UI.SelectFromCollection(sciBuf, "Кабинет заявки", "Выберите сертификат из списка.\r\nВнимание! Для продолжения Вы должны иметь доступ к ключу подписи.",
                                                        X509SelectionFlag.SingleSelection);
            // Cancel or closing the dialog gives no selection, so callers must handle a null
            // result.
            if (certs == null || certs.Count == 0)
            {
                return null;
            }
            return certs[0];
        }

        /// <summary>
        /// Same flow as the overload above, plus a filter: a certificate is skipped when its value
        /// for filterByOid, read with the flag false, is null or empty.
        /// </summary>
        public static X509Certificate2 ChooseCert(bool onlyQualified, bool isOur, CriptoApiExt.X509CertOID filterByOid)
        {
            var s = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            s.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection collection = s.Certificates;
            X509Certificate2Collection sciBuf = new X509Certificate2Collection();

            foreach (X509Certificate2 cert in collection)
            {
                if (cert.HasPrivateKey && Classes.Helpers.Cryptography.Check(cert, onlyQualified))
                {
                    // The certificate is re-parsed from its raw bytes so that the OID value can be
                    // read through X509Certificate3.
                    CriptoApiExt.X509Certificate3 cr3 = new CriptoApiExt.X509Certificate3(cert.RawData);
                    string str = cr3.GetCertOIDValue(filterByOid, false);
                    if (string.IsNullOrEmpty(str))
                    {
                        continue;
                    }
                    if (isOur)
                    {
                        if (IsOurUC(cert))
                        {
                            sciBuf.Add(cert);
                        }
                        continue;
                    }
                    sciBuf.Add(cert);
                }
            }

            var certs = X509Certificate2UI.SelectFromCollection(sciBuf, "Кабинет заявки", "Выберите сертификат из списка.\r\nВнимание! Для продолжения Вы должны иметь доступ к ключу подписи.",
                                                        X509SelectionFlag.SingleSelection);
            if (certs == null || certs.Count == 0)
            {
                return null;
            }
            return certs[0];
        }

        /// <summary>
        /// Выбирает сертификат квалифицированной подписи на основании ИНН организации и паспорта
        /// </summary>
        /// <param name="innContr">ИНН организации</param>
        /// <param name="innPhiz">ИНН физ. лица</param>
        /// <param name="isContrUl">Контрагент - юр. лицо - true, иначе - false</param>
        /// <returns>Возвращает выбранный сертификат, но выбрать можно отменить</returns>
        public static X509Certificate2 ChooseQualifCert(string innContr, string innPhiz, bool isContrUl)
        {
            var s = new X509Store(StoreName.My, StoreLocation.CurrentUser);
            s.Open(OpenFlags.OpenExistingOnly);

            X509Certificate2Collection collection = s.Certificates;
            X509Certificate2Collection sciBuf = new X509Certificate2Collection();

            foreach (X509Certificate2 cert in collection)
            {
                // The qualified flag is hard-wired to true here, so this method ignores
                // non-qualified certificates.
                if (cert.HasPrivateKey && Classes.Helpers.Cryptography.Check(cert, true))
                {
                    CriptoApiExt.X509Certificate3 cr3 = new CriptoApiExt.X509Certificate3(cert.RawData);
                    // Both INN fields are read up front. Either may be empty, and the branches
                    // below treat an empty field as absent.
                    string innULCert = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_INN_UL, false);
                    string innFLCert = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_INN, false);

                    // For a legal-entity counterparty, a certificate counts as a legal one if it
                    // has an organisation INN, or if IsCertInnIsUL says its personal INN field
                    // holds one. Such a certificate must match innContr. Any other certificate
                    // falls to the else-if and must match innPhiz. The else-if condition is the
                    // exact negation of the if, so one of the two branches always runs.
                    if (isContrUl)
                    {
                        if (!string.IsNullOrEmpty(innULCert) || OrderUtils.IsCertInnIsUL(innFLCert))
                        {
                            if (string.IsNullOrEmpty(innULCert))
                            {
                                // Here the organisation INN sits in the personal INN field without
                                // the 00 prefix, so the prefix is added back before comparing. For
                                // example, a field of 1234567890 is compared as 001234567890.
                                if (!string.Equals(innContr, "00" + innFLCert, StringComparison.OrdinalIgnoreCase))
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (!string.Equals(innContr, innULCert, StringComparison.OrdinalIgnoreCase)) 
                                {
                                    continue; ;
                                }
                            }
                        }
                        // Иначе проверяем на соответствие ИНН ФЛ
                        else if (string.IsNullOrEmpty(innULCert) && !OrderUtils.IsCertInnIsUL(innFLCert))
                        {
                            if (!string.Equals(innFLCert, innPhiz, StringComparison.OrdinalIgnoreCase)) 
                            {
                                continue;
                            }
                        }
                    }
                    else
                    {
                        // For a counterparty that is not a legal entity, only the personal INN
                        // must match. The organisation INN is not looked at.
                        if (!string.Equals(innFLCert, innPhiz, StringComparison.OrdinalIgnoreCase)) 
                        {
                            continue;
                        }
                    }
                    // Reached only by certificates that passed every INN check above.
                    sciBuf.Add(cert);
                }
            }

            var certs = X509Certificate2UI.SelectFromCollection(sciBuf, "Кабинет заявки", "Выберите сертификат из списка.\r\nВнимание! Для продолжения Вы должны иметь доступ к ключу подписи.",
                                                        X509SelectionFlag.SingleSelection);
            if (certs == null || certs.Count == 0)
            {
                return null;
            }
            return certs[0];
        }


        /// <summary>
        /// The name read with the flag true is compared against a fixed list of issuer names.
        /// Contains uses default string equality, so the match is exact and case-sensitive.
        /// </summary>
        static bool IsOurUC(X509Certificate2 c)
        {
            string[] ourUC = { "УЦ1 АО \"НИИАС\"", "CA1 ZENVENEX", "CA2 ZENVENEX", "АО \"НИИАС\"", "CA ZENVENEX ACCREDITED", "CA2 ZENVENEX ACCREDITED", "Тестовый 2012" };
            CriptoApiExt.X509Certificate3 cr3 = new CriptoApiExt.X509Certificate3(c.RawData);
            string issuer = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_COMMON_NAME, true);
            return ourUC.Contains(issuer);
        }

        /// <summary>
        /// Convenience overload: no issuer filter.
        /// </summary>
        public static X509Certificate2 ChooseCert(bool onlyQualified)
        {
            return ChooseCert(onlyQualified, false);
        }

        /// <summary>
        /// Produces a detached PKCS#7/CMS signature, because SignedCms is created with detached set
        /// to true. The returned bytes do not contain data, so whoever verifies the signature needs
        /// the original data as well. The checks run in order: first a missing certificate
        /// (CryptographicException), then an expired key (plain Exception).
        /// </summary>
        public static Byte[] Sign(Byte[] data, String certHash)
        {
            ContentInfo cInfo = new ContentInfo(data);
            SignedCms s = new SignedCms(cInfo, true);

            // certHash is matched against certificate thumbprints in the current user's personal
            // store.
            X509Certificate2 cert = GetCertificate(StoreLocation.CurrentUser, StoreName.My, certHash);

            if (cert == null)
                throw new System.Security.Cryptography.CryptographicException("Сертификат, указанный в настройках программы, не найден в системе");

            if (IsPrivateKeyExpired(cert))
            {
                throw new Exception("Срок действия закрытого ключа истек. Подпись невозможна");
            }

            CmsSigner signer = new CmsSigner(cert);
            // Only the signer's own certificate is embedded, not its chain.
            signer.IncludeOption = X509IncludeOption.EndCertOnly;
            // A signing-time attribute is added so that the time of signing is covered by the
            // signature.
            signer.SignedAttributes.Add(new Pkcs9SigningTime());
            if (signer.Certificate == null)
                throw new System.Security.Cryptography.CryptographicException("Передан пустой сертификат");
            // Passing silent as false allows the key provider to show UI, such as a PIN prompt,
            // while signing.
            s.ComputeSignature(signer, false);
            return s.Encode();
        }

        /// <summary>
        /// Определяет, истек ли срок действия закрытого ключа
        /// Согласно приказу Минкомсвязи России от 27 ноября 2015 г. No 474 "Об утверждении порядка реализации функций аккредитованного удостоверяющего центра и исполнения его обязанностей" 
        /// Пункт 61. Информация об окончании срока действия ключа проверки электронной подписи направляется владельцу сертификата не позднее, чем за месяц до окончания срока его действия.
        /// </summary>
        /// <param name="userCert">Сертификат, по которому определяется истек ли срок действия закрытого ключа</param>
        private static bool IsPrivateKeyExpired(X509Certificate2 userCert)
        {
            // The key is counted as expired 15 months after NotBefore, whatever NotAfter says. The
            // comparison is against local DateTime.Now.
            DateTime returnDateExpired = GetDatePKExpired(userCert.NotBefore);
            return DateTime.Compare(returnDateExpired, DateTime.Now) < 0;
        }

        private static DateTime GetDatePKExpired(DateTime date)
        {
            // AddMonths clamps the day to the length of the target month, so the 31st can move to
            // the 30th or earlier.
            return date.AddMonths(15);
        }

        /// <summary>
        /// Returns the first certificate whose thumbprint matches, or null if there is none. The
        /// store is closed in finally, on every path.
        /// </summary>
        private static X509Certificate2 GetCertificate(StoreLocation location, StoreName name, String certHash)
        {
            X509Store store = new X509Store(name, location);
            try
            {
                store.Open(OpenFlags.ReadOnly);
                // Passing validOnly as false means expired or untrusted certificates are still
                // found. Their checks are left to the caller.
                X509Certificate2Collection certs = store.Certificates.Find(X509FindType.FindByThumbprint, certHash, false);
                if (certs == null)
                {
                    return null;
                }
                if (certs.Count == 0)
                {
                    return null;
                }
                return certs[0];
            }
            finally
            {
                store.Close();
            }
        }

        /// <summary>
        /// A certificate is treated as a legal entity's as soon as it has an organisation INN or an
        /// OGRN. A certificate with no INN at all counts as personal.
        /// </summary>
        public static bool IsPhysikCert(X509Certificate2 cert)
        {
            CriptoApiExt.X509Certificate3 cr3 = new CriptoApiExt.X509Certificate3(cert.RawData);
            string innUl = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_INN_UL, false);
            string ogrn = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_OGRN, false);
            //если вдруг в сертификате физика заполнено одно из полей - это сертификат юр.лица
            if (!string.IsNullOrEmpty(innUl))
                return false;
            if (!string.IsNullOrEmpty(ogrn))
                return false;
            string inn = cr3.GetCertOIDValue(CriptoApiExt.X509CertOID.OID_INN, false);
            if (string.IsNullOrEmpty(inn))
                return true;
            // A personal INN field shorter than 12 characters, such as a 10-digit one, is treated
            // as a legal entity's.
            if (inn.Length < 12)
                return false;
            // A 12-character value that starts with 00 is the padded legal-entity form, the same
            // one ChooseQualifCert builds. For example, 001234567890 gives false and 501234567890
            // gives true. Values longer than 12 characters also give true.
            if (inn.Length == 12 && inn.StartsWith("00"))
                return false;
            else
                return true;
        }


    }
}
