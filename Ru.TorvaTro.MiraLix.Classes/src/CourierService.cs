namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Курьерская служба доставки.
    /// </summary>
    public class CourierService
    {
        public int Id { get; set; }
        public string Description { get; set; }
    }
}
