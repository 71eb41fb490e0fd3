/*
 * A contact Value of a given MediatorContactType together with its CountInn number.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class PotentialMediatorContact
    {
        public int CountInn { get; set; }
        public string Value { get; set; }
        public MediatorContactType ContactType { get; set; }
    }
}
