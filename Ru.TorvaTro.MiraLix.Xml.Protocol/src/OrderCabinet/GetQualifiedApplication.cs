/*
 * Adds nothing to GetAbstractItem, so it holds only inherited members.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetQualifiedApplication : GetAbstractItem
	{

	}
}
