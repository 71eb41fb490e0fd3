/*
 * Carries a product number plus a certificate and a signature, both kept as Base64 strings.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class ActivateCertificateByCert_OrderCabinet: GetAbstractItem
	{
		public int ProductN { get; set; }
		
		public string CertificateBase64 { get; set; }
		public string SignatureBase64 { get; set; }
	}
}
