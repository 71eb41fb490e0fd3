/*
 * Holds a single ProductionId, the same shape as GetIdentificationKind.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetUserIdentificationPoint : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
