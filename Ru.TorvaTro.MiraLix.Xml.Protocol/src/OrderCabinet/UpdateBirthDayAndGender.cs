/*
 * Carries a UserId with a nullable BirthDay and a Gender string; BirthDay stays null when no date
 * is given.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
    public class UpdateBirthDayAndGender : GetAbstractItem
    {
        public DateTime? BirthDay { get; set; }
        public string Gender { get; set; }
        public int UserId { get; set; }
    }
}
