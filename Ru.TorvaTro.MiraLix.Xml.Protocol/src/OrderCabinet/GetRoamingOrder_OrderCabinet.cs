namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	/// <summary>
	/// Request for a roaming order by INN and KPP, or by contragent id.
	/// </summary>
	public class GetRoamingOrder_OrderCabinet : GetAbstractItem
	{
		/// <summary>
		/// ИНН юр.лица
		/// </summary>
		public string INN { get; set; }
		/// <summary>
		/// КПП юр.лица
		/// </summary>
		public string KPP { get; set; }
		/// <summary>
		/// Идентификатор контрагента
		/// </summary>
		public int? ContragentId { get; set; }
	}
}
