/*
 * Pairs a UserId with a SignType held as a plain int.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetClientDocSignType : GetAbstractItem
	{
		public int UserId { get; set; }
		public int SignType { get; set; }
	}
}
