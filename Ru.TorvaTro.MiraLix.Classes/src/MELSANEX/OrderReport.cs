/*
 * Plain data tying an order id to a production id and OldRepId.
 */
namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class OrderReport
    {
        public int OrderId { get; set; }
        public int ProductionId { get; set; }
        public int OldRepId { get; set; }
    }
}
