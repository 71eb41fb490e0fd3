/*
 * Adds no members to the GetAbstractItem base type.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRoutesBlank_OrderCabinet : GetAbstractItem
	{
	}
}
