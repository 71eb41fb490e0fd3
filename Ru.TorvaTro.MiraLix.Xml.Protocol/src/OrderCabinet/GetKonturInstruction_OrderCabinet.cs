/*
 * Declares no members and inherits everything from GetAbstractItem.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetKonturInstruction_OrderCabinet : GetAbstractItem
	{
	}
}
