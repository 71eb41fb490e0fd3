/*
 * Declares the contract an order cabinet client uses against a registration service: reading and
 * sending orders, counterparty maps and boss data, uploading and downloading files and blanks,
 * marking certificate steps, SIM and SMS codes, EDO roaming routes and power-of-attorney
 * documents. Most calls return a Ret-prefixed wrapper type rather than a bare value, while
 * UploadFile, UploadRoamingFile, Test and DownloadCsp return a plain bool, a string or nothing.
 * Calls are keyed by different identifiers, such as productionId, productN, orderId, userId,
 * fileId or a SKU login and password, so callers must pass the key each signature names. The
 * interface itself fixes no call order.
 */
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Xml.Protocol;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp;
using System;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.RegisterService
{
    /// <summary>
    /// Several members are overloaded, such as GetOrder, UploadFile, GetRoamingOrder and
    /// SetStartWorkWithResource, where one form takes an extra argument or a different key, and an
    /// implementation must provide every form.
    /// </summary>
    public interface IRegisterService
    {
        #region контрагент
        /// <summary>
        /// putMConnectInfo lets the caller choose whether that info goes into the returned order,
        /// while the overload on the next line leaves the choice to the implementation.
        /// </summary>
        RetOrder_OrderCabinet GetOrder(bool putMConnectInfo);
        RetOrder_OrderCabinet GetOrder();
        /// <summary>
        /// Selects the sub-order by productionId, whereas GetOrder takes no key.
        /// </summary>
        RetOrder_OrderCabinet GetSubOrder(int productionId);
        RetContagentMap_OrderCabinet GetContagentMap();
        /// <summary>
        /// Takes no map argument, unlike the getter above, so the data sent is not supplied by the
        /// caller in this call.
        /// </summary>
        RetBool SendContagentMap();
        RetByteArray DownloadFile(int fileId);
        /// <summary>
        /// Deleting needs an ownerType as well as fileId, while DownloadFile needs only fileId.
        /// </summary>
        RetBool DeleteFile(int ownerType, int fileId);
        RetBool MapComplited();

        /// <summary>
        /// Returns the updated order rather than just a success flag, and generateDocs is chosen by
        /// the caller on each call.
        /// </summary>
        RetOrder_OrderCabinet SendCertificateDn(OrderProduct orderProduct, bool generateDocs);
        RetOrderContragentCustomBoss_OrderCabinet GetOrderContragentCustomBoss();
        RetBool SendOrderContragentCustomBoss_OrderCabinet();
        RetBool SendServiceCertificateOrderComplete(int productionId, int productN);
        /// <summary>
        /// Скачать бланк приложения 1а (карта организации) из зарегистрированной бд
        /// </summary>
        /// <returns>бланк (word файл)</returns>
        RetByteArray DownloadOrgMapBlank();
        /// <summary>
        /// Скачать бланк доверенности из зарегистрированной бд
        /// </summary>
        /// <returns>бланк (word файл)</returns>
        RetByteArray DownloadDeclarationBlank();
        /// <summary>
        /// Скачать бланк инструкции из зарегистрированной бд
        /// </summary>
        /// <returns>бланк (pdf файл)</returns>
        RetByteArray DownloadKontruInstruction();
        /// <summary>
        /// Keyed by productN, like GetUserEtranLogin and SetUserEtranLogin further down.
        /// </summary>
        RetString GetEtranUn(string userFio, int productN);
        #endregion

        RetBool AddLog(int productionId, string text);
        RetBool AddTechLog(int productN, string text);
        /// <summary>
        /// Finds the order by SKU credentials instead of an id, and the SetMain setters and
        /// SetStartWorkWithResource that follow use the same login and password pair.
        /// </summary>
        RetOrder_OrderCabinet GetOrderBySkuLogin(string skuLogin, string skuPassword);

        // сим эп
        RetBool SetMainCertificatePrinted(string skuLogin, string skuPassword);
        RetBool SetMainCertificateInstalled(string skuLogin, string skuPassword);
        /// <summary>
        /// testSign is passed as a string, as in CertificateTested and SetCertificateTested.
        /// </summary>
        RetBool SetMainCertificateTested(string skuLogin, string skuPassword, string testSign);
        RetBool SetStartWorkWithResource(string skuLogin, string skuPassword);

        // мультирегион сим эп
        RetSimProviderRegions_OrderCabinet GetAllRegions();
        /// <summary>
        /// Choosing a SIM region and setting a phone number are separate calls, both keyed by
        /// productN.
        /// </summary>
        RetBool SetSimFromRegion(int productN, int regionId);
        RetBool SetSimNumber(int productN, string phoneNumber);
        RetUserSims_OrderCabinet GetUserSims_OrderCabinet(int productN);
        RetBool ActivateCertificate(int productN, string ActivationCode);
        RetBool SendToEdoSfRegistration(int productionId, byte[] Timestamp);

        bool UploadFile(int? productN, string type, string fileName, byte[] fileData);
        /// <summary>
        /// This overload adds a guid, and productN is nullable in both forms, so a file can be
        /// uploaded without a product number.
        /// </summary>
        bool UploadFile(int? productN, string type, string fileName, byte[] fileData, string guid);
        /// <summary>
        /// Roaming uploads are keyed by operatorId and N rather than by productN.
        /// </summary>
        bool UploadRoamingFile(int operatorId, int N, string type, string fileName, byte[] fileData);

        string Test();

        /// <summary>
        /// Writes the download to saveAsPath instead of returning bytes, unlike the other Download
        /// methods.
        /// </summary>
        void DownloadCsp(string saveAsPath);

        RetOrder_OrderCabinet NewOrder(string eMail, string phone);
        RetOrder_OrderCabinet NewOrderFromQualifiedCert();
        RetBool CertificateInstalled();
        RetBool CertificateTested(string testSign);
        /// <summary>
        /// date is nullable, so callers may pass null.
        /// </summary>
        RetBool SetEtzpFinalDate(DateTime? date);
        RetBool ReGenerateEdoSfParticipiation(int productionId, int productN);

        RetAuthCertificate AddAutorizeCertificateRequest(SimCard simCard, AuthorizationCertificate cert);
        RetFileDescription_OrderCabinet GetFileDescription();

        RetBool UpdateCertificateTemplate(int productionId, bool isQualified);

        RetBool ZopSentFinish();

        RetEdoRoute_OrderCabinet CreateRoamingOrder(int edoOperatorId, RoamingOrder order, ClientSystemType clientSystemType);
        RetBool DeleteRoute(int orderId, int edoOperatorId, int n);
        /// <summary>
        /// Takes the same orderId, edoOperatorId and n triple as DeleteRoute, so the key used to
        /// delete a route also undoes the deletion.
        /// </summary>
        RetBool UnDeleteRoute(int orderId, int edoOperatorId, int n);

        RetBool UpdateClientEmail(int orderId, string email, string fio);

        RetEdoOperators_OrderCabinet GetEdoOperators();

        RetEdoRoutes_OrderCabinet GetConnectedOperators(int orderId);
        RetIntArray GetRoamingOrder(string inn, string kpp);
        /// <summary>
        /// Looks up roaming orders by counterparty id instead of the INN and KPP pair, and both
        /// forms return an int array that can hold several orders.
        /// </summary>
        RetIntArray GetRoamingOrder(int contragentId);
        RetString GetClientEmail(int orderId);

        RetByteArray DownloadRoamingDocBlank();

        RetByteArray DownloadRoamingLetter();
        RetEdoRoute_OrderCabinet GetEdoRoute(int orderId, int operatorId, int N);

        RetExpressEpSystemType GetExpressEpSystemType(int productionId);

        RetQRCode_OrderCabinet GetQRCode(int productN, int uniqueCode);

        /// <summary>
        /// Формируем блок Сопроводительного письма и РКПО в один файл Pdf и тправляем админу.
        /// </summary>
        RetBool GetDocsOTP_OrderCabinet(int productionId);

        RetBool SendSMSAuth(int productN);

        /// <summary>
        /// The code is checked as a byte hash, not as text, and uses the same productN as
        /// SendSMSAuth and IsAuthCodeSentAndConfirmedConfirmed.
        /// </summary>
        RetBool CheckCodeFromSMSAuth(int productN, byte[] smsHash);

        RetSMSSentAndConfirmed IsAuthCodeSentAndConfirmedConfirmed(int productN);

        RetBool GenerateBlanksSMS(int productN);
        /// <summary>
        /// Список серийников старых сертификатов пользователя
        /// </summary>
        RetStringArray GetOldCertificates(int productionId);
        RetBool ActivateCodeForCertificateByCertificate(int productN, string certificate, string signatureBase64);
        RetString GetOTPInstallAppURL();

        RetQRCode_OrderCabinet GetOTPInstallQRCode();

        RetString GetRegionName(int codeId);

        RetBool UpdateBirthDayAndGender(int userId, string gender, DateTime? birthDate);
        RetBool UpdatePassportIssuerCode(int userId, string code);

        RetBool CheckSnils(string snils);

        RetBool IsActiveConnectionExists(string inn, string kpp);

        RetBool SendInvite(int edoOperatorId, RoamingOrder order, string edoId);

        RetString GetUserEtranLogin(int productN);
        RetBool SetUserEtranLogin(int productN, string login);

        RetOrderProduct GetOrderProductFromOldOrder(string certHash, int certificateTemplate);
        /// <summary>
        /// signOwner, guid and moveOrder are all supplied per call, together with the fileId and
        /// productionId being signed.
        /// </summary>
        RetBool PutFileSignature(int fileId, int productionId, bool isQualified, SignOwner signOwner, string guid, bool moveOrder);
        RetBool SetNeedEpAuthPers(int fileId, bool need);
        RetBool GetNeedEpAuthPers(int fileId);
        RetBool SetClientDocSignType(int userId, int signType);
        RetInt GetClientDocSignType(int userId);
        RetString GetOrgHeadEmail(int productN);
        RetBool SetOrgHeadEmail(int productN, string email);
        RetBool SendOrgHeaderMail(int productionId);
        /// <summary>
        /// Sets both values in one call, while reading them back takes two calls,
        /// GetIdentificationKind and GetUserIdentificationPoint, which return plain ints instead of
        /// the enum types.
        /// </summary>
        RetBool SetIdentificationKind(int productionId, IdentificationKind identificationKind, UserIdentificationPoint userIdentificationPoint);
        RetInt GetIdentificationKind(int productionId);
        RetInt GetUserIdentificationPoint(int productionId);
        /// <summary>
        /// These productionId setters mirror the SKU-login setters near the top of the interface.
        /// </summary>
        RetBool SetCertificateTested(int productionId, string testSign);
        RetBool SetCertificatePrinted(int productionId);
        RetBool SetCertificateInstalled(int productionId);
        RetBool CheckInn(string inn);
        RetInt GetOrderWorkflowStep(int productionId);
        RetRegions GetRegions();
        /// <summary>
        /// isAccredited is a per-call flag, and the target is given as an OrderProduct object
        /// rather than an id.
        /// </summary>
        RetBool CloneUserFilesFromBaseOrder(OrderProduct orderProduct, bool isAccredited);
        RetBool SetStartWorkWithResource(int productionId);

        /// <summary>
        /// Загрузка по частям файла доверенности МЧД
        /// </summary>
        /// <param name="content">ByteArray сегмент файла МЧД</param>
        /// <param name="signature">Подпись ByteArray сегмента файла МЧД Кусочки xml файла</param>
        /// <param name="mchdFileName">Имя файла доверенности МЧД</param>
        /// <param name="alsoLoadToCustomBoss">Дополнительно загрузить в личный кабинет Администратора</param>
        RetMchdAddResult_OrderCabinet AddMchd(byte[] content, byte[] signature, string mchdFileName, bool alsoLoadToCustomBoss);


        /// <summary>
        /// Получить информацию по МЧД по её GUID.  Возвращает информацию о наличии распарсенной доверенности в базе и наименования блоков доверенности
        /// </summary>
        /// <param name="guid">GUID доверенности</param>
        /// <param name="alsoLoadToCustomBoss">Дополнительно загрузить в личный кабинет Администратора</param>
        RetMchdInfo_OrderCabinet GetMchdInfo(string guid, bool alsoLoadToCustomBoss);
    }
}
