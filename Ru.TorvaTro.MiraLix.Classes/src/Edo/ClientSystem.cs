/*
 * Pairs a client system id with an EmailsTo string.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class ClientSystem
    {
        public int Id { get; set; }
        public string EmailsTo { get; set; }
    }
}
