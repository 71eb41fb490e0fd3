/*
 * Carries a ProductN together with a full SimCard in Sim.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetSimOwnerGenerateRequestAndBlanks_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public SimCard Sim { get; set; }
	}
}
