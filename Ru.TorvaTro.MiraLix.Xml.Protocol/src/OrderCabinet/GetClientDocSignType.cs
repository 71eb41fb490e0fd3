/*
 * Holds a UserId; SetClientDocSignType adds an int SignType to the same id.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetClientDocSignType : GetAbstractItem
	{
		public int UserId { get; set; }
	}
}
