/*
 * Records one order entry in an archive box: the order id and creation date, ContrName and
 * ContrInn, and the operator and time it was added.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ArchiveBoxItem
    {
        public int RowId { get; set; }
        public int OrderId { get; set; }
        public DateTime CreateOrderDate { get; set; }
        public string ContrName { get; set; }
        public string ContrInn { get; set; }
        public Operator AddBy { get; set; }
        public DateTime AddAt { get; set; }
    }

}
