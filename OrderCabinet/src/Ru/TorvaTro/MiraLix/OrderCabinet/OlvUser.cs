namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// Строка списка пользователей заявки (olvFast)
    /// </summary>
    internal class OlvUser
    {
        /// <summary>
        /// Номер продукта пользователя в заявке
        /// </summary>
        public int N { get; set; }
        /// <summary>
        /// Идентификатор производства (подзаявки)
        /// </summary>
        public int ProductionId { get; set; }
        /// <summary>
        /// Продукт
        /// </summary>
        public string Product { get; set; }
        /// <summary>
        /// Пользователь
        /// </summary>
        public string User { get; set; }
        /// <summary>
        /// Статус пользователя
        /// </summary>
        public string UserStatus { get; set; }
        /// <summary>
        /// Текст действия
        /// </summary>
        public string Action { get; set; }
        /// <summary>
        /// Действие
        /// </summary>
        public OlvUserAction ActionEnum { get; set; }
        /// <summary>
        /// Картинка кнопки: 0, 1 или 2
        /// </summary>
        public int Button { get; set; }
        /// <summary>
        /// Текст ссылки на документы
        /// </summary>
        public string Files { get; set; }
        /// <summary>
        /// Номер СКЗИ (токена)
        /// </summary>
        public string SKPNumber { get; set; }
        /// <summary>
        /// Имя контейнера сертификата
        /// </summary>
        public string CertificateContainerName { get; set; }
    }
}
