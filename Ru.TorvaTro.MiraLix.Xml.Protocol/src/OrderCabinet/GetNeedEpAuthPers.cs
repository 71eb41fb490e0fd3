/*
 * Holds one FileId; SetNeedEpAuthPers pairs the same id with a NeedEp flag.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetNeedEpAuthPers : GetAbstractItem
	{
		public int FileId { get; set; }
	}
}
