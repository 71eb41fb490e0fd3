/*
 * Carries a single Snils string, null unless set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SnilsCheck : GetAbstractItem
	{
		public string Snils { get; set; }
	}
}
