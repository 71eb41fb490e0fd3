/*
 * Result item derived from RetAbstractItem whose only payload is one ExpressEpSystemType Value.
 */
using Ru.TorvaTro.MiraLix.Classes.ExpressEp;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetExpressEpSystemType : RetAbstractItem
    {
        public ExpressEpSystemType Value { get; set; }
    }
}
