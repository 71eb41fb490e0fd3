/*
 * Carries both a ProductionId and a ProductN, each 0 unless set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class ReGenerateEdoSfParticipiation_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public int ProductN { get; set; }
	}

}
