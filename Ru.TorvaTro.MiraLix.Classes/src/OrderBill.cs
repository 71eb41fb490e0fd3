/*
 * Plain data holder for one bill of an order; it has no behaviour, and ScanBillFile is null until
 * set.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Счёт по заявке.
    /// </summary>
    public class OrderBill
    {
        public int N { get; set; }
        public string KZK { get; set; }
        public bool Deleted { get; set; }
        public SkuFile ScanBillFile { get; set; }
    }
}
