/*
 * Holds one ProductionId, 0 unless the caller assigns it.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrderWorkflowStep : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
