/*
 * Links a phone number range, given as FirstNumbers and the FromPhone to ToPhone strings, to a
 * SimProvider and its SimProviderRegion.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class PhoneRegion
    {
        public string FirstNumbers { get; set; }
        public string FromPhone { get; set; }
        public string ToPhone { get; set; }
        public SimProvider SimProvider { get; set; }
        public SimProviderRegion SimProviderRegion { get; set; }
    }
}
