/*
 * Result item derived from RetAbstractItem, carrying an integer Code, a text Message, and
 * SubscriberId and TxId strings.
 */
using System.Xml.Serialization;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetAuthCertificate : RetAbstractItem
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string SubscriberId { get; set; }
        public string  TxId { get; set; }
    }
}
