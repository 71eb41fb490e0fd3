/*
 * Holds an Order plus an int N, unlike RetOrder_OrderCabinet, which holds only the Order.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class RetOrder_ServiceCert : RetAbstractItem
	{
		public Order Order { get; set; }
		public int N { get; set; }
	}

}
