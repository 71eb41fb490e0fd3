/*
 * Collects the hardware addresses of the machine's Ethernet and Wi-Fi interfaces as hex strings,
 * one array entry per interface, in the order the system lists them.
 */
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Text;
namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    public class InetDataCollector
    {     
        /// <summary>
        /// Собирает сведений о сетевых устройствах физ адреса
        /// </summary>
        /// <returns></returns>
        public static string[] GetNetworkData()
        {
            
            NetworkInterface[] _InetsInterfaces = NetworkInterface.GetAllNetworkInterfaces();
            List<string> phisicalAddress = new List<string>();
            foreach (NetworkInterface ni in _InetsInterfaces)
            {
                // Every other interface type is skipped, but adapters of these two types are kept
                // whether they are up or down.
                if (ni.NetworkInterfaceType != NetworkInterfaceType.Ethernet &&
                    ni.NetworkInterfaceType != NetworkInterfaceType.Wireless80211)
                    continue;

                IPInterfaceProperties adapter = ni.GetIPProperties();
                var phisicalBytes = ni.GetPhysicalAddress().GetAddressBytes();
                StringBuilder sb = new StringBuilder();
                foreach (var b in phisicalBytes)
                {
                    // Each byte becomes two uppercase hex digits with no separators, so a six-byte
                    // address such as 00-1A-2B-3C-4D-5E gives "001A2B3C4D5E".
                    sb.Append(b.ToString("X2"));
                }
                phisicalAddress.Add(sb.ToString());
            }
            return phisicalAddress.ToArray();

        }
    }
}
