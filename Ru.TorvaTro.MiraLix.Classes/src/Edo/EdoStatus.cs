namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    /// <summary>
    /// Статус ЭДО в СКУ 
    /// </summary>
    public enum EdoStatus
    {
        /// <summary>
        /// Неизвестен - ошибка
        /// </summary>
        UNKNOWN = 0,
        /// <summary>
        /// услуги нет
        /// </summary>
        NONE = 1,
        /// <summary>
        /// идёт выпуск сертификата
        /// </summary>
	    EXECUTING_CERTIFICATE = 2,
        ///<summary>
        ///сертификат выпущен
        ///</summary>
        CERTIFICATE_ISSUED = 3
    }
}
