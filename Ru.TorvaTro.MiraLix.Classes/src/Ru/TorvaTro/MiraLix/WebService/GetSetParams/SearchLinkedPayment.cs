/*
 * Holds linked-payment search criteria: a dateFrom–dateUntil range, an inn and a payer name.
 */
using System;
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.WebService.GetSetParams {
    public class SearchLinkedPayment {
        public DateTime dateFrom { get; set; }
        public DateTime dateUntil { get; set; }
        public string inn { get; set; }
        public string payerName { get; set; }
    }
}
