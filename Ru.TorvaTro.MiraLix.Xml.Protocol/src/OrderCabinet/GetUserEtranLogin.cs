namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	/// <summary>
	/// Получение логина ИС ЕТРАН пользователя по номеру запроса
	/// </summary>
	public class GetUserEtranLogin: GetAbstractItem
	{
        /// <summary>
        /// Номер запроса
        /// </summary>
		public int ProductN { get; set; }
	}
}
