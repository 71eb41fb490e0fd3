/*
 * Returns the created order's id together with an Error string.
 */
namespace Ru.TorvaTro.MiraLix.Classes.GVC
{
    public class CreateResult
    {
        public int OrderId { get; set; }
        public string Error { get; set; }
    }
}
