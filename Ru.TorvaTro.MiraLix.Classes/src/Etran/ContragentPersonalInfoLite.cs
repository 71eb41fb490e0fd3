/*
 * Holds family name, given name and second name, and flags an individual businessman.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class ContragentPersonalInfoLite
    {
        public String Family { get; set; }
        public String Name { get; set; }
        public String SecondName { get; set; }
        public Boolean IndividualBusinessman { get; set; }
    }
}
