namespace Ru.TorvaTro.MiraLix.Classes
{
	/// <summary>
	/// Владелец подписи (печати)
	/// </summary>
	public enum SignOwner
	{
		/// <summary>
		/// Технический центр ФНС России
		/// </summary>
		MELSANEX				= 0,
		/// <summary>
		/// СКУ
		/// </summary>
		SKU					= 1,
        /// <summary>
        /// Владелец сертификата 
        /// </summary>
		CertOwner		        = 2
		/// <summary>
		/// Руководитель организации, указанный в сертификате(юр. лица)
		/// </summary>
		, OrgHead = 3
		/// <summary>
		/// Владелец сертификата (другое имя CertOwner)
		/// </summary>
		, isUser = CertOwner
		/// <summary>
		/// Центр
		/// </summary>
		, Center = 4
	}
}
