/*
 * Carries one OrderContragentCustomBoss, the type that RetOrderContragentCustomBoss_OrderCabinet
 * also holds.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendOrderContragentCustomBoss_OrderCabinet : GetAbstractItem
	{
		public OrderContragentCustomBoss OrderContragentCustomBoss { get; set; }
	}
}
