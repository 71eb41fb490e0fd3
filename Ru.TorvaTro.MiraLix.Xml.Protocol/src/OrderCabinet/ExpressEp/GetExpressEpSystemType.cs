/*
 * Holds one ProductionId and nothing beyond what GetAbstractItem supplies.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetExpressEpSystemType : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
