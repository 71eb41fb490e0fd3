/*
 * Carries SkuLogin, SkuPswd, a SimFormat code and the ints ProductN and N.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class LinkSimWithWishFormat_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		/// <summary>
		/// Typed as a short, so it holds only values from -32768 to 32767.
		/// </summary>
		public short SimFormat { get; set; }
		public int ProductN { get; set; }
		public int N { get; set; }
	}
}
