/*
 * Declares no members, carrying only what GetAbstractItem provides.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetDeclarationBlank_OrderCabinet : GetAbstractItem
	{
	}
}
