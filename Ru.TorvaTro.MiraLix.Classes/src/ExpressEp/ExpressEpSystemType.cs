namespace Ru.TorvaTro.MiraLix.Classes.ExpressEp
{
    /// <summary>
    /// Тип системы интеграции для модуля электронных подписей
    /// </summary>
    public enum ExpressEpSystemType
    {
        /// <summary>
        /// Мобильный оператор
        /// </summary>
        MTS = 1,
        /// <summary>
        /// Система OTP
        /// </summary>
        OTP = 2,
        /// <summary>
        /// СМС-сервис
        /// </summary>
        SMS = 3,
        /// <summary>
        /// Не задана
        /// </summary>
        Unknown = 0
    }
}
