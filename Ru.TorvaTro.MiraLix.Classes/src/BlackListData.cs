/*
 * One black list record with an id, email, phone, Fio and delivery address, plus an
 * EmailDomainOnly flag for the email entry.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class BlackListData
    {
        public int Id { get; set; }

        public bool EmailDomainOnly { get; set; }

        public string Email { get; set; }

        public string Phone { get; set; }

        public string Fio { get; set; }

        public string DeliveryAddress { get; set; }
    }
}
