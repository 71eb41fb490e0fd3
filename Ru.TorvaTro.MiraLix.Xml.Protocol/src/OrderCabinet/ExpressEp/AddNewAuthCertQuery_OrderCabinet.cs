/*
 * Carries SkuLogin and SkuPswd strings with a SimCard and an AuthorizationCertificate, each
 * assigned by the caller.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class AddNewAuthCertQuery_OrderCabinet: GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		public SimCard SimCard { get; set; }
		public AuthorizationCertificate AuthorizationCertificate { get; set; }

	}
}
