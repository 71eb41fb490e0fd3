/*
 * Links a ProductComponent to flags for use in complectation and in search, plus a timestamp byte
 * array.
 */
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ProductIngredient
    {
        public ProductComponent Component { get; set; }
        public bool UseInComplectation { get; set; }
        public bool UseInSearch { get; set; }
        public byte[] Timestamp { get; set; }
    }
}
