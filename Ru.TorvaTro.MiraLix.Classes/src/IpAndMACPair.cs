/*
 * Holds an IP address and a MAC address as plain strings, with no format checks.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class IpAndMACPair
    {
        public string IP { get; set; }
        public string MAC { get; set; }
    }
}
