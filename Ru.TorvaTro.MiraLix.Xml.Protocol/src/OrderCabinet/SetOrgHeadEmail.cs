/*
 * Pairs a ProductN with an Email string that is null unless set.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetOrgHeadEmail : GetAbstractItem
	{
		public int ProductN { get; set; }
		public string Email { get; set; }
	}
}
