/*
 * Carries a ProductionId and a ProductionN, the same pair that SendCertificateOrder_ServiceCert
 * holds.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendCertificateOrder_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public int ProductionN { get; set; }
	}
}
