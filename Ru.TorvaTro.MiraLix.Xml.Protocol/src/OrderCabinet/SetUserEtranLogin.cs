namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	/// <summary>
	/// Установка пользователю логина ИС ЕТРАН
	/// </summary>
	public class SetUserEtranLogin : GetAbstractItem
	{
        /// <summary>
        /// Номер запроса
        /// </summary>
		public int ProductN { get; set; }
        /// <summary>
        /// Логин ЕТРАН
        /// </summary>
		public string Login { get; set; }
	}
}
