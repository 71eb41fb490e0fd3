namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    /// <summary>
    ///   REsult
    /// </summary>
    public class RegisterSFaktResult
    {
        /// <summary>
        ///   Логин фактуралиста
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        ///   Пароль фактурадиста
        /// </summary>
        public string Password { get; set; }

        /// <summary>
        ///   ID контрагента в SFakt
        /// </summary>
        public string OrgId { get; set; }

        /// <summary>
        ///    Признак, что зарегистрирована новая организация
        /// </summary>
        public bool IsNewOrganization { get; set; }
    }
}
