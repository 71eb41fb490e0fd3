/*
 * Plain data: a document type id and whether it is signed.
 */
namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class SkuDocForAuthorizePerson
    {
        public int TypeId { get; set; }
        public bool Signed { get; set; }
    }
}
