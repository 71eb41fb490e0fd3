/*
 * Holds a List of Region that is null until assigned.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetRegions : RetAbstractItem
	{
		public List<Region> Regions { get; set; }
	}
}
