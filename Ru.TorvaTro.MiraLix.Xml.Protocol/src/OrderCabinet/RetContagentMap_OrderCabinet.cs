/*
 * Holds a ContragentMapInfo in Map on top of the empty RetAbstractItem base.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetContagentMap_OrderCabinet : RetAbstractItem
	{
		public ContragentMapInfo Map { get; set; }
	}
}
