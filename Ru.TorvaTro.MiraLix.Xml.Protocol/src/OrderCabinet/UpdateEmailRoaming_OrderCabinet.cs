/*
 * Carries Email and Fio strings with an int RoamingOrderId.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class UpdateEmailRoaming_OrderCabinet : GetAbstractItem
	{
		public string Email { get; set; }
		public string Fio { get; set; }
		public int RoamingOrderId { get; set; }
	}
}
