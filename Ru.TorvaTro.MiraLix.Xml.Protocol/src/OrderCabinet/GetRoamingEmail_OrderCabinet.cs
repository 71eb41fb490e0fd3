/*
 * Holds a single OrderId; UpdateEmailRoaming_OrderCabinet keys by RoamingOrderId instead.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRoamingEmail_OrderCabinet : GetAbstractItem
	{
		public int OrderId { get; set; }
	}

}
