/*
 * Plain data for Mchd trustees: a TrusteeType, a signer's Fio, and a TrusteeInfo holding
 * ContragentInfo plus the WithoutPOA organization and FLInfo entries.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    public class Trustee
    {
        public TrusteeType TrusteeType { get; set; }
        public Fio SignerFio { get; set; }
        public TrusteeInfo TrusteeInfo { get; set; }
    }

    public class TrusteeInfo
    {
        public ContragentInfo ContragentInfo { get; set; }
        public ContragentInfo WithoutPOAOrganization { get; set; }
        public FLInfo WithoutPOAFl { get; set; }
    }
}
