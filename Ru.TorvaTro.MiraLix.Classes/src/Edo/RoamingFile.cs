/*
 * Describes a roaming file by id, name, GUID string and Accepted flag.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class RoamingFile
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string GUID { get; set; }
        public bool Accepted { get; set; }
    }
}
