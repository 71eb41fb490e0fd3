/*
 * Plain data holder for an id, a date span from DateFrom to DateTo, and a creator name.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class MELSANEXQualifReestr
    {
        public int ReestrId { get; set; }
        public DateTime DateFrom { set; get; }
        public DateTime DateTo { set; get; }
        public string CreatedBy { get; set; }
    }

}
