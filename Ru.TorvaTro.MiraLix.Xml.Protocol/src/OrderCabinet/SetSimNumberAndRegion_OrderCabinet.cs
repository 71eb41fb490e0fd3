/*
 * Carries a ProductN, a PhoneNumber string and a whole SimProviderRegion instead of a region id.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetSimNumberAndRegion_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public string PhoneNumber { get; set; }
		public SimProviderRegion Region { get; set; }
	}

}
