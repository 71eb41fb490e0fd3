/*
 * Owner type for bills and payments with an Id and a Description, plus two predefined owners,
 * Zenvenex with Id 1 and Dialer with Id 2.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class BillAndPaymentOwner
    {
        public int Id { get; set; }
        public string Description { get; set; }

        /// <summary>
        /// Each access builds a new instance, so callers must compare by Id, not by reference.
        /// </summary>
        public static BillAndPaymentOwner Zenvenex
        {
            get
            {
                return new BillAndPaymentOwner() { Id = 1, Description = "Альфа-Центр" };
            }
        }

        public static BillAndPaymentOwner Dialer
        {
            get
            {
                return new BillAndPaymentOwner() { Id = 2, Description = "Дилер" };
            }
        }
    }
}
