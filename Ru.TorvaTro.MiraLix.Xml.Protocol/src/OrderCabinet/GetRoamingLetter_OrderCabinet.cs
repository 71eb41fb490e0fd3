/*
 * Declares no members beyond what GetAbstractItem provides.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRoamingLetter_OrderCabinet : GetAbstractItem
	{
	}
}
