using System;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    /// <summary>
    /// IsPersonal decides whether PersonalInfo or LegalInfo applies.
    /// </summary>
    public class RegistrationData
    {
        /// <summary>
        /// ИНН 
        /// </summary>
        public string Inn { get; set; }

        /// <summary>
        /// Наименование орга
        /// </summary>
        public string OrgName { get; set; }

        /// <summary>
        ///   ОГРН
        /// </summary>
        public string Ogrn { get; set; }

        /// <summary>
        ///   Данные пользователя
        /// </summary>
        public EdoRegistrationUserInfo UserInfo { get; set; }

        /// <summary>
        ///   Это физик?
        /// </summary>
        public bool IsPersonal { get; set; }

        /// <summary>
        ///  Данные ФЛ
        /// </summary>
        public ContragentPersonalInfo PersonalInfo { get; set; }

        /// <summary>
        ///  Данные ЮЛ
        /// </summary>
        public ContragentLegalInfo LegalInfo { get; set; }

        /// <summary>
        ///   Иностранный адрес
        /// </summary>
        public bool IsForeignAddress { get; set; }

        /// <summary>
        ///   Русский адрес
        /// </summary>
        public Address RussianAddress { get; set; }

        /// <summary>
        ///   Иностранный адрес
        /// </summary>
        public Address ForeignAddress { get; set; }   

        /// <summary>
        ///   Электронная почта
        /// </summary>
        public String eMail { get; set; }
    }
}
