/*
 * Adds a fio name block and an ogrnip string to contragent.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration
{
    public class fl : contragent
    {
        public fio fio { get; set; }

        public string ogrnip { get; set; }
    }
}
