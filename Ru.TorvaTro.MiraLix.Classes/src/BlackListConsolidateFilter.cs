/*
 * Filter input for a black list check: several Email, Phone and Fio values, one DeliveryAddress
 * and an OrderID.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class BlackListConsolidateFilter
    {
        public string[] Email { get; set; }

        public string[] Phone { get; set; }

        public string[] Fio { get; set; }

        public string DeliveryAddress { get; set; }

        public int OrderID { get; set; }
    }
}
