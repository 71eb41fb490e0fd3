/*
 * Pairs a ProductN with a Hash byte array that starts null.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class CheckAuthCode_OrderCabinet: GetAbstractItem
	{
		public int ProductN { get; set; }

		public byte[] Hash { get; set; }
	}
}
