/*
 * Carries a product number with an activation code; unset values stay 0 and null.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class ActivateCertificate_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		
		public string ActivationCode { get; set; }
	}
}
