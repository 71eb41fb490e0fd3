/*
 * Carries an OrderProduct and a GenerateDocs flag that defaults to false.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class SendCertificateDn_ServiceCert : GetAbstractItem
	{
		public OrderProduct OrderProduct { get; set; }
		public bool GenerateDocs { get; set; }
	}
}
