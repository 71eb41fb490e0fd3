/*
 * Plain data pairing an order id and N with a list of SkuDocForAuthorizePerson entries.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class OrderForAuthorizePerson
    {
        public int OrderId { get; set; }
        public int N { get; set; }
        public List<SkuDocForAuthorizePerson> Documents { get; set; }
    }
}
