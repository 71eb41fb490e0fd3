/*
 * Has the same Owner and FileId pair as DeleteFile_OrderCabinet, in the ServiceCert namespace.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class DeleteFile_ServiceCert: GetAbstractItem
	{
		public int Owner { get; set; }
		public int FileId { get; set; }
	}
}
