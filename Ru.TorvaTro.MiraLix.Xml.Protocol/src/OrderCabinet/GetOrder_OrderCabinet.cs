/*
 * Adds no members; it carries only inherited GetAbstractItem state.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrder_OrderCabinet : GetAbstractItem
	{
	}
}
