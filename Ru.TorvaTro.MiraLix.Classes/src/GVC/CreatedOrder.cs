/*
 * Input for creating an order: person's name, INN, email, OGRNIP, organization name, KPP, contact
 * name, count and contragent type.
 */
using System.ComponentModel.DataAnnotations;

namespace Ru.TorvaTro.MiraLix.Classes.GVC
{
    public class CreatedOrder
    {
        public PhysicFio PhysicFio { get; set; }
        public string Inn { get; set; }
        public string Email { get; set; }
        public string OgrnIp { get; set; }
        public string OrgName { get; set; }
        public string Kpp { get; set; }
        public string ContactFio { get; set; }
        public int Count { get; set; }
        public ContrType ContrType { get; set; }
    }
}
