/*
 * Carries a set of independent settable strings with no validation, so every value, even one named
 * as a date, is held as plain text.
 */
namespace RU.TorvaTro.MiraLix.Pdf
{
    public class SignData
    {
        public string Name { get; set; }

        public string Date { get; set; }

        public string Title { get; set; }

        public string Ogrn { get; set; }

        public string INN { get; set; }

        public string CertificateNumber { get; set; }

        public string DomainAutorization { get; set; }

        public string Status { get; set; }

        public string Warrant { get; set; }

        public string FileName { get; set; }    
    }
}
