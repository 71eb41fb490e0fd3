/*
 * Carries INN, KPP and Name as strings, each null unless assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class IsActiveConnectionExists : GetAbstractItem
	{
		public string INN { get; set; }
		public string KPP { get; set; }
		public string Name { get; set; }
	}
}
