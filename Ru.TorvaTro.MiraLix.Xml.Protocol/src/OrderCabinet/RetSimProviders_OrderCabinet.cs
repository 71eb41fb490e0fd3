/*
 * Holds a List of SimProvider, null until the list is assigned.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetSimProviders_OrderCabinet : RetAbstractItem
	{
		public List<SimProvider> SimProviders { get; set; }
	}
}
