/*
 * One report row: an action type, a Fio, an ActionPeriod and a count.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Reports
{
    public class OrderMoveReportItem
    {
        public String ActionType { get; set; }
        public String Fio { get; set; }
        public ActionPeriod ActionPeriod { get; set; }
        public Int32 Count { get; set; }
    }

}
