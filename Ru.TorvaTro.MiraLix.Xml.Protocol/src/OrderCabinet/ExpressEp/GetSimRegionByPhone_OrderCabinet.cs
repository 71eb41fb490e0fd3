/*
 * Carries the mobile phone as plain string text, with no format check at this level.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetSimRegionByPhone_OrderCabinet : GetAbstractItem
	{
		public string MobilePhone { get; set; }
	}
}
