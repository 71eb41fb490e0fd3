using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    /// <summary>
    /// Заявка .NET
    /// </summary>
    public class OrderLite
    {
        public int Id { get; set; }
        /// <summary>
        /// ProductionId is kept beside Id, and report rows carry both.
        /// </summary>
        public int ProductionId { get; set; }

        /// <summary>
        /// Список продуктов
        /// </summary>
        public List<OrderProductLite> ProductsOrServices { get; set; }

        /// <summary>
        /// Контрагент
        /// </summary>
        public ContragentLite Contragent { get; set; }

        /// <summary>
        /// Договор (для самостоятельной регистрации не заполняется)
        /// </summary>
        public ContragentContract Contract { get; set; }

        /// <summary>
        /// Id РЦ
        /// </summary>
        public int? RailwayId { get; set; }

        /// <summary>
        /// Id рабочего процесса
        /// </summary>
        public int? WorkFlowId { get; set; }

        /// <summary>
        /// Текущий этап
        /// </summary>
        public WorkFlowStep CurrentStep { get; set; }

        /// <summary>
        /// Прикрепляемые файлы
        /// </summary>
        public SkuFileCollection Files { get; set; }

    }
}
