/*
 * Request item on GetAbstractItem pairing integer ProductN with a PhoneNumber string.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class SetMobilePhone_OrderCabinet : GetAbstractItem
    {
        public int ProductN { get; set; }

        public string PhoneNumber { get; set; }
    }
}
