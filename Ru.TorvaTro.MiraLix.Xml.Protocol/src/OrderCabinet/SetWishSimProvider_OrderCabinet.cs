/*
 * Carries a SkuLogin and SkuPswd pair, SimProvider as a plain int rather than the SimProvider
 * class, and the ints ProductN and N.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetWishSimProvider_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		public int SimProvider { get; set; }
		public int ProductN { get; set; }
		public int N { get; set; }
	}
}
