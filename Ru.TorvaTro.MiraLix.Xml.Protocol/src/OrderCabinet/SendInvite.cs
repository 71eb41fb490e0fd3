/*
 * Carries an EdoOperatorId, a RoamingOrder and an EdoId string, like
 * CreateRoamingOrder_OrderCabinet but with EdoId.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SendInvite : GetAbstractItem
	{
		public int EdoOperatorId { get; set; }
		public RoamingOrder Order { get; set; }
		public string EdoId { get; set; }
	}

}
