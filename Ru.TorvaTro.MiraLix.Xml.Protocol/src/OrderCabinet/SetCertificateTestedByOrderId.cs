/*
 * Pairs a ProductionId with a TestSign string that is null unless set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificateTestedByOrderId : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public string TestSign { get; set; }
	}
}
