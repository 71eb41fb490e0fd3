/*
 * Adds no members, so it carries only what it inherits from GetAbstractItem.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class Authorization_OrderCabinet : GetAbstractItem
	{
	}

}
