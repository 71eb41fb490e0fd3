namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
	/// <summary>
	/// Функции проекта Ru.TorvaTro.MiraLix
	/// </summary>
	public class SkuFunc
	{
		/// <summary>
		/// Является ли продукт заказа сертификатом квалифицированного ключа
		/// </summary>
		/// <param name="orderProduct">Продукт заказа</param>
		public static bool IsQualified(Classes.OrderProduct orderProduct)
		{
			// Only templates with Id 2 or 3 count as qualified; a missing template gives false.
			if (orderProduct.CertificateTemplate != null &&
				(orderProduct.CertificateTemplate.Id == 2 || orderProduct.CertificateTemplate.Id == 3))
				return true;
			else
				return false;
		}
	}
}
