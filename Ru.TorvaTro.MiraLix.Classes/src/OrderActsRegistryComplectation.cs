/*
 * One act inside an order acts registry: order id, OrderActN, act barcode, creator name and group,
 * letter barcode, the Printed and Packed flags, and the Contragent.
 */
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class OrderActsRegistryComplectation
    {
        public int OrderId { get; set; }

        public int OrderActN { get; set; }

        public int OrderActBarcode { get; set; }

        public string CreatorName { get; set; }

        public string CreatorGroup { get; set; }

        public string LetterBarcode { get; set; }

        public bool Printed { get; set; }

        public bool Packed { get; set; }
        
        public Contragent Contragent { get; set; }

    }
}
