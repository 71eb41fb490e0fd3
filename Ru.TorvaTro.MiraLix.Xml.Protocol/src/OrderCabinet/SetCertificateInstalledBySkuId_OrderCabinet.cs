/*
 * Carries a SkuLogin and SkuPswd pair instead of a numeric id.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificateInstalledBySkuId_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
	}
}
