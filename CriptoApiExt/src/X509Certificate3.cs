/*
 * Extends X509Certificate2 with its own duplicated crypt32 context, so single subject or issuer
 * attributes can be read by X509CertOID through CAPIExt; it also exposes the machine's provider
 * list.
 */
using System.Security.Cryptography.X509Certificates;
using System.Collections.Generic;

namespace CriptoApiExt
{
    public class X509Certificate3 : X509Certificate2
    {
        private SafeCertContextHandle m_safeCertContext;

        public X509Certificate3() 
        {
        }

        public X509Certificate3(byte[] rawData)
            : base(rawData)
        {
            // Only this constructor sets m_safeCertContext; on an instance made with the
            // parameterless constructor it stays null, and GetCertSubjectInfo throws
            // ArgumentNullException.
            this.m_safeCertContext = CAPIExt.CertDuplicateCertificateContext(this.Handle);
        }

        public string GetCertOIDValue(X509CertOID oid, bool forIssuer)
        {
            uint issuerFlag = (forIssuer) ? CAPIExt.CERT_NAME_ISSUER_FLAG : 0;
            return CAPIExt.GetCertSubjectInfo(this.m_safeCertContext, issuerFlag, CAPIExt.CERT_NAME_ATTR_TYPE, (uint)oid);
        }

        /// <summary>
        /// Returns one attribute from the subject.
        /// </summary>
        public string GetCertOIDValue(X509CertOID oid)
        {
            return GetCertOIDValue(oid, false);
        }

        public IEnumerable<CryptoProviderGeneralInfo> GetCSPCollection()
        {
            return CAPIExt.GetCryptoProviders();
        }
    }
}
