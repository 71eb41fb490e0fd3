/*
 * Holds one EdoRouteInfo, whereas RetEdoRoutes_OrderCabinet holds an array of them.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetEdoRoute_OrderCabinet : RetAbstractItem
	{
		public EdoRouteInfo EdoRoute { get; set; }
	}

}
