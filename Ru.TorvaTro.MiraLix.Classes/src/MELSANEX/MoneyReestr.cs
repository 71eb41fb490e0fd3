/*
 * Plain data holder with an id, a sum, a month and year, a creation date, an optional close date,
 * a deleted flag and a list of MELSANEXOrder items.
 */
using System;
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class MoneyReestr
    {
        public Int32 Id { get; set; }
        public Decimal Summ { get; set; }
        public Int16 Month { get; set; }
        public Int16 Year { get; set; }
        public DateTime CreateDate { get; set; }
        public DateTime? CloseDate { get; set; }
        public Boolean Deleted { get; set; }
        public List<MELSANEXOrder> Orders { get; set; }
    }
}
