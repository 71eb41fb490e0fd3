/*
 * Holds a single int ProductN, 0 unless the caller assigns it.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetUserSims_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
	}
}
