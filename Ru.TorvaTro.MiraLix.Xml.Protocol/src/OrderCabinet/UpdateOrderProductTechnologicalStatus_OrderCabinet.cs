/*
 * Pairs a ProductN with a TechnologicalStatus held as a plain int.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class UpdateOrderProductTechnologicalStatus_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public int TechnologicalStatus { get; set; }
	}
}
