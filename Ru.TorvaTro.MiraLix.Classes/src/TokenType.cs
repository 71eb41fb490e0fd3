/*
 * Pairs a token type id with its display name.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class TokenType
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }
}
