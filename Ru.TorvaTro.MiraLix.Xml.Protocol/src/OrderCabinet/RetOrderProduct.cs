/*
 * Holds an OrderProduct together with an OldInn string kept beside it.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetOrderProduct : RetAbstractItem
	{
		public OrderProduct OrderProduct { get; set; }
		public string OldInn { get; set; }
	}
}
