/*
 * Defines the trustee hierarchy under ContragentInfo with four subtypes, plus PersonInfo and
 * AuthorizedRepresentative. JSON picks the concrete type from the TrusteeType value, and XML
 * serialization learns the subtypes through XmlInclude. A new subtype needs both a KnownSubType
 * entry and an XmlInclude entry.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    using System;
    using Newtonsoft.Json;

    /// <summary>
    /// JsonSubtypes reads the TrusteeType property from the JSON and creates the class registered
    /// for it. For example, "ИП" yields IPInfo. An unregistered value leaves no concrete type to
    /// create for this abstract base.
    /// </summary>
    [JsonConverter(typeof(JsonSubTypes.JsonSubtypes), "TrusteeType")]
    [JsonSubTypes.JsonSubtypes.KnownSubType(typeof(ULInfo), "ЮЛ")]
    [JsonSubTypes.JsonSubtypes.KnownSubType(typeof(IOInfo), "ИО")]
    [JsonSubTypes.JsonSubtypes.KnownSubType(typeof(IPInfo), "ИП")]
    [JsonSubTypes.JsonSubtypes.KnownSubType(typeof(FLInfo), "ФЛ")]

    [System.Xml.Serialization.XmlInclude(typeof(ULInfo))]
    [System.Xml.Serialization.XmlInclude(typeof(IOInfo))]
    [System.Xml.Serialization.XmlInclude(typeof(IPInfo))]
    [System.Xml.Serialization.XmlInclude(typeof(FLInfo))]
    public abstract class ContragentInfo
    {
        /// <summary>
        /// Each subclass fixes this value with a getter-only initializer, so deserialization cannot
        /// change it. It only mirrors the discriminator already used to choose the class.
        /// </summary>
        public abstract string TrusteeType { get; }
        public string INN { get; set; }
    }

    public class ULInfo : ContragentInfo
    {
        public override string TrusteeType { get; } = "ЮЛ";

        public string Name { get; set; }
        public string KPP { get; set; }
        /// <summary>
        /// Fixes the JSON name as "ogrn" whatever naming settings the serializer uses.
        /// </summary>
        [JsonProperty("ogrn")]
        public string ogrn { get; set; }
        //FLInfo здесь директор/ген директор
        public FLInfo FlInfo { get; set; }
    }
    public class IOInfo : ContragentInfo
    {
        public override string TrusteeType { get; } = "ИО";

        public string Name { get; set; }
        public string KPP { get; set; }
        public FLInfo FLInfo { get; set; }
    }
    public class IPInfo : ContragentInfo
    {
        public override string TrusteeType { get; } = "ИП";
        public string Name { get; set; }
        public FLInfo FLInfo { get; set; }
        public string OGRNIP { get; set; }
    }
    public class FLInfo : ContragentInfo
    {
        public override string TrusteeType { get; } = "ФЛ";
        public Fio Fio { get; set; }
        public PersonInfo PersonInfo { get; set; }
    }
    /// <summary>
    /// BirthDate is a non-nullable DateTime, so a missing date reads as DateTime.MinValue rather
    /// than null.
    /// </summary>
    public class PersonInfo
    {
        public string SNILS { get; set; }
        public string Title { get; set; }
        public string PowerDoc { get; set; }
        public DateTime BirthDate { get; set; }
    }
    /// <summary>
    /// Pairs a representative type with one ContragentInfo. The JSON subtype of that ContragentInfo
    /// comes from its TrusteeType.
    /// </summary>
    public class AuthorizedRepresentative
    {
        public AuthorizedRepresentativeType AuthorizedRepresentativeType { get; set; }
        public ContragentInfo ContragentInfo { get; set; }
    }
}
