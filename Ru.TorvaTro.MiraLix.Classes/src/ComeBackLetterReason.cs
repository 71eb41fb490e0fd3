/*
 * A come-back reason identified by Id with a text Description.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ComeBackLetterReason
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
