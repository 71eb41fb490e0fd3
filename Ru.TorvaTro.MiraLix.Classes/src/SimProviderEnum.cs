namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Идентификаторы операторов
    /// </summary>
    public enum SimProviderEnum
    {
        /// <summary>
        /// No member is 0, so default(SimProviderEnum) names no operator.
        /// </summary>
        Mts = 1,
        Megafon = 2
    }
}
