/*
 * Holds a List of SimCard, the type AddNewAuthCertQuery_OrderCabinet carries singly.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetUserSims_OrderCabinet : RetAbstractItem
	{
		public List<SimCard> SimCards { get; set; }
	}
}
