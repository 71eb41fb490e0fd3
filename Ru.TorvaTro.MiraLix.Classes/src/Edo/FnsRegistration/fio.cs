/*
 * Holds last, first and patronymic name strings; fl uses it for its fio.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration
{
    public class fio
    {
        public string lastName { get; set; }
        public string firstName { get; set; }
        public string patronymic { get; set; }
    }
}
