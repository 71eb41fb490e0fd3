/*
 * Result item pairing raw Value bytes with a CheckCode string.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetQRCode_OrderCabinet : RetAbstractItem
    {
        public byte[] Value { get; set; }
        public string CheckCode { get; set; }
    }
}
