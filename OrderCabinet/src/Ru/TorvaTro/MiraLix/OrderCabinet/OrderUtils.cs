/*
 * Holds two order helpers: one classifies an INN string by its length and prefix, the other parses
 * a base64 string into an X509 certificate and returns null on any failure.
 */
using System;
using System.Security.Cryptography.X509Certificates;

namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public static class OrderUtils
    {       /// <summary>
            /// ИНН относится к ЮЛ
            /// </summary>
            /// <param name="inn">ИНН</param>
            /// <returns></returns> 
        public static bool IsCertInnIsUL(string inn)
        {
            if (string.IsNullOrEmpty(inn))
                return false;

            // Only the length and the "00" prefix are checked, not whether the characters are
            // digits: "1234567890" gives true, a 12-character value starting "00" gives true, and
            // one starting "77" gives false.
            if (inn.Length == 12 && !inn.StartsWith("00"))
                return false;

            if (inn.Length != 10 && inn.Length != 12)
                return false;

            return true;
        }
        /// <summary>
        /// Create cert from base64
        /// </summary>
        /// <param name="base64"></param>
        /// <returns></returns>
        public static X509Certificate2 GetCertificatreFromBase64(string base64)
        {
            if (base64.IsNullOrEmpty())
                return null;

            try
            {

                byte[] b = Convert.FromBase64String(base64);
                return new X509Certificate2(b);

            }
            catch (Exception)
            {
                // Invalid base64 and bytes that are not a certificate both give null, so callers
                // cannot tell them apart from empty input.
                return null;
            }

        }

    }
}
