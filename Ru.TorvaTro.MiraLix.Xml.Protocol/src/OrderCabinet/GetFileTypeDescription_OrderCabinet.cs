/*
 * Adds no members to what GetAbstractItem already holds.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetFileTypeDescription_OrderCabinet : GetAbstractItem
	{
	}
}
