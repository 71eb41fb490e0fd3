/*
 * Settings for one HsmDevice: id, description, the Active, Backup and Disabled flags, and two
 * service URLs.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class HsmDevice
    {
        public int Id { get; set; }
        public string Description { get; set; }

        public bool Active { get; set; }
        public bool Backup { get; set; }
        public bool Disabled { get; set; }

        public string CryptoServerUrl { get; set; }
        public string RequestServiceUrl { get; set; }
    }
}
