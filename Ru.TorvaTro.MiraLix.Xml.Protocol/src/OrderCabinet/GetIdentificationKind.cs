/*
 * Holds a ProductionId; SetIdentificationKind adds the kind and point for the same id.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetIdentificationKind : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
