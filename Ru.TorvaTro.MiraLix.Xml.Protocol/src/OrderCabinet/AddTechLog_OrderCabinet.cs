/*
 * Pairs a ProductN with a Text, unlike AddLog_OrderCabinet, which keys its text by ProductionId.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class AddTechLog_OrderCabinet : GetAbstractItem
	{
		public int ProductN { get; set; }
		public string Text { get; set; }
	}
}
