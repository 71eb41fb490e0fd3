namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    /// <summary>
    /// Тип организации поверенного
    /// </summary>
    public enum TrusteeType
    {
        /// <summary>
        /// ИО at 1 shifts ИП and ФЛ one above AuthorizedRepresentativeType's values.
        /// </summary>
        ЮЛ=0,
        ИО=1,
        ИП=2,
        ФЛ=3
    }
}
