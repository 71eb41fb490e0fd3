/*
 * Carries a ProductionId and a ProductionN, both ints defaulting to 0.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class SendCertificateOrder_ServiceCert : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public int ProductionN { get; set; }
	}
}
