/*
 * One ordered product line: product id, count, qualified flag, service result and certificate type
 * number.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class ProductData
    {
        public int ProductId { get; set; }
        public int Count { get; set; }
        public bool IsQualified { get; set; }
        public string ServiceResult { get; set; }
        public int CertificateType { get; set; }
    }
}
