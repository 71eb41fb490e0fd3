namespace Ru.TorvaTro.MiraLix.Classes.Reports
{
    /// <summary>
    /// Типы отделов
    /// </summary>
    public enum Departament
    {
        #region Линия 1
        /// <summary>
        /// Линия 1
        /// </summary>
        FirstLine = 0
        #endregion
        #region Линия 2
        /// <summary>
        /// Линия 2
        /// </summary>
        , SecondLine = 1
        #endregion
        #region Отдел реестра контрагентов и выставления счетов
        /// <summary>
        /// Отдел реестра контрагентов и выставления счетов
        /// </summary>
        , ContragentRegAndBills = 2
        #endregion
        #region Отдел отправки заказов
        /// <summary>
        /// Отдел отправки заказов
        /// </summary>
        , SendingOfOrders = 3
        #endregion
    }
}
