/*
 * Three-valued choice of which certificate kinds may be selected, zero meaning both.
 */
namespace Ru.TorvaTro.MiraLix.OrderCabinet.Enums
{
    public enum FreeForSelectCertType
    {
        BothTypes = 0,
        QualifiedOnly = 1,
        RegularOnly = 2
    }
}
