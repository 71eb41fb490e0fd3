/*
 * Defines the X509CertOID numbers callers use to choose a certificate name attribute, and turns
 * them into the input crypt32 needs. MapOID converts a number to its dotted OID string, then
 * StringToAnsiPtr copies that string into a LocalAlloc block as null-terminated ASCII.
 * CAPIExt.GetCertSubjectInfo calls them in that order and disposes the block after use.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace CriptoApiExt
{
    /// <summary>
    /// Members 0 through 19 each have a case in MapOID; the alias members reuse those numbers, so
    /// an alias behaves exactly like its target, e.g. OID_INN_UL equals INNLE (14) and maps to
    /// 1.2.643.100.4.
    /// </summary>
    public enum X509CertOID
    {
        CommonName, //	Имя Фамилия	CN
        GivenName, //	Имя Отчество
        SurName, //	Фамилия	SN
        Organization, //	Организация	O
        Title, //	Должность	Title
        Email, //	Эл. почта	Email
        Locality, //	Город	L
        State, //	Область, край	S
        Country, //	Страна	C
        Street, //	Улица	Street Address
        INN,//    ИНН
        OGRN,//   ОГРН
        OU,
        UN,
        INNLE,
        SNILS,
        OGRNIP,
        /// <summary>
        /// The explicit 17 matches what implicit numbering gives after OGRNIP (16), so the run from
        /// 0 to 19 has no gaps.
        /// </summary>
        SubjectDescription = 17, //	Описание	description
        OID_ENHANCED_KEY_USAGE = 18, //	Улучшенный ключ	2.5.29.37
        OID_OTHER_KEY_USAGE = 19, //	Средство ЭП владельца	1.2.643.100.111
        // Имена, под которыми вызывающий код читает те же атрибуты.
        OID_COMMON_NAME = CommonName,
        OID_INN = INN,
        OID_INN_UL = INNLE,
        OID_OGRN = OGRN,
        OID_SUBJECT_ACC_RF = INN,
        OID_CERT_ACC_RF = INNLE,
        SubjectSurname = SurName,
        SubjectName = GivenName,
        OrganizationName = Organization,
        SubjectInnLegalEntity = INNLE,
        SubjectInndIndividual = INN,
        SubjectEmail = Email,
        szOID_SUR_NAME = SurName,
        szOID_GIVEN_NAME = GivenName,
        szOID_RSA_emailAddr = Email,
        szOID_SNILS = SNILS,
        szOID_INN = INN,
    }

    public class X509UtilsExt
    {
        internal static SafeLocalAllocHandle StringToAnsiPtr(string s)
        {
            byte[] b = new byte[s.Length + 1];
            System.Text.Encoding.ASCII.GetBytes(s, 0, s.Length, b, 0);
            // The caller owns the returned handle and must dispose it after the native call has
            // read the string.
            SafeLocalAllocHandle p = CAPIExt.LocalAlloc(CAPIExt.LMEM_FIXED, new IntPtr(b.Length));
            Marshal.Copy(b, 0, p.DangerousGetHandle(), b.Length);
            return p;
        }

        /// <summary>
        /// Casts the raw number back to X509CertOID; any value outside 0 to 19, such as 20, reaches
        /// default and throws ArgumentException.
        /// </summary>
        internal static string MapOID(uint oidType)
        {
            switch ((X509CertOID)oidType)
            {
                case X509CertOID.CommonName:
                    return CAPIExt.OID_COMMON_NAME;
                case X509CertOID.Country:
                    return CAPIExt.OID_COUNTRY;
                case X509CertOID.Email:
                    return CAPIExt.OID_EMAIL;
                case X509CertOID.GivenName:
                    return CAPIExt.OID_GIVENNAME;
                case X509CertOID.INN:
                    return CAPIExt.OID_INN;
                case X509CertOID.Locality:
                    return CAPIExt.OID_L;
                case X509CertOID.OGRN:
                    return CAPIExt.OID_OGRN;
                case X509CertOID.Organization:
                    return CAPIExt.OID_ORG;
                case X509CertOID.State:
                    return CAPIExt.OID_STATE;
                case X509CertOID.Street:
                    return CAPIExt.OID_STREET;
                case X509CertOID.SurName:
                    return CAPIExt.OID_SURNAME;
                case X509CertOID.Title:
                    return CAPIExt.OID_T;
                case X509CertOID.OU:
                    return CAPIExt.OID_OU;
                case X509CertOID.UN:
                    return CAPIExt.OID_UN_ETRAN;
                case X509CertOID.INNLE:
                    return CAPIExt.OID_INNLE;
                case X509CertOID.SNILS:
                    return CAPIExt.OID_SNILS;
                case X509CertOID.OGRNIP:
                    return CAPIExt.OID_OGRNIP;
                case X509CertOID.SubjectDescription:
                    return CAPIExt.OID_DESCRIPTION;
                case X509CertOID.OID_ENHANCED_KEY_USAGE:
                    return CAPIExt.OID_ENHANCED_KEY_USAGE;
                case X509CertOID.OID_OTHER_KEY_USAGE:
                    return CAPIExt.OID_SUBJECT_SIGN_TOOL;
                default:
                    throw new ArgumentException("Неверные данные");
            }
        }
    }
}
