/*
 * Adds no members; its shape matches GetOTPInstallAppURL_OrderCabinet exactly.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetOTPInstallQRCode_OrderCabinet : GetAbstractItem
	{
	}
}
