using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.Etran
{
    /// <summary>
    /// Представляет информацию о пользователе, полученную при авторизации в ЭТРАН.
    /// </summary>
    // Используется только для десериализации (заполнения данными). 
    [XmlRoot("USER_INFO", Namespace = "", IsNullable = false)]
    public class LoginInfo
    {
        /// <summary>
        /// Получает или задает Три составляющие ФИО.
        /// </summary>
        [XmlElement("FIO")]
        public string Fio { get; set; }

        /// <summary>
        /// Получает или задает УН заказчика.
        /// </summary>
        [XmlElement("ID")]
        public string Un { get; set; }

        /// <summary>
        /// Получает или задает служебный ли это пользователь.
        /// </summary>
        [XmlElement("IsRZD")]
        public bool IsRzd { get; set; }

        /// <summary>
        /// Получает или задает идентификатор подразделения пользователя.
        /// </summary>       
        [XmlElement("ORG_ID")]
        public int OrgId { get; set; }

        /// <summary>
        /// Получает или задает ИНН заказчика.
        /// </summary>
        [XmlElement("INN")]
        public string Inn { get; set; }

        /// <summary>
        /// Получает или Задает КПП заказчика.
        /// </summary>       
        [XmlElement("KPP")]
        public string Kpp { get; set; }

        /// <summary>
        /// Получает или задает работаем ли мы с тестовым порталом ЭТРАН.
        /// </summary>
        [XmlElement("TestETRAN")]
        public bool IsTestEtran { get; set; }
    }
}
