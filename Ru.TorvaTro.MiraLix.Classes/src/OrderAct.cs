using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Акт по заявке. Barcode 0 - штрихкод не присвоен.
    /// </summary>
    public class OrderAct
    {
        public int Barcode { get; set; }
        public DateTime? Date { get; set; }
        public DateTime CreateDate { get; set; }
    }
}
