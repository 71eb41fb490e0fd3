/*
 * Carries a ProductionId and a Timestamp byte array that starts null.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendToEdoSfRegistration_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public byte[] Timestamp { get; set; }
	}
}
