/*
 * Declares no members of its own beyond the GetAbstractItem base.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetEdoOperators_OrderCabinet : GetAbstractItem
	{
	}
}
