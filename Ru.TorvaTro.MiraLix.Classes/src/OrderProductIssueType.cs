namespace Ru.TorvaTro.MiraLix.Classes
{
	/// <summary>
	/// Тип заказанного продукта для выпуска
	/// </summary>
	public enum OrderProductIssueType
	{
		/// <summary>
		/// не выбран
		/// </summary>
		None = 0
		/// <summary>
		/// Выпускается по заявлению на выпуск сертификата субъекта(подразделения) что является учредителем или головной организацией
		/// </summary>
		, IssueByServiceCert = 1
		/// <summary>
		/// Выпускается по заявлению на выпуск сертификата без типа субъекта
		/// </summary>
		, IssueUserCert = 2
	}
}
