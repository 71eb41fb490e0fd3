namespace Ru.TorvaTro.MiraLix.Classes.Additions
{
    /// <summary>
    /// Класс для хранения Обращение к Заявке, Примечание к Заявке
    /// </summary>
    public class AttentionOrder
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Id Заявки
        /// </summary>
        public int OrderId { get; set; }

        /// <summary>
        /// Оператор
        /// </summary>
        public Operator Operator { get; set; }

        /// <summary>
        /// Комментарий
        /// </summary>
        public string Comment { get; set; }

        /// <summary>
        /// Удалено
        /// </summary>
        public bool Deleted { get; set; }
    }
}
