/*
 * Holds a SkuLogin and SkuPswd pair, matching GetSimFormats_OrderCabinet field for field.
 */
using Ru.TorvaTro.MiraLix.Classes;
using System.Xml;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class GetSimProviders_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
	}
}
