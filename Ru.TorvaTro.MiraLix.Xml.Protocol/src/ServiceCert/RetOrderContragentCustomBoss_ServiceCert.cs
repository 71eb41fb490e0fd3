/*
 * Holds an OrderContragentCustomBoss, matching RetOrderContragentCustomBoss_OrderCabinet field for
 * field.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class RetOrderContragentCustomBoss_ServiceCert : RetAbstractItem
	{
		public OrderContragentCustomBoss OrderContragentCustomBoss { get; set; }
	}
}
