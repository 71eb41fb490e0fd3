/*
 * Carries a ProductN and a RegionId, both plain ints defaulting to 0.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetSimFromRegion_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public int RegionId { get; set; }
	}

}
