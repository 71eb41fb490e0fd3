/*
 * Carries a SkuLogin and SkuPswd pair plus a TestSign string, all null by default.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificateTestedBySkuId_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		public string TestSign { get; set; }
	}
}
