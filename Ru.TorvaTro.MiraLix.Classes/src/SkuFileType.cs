namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Тип файла нужен для определения названия файла на диске,
    /// так как это удобно для скриптов формирования пакетов
    /// </summary>
    public enum SkuFileType
    {
        #region Индивидуальный файл
        /// <summary>
        /// Индивидуальный файл
        /// </summary>
        Other = 1
        /// <summary>
        /// Письмо
        /// </summary>
        , Letter = 2

        /// <summary>
        /// Файл с гарантийным письмом
        /// </summary>
        , GuaranteeLetter = 3
        /// <summary>
        /// Файл - возвратное письмо 
        /// </summary>
        , RefundLetter = 4
        #endregion
        #region Только для входных пакетов
        #region Организация
        /// <summary>
        /// Сведения об организации
        /// </summary>
        , OrgMapWord = 20
        /// <summary>
        /// Карта организации сканированная
        /// </summary>
        , OrgMapScan = 21
        #endregion
        #region Договор
        /// <summary>
        /// Договор на услуги
        /// </summary>
        , ContractWord = 30
        /// <summary>
        /// Договор на услуги без подписи
        /// </summary>
        , ContractScanWithoutSigns = 31
        /// <summary>
        /// Договор на услуги с печатью клиента
        /// </summary>
        , ContractScanWithClientSign = 32
        /// <summary>
        /// Договор на услуги с подписью и печатью СКУ
        /// </summary>
        , ContractScanWithOurSign = 33
        /// <summary>
        /// Договор на услуги с печатью клиента и подписью СКУ
        /// </summary>
        , ContractScanWithBothSign = 34
        #endregion
        #region Счет
        /// <summary>
        /// Счет на оплату
        /// </summary>
        , BillWord = 40
        /// <summary>
        /// Счет на оплату подписанный с факсимилью руководителя
        /// </summary>
        , BillScanWithFacsimile = 41
        /// <summary>
        /// Счет на оплату подписанный с подписью руководителя
        /// </summary>
        , BillScanWithRealSign = 42
        #endregion
        #region Счет-фактура
        /// <summary>
        /// Счет-фактура без подписей
        /// </summary>
        , SFactsScanWithoutSigns = 50
        /// <summary>
        /// Счет-фактура с подписями и печатями
        /// </summary>
        , SFactsScanWithSign = 51
        #endregion
        #region Товарная накладная
        /// <summary>
        /// Товарная накладная без подписей
        /// </summary>
        , Torg12ScanWithoutSigns = 60
        /// <summary>
        /// Товарная накладная с подписью и печатью СКУ
        /// </summary>
        , Torg12ScanWithOurSign = 61
        /// <summary>
        /// Товарная накладная с подписью и печатью клиента
        /// </summary>
        , Torg12ScanWithClientSign = 62
        /// <summary>
        /// Товарная накладная с подписью и печатью клиента и СКУ
        /// </summary>
        , Torg12ScanWithBothSign = 63
        #endregion
        #region Акт
        /// <summary>
        /// Акт оказания услуг
        /// </summary>
        , ActScanWithoutSigns = 70
        /// <summary>
        /// Акт оказания услуг С подписью и печатью СКУ
        /// </summary>
        , ActScanWithOurSign = 71
        /// <summary>
        /// Акт оказания услуг с подписью и печатью клиента
        /// </summary>
        , ActScanWithClientSign = 72
        /// <summary>
        /// Акт оказания услуг подписанный с обеих сторон
        /// </summary>
        , ActScanWithBothSign = 73
        #endregion
        /// <summary>
        /// Копия устава клиента
        /// </summary>
        , ClientUstav = 80
        #region Скан документов юридически значимых
        /// <summary>
        /// Скан документа на право(доверенность)
        /// </summary>
        , BossPowerDocScan = 90
        /// <summary>
        /// Скан паспорта руководителя
        /// </summary>
        , BossPassportScan = 91
        #endregion
        #region Заявление на выпуск сертификата ключа сервера СКУ
        /// <summary>
        /// Заявление на выпуск сертификата сервера СКУ файл Word
        /// </summary>
        , ApplicationForServiceCertWord = 100
        /// <summary>
        /// Заявление на выпуск сертификата сервера СКУ подписанный клиентом и заверенный
        /// печатью(сканированный файл)
        /// </summary>
        , ApplicationForServiceCertScanClientSign = 101
        #endregion

        #region доверенность
        /// <summary>
        /// Доверенность
        /// </summary>
        , UserWarrantWord = 110
        /// <summary>
        /// Подписанная и скрепленная печатью доверенность
        /// </summary>
        , UserWarrantScanClientSign = 111
        #endregion

        #region Скан паспорта представителя
        /// <summary>
        /// Скан паспорта представителя
        /// </summary>
        , UserPassportScan = 120
        #endregion

        #region Серификат
        /// <summary>
        /// Несвязанный сертификат сервера СКУ
        /// </summary>
        , ServiceCertificateNotSigned = 130
        /// <summary>
        /// Заявление на выпуск сертификата ключа сервера СКУ подписанный клиентом и заверенный
        /// печатью(сканированный файл) и сертификат подписанный СКУ и заверенный печатью
        /// (сканированный файл)
        /// </summary>
        , ServiceCertificateScanClientSign = 131

        /// <summary>
        /// Заявление на выпуск сертификата пользователя
        /// </summary>
        , ApplicationForUserCertWord = 140
        /// <summary>
        /// Заявление на выпуск сертификата пользователя, подписанный и запечатанный клиентом
        /// </summary>
        , ApplicationForUserCertScanClientSign = 141
        /// <summary>
        /// Несвязанный сертификат пользователя
        /// </summary>
        , UserCertificateNotSigned = 150
		/// <summary>
		/// Заявление на выпуск сертификата ключа пользователя, подписанный и запечатанный клиентом
		/// и несвязанный сертификат ключа пользователя подписанный СКУ и запечатанный клиентом
		/// </summary>
        , UserCertificateScanClientSign = 151
		#endregion

		/// <summary>
		/// Скан СНИЛСа клиента
		/// </summary>
		, UserSnilsScan = 160
		/// <summary>
		/// Скан огрн
		/// </summary>
		, ContragentOgrnScan = 170 
		/// <summary>
		/// Выписка из ЕГРЮЛ или ЕГРИП
		/// </summary>
		, ContragentEgrulEgripScan = 180 

		/// <summary>
		/// Платёжное поручение
		/// </summary>
		, PaymentOrder = 190
		/// <summary>
		/// Счет от СКУ
		/// </summary>
		, BillOrder = 200

        /// <summary>
        /// Бланк абонентского договора оператора связи
        /// </summary>
		, SimOperatorContractAbonentBlank = 210
        /// <summary>
        /// Скан абонентского договорра оператора связи
        /// </summary>
		, SimOperatorContractAbonentScan = 211
        /// <summary>
        /// Бланк договора оператора связи с компанией-провайдером услуги
        /// </summary>
		, SimOperatorContractOperatorBlank = 220
        /// <summary>
        /// Скан договора оператора связи с компанией-провайдером услуги
        /// </summary>
		, SimOperatorContractOperatorScan = 221
        /// <summary>
        /// Бланк заявления о подключении дополнительной услуги от компании-провайдера у внешнего оператора
        /// </summary>
		, SimOperatorApplicationAddSignServiceBlank = 230
        /// <summary>
        /// Скан заявления о подключении дополнительной услуги от компании-провайдера у внешнего оператора
        /// </summary>
		, SimOperatorApplicationAddSignServiceScan = 231
        /// <summary>
        /// Бланк платежного поручения компании-провайдера
        /// </summary>
		, SimOperatorPaymentOrderBlank = 240
        /// <summary>
        /// Скан платежного поручения компании-провайдера
        /// </summary>
		, SimOperatorPaymentOrderScan = 241

		/// <summary>
		/// Бланк заявления СФ
		/// </summary>
		, ApplicationForEdoSfBlank = 242
		/// <summary>
		/// Скан заявления СФ
		/// </summary>
		, ApplicationForEdoSfScan = 243
		/// <summary>
		/// Файл PKCS#7 отсоединенный за ЗСФ
		/// </summary>
		, ApplicationForEdoSfPkcs7Detached = 244

		/// <summary>
		/// Отчет об остатках средств на счете провайдера
		/// </summary>
		, MspBalance = 245
		/// <summary>
		/// Квитанция об отчете об остатках средств на счете провайдера
		/// </summary>
		, MspBalancereceipt = 246
		/// <summary>
		/// Отчет о количестве абонентов
		/// </summary>
		, MspPersonalCount = 247
		/// <summary>
		/// Квитанция об отчете о количестве абонентов
		/// </summary>
		, MspPersonalCountReciept = 248
		/// <summary>
		/// Декларация о персональных данных абонента провайдера
		/// </summary>
		, MspDeclaration = 249

		, ApplicationForUserCertPkcs7Detached = 250

        , MELSANEXReport = 251
		, RoamingDoc = 252
		, ConfirmClient = 253
		, RoamingDocWord = 254
		, RoamingLetter = 255

		/// <summary>
		/// Скан новой подписи
		/// </summary>
		, Sign = 300

		/// <summary>
		/// квитанция тцфто
		/// </summary>
		, MelsanexTicket = 350

		/// <summary>
		/// Подтверждение банковских реквизитов в виде скана документа
		/// </summary>
		, RekvizitsConfirm = 400

        /// <summary>
        /// Индентификаотр налогоплательщика индивидуала
        /// </summary>
		, InnPhiz = 450

        /// <summary>
        /// Свидетельство о праве собственности на ключ
        /// </summary>
        , KeyOwnerShipEvidence = 470

        /// <summary>
        /// Свидетельство о праве собственности на ключ (Скан)
        /// </summary>
        , KeyOwnerShipEvidenceScan = 480

        /// <summary>
        /// Расписка от клиента в Уполномоченном государственном органе
        /// </summary>
        , Raspiska = 490

        /// <summary>
        /// Запрос на выдачу сертификата
        /// </summary>
        , CertificationRequest = 500
		/// <summary>
		/// Оценочный лист
		/// </summary>
		, SheetOfReview = 510
		/// <summary>
		/// Памятка
		/// </summary>
		, Instruction = 520
        /// <summary>
		/// Доверенность МЧД (Машиночитаемая доверанность)
		/// </summary>
        , Mchd = 530
        #endregion

        #region Другие имена и типы, которые использует кабинет заявки
        /// <summary>
        /// Не задан
        /// </summary>
        , Unknown = 0
        , ApplicationPartsBlankEdoSf = ApplicationForEdoSfBlank
        , ApplicationPartsScanEdoSf = ApplicationForEdoSfScan
        , ApplicationPartsSignEdoSf = ApplicationForEdoSfPkcs7Detached
        , AuthorizedRepresentativeMchd = Mchd
        , SECURITY_SERVICE_FILE_BALANCE = MspBalance
        , SECURITY_SERVICE_FILE_BALANCERECEIPT = MspBalancereceipt
        , SECURITY_SERVICE_FILE_PERSONALCOUNT = MspPersonalCount
        , SECURITY_SERVICE_FILE_PERSONALCOUNTRECIEPT = MspPersonalCountReciept
        , SECURITY_SERVICE_FILE_DECLARATION = MspDeclaration
        , ORDER_REKVIZIT_CONFIRM = RekvizitsConfirm
        , OrgnFile = ContragentOgrnScan
        , Passport = UserPassportScan
        , Snils = UserSnilsScan
        , INN_Phys = InnPhiz
        , Applic_P13Doc = ApplicationForServiceCertWord
        , Applic_P13Scan = ApplicationForServiceCertScanClientSign
        , Applic_P3DocBlank = ApplicationForUserCertWord
        , Applic_P3BlankScan = ApplicationForUserCertScanClientSign
        , Applic_P3DocBlankConfirm = KeyOwnerShipEvidence
        , Applic_P3DocBlankConfirmScan = KeyOwnerShipEvidenceScan
        , Applic_InstructionDoc = Instruction
        , Certification = CertificationRequest
        , Applic_Otozv = 600
        , Applic_P3DocBlank101 = 601
        , Applic_P3DocControl = 602
        , Applic_P3DocList = 603
        , RequestForUserCertificate = 604
        , SignedRequestForUserCertificate = 605
        , SignApplicationRequest = 610
        , SignApplicationProfile = 611
        , SignApplication = 612
        , SignApplicationCheck = 613
        , SignDocCertRequest = 614
        , SignCertAndClaimCheck = 615
        , PublicKeyInfo = 620
        , SCAN_DOC_PASSPORT = 630
        , SCAN_DOC_CORPORATE = 631
        , SCAN_DOC_SNILS = 632
        #endregion
    }
}
