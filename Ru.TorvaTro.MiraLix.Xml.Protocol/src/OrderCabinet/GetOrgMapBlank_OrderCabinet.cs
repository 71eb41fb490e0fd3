/*
 * Declares no members of its own beyond the base type.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrgMapBlank_OrderCabinet : GetAbstractItem
	{
	}
}
