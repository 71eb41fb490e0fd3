/*
 * Holds an OrderContragentCustomBoss, the same type that
 * SendOrderContragentCustomBoss_OrderCabinet carries.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetOrderContragentCustomBoss_OrderCabinet : RetAbstractItem
	{
		public OrderContragentCustomBoss OrderContragentCustomBoss { get; set; }
	}
}
