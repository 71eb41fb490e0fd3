/*
 * Holds the answers of a mobile-services contract questionnaire as settable properties with no
 * logic. They are split into first-page fields and order fields. Strings start as null, DateTime
 * values as DateTime.MinValue and bools as false until they are assigned.
 */
using System;

namespace RU.TorvaTro.MiraLix.Pdf {
    /// <summary>
    /// Анкета для договора оказания услуг подвижной связи «МТС»
    /// </summary>
    public class ContractForProvisionOfMtsMobileServicesData {
        #region Поля страницы 1

        /* Поля страницы 1 */

        public string CodeWord { get; set; }
        public string TariffPlan { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public string MiddleName { get; set; }
        /// <summary>
        /// Non-nullable, so an unfilled birth date holds DateTime.MinValue, and telling it apart
        /// from a real date means comparing against that value.
        /// </summary>
        public DateTime DateOfBirth { get; set; }
        /// <summary>
        /// The flag has only two states, so an unset instance reads as not male.
        /// </summary>
        public bool IsMale { get; set; }
        public string PlaceOfBirth { get; set; }
        public string Citizenship { get; set; }
        public string DocumentOfIdentity { get; set; }
        public string DocumentOfIdentitySerial { get; set; }
        public string DocumentOfIdentityNumber { get; set; }
        public string DocumentOfIdentityIssuer { get; set; }
        /// <summary>
        /// Like DateOfBirth, an issue date that was never assigned stays DateTime.MinValue.
        /// </summary>
        public DateTime DocumentOfIdentityIssuerDate { get; set; }
        public string DocumentOfIdentityIssuerCode { get; set; }
        /// <summary>
        /// The registration address is split over four independent strings, and any of them may
        /// stay null while the others are set.
        /// </summary>
        public string RegistrationAddressIndex { get; set; }
        public string RegistrationAddressKraiRepublic { get; set; }
        public string RegistrationAddressOblastDistrictCity { get; set; }
        public string RegistrationAddressStreetHouseApartment { get; set; }
        public string InnOrForeignOrganizationCode { get; set; }
        public string OrganizationFullName { get; set; }
        public string OrganizationJuridicalAddress { get; set; }
        public string OrganizationAnotherName { get; set; }
        public string OrganizationFactualAddress { get; set; }
        public string Kpp { get; set; }
        public string Ogrn { get; set; }
        public string OgrnSerialAndNumber { get; set; }
        /// <summary>
        /// This date is also non-nullable and defaults to DateTime.MinValue.
        /// </summary>
        public DateTime OgrnDate { get; set; }
        public string OgrnIssue { get; set; }
        public string SalePointCode { get; set; }
        public string CommercialRepresentative { get; set; }
        public string SalePointFio { get; set; }

        #endregion
        #region Поля заказа

        /* Поля заказа */

        public string Iccid { get; set; }
        public string Msisdn { get; set; }
        public string SimRegion { get; set; }
        public string NiiasBarcode { get; set; }

        /// <summary>
        /// The contract date defaults to DateTime.MinValue if never set.
        /// </summary>
        public DateTime ContractDate { get; set; }
        public string ContractPlace { get; set; }

        /// <summary>
        /// This is false unless set explicitly.
        /// </summary>
        public bool IsOperatorCopy { get; set; }
        public string MtsBarcode { get; set; }


        #endregion
    }
}
