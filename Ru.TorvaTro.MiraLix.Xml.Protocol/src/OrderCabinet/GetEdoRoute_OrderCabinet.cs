/*
 * Holds OrderId, OperatorId and N; the route delete types name the operator EdoOperatorId instead.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetEdoRoute_OrderCabinet : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int OperatorId { get; set; }
		public int N { get; set; }
	}
}
