/*
 * Abstract base holding the abonent code, INN and EDO join date shared by fl and ul.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration
{
    public abstract class contragent
    {
        public string abonentCode { get; set; }
        public string inn { get; set; }
        public string edoJoinDate { get; set; }
    }
}
