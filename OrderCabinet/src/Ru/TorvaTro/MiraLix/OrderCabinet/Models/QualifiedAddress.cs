namespace Ru.TorvaTro.MiraLix.OrderCabinet.Models
{
    /// <summary>
    /// Plain holder for city, street and region; each stays null until assigned, and nothing is
    /// validated.
    /// </summary>
    public class QualifiedAddress
    {
        /// <summary>
        /// Город
        /// </summary>
        public string Locality { get; set; }
        /// <summary>
        /// Улица
        /// </summary>
        public string Street { get; set; }
        /// <summary>
        /// Регион
        /// </summary>
        public string State { get; set; }


    }
}
