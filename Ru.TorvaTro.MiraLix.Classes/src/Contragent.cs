using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Контрагент заявки. Полная форма Etran.ContragentLite: КПП лежит в LegalInfo, ФИО
    /// физического лица или ИП - в PersonalInfo (IsPersonal).
    /// </summary>
    public class Contragent
    {
        public int Id { get; set; }
        public string Inn { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string Ogrn { get; set; }
        public bool Foreign { get; set; }
        public bool IsPersonal { get; set; }
        public string BossName { get; set; }
        public string BossTitle { get; set; }
        public string BossPowerDoc { get; set; }
        public AddressCollection Addresses { get; set; }
        public ContragentBankAccount BankAccount { get; set; }
        public SkuFileCollection Files { get; set; }
        public ContragentLegalInfo LegalInfo { get; set; }
        public ContragentPersonalInfo PersonalInfo { get; set; }
    }

    /// <summary>
    /// Сведения юридического лица.
    /// </summary>
    public class ContragentLegalInfo
    {
        public string Kpp { get; set; }
    }

    /// <summary>
    /// ФИО физического лица или ИП; те же поля, что у Etran.ContragentPersonalInfoLite.
    /// </summary>
    public class ContragentPersonalInfo : Etran.ContragentPersonalInfoLite
    {
    }

    /// <summary>
    /// Банковские реквизиты контрагента.
    /// </summary>
    public class ContragentBankAccount
    {
        public string Number { get; set; }
        public string CorAccNumber { get; set; }
        public string BankBic { get; set; }
        public string BankName { get; set; }
    }

    /// <summary>
    /// Договор с контрагентом. Barcode пуст, пока штрихкод договору не присвоен.
    /// </summary>
    public class ContragentContract
    {
        public int Id { get; set; }
        public string Number { get; set; }
        public DateTime Date { get; set; }
        public int? Barcode { get; set; }
    }
}
