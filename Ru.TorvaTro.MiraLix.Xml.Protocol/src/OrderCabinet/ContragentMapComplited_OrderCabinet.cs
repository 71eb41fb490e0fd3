/*
 * Declares no members of its own; everything it carries comes from GetAbstractItem.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class ContragentMapComplited_OrderCabinet : GetAbstractItem
	{

	}
}
