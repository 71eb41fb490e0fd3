/*
 * Adds no members beyond those inherited from GetAbstractItem.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetAllRegions_OrderCabinet : GetAbstractItem
	{

	}
}
