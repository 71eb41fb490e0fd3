using System;
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet;
using Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp;
using Ru.TorvaTro.MiraLix.Xml.Protocol.ServiceCert;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol {
    /// <summary>
    ///     Класс описывает ответ сервера
    /// </summary>
    [Serializable]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "SkuResponse")]
    public class Response
    {
        /// <summary>
        /// Результат
        /// </summary>

        [XmlElement("Error", typeof(RetError))]
        [XmlElement("RetString", typeof(RetString))]
        [XmlElement("RetBool", typeof(RetBool))]
        [XmlElement("RetByteArray", typeof(RetByteArray))]
        [XmlElement("RetInt", typeof(RetInt))]
        [XmlElement("RetIntArray", typeof(RetIntArray))]
        [XmlElement("RetStringArray", typeof(RetStringArray))]
        [XmlElement("RetOrder_ServiceCert", typeof(RetOrder_ServiceCert))]
        [XmlElement("RetOrderContragentCustomBoss_ServiceCert", typeof(Xml.Protocol.ServiceCert.RetOrderContragentCustomBoss_ServiceCert))]
        [XmlElement("RetContagentMap_ServiceCert", typeof(Xml.Protocol.ServiceCert.RetContagentMap_ServiceCert))]
        [XmlElement("RetOrder_OrderCabinet", typeof(RetOrder_OrderCabinet))]
        [XmlElement("RetContagentMap_OrderCabinet", typeof(RetContagentMap_OrderCabinet))]
        [XmlElement("RetOrderContragentCustomBoss_OrderCabinet", typeof(RetOrderContragentCustomBoss_OrderCabinet))]
        [XmlElement("RetSimFormats_OrderCabinet", typeof(RetSimFormats_OrderCabinet))]
        [XmlElement("RetUserSims_OrderCabinet", typeof(RetUserSims_OrderCabinet))]
        [XmlElement("RetSimProviders_OrderCabinet", typeof(RetSimProviders_OrderCabinet))]
        [XmlElement("RetSimProviderRegions_OrderCabinet", typeof(RetSimProviderRegions_OrderCabinet))]
        [XmlElement("RetAuthCertificate", typeof(RetAuthCertificate))]
        [XmlElement("RetMobilePhone_OrderCabinet", typeof(RetMobilePhone_OrderCabinet))]
        [XmlElement("RetSimProviderRegion_OrderCabinet", typeof(RetSimProviderRegion_OrderCabinet))]
        [XmlElement("RetFileDescription_OrderCabinet", typeof(RetFileDescription_OrderCabinet))]
        [XmlElement("RetEdoOperators_OrderCabinet", typeof(RetEdoOperators_OrderCabinet))]
        [XmlElement("RetEdoRoute_OrderCabinet", typeof(RetEdoRoute_OrderCabinet))]
        [XmlElement("RetEdoRoutes_OrderCabinet", typeof(RetEdoRoutes_OrderCabinet))]
        [XmlElement("RetExpressEpSystemType", typeof(RetExpressEpSystemType))]
        [XmlElement("RetQRCode_OrderCabinet", typeof(RetQRCode_OrderCabinet))]
        [XmlElement("RetSMSSentAndConfirmed", typeof(RetSMSSentAndConfirmed))]
        [XmlElement("RetOrderProduct", typeof(RetOrderProduct))]
        [XmlElement("RetRegions", typeof(RetRegions))]
        [XmlElement("RetMchdAddResult_OrderCabinet", typeof(RetMchdAddResult_OrderCabinet))]
        [XmlElement("RetMchdInfo_OrderCabinet", typeof(RetMchdInfo_OrderCabinet))]
        public RetAbstractItem Value { get; set; }
    }
}
