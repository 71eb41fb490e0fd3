/*
 * Has the same OrderId, EdoOperatorId and N fields as DeleteRoute_OrderCabinet.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class UnDeleteRoute_OrderCabinet : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int EdoOperatorId { get; set; }
		public int N { get; set; }
	}
}
