/*
 * Holds one FileId, as GetFileContent_OrderCabinet does.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert
{
	public class GetFileContent_ServiceCert : GetAbstractItem
	{
		public int FileId { get; set; }
	}
}
