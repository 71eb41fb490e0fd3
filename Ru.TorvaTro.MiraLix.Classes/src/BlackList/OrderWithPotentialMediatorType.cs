namespace Ru.TorvaTro.MiraLix.Classes.BlackList
{
    /// <summary>
    /// Тип заказа с потенциальным посредниками
    /// </summary>
    public enum OrderWithPotentialMediatorType
    {
        /// <summary>
        /// Заказ нет в поисках посредника
        /// </summary>
        NoMediator = 0,
        /// <summary>
        /// Заказ - потенциальный посредник
        /// </summary>
        PotentialMediator = 1,
        /// <summary>
        /// Заказ - посредник
        /// </summary>
        Mediator = 2
    }
}
