namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
	/// <summary>
	/// Получить данные по заявке
	/// </summary>
	public class GetMobilePhone_OrderCabinet : GetAbstractItem
	{
        /// <summary>
        /// Номер запроса
        /// </summary>
		public int ProductN { get; set; }
	}
}
