namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Позиция комплектации продукта.
    /// </summary>
    public class ProductComplectation
    {
        public ProductIngredient Ingredient { get; set; }
    }
}
