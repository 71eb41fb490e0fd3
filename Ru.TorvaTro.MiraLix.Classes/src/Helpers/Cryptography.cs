/*
 * Checks whether a certificate passes the checks below. Both Check overloads reduce to the
 * byte-array version, which parses the certificate with X509Certificate3. It then requires one of
 * three signature algorithm OIDs and a NotAfter date that has not passed. When onlyQualified is
 * set, it also applies rules on INN, OGRN, SNILS and the account and key-usage OID values.
 */
using CriptoApiExt;

namespace Ru.TorvaTro.MiraLix.Classes.Helpers
{
    public class Cryptography
    {
        public static bool Check(System.Security.Cryptography.X509Certificates.X509Certificate2 item, bool onlyQualified)
        {
            // Passes only the raw DER bytes, so the byte-array overload parses the certificate
            // again from scratch.
            return Check(item.RawData, onlyQualified);
        }

        public static bool Check(byte[] item, bool onlyQualified)
        {
            var cert = new X509Certificate3(item);
            var signAlgoritym = cert.SignatureAlgorithm;
            // Any other signature algorithm ends the check with false, before expiry or qualified
            // rules are looked at.
            if (!IsCertificateGost(signAlgoritym.Value)) return false;

            string _INN = cert.GetCertOIDValue(X509CertOID.INN, false);
            string _OGRN = cert.GetCertOIDValue(X509CertOID.OGRN, false);
            string _SNILS = cert.GetCertOIDValue(X509CertOID.SNILS, false);

            string _OID_ENHANCED_KEY_USAGE = cert.GetCertOIDValue(X509CertOID.OID_ENHANCED_KEY_USAGE, false);
            string _OID_OTHER_KEY_USAGE = cert.GetCertOIDValue(X509CertOID.OID_OTHER_KEY_USAGE, false);
            string oidSubjectAccRF = cert.GetCertOIDValue(X509CertOID.OID_SUBJECT_ACC_RF, false);
            string oidCertAccRF = cert.GetCertOIDValue(X509CertOID.OID_CERT_ACC_RF, false);

            // NotAfter is compared with local DateTime.Now. An expired certificate fails even when
            // onlyQualified is false.
            if (cert.NotAfter < System.DateTime.Now) return false;

            if (!onlyQualified) return true;

            // Fails unless INN, OGRN and SNILS are all non-empty and at least one of the two
            // ACC_RF values is present.
            if (!(!string.IsNullOrEmpty(_INN) && !string.IsNullOrEmpty(_OGRN) && !string.IsNullOrEmpty(_SNILS)) || (string.IsNullOrEmpty(oidSubjectAccRF) && string.IsNullOrEmpty(oidCertAccRF))) 
            {
                return false;
            }

            //Первая материнская карта была с 12-ью цифрами, но в последующих картах цифры 
            //уже 10-е, а первые 2 нули
            if (!string.IsNullOrEmpty(oidSubjectAccRF) &&
                (oidSubjectAccRF.Length == 10 || oidSubjectAccRF.Length == 12 && oidSubjectAccRF.StartsWith("00")) &&
                (string.IsNullOrEmpty(_OID_ENHANCED_KEY_USAGE) || string.IsNullOrEmpty(_OID_OTHER_KEY_USAGE)))
            {
                return false;
            }

            // Applies the same length and key-usage rule to the certificate-level value. Either
            // rule alone is enough to reject the certificate.
            if (!string.IsNullOrEmpty(oidCertAccRF) &&
                (oidCertAccRF.Length == 10 || oidCertAccRF.Length == 12 && oidCertAccRF.StartsWith("00")) &&
                (string.IsNullOrEmpty(_OID_ENHANCED_KEY_USAGE) || string.IsNullOrEmpty(_OID_OTHER_KEY_USAGE)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Matches the algorithm value by exact string comparison against three OIDs. Null or any
        /// other string returns false.
        /// </summary>
        private static bool IsCertificateGost(string signatureAlg)
        {
            if (signatureAlg != "1.2.643.2.2.3" &&
                signatureAlg  != "1.2.643.7.1.1.3.2" && 
                signatureAlg != "1.2.643.7.1.1.3.3")
                return false;
            return true;
        }
    }
}
