/*
 * Holds the settable values of one subscriber declaration, mostly strings, with no validation or
 * derived values, so callers must fill every field they need.
 */
using System;
using System.Collections.Generic;

namespace RU.TorvaTro.MiraLix.Pdf
{
  public class DeclarationToMtsForAdditionEtranDigitalSignatureServicesData
  {
    public string ContractNumber { get; set; }
    public string AbonentName { get; set; }
    public string Inn { get; set; }
    public string JuridicalAddress { get; set; }
    public string TitleAndFioOrFioAndPassportDataFirstRow { get; set; }
    public string TitleAndFioOrFioAndPassportDataSecondRow { get; set; }
    public string BossPowerDoc { get; set; }
    public string Email { get; set; }
    // телефон для связи с абонентом
    public string ContactPhone {get; set;}
    public string ContactPerson {get; set;}
    // контактные телефонные номера
    public List<string> PhoneNumbers {get; set;}
    /// <summary>
    /// Null when no sign date is set.
    /// </summary>
    public DateTime? AbonentSignDate { get; set; }
    public string EmployeeFio { get; set; }
  }
}
