namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Тип технического события журнала.
    /// </summary>
    public enum TechEventEnum
    {
        /// <summary>
        /// Важная ошибка
        /// </summary>
        ImportantError = 1
    }
}
