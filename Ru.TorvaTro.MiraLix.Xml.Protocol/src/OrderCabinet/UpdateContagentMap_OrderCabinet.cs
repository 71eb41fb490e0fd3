/*
 * Carries an UpdatedMap of type ContragentMapInfo, the type that the RetContagentMap types hold.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class UpdateContagentMap_OrderCabinet : GetAbstractItem
	{
		public ContragentMapInfo UpdatedMap { get; set; }
	}
}
