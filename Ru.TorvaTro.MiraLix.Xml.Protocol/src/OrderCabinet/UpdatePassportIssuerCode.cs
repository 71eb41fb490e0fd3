/*
 * Pairs a UserId with a Code kept as a string.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
    public class UpdatePassportIssuerCode : GetAbstractItem
    {
        public string Code { get; set; }
        public int UserId { get; set; }
    }
}
