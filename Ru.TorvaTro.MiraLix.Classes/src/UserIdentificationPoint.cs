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
		/// <summary>
		/// Не задано
		/// </summary>
		, Unknown = 0
		// Мастер пользователя пишет Rae/RaeFiliation/NWTCFTO/Other и читает
		// Uc/UcFilial/Gvc/Qualified: это те же места идентификации.
		, Rae = UC
		, Uc = UC
		, RaeFiliation = UCFilial
		, UcFilial = UCFilial
		, NWTCFTO = MELSANEX
		, Gvc = MELSANEX
		, Other = Kvalif
		, Qualified = Kvalif
		, FromCenter = 5
		, SelfOnCenter = 6
		, RA = 7
		, OuterAuth = 8
    }
}
