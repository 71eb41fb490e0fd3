/*
 * Holds one ProductionId; the BySkuId variant swaps it for a SkuLogin and SkuPswd pair.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificatePrintedByOrderId : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
