namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Идентификаторы компонентов продукта (ProductComponent.Id).
    /// </summary>
    public static class ComponentId
    {
        /// <summary>
        /// Ключ ЭП по ГОСТ (компонент "сертификат", id 1)
        /// </summary>
        public const int sku_ta_gost_es = 1;
    }
}
