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
        Delivery = 4,

        /// <summary>
        ///   Юридический адрес (другие имена)
        /// </summary>
        Registered = Legal,
        Juridical = Legal,
        JuridicalAddress = Legal,

        /// <summary>
        ///   Адрес регистрации по паспорту
        /// </summary>
        Passport = 5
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
        Email = eMail,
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
        QualifiedGvc = 11,

        // Другие имена тех же систем. Кабинет (003) и бланки (004) пишут их по-своему: подписи в
        // окне заявки ("Другое", "Этран", "ЭТЗП", "Меркурий", "ЭТЗП - ЦРИ", "ЭДО СФ", "Экспресс ЭП")
        // и OID расширенного ключа, которые бланки печатают для ЭТРАН / ЭТЗП / Меркурия, совпадают
        // с теми, что OidHealper добавляет в запрос.
        Manual = Other,
        ETRAN = Etran,
        ETran = Etran,
        EtranManual = Etran,
        AS_ETRAN = Etran,
        ASOUP_ETrans = Etran,
        REESTR_MINCIFRY = Etran,
        ETZP = Etzp,
        EtzpManual = Etzp,
        ETP = Etzp,
        Etp = Etzp,
        TPP = Etzp,
        AS_ETP_TFR = Etzp,
        VirtualTender = Etzp,
        GIS_JKH = Etzp,
        MERCURY = Mercury,
        Merkury = Mercury,
        Merkurii = Mercury,
        ETP_MERCUR = Mercury,
        AS_METRAN = Mercury,
        MercuryTender = Mercury,
        VPN = Mercury,
        EtzpEtp = Cri,
        SERVER = Cri,
        EdoSf = Sfakt,
        EtranEp = ExpressEp,

        /// <summary>
        /// ГВЦ (кабинет пишет это имя четырьмя способами)
        /// </summary>
        Gvc = 12,
        ESPPP = Gvc,
        Sberbank = Gvc,
        Сбербанк = Gvc,

        Qd = 13,
        BishProd = 14,
        TkBIS = 15,
        Astral = 16,
        Rts = 17,
        PromTorg = 18,
        ZENROREL = 19,
        FederalElectronicDocumentWorkflowEdition = 20,

        // Системы, для которых OidHealper не добавляет OID
        ESIA = 21,
        ESK = 22,
        SMEV = 23,
        SMEV3 = 24,
        STORED_VALUE_CARD = 25,
        MUP_ZC = 26,
        GIS_GMP = 27,
        FTS = 28,
        INTEREVIEW_CUSTOMER = 29,
        EGRIP = 30,
        SOME_C = 31,
        SOU_A = 32,
        KSKD = 33,
        CROC = 34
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
        RemoteSystem,

        /// <summary>
        ///   Личное присутствие (пишется как IdentificationByPassingOrganizationPoint, читается как
        ///   PhysicalPresence)
        /// </summary>
        PhysicalPresence = Personal,
        IdentificationByPassingOrganizationPoint = Personal,

        /// <summary>
        ///   По квалифицированному сертификату
        /// </summary>
        IdentificationByQualifiedCertificate = RemoteCert,

        /// <summary>
        ///   Значение по умолчанию в мастере пользователя
        /// </summary>
        Eauc = 4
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
        IssueMainCertificate = 3,
        /// <summary>
        ///  Не задан
        /// </summary>
        None = Unknown,
        /// <summary>
        ///  Первичное получение
        /// </summary>
        Primary = 4,
        /// <summary>
        ///  Все, кроме первичного получения
        /// </summary>
        Internal = 5,
        Qualified = 6,
        ServiceCert = 7,
        SynchronousService = 8,
        AsynchronousService = 9,
        Auto = 10,
        NeedExternal = 11
    }
    public enum LicenseType
    {
        /// <summary>
        /// Бессрочная лицензия на КриптоПро CSP (Сервер)
        /// </summary>
        CryptoProCspUnlimited = 1,

        /// <summary>
        /// Лицензия 1 год на КриптоПро CSP (Неограниченная 1 год)
        /// </summary>
        CryptoProCspOneYear = 2,

        /// <summary>
        /// КриптоПро TSP
        /// </summary>
        CryptoProTsp = 3,

        /// <summary>
        /// КриптоПро Registration Point
        /// </summary>
	    CryptoProRp = 4,

        /// <summary>
        /// КриптоПро OCSP
        /// </summary>
	    CryptoProOcsp = 5,

        /// <summary>
        /// КриптоПро XML Update 4.0
        /// </summary>
        CryptoProUpdate4 = 6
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
