/*
 * One log line for an order product, keyed by Id, OrderId and OrderProductN, with its creation
 * time and text.
 */
using System;
using System.Xml.Serialization;


namespace Ru.TorvaTro.MiraLix.Classes
{
    public class OrderProductInstallLog
    {
        public int Id { get; set; }
        public int OrderId { get; set; }
        public int OrderProductN { get; set; }
        public DateTime CreatedDate { set; get; }
        public string Text { set; get; }
    }
}
