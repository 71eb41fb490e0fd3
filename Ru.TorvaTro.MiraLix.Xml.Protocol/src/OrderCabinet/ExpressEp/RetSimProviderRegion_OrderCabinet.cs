/*
 * Result item wrapping a single SimProviderRegion object from the Classes namespace.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetSimProviderRegion_OrderCabinet : RetAbstractItem
    {
        public Ru.TorvaTro.MiraLix.Classes.SimProviderRegion SimProviderRegion { get; set; }
    }
}
