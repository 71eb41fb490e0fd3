namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    /// <summary>
    /// Уровень отчета
    /// </summary>
    public enum ReportLevel
    {
        /// <summary>
        /// Заказ
        /// </summary>
        Order,
        /// <summary>
        /// Продуктовая строка
        /// </summary>
        Product,
        /// <summary>
        /// Подзаказ(создание сертификата)
        /// </summary>
        SubOrder
    }
}
