namespace Ru.TorvaTro.MiraLix.Classes
{
    public enum AddressType
    {
        /// <summary>
        ///   Юридический адрес
        /// </summary>
        Legal = 1,

        /// <summary>
        ///   Фактический адрес
        /// </summary>
        Fact = 2,

        /// <summary>
        ///   Почтовый адрес
        /// </summary>
        Mailing = 3,

        /// <summary>
        ///   Адрес доставки
        /// </summary>
        Delivery = 4
    }
    /// <summary>
    /// This has no explicit values, so reordering the members shifts their stored numbers. The same
    /// applies to IdentificationKind.
    /// </summary>
    public enum BlackListRecordType
    {
        /// <summary>
        /// По ФИО
        /// </summary>
        ByFio,
        /// <summary>
        /// По адресу электронной почты
        /// </summary>
        ByEmail,
        /// <summary>
        /// По номеру телефона
        /// </summary>
        ByPhone,
        /// <summary>
        /// По MAC адресу
        /// </summary>
        ByMac,
        /// <summary>
        /// По IP адресу
        /// </summary>
        ByIp,
        /// <summary>
        /// По адресу доставки
        /// </summary>
        ByDelivery,
        /// <summary>
        /// Без черного списка
        /// </summary>
        No
    }
    public enum ComeBackLetterReasonType
    {
        /// <summary>
        /// Срок действия заявления истек
        /// </summary>
        ApplicationUser = 1,

        /// <summary>
        /// Отказ от получения
        /// </summary>
        RefuseGet = 2,

        /// <summary>
        /// Адресат отсутствует
        /// </summary>
        UserIsAbsent = 3,

        /// <summary>
        /// Нет такого адреса
        /// </summary>
        NoAddress = 4,

        /// <summary>
        /// Истек срок хранения
        /// </summary>
        StorageLife = 5,

        /// <summary>
        /// прочее
        /// </summary>
        Other = 6
    }
    public enum ContactType
    {
        /// <summary>
        /// The values start at 1, so zero does not name a member.
        /// </summary>
        Unknown = 1,
        eMail = 2,
        Phone = 3,

        Fax = 4,
        Mobile = 5,
        ICQ = 6,
        Skype = 7,
        Web = 8
    }
    /// <summary>
    ///   Тип внешней системы заказа сертификата
    /// </summary>
    public enum ExternalSystemType
    {
        /// <summary>
        ///  Неизвестен
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Unknown is 0, so an unset value reads as Unknown.
        /// </summary>
        Other = 1,
        Etran = 2,
        Etzp = 3,
        Qualified = 4,
        Mercury = 5,
        Cri = 6,
        Sfakt = 7,
        ExpressEp = 8,
        QualifiedEtran = 9,
        QualifiedEtzp = 10,
        QualifiedGvc = 11
    }
    /// <summary>
    ///   Тип идентификация юзера
    /// </summary>
    public enum IdentificationKind
    {
        /// <summary>
        ///   Личный визит
        /// </summary>
        Personal,

        /// <summary>
        ///   Удаленно с сертификатом
        /// </summary>
	    RemoteCert,

        /// <summary>
        ///   Удаленно с паспортом
        /// </summary>
	    RemotePassport,

        /// <summary>
        ///   Удаленно системой
        /// </summary>
        RemoteSystem
    }
    /// <summary>
    ///  Тип выпуска
    /// </summary>
    public enum IssueType
    {
        /// <summary>
        /// Zero is Unknown, the default for an unset field.
        /// </summary>
        Unknown = 0,
        /// <summary>
        ///  Заказ без Оформления ЭП
        /// </summary>
        NoCertificate = 1,
        /// <summary>
        ///  По Сервисному УЦ
        /// </summary>
        UseServiceCertificate = 2,
        /// <summary>
        ///  По Своему УЦ
        /// </summary>
        IssueMainCertificate = 3
    }
    public enum LicenseType
    {
        /// <summary>
        /// Бессрочная лицензия на NortaVio CSP (Сервер)
        /// </summary>
        NortaVioCspUnlimited = 1,

        /// <summary>
        /// Лицензия 1 год на NortaVio CSP (Неограниченная 1 год)
        /// </summary>
        NortaVioCspOneYear = 2,

        /// <summary>
        /// NortaVio TSP
        /// </summary>
        NortaVioTsp = 3,

        /// <summary>
        /// NortaVio Registration Point
        /// </summary>
	    NortaVioRp = 4,

        /// <summary>
        /// NortaVio OCSP
        /// </summary>
	    NortaVioOcsp = 5,

        /// <summary>
        /// NortaVio XML Update 4.0
        /// </summary>
        NortaVioUpdate4 = 6
    }
    public enum MediatorContactType
    {
        /// <summary>
        /// The values here start at 0, unlike ContactType, so Email is the default.
        /// </summary>
        Email = 0,
        Phone = 1,
        MAC = 2, 
        IP = 3
    }
    public enum OperatorPermissionEnum
    {
        /// <summary>
        /// Each value identifies a permission, so existing numbers must stay the same.
        /// </summary>
        Admin = 1,
        ChangePriority = 2,
        CanBindPayments = 3,
        CanAscentUnbound = 4,
        CanGenerateAct = 5,
        CanEnDisIssue = 6,
        CanPrintWarOrderWoPays = 7,
        CanSendToConfirm = 8,
        CanSendToTempWoOrg = 9,
        CanViewIncomeReport = 10,
        CanFixIncRepMonth = 11,
        CanImportAxaptaBills = 12,
        CanAttachRtfBills = 13,
        CanImportPayments = 14,
        CanHidePayments = 15,
        CanEnDisFreeReissue = 16,
        CanRemoveFromStopList = 17,
        CanSendWarOrdersLetters = 18,
        CanAccessFromRemoteIps = 19,
        CanSendLettersOfGuaranteeTemplate = 20,
        CanUseLettersOfGuarantee = 21,
        CanTransferPermission = 22,
        IsSupport = 23,
        IsSupportHead = 24,
        IsCustomerService = 25
    }
    public enum OrderLogRecordColorEnum
    {
        Black = 0,
        Red = 1,
        Blue = 2,
        Green = 3
    }
    public enum OrderLogRecordTypeEnum
    {
        None = 0,
        ChangeStatus = 1,
        RollBack = 2,
        Comment = 3,
        Note = 4,
        OldCert = 5
    }
}
