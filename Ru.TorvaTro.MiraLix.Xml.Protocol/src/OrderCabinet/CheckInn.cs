/*
 * Carries a single Inn string, null unless the caller sets it.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class CheckInn : GetAbstractItem
	{
		public string Inn { get; set; }
	}

}
