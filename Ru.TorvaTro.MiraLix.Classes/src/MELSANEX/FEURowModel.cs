/*
 * Plain data row with no logic: an order's id, status and creation date, the party's names, INN,
 * KPP and address, and one product with its id, count, cost and the two sums.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class FEURowModel
    {
        public int OrderId { get; set; }
        public string Status { get; set; }
        public DateTime CreateDate { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public string INN { get; set; }
        public string KPP { get; set; }
        public string Address { get; set; }
        public string ProductName { get; set; }
        public int ProductId { get; set; }
        public int Count { get; set; }
        public decimal Cost { get; set; }
        public decimal SummWithoutVat { get; set; }
        public decimal SummWithVat { get; set; }
    }
}
