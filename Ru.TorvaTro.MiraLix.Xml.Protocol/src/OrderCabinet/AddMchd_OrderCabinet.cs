/*
 * Carries raw Content and Signature bytes with a file name and a flag; both byte arrays default to
 * null.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class AddMchd_OrderCabinet : GetAbstractItem
	{
		public byte[] Content { get; set; }
		public byte[] Signature { get; set; }
		public string MchdFileName { get; set; }
		public bool AlsoLoadToCustomBoss { get; set; }
	}
}
