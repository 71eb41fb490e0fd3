/*
 * Holds a single ProductionId that stays 0 if it is not set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOldCertificates_OrderCabinet:GetAbstractItem
	{
		public int ProductionId { get; set; }
	}

}
