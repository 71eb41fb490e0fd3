/*
 * Result item with WasSent and Confirmed flags plus an integer WhenResend value.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetSMSSentAndConfirmed : RetAbstractItem
    {
        public bool WasSent { get; set; }
        public int WhenResend { get; set; }
        public bool Confirmed { get; set; }
    }
}
