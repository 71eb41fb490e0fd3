/*
 * Adds no members; GetContagentMap_ServiceCert has the same empty shape in another namespace.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetContagentMap_OrderCabinet : GetAbstractItem
	{
	}
}
