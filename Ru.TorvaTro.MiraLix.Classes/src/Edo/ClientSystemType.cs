namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    /// <summary>
    /// Система клиента 
    /// </summary>
    public enum ClientSystemType
    {
        /// <summary>
        /// Система клиента - не 1С
        /// </summary>
        Standard = 1,

        /// <summary>
        /// Система клиента 1С
        /// </summary>
        _1C = 2,

        /// <summary>
        /// Не задана
        /// </summary>
        Unknown = 0,

        /// <summary>
        /// Система клиента - не 1С (другое имя Standard)
        /// </summary>
        Other = Standard,

        /// <summary>
        /// Система клиента 1С (другое имя _1C)
        /// </summary>
        AT = _1C
    }
}
