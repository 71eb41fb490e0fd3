/*
 * Holds a List of SimProviderRegion, the type SetSimNumberAndRegion_OrderCabinet also carries
 * singly.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetSimProviderRegions_OrderCabinet : RetAbstractItem
	{
		public List<SimProviderRegion> Regions { get; set; }
	}

}
