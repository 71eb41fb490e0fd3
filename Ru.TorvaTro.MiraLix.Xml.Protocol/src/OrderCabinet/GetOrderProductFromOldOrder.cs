/*
 * Carries CertHash as a string together with an int TemplateId.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrderProductFromOldOrder : GetAbstractItem
	{
		public string CertHash { get; set; }
		public int TemplateId { get; set; }
	}
}
