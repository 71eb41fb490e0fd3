/*
 * Distinguishes a direct power of attorney (0) from a re-delegation (1).
 */
namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    public enum MchdType
    {
        Доверенность = 0,
        Передоверие = 1
    }
}
