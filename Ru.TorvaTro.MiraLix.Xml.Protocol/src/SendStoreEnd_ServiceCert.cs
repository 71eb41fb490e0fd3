/*
 * Carries OrderId, OrderProductionId and OrderProductN, as SendStoreOrder_ServiceCert does, plus
 * an OrderTimestamp byte array.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class SendStoreEnd_ServiceCert : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int OrderProductionId { get; set; }
		public int OrderProductN { get; set; }
		public byte[] OrderTimestamp { get; set; }
	}
}
