/*
 * Holds an EdoRouteInfo array that is null rather than empty unless assigned.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetEdoRoutes_OrderCabinet : RetAbstractItem
	{
		public EdoRouteInfo[] EdoRoutes { get; set; }
	}

}
