/*
 * Pairs a ProductionId with a log Text, which is null until set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class AddLog_OrderCabinet : GetAbstractItem
	{
		public int ProductionId { get; set; }
		public string Text { get; set; }
	}

}
