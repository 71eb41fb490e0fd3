/*
 * Holds the Login, Family, Name, SecondName and Title strings of an SFaktUser.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class SFaktUser
    {
        public String Login { get; set; }
        public String Family { get; set; }
        public String Name { get; set; }
        public String SecondName { get; set; }
        public String Title { get; set; }
    }
}
