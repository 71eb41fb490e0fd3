/*
 * Declares no members, matching GetContagentMap_OrderCabinet in shape.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class GetContagentMap_ServiceCert : GetAbstractItem
	{

	}
}
