/*
 * Plain data holder for a price-list entry: name, service flag, cost without VAT, its ingredient
 * collection and a certificate DN template.
 */
namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Продукт или услуга из прайса; состав - Ingredients.
    /// </summary>
    public class Product
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public bool IsService { get; set; }
        public bool ForSmallBusiness { get; set; }
        public decimal CostWithoutVat { get; set; }
        public ProductIngredientCollection Ingredients { get; set; }
        public UserCertificateDnTemplate CertificateDnTemplate { get; set; }
    }
}
