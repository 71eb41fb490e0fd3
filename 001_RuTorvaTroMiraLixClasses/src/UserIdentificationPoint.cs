namespace Ru.TorvaTro.MiraLix.Classes
{
	/// <summary>
	/// Мета типы  для указания мест идентификации
	/// </summary>
	public enum UserIdentificationPoint
	{
		/// <summary>
		/// В удостоверяющем центре
		/// </summary>
		UC = 1
		/// <summary>
		/// Филиал удостоверяющего центра
		/// </summary>
		, UCFilial = 2
		/// <summary>
		/// Технический центр ФНС России
		/// </summary>
		, MELSANEX = 3
        /// <summary>
        /// Организация проводящая идентификацию заявителя с использованием квалфиицированный сертфикации
        /// </summary>
        , Kvalif = 4
    }
}
