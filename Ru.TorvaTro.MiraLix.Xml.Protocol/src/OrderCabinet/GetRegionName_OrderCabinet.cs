/*
 * Holds a single int CodeId, 0 when left unset.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRegionName_OrderCabinet : GetAbstractItem
	{
		public int CodeId { get; set; }
	}
}
