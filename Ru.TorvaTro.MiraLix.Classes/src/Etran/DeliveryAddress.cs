/*
 * Plain delivery address: postal index, region code, city and free-text address.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class DeliveryAddress
    {
        public string PostIndex { get; set; }
        public string RegionCode { get; set; }
        public string City { get; set; }
        public string TextAddress { get; set; }
    }
}
