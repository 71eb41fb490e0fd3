namespace Ru.TorvaTro.MiraLix.Classes.GVC
{
    /// <summary>
    /// Тип контролируемого субъекта
    /// </summary>
    public enum ContrType
    {
        /// <summary>
        /// Юридические лица
        /// </summary>
        UL = 0
        /// <summary>
        /// Физические лица
        /// </summary>
        , FL = 1
        /// <summary>
        /// Индивидуальные предприниматели
        /// </summary>
        , IP = 2
    }
}
