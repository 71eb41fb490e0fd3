/*
 * Holds a single ProductionId, 0 unless the caller sets it.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendOrgHeaderMail : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
