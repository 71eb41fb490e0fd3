/*
 * Carries the data for one certificate process tied to a SimCardId: the RaUser, request text and
 * id, acceptance state, the resulting base64 certificate or an error message, flags, a Timestamp
 * and a DnComplectation list. The nullable dates and Accept each have a ShouldSerialize method so
 * that empty values are left out of serialized output.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class AuthorizationCertificate
    {
        public int SimCardId { get; set; }
        public int N { get; set; }
        public System.DateTime ProcessStartDate { get; set; }
        public AuthorizationCertificateRaUser RaUser { get; set; }
        public string Request { get; set; }
        /// <summary>
        /// Backing field kept explicitly so ShouldSerializeRequestDate can test it. By the
        /// ShouldSerialize naming convention that XmlSerializer follows, RequestDate is omitted
        /// from output when it has no value.
        /// </summary>
        private System.Nullable<System.DateTime> _requestDate;
        public System.Nullable<System.DateTime> RequestDate
        {
            get => _requestDate;
            set => _requestDate = value;
        }
        public bool ShouldSerializeRequestDate()
        {
            return _requestDate.HasValue;
        }
        public System.Nullable<int> RequestId { get; set; }
        private System.Nullable<bool> _accept;

        public System.Nullable<bool> Accept
        {
            get
            {
                return _accept;
            }
            set
            {
                _accept = value;
            }
        }
        /// <summary>
        /// Accept has three states: null is omitted from serialized output, while both true and
        /// false are written.
        /// </summary>
        public bool ShouldSerializeAccept()
        {
            return _accept.HasValue;
        }
        public string AcceptRequest { get; set; }
        private System.Nullable<System.DateTime> _acceptDate;

        public System.Nullable<System.DateTime> AcceptDate
        {
            get
            {
                return _acceptDate;
            }
            set
            {
                _acceptDate = value;
            }
        }
        /// <summary>
        /// AcceptDate is written only when it holds a value, in the same way as RequestDate.
        /// </summary>
        public bool ShouldSerializeAcceptDate()
        {
            return _acceptDate.HasValue;
        }
        public string CertificateInBase64 { get; set; }
        public string ErrorMessage { get; set; }
        public bool Disabled { get; set; }
        public bool Deleted { get; set; }
        public byte[] Timestamp { get; set; }
        public List<UserCertificateDnComplectation> DnComplectation { get; set; }
    }

}
