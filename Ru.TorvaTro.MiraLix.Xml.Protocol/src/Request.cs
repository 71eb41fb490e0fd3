/*
 * Models the root "SkuRequest" XML message that XmlSerializer reads and writes, carrying one
 * operation plus connection fields. The Get property holds the operation, typed as the
 * GetAbstractItem base. The serializer picks the concrete class from the incoming element's name,
 * and on writing it picks the element name from the object's runtime class. Signature, Login,
 * Password, IsRoaming and Version have no mapping attributes, so each travels as a plain child
 * element named after its property.
 */
using System;
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp;
using Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol {
    /// <summary>
    /// XmlRoot fixes the root element name as SkuRequest with an empty namespace, so the class name
    /// never appears on the wire. AnonymousType keeps the class from getting a named complex type
    /// in any schema generated from it. XmlSerializer does not need Serializable; that attribute
    /// only matters to runtime serializers that check for it.
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "SkuRequest")]
    public class Request {
        /// <summary>
        /// Each attribute binds one wire element name to one concrete class, so a request holds
        /// exactly one of these operations in Get. The mapping is by element name, not class name.
        /// For example, the element GenerateBlanksOTP_OrderCabinet deserializes into
        /// GenerateBlanksSMS_OrderCabinet, so renaming a class leaves the XML unchanged, but
        /// editing a name string changes what callers must send. Every listed type must be
        /// assignable to GetAbstractItem. Serializing an object whose runtime class is not listed
        /// throws InvalidOperationException. An unlisted incoming element is treated as unknown,
        /// which leaves Get null. A null Get writes no operation element.
        /// </summary>
        [XmlElement("GetOrder_ServiceCert", typeof(GetOrder_ServiceCert))]
        [XmlElement("GetUN", typeof(GetUN))]
        [XmlElement("SendStoreOrder_ServiceCert", typeof(SendStoreOrder_ServiceCert))]
        [XmlElement("UploadFile_ServiceCert", typeof(UploadFile_ServiceCert))]
        [XmlElement("SendStoreEnd_ServiceCert", typeof(SendStoreEnd_ServiceCert))]
        [XmlElement("CertificatePrinted_ServiceCert", typeof(CertificatePrinted_ServiceCert))]
        [XmlElement("CertificateInstalled_ServiceCert", typeof(CertificateInstalled_ServiceCert))]
        [XmlElement("CertificateTested_ServiceCert", typeof(CertificateTested_ServiceCert))]
        [XmlElement("GetOrderContragentCustomBoss_ServiceCert", typeof(Xml.Protocol.ServiceCert.GetOrderContragentCustomBoss_ServiceCert))]
        [XmlElement("SendCertificateDn_ServiceCert", typeof(Xml.Protocol.ServiceCert.SendCertificateDn_ServiceCert))]
        [XmlElement("SendCertificateOrder_ServiceCert", typeof(Xml.Protocol.ServiceCert.SendCertificateOrder_ServiceCert))]
        [XmlElement("DeleteFile_ServiceCert", typeof(Xml.Protocol.ServiceCert.DeleteFile_ServiceCert))]
        [XmlElement("GetFileContent_ServiceCert", typeof(Xml.Protocol.ServiceCert.GetFileContent_ServiceCert))]
        [XmlElement("GetContagentMap_ServiceCert", typeof(Xml.Protocol.ServiceCert.GetContagentMap_ServiceCert))]
        [XmlElement("SendOrderContragentCustomBoss_ServiceCert", typeof(Xml.Protocol.ServiceCert.SendOrderContragentCustomBoss_ServiceCert))]
        [XmlElement("Authorization_OrderCabinet", typeof(Authorization_OrderCabinet))]
        [XmlElement("GetOrder_OrderCabinet", typeof(GetOrder_OrderCabinet))]
        [XmlElement("GetSubOrder_OrderCabinet", typeof(GetSubOrder_OrderCabinet))]
        [XmlElement("GetContagentMap_OrderCabinet", typeof(GetContagentMap_OrderCabinet))]
        [XmlElement("UpdateContagentMap_OrderCabinet", typeof(UpdateContagentMap_OrderCabinet))]
        [XmlElement("GetFileContent_OrderCabinet", typeof(GetFileContent_OrderCabinet))]
        [XmlElement("DeleteFile_OrderCabinet", typeof(DeleteFile_OrderCabinet))]
        [XmlElement("ContragentMapComplited_OrderCabinet", typeof(ContragentMapComplited_OrderCabinet))]
        [XmlElement("SendCertificateDn_OrderCabinet", typeof(SendCertificateDn_OrderCabinet))]
        [XmlElement("GetOrderContragentCustomBoss_OrderCabinet", typeof(GetOrderContragentCustomBoss_OrderCabinet))]
        [XmlElement("SendOrderContragentCustomBoss_OrderCabinet", typeof(SendOrderContragentCustomBoss_OrderCabinet))]
        [XmlElement("SendCertificateOrder_OrderCabinet", typeof(SendCertificateOrder_OrderCabinet))]
        [XmlElement("GetOrgMapBlank_OrderCabinet", typeof(GetOrgMapBlank_OrderCabinet))]
        [XmlElement("GetOrderBySkuId_OrderCabinet", typeof(GetOrderBySkuId_OrderCabinet))]
        [XmlElement("SetCertificatePrintedBySkuId_OrderCabinet", typeof(SetCertificatePrintedBySkuId_OrderCabinet))]
        [XmlElement("SetStatusStartWorkWithResource_OrderCabinet", typeof(SetStatusStartWorkWithResource_OrderCabinet))]
        [XmlElement("SetCertificateInstalledBySkuId_OrderCabinet", typeof(SetCertificateInstalledBySkuId_OrderCabinet))]
        [XmlElement("SetCertificateTestedBySkuId_OrderCabinet", typeof(SetCertificateTestedBySkuId_OrderCabinet))]
        [XmlElement("GetRegions_OrderCabinet", typeof(GetRegions_OrderCabinet))]
        [XmlElement("UpdateOrderProductTechnologicalStatus_OrderCabinet", typeof(UpdateOrderProductTechnologicalStatus_OrderCabinet))]
        [XmlElement("GetAllRegions_OrderCabinet", typeof(GetAllRegions_OrderCabinet))]
        [XmlElement("SetSimFromRegion_OrderCabinet", typeof(SetSimFromRegion_OrderCabinet))]
        [XmlElement("SetSimNumberAndRegion_OrderCabinet", typeof(SetSimNumberAndRegion_OrderCabinet))]
        [XmlElement("SetSimOwnerGenerateRequestAndBlanks_OrderCabinet", typeof(SetSimOwnerGenerateRequestAndBlanks_OrderCabinet))]
        [XmlElement("GetSimFormatsForChange_OrderCabinet", typeof(GetSimFormatsForChange_OrderCabinet))]
        [XmlElement("LinkSimWithWishFormat_OrderCabinet", typeof(LinkSimWithWishFormat_OrderCabinet))]
        [XmlElement("GetSimFormats_OrderCabinet", typeof(GetSimFormats_OrderCabinet))]
        [XmlElement("GetUserSims_OrderCabinet", typeof(GetUserSims_OrderCabinet))]
        [XmlElement("GetSimProviders_OrderCabinet", typeof(GetSimProviders_OrderCabinet))]
        [XmlElement("SetWishSimProvider_OrderCabinet", typeof(SetWishSimProvider_OrderCabinet))]
        [XmlElement("SetChangePassword_OrderCabinet", typeof(SetChangePassword_OrderCabinet))]
        [XmlElement("ActivateCertificate_OrderCabinet", typeof(ActivateCertificate_OrderCabinet))]
        [XmlElement("SendToEdoSfRegistration_OrderCabinet", typeof(SendToEdoSfRegistration_OrderCabinet))]
        [XmlElement("NewOrderEdo_OrderCabinet", typeof(NewOrderEdo_OrderCabinet))]
        [XmlElement("NewOrderFromQualifiedCert_OrderCabinet", typeof(NewOrderFromQualifiedCert_OrderCabinet))]
        [XmlElement("SetEtzpFinalDate_OrderCabinet", typeof(SetEtzpFinalDate_OrderCabinet))]
        [XmlElement("ReGenerateEdoSfParticipiation_OrderCabinet", typeof(ReGenerateEdoSfParticipiation_OrderCabinet))]
        [XmlElement("AddNewAuthCertQuery_OrderCabinet", typeof(AddNewAuthCertQuery_OrderCabinet))]
        [XmlElement("GetMobilePhone_OrderCabinet", typeof(GetMobilePhone_OrderCabinet))]
        [XmlElement("SetMobilePhone_OrderCabinet", typeof(SetMobilePhone_OrderCabinet))]
        [XmlElement("GetSimRegionByPhone_OrderCabinet", typeof(GetSimRegionByPhone_OrderCabinet))]
        [XmlElement("GetFileTypeDescription_OrderCabinet", typeof(GetFileTypeDescription_OrderCabinet))]
        [XmlElement("GetDeclarationBlank_OrderCabinet", typeof(GetDeclarationBlank_OrderCabinet))]
        [XmlElement("GetKonturInstruction_OrderCabinet", typeof(GetKonturInstruction_OrderCabinet))]
        [XmlElement("SetCertificateTemplate_OrderCabinet", typeof(SetCertificateTemplate_OrderCabinet))]
        [XmlElement("ZopSent_OrderCabinet", typeof(ZopSent_OrderCabinet))]
        [XmlElement("GetRoamingOrder_OrderCabinet", typeof(GetRoamingOrder_OrderCabinet))]
        [XmlElement("GetConnectedOperators_OrderCabinet", typeof(GetConnectedOperators_OrderCabinet))]
        [XmlElement("DeleteRoute_OrderCabinet", typeof(DeleteRoute_OrderCabinet))]
        [XmlElement("UnDeleteRoute_OrderCabinet", typeof(UnDeleteRoute_OrderCabinet))]
        [XmlElement("CreateRoamingOrder_OrderCabinet", typeof(CreateRoamingOrder_OrderCabinet))]
        [XmlElement("GetEdoOperators_OrderCabinet", typeof(GetEdoOperators_OrderCabinet))]
        [XmlElement("UpdateEmailRoaming_OrderCabinet", typeof(UpdateEmailRoaming_OrderCabinet))]
        [XmlElement("GetRoamingEmail_OrderCabinet", typeof(GetRoamingEmail_OrderCabinet))]
        [XmlElement("GetRoutesBlank_OrderCabinet", typeof(GetRoutesBlank_OrderCabinet))]
        [XmlElement("GetRoamingLetter_OrderCabinet", typeof(GetRoamingLetter_OrderCabinet))]
        [XmlElement("GetEdoRoute_OrderCabinet", typeof(GetEdoRoute_OrderCabinet))]
        [XmlElement("SetSimNumber_OrderCabinet", typeof(SetSimNumber_OrderCabinet))]
        [XmlElement("GetExpressEpSystemType", typeof(GetExpressEpSystemType))]
        [XmlElement("GetQRCode_OrderCabinet", typeof(GetQRCode_OrderCabinet))]
        [XmlElement("GetDocsOTP_OrderCabinet", typeof(GetDocsOTP_OrderCabinet))]
        [XmlElement("SendSMSAuth_OrderCabinet", typeof(SendSMSAuth_OrderCabinet))]
        [XmlElement("CheckAuthCode_OrderCabinet", typeof(CheckAuthCode_OrderCabinet))]
        [XmlElement("IsSMSAuthConfirmed_OrderCabinet", typeof(IsSMSAuthConfirmed_OrderCabinet))]
        [XmlElement("GenerateBlanksOTP_OrderCabinet", typeof(GenerateBlanksSMS_OrderCabinet))]
        [XmlElement("AddLog_OrderCabinet", typeof(AddLog_OrderCabinet))]
        [XmlElement("GetOldCertificates_OrderCabinet", typeof(GetOldCertificates_OrderCabinet))]
        [XmlElement("ActivateCertificateByCert_OrderCabinet", typeof(ActivateCertificateByCert_OrderCabinet))]
        [XmlElement("GetOTPInstallAppURL_OrderCabinet", typeof(GetOTPInstallAppURL_OrderCabinet))]
        [XmlElement("GetOTPInstallQRCode_OrderCabinet", typeof(GetOTPInstallQRCode_OrderCabinet))]
        [XmlElement("GetRegionName_OrderCabinet", typeof(GetRegionName_OrderCabinet))]
        [XmlElement("AddTechLog_OrderCabinet", typeof(AddTechLog_OrderCabinet))]
        [XmlElement("UpdateBirthDayAndGender", typeof(UpdateBirthDayAndGender))]
        [XmlElement("UpdatePassportIssuerCode", typeof(UpdatePassportIssuerCode))]
        [XmlElement("SnilsCheck", typeof(SnilsCheck))]
        [XmlElement("IsActiveConnectionExists", typeof(IsActiveConnectionExists))]
        [XmlElement("SendInvite", typeof(SendInvite))]
        [XmlElement("SetUserEtranLogin", typeof(SetUserEtranLogin))]
        [XmlElement("GetUserEtranLogin", typeof(GetUserEtranLogin))]
        [XmlElement("GetOrderProductFromOldOrder", typeof(GetOrderProductFromOldOrder))]
        [XmlElement("PutFileSignature", typeof(PutFileSignature))]
        [XmlElement("SetNeedEpAuthPers", typeof(SetNeedEpAuthPers))]
        [XmlElement("GetNeedEpAuthPers", typeof(GetNeedEpAuthPers))]
        [XmlElement("GetClientDocSignType", typeof(GetClientDocSignType))]
        [XmlElement("SetClientDocSignType", typeof(SetClientDocSignType))]
        [XmlElement("GetOrgHeadEmail", typeof(GetOrgHeadEmail))]
        [XmlElement("SetOrgHeadEmail", typeof(SetOrgHeadEmail))]
        [XmlElement("SendOrgHeaderMail", typeof(SendOrgHeaderMail))]
        [XmlElement("SetIdentificationKind", typeof(SetIdentificationKind))]
        [XmlElement("GetIdentificationKind", typeof(GetIdentificationKind))]
        [XmlElement("GetUserIdentificationPoint", typeof(GetUserIdentificationPoint))]
        [XmlElement("SetCertificateTestedByOrderId", typeof(SetCertificateTestedByOrderId))]
        [XmlElement("SetCertificateInstalledByOrderId", typeof(SetCertificateInstalledByOrderId))]
        [XmlElement("SetCertificatePrintedByOrderId", typeof(SetCertificatePrintedByOrderId))]
        [XmlElement("CheckInn", typeof(CheckInn))]
        [XmlElement("GetOrderWorkflowStep", typeof(GetOrderWorkflowStep))]
        [XmlElement("GetRegions", typeof(GetRegions))]
        [XmlElement("CloneUserFilesFromBaseOrder", typeof(CloneUserFilesFromBaseOrder))]
        [XmlElement("SetStatusStartWorkWithResource", typeof(SetStatusStartWorkWithResource))]
        [XmlElement("AddMchd_OrderCabinet", typeof(AddMchd_OrderCabinet))]
        [XmlElement("GetMchdInfo_OrderCabinet", typeof(GetMchdInfo_OrderCabinet))]
        [XmlElement("GetQualifiedApplication", typeof(GetQualifiedApplication))]
        public GetAbstractItem Get { get; set; }

        /// <summary>
        /// Serialized as a child element named Signature. When the value is null the element is
        /// left out, and when the element is absent on reading the property stays null. Nothing in
        /// this class fills or checks the value, so whatever produces or verifies it lives with the
        /// code that builds or handles the request.
        /// </summary>
        public string Signature { get; set; }

        /// <summary>
        /// Written as a Login child element holding the raw string, with no encoding or
        /// transformation done here. A null login means no element, so the receiving side sees it
        /// as missing rather than empty.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// Like Login, this is written as plain element text exactly as assigned, and it is omitted
        /// when null. Deserialization gives it back unchanged.
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        /// As a non-nullable bool, this element is always written, as true or false, unlike the
        /// string fields. A request that lacks the element deserializes with false, so older
        /// senders that never set it are read as non-roaming.
        /// </summary>
        public bool IsRoaming { get; set; }

        /// <summary>
        /// Serialized as a Version child element holding whatever string the caller sets. It is
        /// omitted when null. The class itself does not parse or validate the value.
        /// </summary>
        public string Version { get; set; }
    }
}
