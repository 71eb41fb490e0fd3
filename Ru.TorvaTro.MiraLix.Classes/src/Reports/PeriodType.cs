namespace Ru.TorvaTro.MiraLix.Classes.Reports
{
    /// <summary>
    /// Типы периодов для отчета по оперативной отчетности
    /// </summary>
    public enum PeriodType
    {
        /// <summary>
        /// Day is 0, so an unset period defaults to Day.
        /// </summary>
        Day = 0,
        Week = 1,
        Month = 2
    }
}
