/*
 * Names a file by FileId together with an int Owner, both 0 by default.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class DeleteFile_OrderCabinet: GetAbstractItem
	{
		public int Owner { get; set; }
		public int FileId { get; set; }
	}
}
