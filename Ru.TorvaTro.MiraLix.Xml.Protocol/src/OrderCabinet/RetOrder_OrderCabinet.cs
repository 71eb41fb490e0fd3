/*
 * Holds an Order; RetOrder_ServiceCert adds an int N to the same type.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetOrder_OrderCabinet : RetAbstractItem
	{
		public Order Order { get; set; }
	}
}
