/*
 * Flat order record: the contragent's name, INN and KPP, order number and id, creation date,
 * delivery address, contact details, product lines and a railway id.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class OrderData
    {
        public string ContrName { get; set; }
        public string ContrInn { get; set; }
        public string ContrKpp { get; set; }
        public string OrderNumber { get; set; }
        public int OrderId { get; set; }
        public DateTime CreateOrderDate { get; set; }
        public DeliveryAddress DeliveryAddress { get; set; }
        public string ContactPerson { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// One ProductData per product line, each with its own Count. The array is null until
        /// assigned.
        /// </summary>
        public ProductData[] Products { get; set; }
        public int RailwayId { get; set; }
    }
}
