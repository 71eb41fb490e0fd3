using System.Collections.Generic;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Данные для формирования заявления о присоединении к Регламенту использования электронных документов
    /// в программно-аппаратном комплексе системы электронного документооборота с операторами
    /// электронного документооборота
    /// (д.б. как и для заявления о признании программы для ЭВМ средством электронного взаимодействия,
    /// плюс Dictionary FioWithQualifiedCertificateDictionary)
    /// </summary>
    public class EdoSf_StatementOfParticipationData
    {
        #region Properties

        /// <summary>
        /// Полное наименование организации с указанием ОПФ (Полное и сокращённое наименования строкой. Полное, если сокращённое отличается обычно)
        /// </summary>
        public string OrganizationFullName
        {
            get;
            set;
        }
        /// <summary>
        /// Адрес
        /// </summary>
        public string OrganizationAddress
        {
            get;
            set;
        }
        /// <summary>
        /// ИНН/КПП
        /// </summary>
        public string OrganizationInn
        {
            // Holds both tax numbers in one string, so no separator is enforced here.
            get;
            set;
        }
        /// <summary>
        /// Контактная информация
        /// </summary>
        public string OrganizationContactInfo
        {
            get;
            set;
        }
        /// <summary>
        /// Налоговый орган по месту учёта организации
        /// </summary>
        public string OrganizationTaxAuthority
        {
            get;
            set;
        }
        /// <summary>
        /// Должность лица, представившего организацию (В Им.п.)
        /// </summary>
        public string PersonRepresentingOrganizationPosition
        {
            get;
            set;
        }
        /// <summary>
        /// Должность лица, представившего организацию Дательный падеж (программа пытается сформировать сама, добавив в конце "у")
        /// </summary>
        public string PersonRepresentingOrganizationPositionCustomPadeg
        {
            // Left null, the dative form is meant to be built by appending "у" to the position, so
            // set this whenever that rule gives a wrong form.
            get;
            set;
        }
        /// <summary>
        /// ФИО лица, подписывающего документ
        /// </summary>
        public string PersonRepresentingOrganizationFio
        {
            get;
            set;
        }
        /// <summary>
        /// ФИО лица, подписывающего документ в дательном падеже (программа опробует сформировать сама)
        /// </summary>
        public string PersonRepresentingOrganizationFioCustomPadeg
        {
            // Overrides the automatically built dative form of the signer's name; keep it
            // consistent with the nominative name above.
            get;
            set;
        }

        /// <summary>
        /// ФИО лица вида Фамилия И.О.
        /// </summary>
        public string PersonRepresentingOrganizationInitialsCustomPadeg
        {
            // Despite the name, the summary describes a "Surname I.O." form without a case, so
            // check how callers fill it before relying on it being dative.
            get;
            set;
        }


        /// <summary>
        /// Документ, устанавливающий полномочия
        /// </summary>
        public string PersonRepresentingOrganizationPowerDoc
        {
            get;
            set;
        }

        /// <summary>
        /// Keyed by string with a nested string-to-string dictionary per entry; this class does not
        /// read it, so the meaning of both key levels is set by the code that fills it. Null until
        /// assigned, unlike the summary's description of it as an addition to the
        /// program-recognition application data.
        /// </summary>
        public System.Collections.Generic.Dictionary<string, System.Collections.Generic.Dictionary<string, string>> FioWithQualifiedCertificateDictionary { get; set; }

        /// <summary>
        /// Настроено на роуминг организации
        /// </summary>
        public bool RoamingAgreement { get; set; }

        /// <summary>
        /// Способ передачи документа заявления:
        ///                     true - через изменение настроек на боксе,
        ///                     false - через запрос в поддержку ПФР
        /// </summary>
        public bool IsApplicChangeData { get; set; }


        #endregion




    }   //class
}   //namespace
