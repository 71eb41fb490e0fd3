/*
 * Holds a person's last name, first name and patronymic as separate strings.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Classes.GVC
{
    public class PhysicFio
    {
        public string LastName { get; set; }

        public string FirstName { get; set; }

        public string Patronymic { get; set; }
    }
}
