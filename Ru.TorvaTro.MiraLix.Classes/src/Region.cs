/*
 * A region with a numeric code, a name and an IndexPart number.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class Region
    {
        public int Code { get; set; }
        public string Name { get; set; }
        public int IndexPart { get; set; }
    }
}
