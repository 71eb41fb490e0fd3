/*
 * Holds an address's country as a code and a short name.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Страна адреса.
    /// </summary>
    public class Country
    {
        public string Code { get; set; }
        public string ShortName { get; set; }
    }
}
