/*
 * Carries one OrderContragentCustomBoss, the same shape as its OrderCabinet namesake.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class SendOrderContragentCustomBoss_ServiceCert : GetAbstractItem
	{
		public OrderContragentCustomBoss OrderContragentCustomBoss { get; set; }
	}
}
