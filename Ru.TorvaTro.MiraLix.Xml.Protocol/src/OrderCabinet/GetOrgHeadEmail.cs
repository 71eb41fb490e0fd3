/*
 * Holds a ProductN; SetOrgHeadEmail adds an Email string for the same number.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetOrgHeadEmail : GetAbstractItem
	{
		public int ProductN { get; set; }
	}
}
