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
        _1C = 2
    }
}
