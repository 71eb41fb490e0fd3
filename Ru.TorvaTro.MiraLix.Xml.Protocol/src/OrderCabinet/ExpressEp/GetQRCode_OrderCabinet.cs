/*
 * Carries two ints, UniqueCode and N, both 0 unless set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetQRCode_OrderCabinet: GetAbstractItem
	{
		public int UniqueCode { get; set; }
		public int N { get; set; }
	}
}
