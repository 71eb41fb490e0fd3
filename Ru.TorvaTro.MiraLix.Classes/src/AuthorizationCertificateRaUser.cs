/*
 * Holds one RaUser request record with its Subject, UserInfo, admin comments, request date and id,
 * acceptance state, an optional AlreadyExistRaUserId, error text and Timestamp. The nullable
 * members use backing fields with ShouldSerialize methods, so a null is left out of serialized
 * output.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class AuthorizationCertificateRaUser
    {
        public int Id { get; set; }
        public string Subject { get; set; }
        public string UserInfo { get; set; }
        public string AdminComments { get; set; }
        public System.DateTime RequestDate { get; set; }
        public int RequestId { get; set; }
        /// <summary>
        /// Null Accept is omitted when serialized; true and false are both written.
        /// </summary>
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
        public bool ShouldSerializeAccept()
        {
            return _accept.HasValue;
        }
        /// <summary>
        /// Written only when it holds a value; RequestDate and RequestId above are non-nullable
        /// here, so they are always written.
        /// </summary>
        private System.Nullable<int> _alreadyExistRaUserId;

        public System.Nullable<int> AlreadyExistRaUserId
        {
            get
            {
                return _alreadyExistRaUserId;
            }
            set
            {
                _alreadyExistRaUserId = value;
            }
        }
        public bool ShouldSerializeAlreadyExistRaUserId()
        {
            return _alreadyExistRaUserId.HasValue;
        }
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
        public bool ShouldSerializeAcceptDate()
        {
            return _acceptDate.HasValue;
        }
        public string ErrorMessage { get; set; }
        public byte[] Timestamp { get; set; }
    }
}
