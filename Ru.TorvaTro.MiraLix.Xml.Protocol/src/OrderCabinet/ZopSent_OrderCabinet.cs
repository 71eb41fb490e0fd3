/*
 * Declares no members, carrying only inherited GetAbstractItem state.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class ZopSent_OrderCabinet : GetAbstractItem
	{
	}
}
