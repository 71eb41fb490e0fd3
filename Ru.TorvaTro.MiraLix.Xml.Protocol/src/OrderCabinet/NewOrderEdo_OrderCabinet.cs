/*
 * Carries an eMail and a Phone string, both null unless assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class NewOrderEdo_OrderCabinet : GetAbstractItem
	{
		public string eMail { get; set; }
		public string Phone { get; set; }
	}
}
