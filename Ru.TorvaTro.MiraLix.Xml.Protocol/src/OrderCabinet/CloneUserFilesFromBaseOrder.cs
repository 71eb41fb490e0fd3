/*
 * Carries a base OrderProduct, an int DublicatedOrder and an IsAccredited flag that defaults to
 * false.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class CloneUserFilesFromBaseOrder : GetAbstractItem
	{
		public OrderProduct BaseOrderProduct { get; set; }
		public int DublicatedOrder { get; set; }
		public bool IsAccredited { get; set; }
	}
}
