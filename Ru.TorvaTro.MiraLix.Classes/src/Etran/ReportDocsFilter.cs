/*
 * Filter for document reports: a From–To date range plus INN, OKPO, organization name and user
 * name.
 */
using System;
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class ReportDocsFilter
    {
        public DateTime From { get; set; }
        public DateTime To { get; set; }
        public string INN { get; set; }
        public string OKPO { get; set; }
        public string OrgName { get; set; }
        public string UserName { get; set; }
    }
}
