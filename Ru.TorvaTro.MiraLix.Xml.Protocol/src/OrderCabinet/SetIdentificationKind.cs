/*
 * Carries a ProductionId with an IdentificationKind and a UserIdentificationPoint, while the
 * matching Get types hold only the id.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetIdentificationKind : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public IdentificationKind IdentificationKind { get; set; }
		public UserIdentificationPoint UserIdentificationPoint { get; set; }
	}
}
