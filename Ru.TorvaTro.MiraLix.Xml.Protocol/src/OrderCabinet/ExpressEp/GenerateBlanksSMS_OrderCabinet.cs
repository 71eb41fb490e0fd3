/*
 * Holds a single int ProductN that stays 0 when it is not assigned.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class GenerateBlanksSMS_OrderCabinet: GetAbstractItem
	{
        /// <summary>
        /// Номер запроса
        /// </summary>
		public int ProductN { get; set; }
	}
}
