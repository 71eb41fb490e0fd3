/*
 * Plain report shapes with no logic: money totals with three order-count blocks, certificate order
 * rows, operators, statuses and per-person step statistics.
 */
using System;
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Reports
{
    /// <summary>
    /// Pairs two money totals with separate OrdersCountReport blocks for CertsReport,
    /// KvalifCertsReport and EdoReport.
    /// </summary>
    public class OrdersExtractInfoReport
    {
        public decimal EtranMoney { get; set; }

        public decimal OurMoney { get; set; }

        public OrdersCountReport CertsReport { get; set; }

        public OrdersCountReport KvalifCertsReport { get; set; }

        public OrdersCountReport EdoReport { get; set; }
    }

    /// <summary>
    /// Created and ProcessedFirstLine always hold a number, zero by default; the later stages are
    /// nullable and stay null when a report does not fill them.
    /// </summary>
    public class OrdersCountReport
    {
        public int Created { get; set; }
        public int ProcessedFirstLine { get; set; }
        public int? ProcessedSecondLine { get; set; }
        public int? Shipped { get; set; }
        public int? Closed { get; set; }
        public int? CreatedCerts { get; set; }
    }

    public class ReportCertOrder
    {
        public int OrderId { get; set; }

        public string UserName { get; set; }

        public System.DateTime KeyFrom { get; set; }

        public System.DateTime KeyUntil { get; set; }

        public System.DateTime CertificateUntil { get; set; }

        public int Algorithm { get; set; }

        public string CertType { get; set; }
    }

    public class ReportOperator
    {
        public int Id { get; set; }
        public String Fio { get; set; }
        public Departament Departament { get; set; }
    }
    
    public class ReportStatus
    {
        public Int32 Id { get; set; }
        public String Name { get; set; }
        public String RollbackName { get; set; }
        /// <summary>
        /// An array, so one status can list more than one Departament.
        /// </summary>
        public Departament [] Departament { get; set; }
    }
   
    /// <summary>
    /// One row per person and workflow; StepStatistics holds one Header and Count pair per entry.
    /// </summary>
    public class StatisticStatusesRow
    { 
        public int Id { get; set; }
        public string Fio  { get; set; }
        public string WorkflowName  { get; set; }
        public List <StepStatistic> StepStatistics { get; set; }


    }

    public class StepStatistic
    {
        public string Header { get; set; }
        public int Count { get; set; }
    }
}
