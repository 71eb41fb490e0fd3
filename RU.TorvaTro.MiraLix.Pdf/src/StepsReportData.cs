/*
 * Input for StepsReport: the period printed in its heading, the per-operator rows and the ordered
 * step names that become columns.
 */
using Ru.TorvaTro.MiraLix.Classes.Reports;
using System;
using System.Collections.Generic;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class StepsReportData
    {
        public DateTime From { get; set; }

        public DateTime To { get; set; }
       
        public List<StatisticStatusesRow> StatisticRows { get; set; }

        public List<string> Steps { get; set; }
        
    }
}
