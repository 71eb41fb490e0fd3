namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    /// <summary>
    /// Тип организации доверителя
    /// </summary>
    public enum AuthorizedRepresentativeType
    { 
        /// <summary>
        /// ИП and ФЛ have other numbers in TrusteeType, so numeric casts between them mismatch.
        /// </summary>
        ЮЛ = 0,
        ИП = 1,
        ФЛ = 2,
        FL = ФЛ
    }
}
