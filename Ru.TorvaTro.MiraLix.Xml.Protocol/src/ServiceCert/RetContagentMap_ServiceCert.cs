/*
 * Holds a ContragentMapInfo in Map, like RetContagentMap_OrderCabinet.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class RetContagentMap_ServiceCert : RetAbstractItem
	{
		public ContragentMapInfo Map { get; set; }
	}
}
