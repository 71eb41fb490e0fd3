using System;

namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    public class MchdShortInfo
    {
        /// <summary>
        /// Свойство уникальный id
        /// </summary>
        public Guid Guid { get; set; }
        /// <summary>
        /// Тип МЧД
        /// </summary>
        public MchdType MchdType { get; set; }
        /// <summary>
        /// Внутренний номер, присвоенный представителем в его,собственной системе учета
        /// </summary>
        public string InternalNumber { get; set; }
        /// <summary>
        /// Дата начала действия полномочий
        /// </summary>
        public DateTime ValidFrom { get; set; }
        /// <summary>
        /// Максимальное допустимое время  до действия полномочий
        /// </summary>
        public DateTime ValidTo { get; set; }
        /// <summary>
        /// Дата отзыва
        /// </summary>
        public DateTime? RevokedDate { get; set; }
        /// <summary>
        /// Доверители
        /// </summary>
        public Trustee[] Trustees { get; set; }
        /// <summary>
        /// Доверенные лица
        /// </summary>
        public AuthorizedRepresentative[] AuthorizedRepresentatives { get; set; }
        /// <summary>
        /// <summary>Перечень полномочий представителя</summary>
        /// </summary>
        public Power[] Powers { get; set; }
        /// <summary>Версия схемы</summary>
        public string Version { get; set; }

        /// <summary>
        /// An inn rejected by IsNullOrEmpty returns null before any scan. Otherwise returns the
        /// first representative whose INN matches exactly and case-sensitively, or null.
        /// </summary>
        public AuthorizedRepresentative GetAuthorizedRepresentativeByInn(string inn)
        {
            if (inn.IsNullOrEmpty()) return null;
            
            // AuthorizedRepresentatives and each item's ContragentInfo must be non-null here, or
            // the scan throws NullReferenceException.
            foreach (var item in AuthorizedRepresentatives)
            {
                if (item.ContragentInfo.INN != inn) continue;
                return item;
            }

            return null;
        }
    }
}
