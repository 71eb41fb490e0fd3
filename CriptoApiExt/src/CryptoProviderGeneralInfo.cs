/*
 * Plain holder for one enumerated provider, with its name and numeric type as filled in by
 * CAPIExt.GetCryptoProviders; they start as null and 0.
 */
namespace CriptoApiExt
{
    public class CryptoProviderGeneralInfo
    {
        private string providerName = null;
        private int providerType = 0;

        public string ProviderName
        {
            get { return this.providerName; }
            set { this.providerName = value; }
        }

        public int ProviderType
        {
            get { return this.providerType; }
            set { this.providerType = value; }
        }


    }
}
