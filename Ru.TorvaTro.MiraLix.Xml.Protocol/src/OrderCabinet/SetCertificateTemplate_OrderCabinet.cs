/*
 * Pairs a ProductionId with an IsQualified flag that defaults to false.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetCertificateTemplate_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public bool IsQualified { get; set; }
	}
}
