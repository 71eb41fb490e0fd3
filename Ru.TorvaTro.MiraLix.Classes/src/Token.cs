/*
 * Holds a token's serial number, its service certificate data, its registration time and operator,
 * its type and an optional pin letter type.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class Token
    {
        public int Id { get; set; }

        public string SerialNumber { get; set; }

        public string ServiceCertificate { get; set; }

        public string ServiceCertificateSerialNumber { get; set; }

        public string ServiceCertificateHash { get; set; }

        public DateTime ServiceCertificateValidfrom { get; set; }

        public DateTime RegisteredAt { get; set; }

        public Operator RegisteredBy { get; set; }

        public TokenType Type { get; set; }



        public byte? PinLetterType { get; set; }
        /// <summary>
        /// XmlSerializer omits PinLetterType when it has no value.
        /// </summary>
        public bool ShouldSerializePinLetterType()
        {
            return PinLetterType.HasValue;
        }

    }


}
