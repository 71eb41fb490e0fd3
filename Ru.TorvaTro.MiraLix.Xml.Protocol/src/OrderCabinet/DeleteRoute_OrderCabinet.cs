/*
 * Identifies a route by OrderId, EdoOperatorId and N; UnDeleteRoute_OrderCabinet has the same
 * three fields.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class DeleteRoute_OrderCabinet : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int EdoOperatorId { get; set; }
		public int N { get; set; }
	}
}
