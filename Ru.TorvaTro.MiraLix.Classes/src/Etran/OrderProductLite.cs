/*
 * One product line of an order: its position N, production id, files, product, user, issue type
 * and certificate template.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    public class OrderProductLite
    {
        public int N { get; set; }
        public int ProductionId { get; set; }
        public List<SkuFile> Files { get; set; }
        public Product Product { get; set; }
        public User User { get; set; }
        public IssueType IssueType { get; set; }
        public UserCertificateDnTemplate CertificateTemplate { get; set; }
    }
}
