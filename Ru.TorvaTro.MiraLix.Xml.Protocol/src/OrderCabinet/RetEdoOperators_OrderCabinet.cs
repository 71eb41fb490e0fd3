/*
 * Holds an EdoInfo array that stays null, not empty, until assigned.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Xml.Protocol;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetEdoOperators_OrderCabinet : RetAbstractItem
	{
		public EdoInfo[] EdoInfos { get; set; }
	}
}
