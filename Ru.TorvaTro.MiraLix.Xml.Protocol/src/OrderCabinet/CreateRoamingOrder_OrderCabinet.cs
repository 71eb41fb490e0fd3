/*
 * Carries an int EdoOperatorId, a RoamingOrder and a ClientSystemType value, with no logic of its
 * own.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class CreateRoamingOrder_OrderCabinet : GetAbstractItem
	{
		public int EdoOperatorId { get; set; }
		public RoamingOrder Order { get; set; }
		public ClientSystemType ClientSystemType { get; set; }
	}

}
