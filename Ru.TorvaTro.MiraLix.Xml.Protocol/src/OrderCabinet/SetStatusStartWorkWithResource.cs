/*
 * Holds a ProductionId, whereas the _OrderCabinet variant holds a SkuLogin and SkuPswd pair.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetStatusStartWorkWithResource : GetAbstractItem
	{
		public int ProductionId { get; set; }
	}
}
