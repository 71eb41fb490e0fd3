/*
 * Light contragent record with INN, short name, KPP, personal details, attached files and flags
 * for private persons and an original charter.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class ContragentLite
    {
        public int Id { get; set; }
        public string Inn { get; set; }
        public string ShortName { get; set; }
        public ContragentPersonalInfoLite PersonalInfo { get; set; }
        public string Kpp { get; set; }
        public SkuFileCollection Files { get; set; }
        public bool IsPersonal { get; set; }
        public bool HasUstavOriginal { get; set; }
    }
}
