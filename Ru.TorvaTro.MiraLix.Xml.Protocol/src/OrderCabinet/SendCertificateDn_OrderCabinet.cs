/*
 * Carries an OrderProduct plus a GenerateDocs flag, matching SendCertificateDn_ServiceCert in
 * shape.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendCertificateDn_OrderCabinet : GetAbstractItem
	{
		public OrderProduct OrderProduct { get; set; }
		public bool GenerateDocs { get; set; }
	}

}
