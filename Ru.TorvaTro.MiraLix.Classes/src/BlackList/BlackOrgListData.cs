using System;

namespace Ru.TorvaTro.MiraLix.Classes.BlackList
{
    /// <summary>
    /// Описание файла со списком ЧС (для кодирования в XML)
    /// </summary>
    public class BlackOrgListData
    {
        /// <summary>
        /// A record stays in the list when removed. Deleted marks it instead.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// ИНН
        /// </summary>
        public String INN { get; set; }

        /// <summary>
        /// КПП 
        /// </summary>
        public String KPP { get; set; }

        /// <summary>
        /// Название компании
        /// </summary>
        public String CompanyName { get; set; }

        /// <summary>
        /// Контактное лицо
        /// </summary>
        public String Contacts { get; set; }

        /// <summary>
        /// Причина блокировки
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// Файл документа (нужен для его загрузки с целью предоставления пользоваетлю ждя скачки)
        /// </summary>
        public SkuFile File { get; set; }

        /// <summary>
        /// Дата создания
        /// </summary>
        public DateTime CreateDate { get; set; }

        /// <summary>
        ///   Удален
        /// </summary>
        public Boolean Deleted { get; set; }        
    }
}
