/*
 * Holds a single RoamingOrderId, 0 unless the caller assigns it.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetConnectedOperators_OrderCabinet : GetAbstractItem
	{
		public int RoamingOrderId { get; set; }
	}
}
