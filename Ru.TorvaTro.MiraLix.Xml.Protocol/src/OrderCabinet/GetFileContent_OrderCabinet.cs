/*
 * Holds one FileId, mirroring GetFileContent_ServiceCert in the ServiceCert namespace.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetFileContent_OrderCabinet : GetAbstractItem
	{
		public int FileId { get; set; }
	}

}
