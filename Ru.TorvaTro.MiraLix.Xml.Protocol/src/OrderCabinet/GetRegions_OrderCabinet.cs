/*
 * Carries a SkuLogin and SkuPswd pair plus an int IndexPart that defaults to 0.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetRegions_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		public int IndexPart { get; set; }
	}
}
