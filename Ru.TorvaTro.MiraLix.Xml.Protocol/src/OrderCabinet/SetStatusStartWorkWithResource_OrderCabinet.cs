/*
 * Carries only a SkuLogin and SkuPswd pair, with no numeric id.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetStatusStartWorkWithResource_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
    }
}
