/*
 * One report row linking order and production ids to INN, OKPO, organization name and person's
 * name.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class ReportOrderData
    {
        public int OrderId { get; set; }
        public int ProductionId { get; set; }
        public string INN { get; set; }
        public string OKPO { get; set; }
        public string OrgName { get; set; }
        public string Fio { get; set; }
    }
}
