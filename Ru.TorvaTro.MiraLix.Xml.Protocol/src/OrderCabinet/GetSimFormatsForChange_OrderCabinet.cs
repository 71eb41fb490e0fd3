/*
 * Carries only a SkuLogin and SkuPswd pair, the same shape as GetSimFormats_OrderCabinet.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetSimFormatsForChange_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
	}
}
