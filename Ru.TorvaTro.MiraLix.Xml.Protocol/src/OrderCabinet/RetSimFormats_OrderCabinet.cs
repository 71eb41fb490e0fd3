/*
 * Holds a List of SimCardFormFactor in SimFormats, null until the list is assigned.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetSimFormats_OrderCabinet : RetAbstractItem
	{
		public List<SimCardFormFactor> SimFormats { get; set; }

	}
}
