/*
 * Carries a ProductN and a PhoneNumber string, with no region attached.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetSimNumber_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public string PhoneNumber { get; set; }
	}
}
