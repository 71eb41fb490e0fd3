/*
 * Result item carrying a mobile phone as a Classes.OrderContacts value.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet.ExpressEp
{
    public class RetMobilePhone_OrderCabinet : RetAbstractItem
    {
        public Classes.OrderContacts MobilePhone { get; set; }
    }
}
