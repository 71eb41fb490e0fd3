/*
 * Request item derived from GetAbstractItem that carries only an integer ProductN.
 */
using System.Xml.Serialization;
using System.Xml;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class SendSMSAuth_OrderCabinet : GetAbstractItem
    {
        public int ProductN { get; set; }
    }
}
