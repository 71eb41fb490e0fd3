/*
 * Holds a single int ProductN, the same shape as GenerateBlanksSMS_OrderCabinet.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	public class IsSMSAuthConfirmed_OrderCabinet: GetAbstractItem
	{
        /// <summary>
        /// Номер запроса
        /// </summary>
		public int ProductN { get; set; }

	}
}
