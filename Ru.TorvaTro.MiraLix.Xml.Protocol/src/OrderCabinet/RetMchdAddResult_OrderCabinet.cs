/*
 * Holds an MchdAddResult in Value alongside a free-text Comment string.
 */
using Ru.TorvaTro.MiraLix.Classes.Mchd;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetMchdAddResult_OrderCabinet: RetAbstractItem
	{
		public MchdAddResult Value { get; set; }
		public string Comment { get; set; }
	}
}
