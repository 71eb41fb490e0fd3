/*
 * Declares no members, unlike GetRegions_OrderCabinet, which adds a SkuLogin, a SkuPswd and an
 * IndexPart.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRegions : GetAbstractItem
	{
	}
}
