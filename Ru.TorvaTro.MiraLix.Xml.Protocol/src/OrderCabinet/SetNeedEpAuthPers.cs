/*
 * Pairs a FileId with a NeedEp flag that defaults to false.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetNeedEpAuthPers : GetAbstractItem
	{
		public int FileId { get; set; }
		public bool NeedEp { get; set; }
	}
}
