/*
 * Declares only an empty public constructor, so it adds no state to GetAbstractItem.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class GetOrderContragentCustomBoss_ServiceCert : GetAbstractItem
	{
		public GetOrderContragentCustomBoss_ServiceCert()
		{
		}
	}
}
