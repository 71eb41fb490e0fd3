/*
 * Adds a responsibleFio, name, kpp and ogrn to contragent for an organization.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration
{
    public class ul : contragent
    {
        public responsibleFio responsibleFio { get; set; }

        public string name { get; set; }

        public string kpp { get; set; }

        public string ogrn { get; set; }



    }
}
