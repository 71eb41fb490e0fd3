/*
 * Data holders for an organisation map. ContragentMapInfo gathers identifiers, registration data,
 * addresses, bank details, signers, contacts and attached files, and HeadCompanyInfo carries the
 * head organisation's details as plain strings. Neither class has behaviour; they only carry
 * values.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Карта организации (реквизиты контрагента, которые заполняет клиент).
    /// </summary>
    public class ContragentMapInfo
    {
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string Inn { get; set; }
        public string KppOrg { get; set; }
        public string KppSFakt { get; set; }
        public string Ogrn { get; set; }
        /// <summary>
        /// OgrnDate is nullable, so a missing registration date stays null. OrgMapActualDate
        /// further down is not nullable and is DateTime.MinValue when unset.
        /// </summary>
        public DateTime? OgrnDate { get; set; }
        public string OgrnSerial { get; set; }
        public string OgrnNumber { get; set; }
        public string OgrnIssuer { get; set; }
        public string Okpo { get; set; }
        public string Fio { get; set; }
        public UserPassport Passport { get; set; }

        /// <summary>
        /// The six addresses are independent properties; none is filled from another in this class,
        /// and any of them may be null.
        /// </summary>
        public Address LegalAddress { get; set; }
        public Address FactAddress { get; set; }
        public Address MailingAddress { get; set; }
        public Address DeliveryAddress { get; set; }
        public Address DetailedDeliveryAddress { get; set; }
        public Address RegistryAddress { get; set; }

        /// <summary>
        /// Bank details are kept as flat strings here rather than as a ContragentBankAccount
        /// object.
        /// </summary>
        public string BankAccountNumber { get; set; }
        public string BankCorAccNumber { get; set; }
        public string BankBic { get; set; }
        public string BankName { get; set; }

        public string BossFio { get; set; }
        public string BossTitle { get; set; }
        public string BossPowerDoc { get; set; }
        public string SignBossFio { get; set; }
        public string SignAccountantFio { get; set; }

        public string ContactFio { get; set; }
        public string ContactPhone { get; set; }
        public string ContactEmail { get; set; }

        public DateTime OrgMapActualDate { get; set; }

        public SkuFile FileMapWithSign { get; set; }
        public SkuFile FileMapWithoutSign { get; set; }
        public SkuFile FileOgrn { get; set; }
        public SkuFile FileUstav { get; set; }
        public SkuFile FileBossPower { get; set; }

        /// <summary>
        /// HeadCompany holds the head organisation's addresses as strings, not as Address objects
        /// like the ones above.
        /// </summary>
        public HeadCompanyInfo HeadCompany { get; set; }
    }

    /// <summary>
    /// Головная организация (для обособленного подразделения).
    /// </summary>
    public class HeadCompanyInfo
    {
        public string HeadFullName { get; set; }
        public string LegalAddress { get; set; }
        public string FactAddress { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public string Okpo { get; set; }
    }
}
