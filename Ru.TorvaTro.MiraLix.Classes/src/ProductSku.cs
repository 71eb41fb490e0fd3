/*
 * Describes a product SKU: its product, its creation and completion times, its complectation and
 * license collections, a token, a name and a timestamp byte array.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;
namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ProductSku
    {
        public int Id { get; set; }
        public Product Product { get; set; }
        public DateTime CreatedAt { get; set; }
        public DateTime ComplitedAt { get; set; }
        public ProductComplectationCollection Complectation { get; set; }
        public string Name { get; set; }
        public LicensePackageCollection Licenses { get; set; }
        public Token Token { get; set; }
        public byte[] Timestamp { get; set; }
    }
}
