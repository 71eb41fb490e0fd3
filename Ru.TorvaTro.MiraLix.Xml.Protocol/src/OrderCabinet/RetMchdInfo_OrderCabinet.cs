/*
 * Holds an MchdShortInfo in MchdData together with a Comment string that is null by default.
 */
using Ru.TorvaTro.MiraLix.Classes.Mchd;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
    public class RetMchdInfo_OrderCabinet : RetAbstractItem
	{
		public MchdShortInfo MchdData { get; set; }
		public string Comment { get; set; }
	}
}
