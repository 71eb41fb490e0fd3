/*
 * Carries MchdGuid as plain string text plus an AlsoLoadToCustomBoss flag that defaults to false.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetMchdInfo_OrderCabinet : GetAbstractItem
	{
		public string MchdGuid { get; set; }
		public bool AlsoLoadToCustomBoss { get; set; }
	}
}
