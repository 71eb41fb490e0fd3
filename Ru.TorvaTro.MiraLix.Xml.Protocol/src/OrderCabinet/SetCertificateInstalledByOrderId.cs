/*
 * Identifies by ProductionId, while the BySkuId variant uses a SkuLogin and SkuPswd pair.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificateInstalledByOrderId : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
