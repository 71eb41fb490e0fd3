/*
 * Holds one ProductionId, which is 0 if it is never assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetDocsOTP_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
