/*
 * Declares no members; everything it carries comes from the GetAbstractItem base.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrderContragentCustomBoss_OrderCabinet : GetAbstractItem
	{
	}
}
