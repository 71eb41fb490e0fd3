namespace Ru.TorvaTro.MiraLix.Classes.Filters
{
    using System;

    /// <summary>
    ///  Filter для данных, выводимых в отчете по этапам маршрута
    /// </summary>
    public class StepStatisticFilter
    {
        /// <summary>
        ///  Заявки, созданные с датой
        /// </summary>
        public DateTime FromDate { get; set; }

        /// <summary>
        ///  Заявки, созданные по дату
        /// </summary>
        public DateTime ToDate { get; set; }

        /// <summary>
        ///  Разделять данные по операторам
        /// </summary>
        public int[] ByOperators { get; set; }

        /// <summary>
        ///  Выводить маршруты отдельно
        /// </summary>
        public bool ShowSeparateWorkflow { get; set; }

        /// <summary>
        ///  Выводить только необходимые статусы заявок
        /// </summary>
        public int[] ShowedStatuses { get; set; }

        /// <summary>
        ///  Представление отчета
        /// </summary>
        public ReportViewType ReportViewType { get; set; }
    }
}
