/*
 * Holds one ProductionId, which stays 0 unless it is assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetSubOrder_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
