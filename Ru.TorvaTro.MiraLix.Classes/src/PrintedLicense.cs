/*
 * One printed license entry with an id, creation date, and Type and Value strings.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class PrintedLicense
    {
        public int Id { get; set; }

        public DateTime CreateDate { get; set; }

        public string Type { get; set; }

        public string Value { get; set; }
    }
}
