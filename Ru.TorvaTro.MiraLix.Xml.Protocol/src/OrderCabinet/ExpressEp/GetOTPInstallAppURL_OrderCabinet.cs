/*
 * Adds no members; it differs from GetOTPInstallQRCode_OrderCabinet only in its type name.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GetOTPInstallAppURL_OrderCabinet : GetAbstractItem
	{
	}
}
