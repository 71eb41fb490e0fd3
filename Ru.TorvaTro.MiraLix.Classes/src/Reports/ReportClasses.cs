/*
 * A report period is one of three subtypes: a single day, a numbered week within a year and month,
 * or a whole month.
 */
using System;
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Classes.Reports
{
    /// <summary>
    /// Without these XmlInclude attributes XmlSerializer cannot handle a subtype held in an
    /// ActionPeriod member; any new subclass must be listed here too.
    /// </summary>
    [XmlInclude (typeof (DayPeriod))]
    [XmlInclude (typeof (WeekPeriod))]
    [XmlInclude (typeof (MonthPeriod))]
    public abstract class ActionPeriod
    {
    }

    public sealed class DayPeriod : ActionPeriod
    {
        public DateTime Date { get; set; }
    }

    public sealed class WeekPeriod : ActionPeriod
    {
        public int Year { get; set; }
        public int Month { get; set; }
        public int WeekNumber { get; set; }
    }

    public sealed class MonthPeriod : ActionPeriod
    {
        public int Year { get; set; }
        public int Month { get; set; }
    }
}
