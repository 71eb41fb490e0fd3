/*
 * Wraps Windows CryptoAPI calls through P/Invoke to do two jobs: read one name attribute or the
 * whole reversed X.500 name from a certificate context, and list the installed cryptographic
 * service providers. GetCertSubjectInfo calls crypt32 twice, first for the needed length and then
 * into a LocalAlloc buffer. For attribute lookups it uses X509UtilsExt to turn an X509CertOID
 * number into a null-terminated ANSI OID string. GetCryptoProviders walks provider indexes from
 * zero, with the same size-then-fill pair of calls on each index. Both methods report failure as a
 * CryptographicException carrying the last Win32 error code.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace CriptoApiExt
{
    public class CAPIExt
    {
        /// <summary>
        /// Sequential layout in the field order of the native certificate context: encoding type,
        /// pointer and byte length of the encoded certificate, pointer to the parsed info, and the
        /// owning store.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        internal struct CERT_CONTEXT
        {
            internal uint dwCertEncodingType;
            internal IntPtr pbCertEncoded;
            internal uint cbCertEncoded;
            internal IntPtr pCertInfo;
            internal IntPtr hCertStore;
        }

        internal const string CRYPT32 = "crypt32.dll";
        internal const string KERNEL32 = "kernel32.dll";
        internal const string ADVAPI = "Advapi32.dll";

        /// <summary>
        /// Format for the whole distinguished name: X.500 string style, with the reverse flag OR-ed
        /// in so the relative names come out in reverse of their encoded order.
        /// </summary>
        internal const uint CERT_X500_NAME_STR = 3;
        internal const uint CERT_NAME_STR_REVERSE_FLAG = 0x02000000;

        internal const uint LMEM_FIXED = 0;
        internal const uint CERT_NAME_ISSUER_FLAG = 0x1;
        internal const uint X509_ASN_ENCODING = 0x00000001;
        internal const uint PKCS_7_ASN_ENCODING = 0x00010000;
        /// <summary>
        /// Display type 3 makes CertGetNameStringW read pvTypePara as a pointer to an ANSI OID
        /// string and return only that attribute; GetCertSubjectInfo picks its pvTypePara branch by
        /// comparing against this value.
        /// </summary>
        internal const uint CERT_NAME_ATTR_TYPE = 3;
        
        #region OIDs

        /// <summary>
        /// Dotted OID strings returned by X509UtilsExt.MapOID for each X509CertOID member and sent
        /// to crypt32 as ASCII text.
        /// </summary>
        internal const string OID_COMMON_NAME = "2.5.4.3";
        internal const string OID_COUNTRY = "2.5.4.6";
        internal const string OID_ORG = "2.5.4.10";
        internal const string OID_OU = "2.5.4.11";
        internal const string OID_T = "2.5.4.12";
        internal const string OID_CN = "2.5.4.3";
        internal const string OID_STREET = "2.5.4.9";
        internal const string OID_STATE = "2.5.4.8";
        internal const string OID_L = "2.5.4.7";
        internal const string OID_SURNAME = "2.5.4.4";
        internal const string OID_GIVENNAME = "2.5.4.42";
        internal const string OID_INN = "1.2.643.3.131.1.1";
        internal const string OID_INNLE = "1.2.643.100.4";
        internal const string OID_OGRN = "1.2.643.100.1";
        internal const string OID_EMAIL = "1.2.840.113549.1.9.1";
        internal const string OID_UN_ETRAN = "1.2.840.113549.1.9.2";
        internal const string OID_SNILS = "1.2.643.100.3";
        internal const string OID_OGRNIP = "1.2.643.100.5";
        internal const string OID_DESCRIPTION = "2.5.4.13";
        internal const string OID_ENHANCED_KEY_USAGE = "2.5.29.37";
        internal const string OID_SUBJECT_SIGN_TOOL = "1.2.643.100.111";

        #endregion

        //The CertGetNameString function obtains the subject or issuer name from a certificate, convert it to a character string, and copy the string to the buffer.
        [DllImport(CRYPT32, CharSet = CharSet.Unicode, SetLastError = true)]
        internal static extern uint CertGetNameStringW([In] SafeCertContextHandle pCertContext, [In] uint dwType, [In] uint dwFlags, [In] IntPtr pvTypePara, [In, Out] SafeLocalAllocHandle pszNameString, [In] uint cchNameString);

        /// <summary>
        /// Callers pass the size in bytes; the block comes back wrapped in a SafeLocalAllocHandle.
        /// </summary>
        [DllImport(KERNEL32, CharSet = CharSet.Auto, SetLastError = true)]
        internal static extern SafeLocalAllocHandle LocalAlloc([In] uint uFlags, [In] IntPtr sizetdwBytes);

        /// <summary>
        /// Takes another reference on the native context, so the returned handle has a lifetime
        /// separate from the X509Certificate2 that holds the original pointer.
        /// </summary>
        [DllImport(CRYPT32, SetLastError = true, CharSet = CharSet.Auto)]
        internal static extern SafeCertContextHandle CertDuplicateCertificateContext([In] IntPtr pCertContext);

        /// <summary>
        /// Each index is asked twice, first with a null name buffer to learn the byte size and then
        /// to fill the name; the call returns false once the index runs past the last provider or
        /// on error.
        /// </summary>
        [DllImport(ADVAPI, CharSet = CharSet.Auto, SetLastError=true)]
        internal static extern bool CryptEnumProviders(uint dwIndex, IntPtr pdwReserved, uint dwFlags, ref uint pdwProvType, System.Text.StringBuilder pszProvName, ref uint pcbProvName);


        /// <summary>
        /// dwFlags is 0 for the subject or CERT_NAME_ISSUER_FLAG for the issuer; oidType is only
        /// read when dwDisplayType equals CERT_NAME_ATTR_TYPE.
        /// </summary>
        internal static string GetCertSubjectInfo( [In] SafeCertContextHandle safeCertContext, 
                                                   [In] uint dwFlags,
                                                   [In] uint dwDisplayType,
                                                   [In] uint oidType)
        {
            if (safeCertContext == null)
                throw new ArgumentNullException("pCertContext");
            if (safeCertContext.IsInvalid)
                throw new CryptographicException("safeCertContext");

            // unsafe is needed to take the address of the local nameStrType, which is passed as
            // pvTypePara while it is still in scope during both calls.
            unsafe
            {
                uint nameStrType = CERT_X500_NAME_STR | CERT_NAME_STR_REVERSE_FLAG;
                SafeLocalAllocHandle safeOidString = SafeLocalAllocHandle.InvalidHandle;
                // Only the attribute mode needs OID text; other display types leave safeOidString
                // invalid and pass the address of nameStrType instead.
                if (dwDisplayType == CERT_NAME_ATTR_TYPE)
                    safeOidString = X509UtilsExt.StringToAnsiPtr(X509UtilsExt.MapOID(oidType));

                uint cchCount = 0;
                SafeLocalAllocHandle nameBuffer = SafeLocalAllocHandle.InvalidHandle;
                // First call with an empty buffer and size 0 returns the needed length in
                // characters, counting the terminating null.
                cchCount = CertGetNameStringW(safeCertContext, dwDisplayType, dwFlags,
                    (dwDisplayType == CERT_NAME_ATTR_TYPE)
                        ? safeOidString.DangerousGetHandle()
                        : new IntPtr(&nameStrType),
                    nameBuffer, 0);

                if (cchCount == 0)
                    throw new CryptographicException(Marshal.GetLastWin32Error());

                // The size is in bytes, two per UTF-16 character, so a count of 12 allocates 24
                // bytes, room for 11 characters plus the null.
                nameBuffer = LocalAlloc(LMEM_FIXED, new IntPtr(sizeof(char) * cchCount));
                if (CertGetNameStringW(safeCertContext, dwDisplayType, dwFlags,
                    (dwDisplayType == CERT_NAME_ATTR_TYPE)
                        ? safeOidString.DangerousGetHandle()
                        : new IntPtr(&nameStrType),
                    nameBuffer, cchCount) == 0)
                    throw new CryptographicException(Marshal.GetLastWin32Error());

                // PtrToStringUni stops at the null written by the second call; both native blocks
                // are released only after the text is copied into a managed string.
                string retVal = Marshal.PtrToStringUni(nameBuffer.DangerousGetHandle());
                nameBuffer.Dispose();
                safeOidString.Dispose();
                return retVal;
            }
        }

        internal static IEnumerable<CryptoProviderGeneralInfo> GetCryptoProviders()
        {
            List<CryptoProviderGeneralInfo> retval = new List<CryptoProviderGeneralInfo>();
            uint dwIndex = 0;
            // Each successful call overwrites dwType with that provider's own type, so this
            // starting value does not filter the enumeration.
            uint dwType = 1; // PROV_RSA_FULL
            uint cbName = 0;
            StringBuilder pszName = new StringBuilder(1024);

            while (CryptEnumProviders(
                dwIndex,
                IntPtr.Zero,
                0,
                ref dwType,
                null,
                ref cbName))
            {
                // Sizing the builder from cbName gives it that much room before the fill call
                // writes into it.
                pszName.Length = (int)cbName; // because pszName is an in/out parameter

                // dwIndex++ is evaluated before the call, so the index advances even when this
                // fill call fails, and the loop goes on to the next provider.
                if (CryptEnumProviders(
                    dwIndex++,
                    IntPtr.Zero,
                    0,
                    ref dwType,
                    pszName,
                    ref cbName))
                {
                    CryptoProviderGeneralInfo provData = new CryptoProviderGeneralInfo() { ProviderName = pszName.ToString(), ProviderType = (int)dwType };

                    retval.Add(provData);
                }
            }

            // An empty result is turned into an exception instead of returning an empty sequence.
            if (retval.Count == 0)
                throw new CryptographicException(Marshal.GetLastWin32Error());

            return retval;
        }

    }
}
