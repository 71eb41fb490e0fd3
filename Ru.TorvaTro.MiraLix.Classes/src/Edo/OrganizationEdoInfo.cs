/*
 * Reports an organization's EDO status and name together with its certificates as Base64 strings.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class OrganizationEdoInfo
    {
        public EdoStatus Status { get; set; }
        public string OrganizationName { get; set; }        
        public List<string> CertificatesInBase64 { get; set; }
    }
}
