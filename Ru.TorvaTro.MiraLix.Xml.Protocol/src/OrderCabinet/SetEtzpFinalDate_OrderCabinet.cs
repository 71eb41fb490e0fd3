using System;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
    /// <summary>
    /// Установка даты до какой устанавливать флажок ЕТЗП для зарего юзера 
    /// </summary>
    public class SetEtzpFinalDate_OrderCabinet : GetAbstractItem
	{
		/// <summary>
		/// Nullable, so that a missing date can be left out of the XML instead of being sent as
		/// DateTime.MinValue.
		/// </summary>
		public DateTime? date { get; set;}

		/// <summary>
		///  Определяет, нужно ли сериализовать свойство date
		/// </summary>
		/// <returns> Значение, определяющее, нужно ли 
		/// сериализовать свойство nullable NullableObject.</returns>
		public bool ShouldSerializedate() {
			// XmlSerializer finds this method by the name ShouldSerialize plus the property name,
			// matched with case, so renaming "date" without renaming this method makes a null date
			// get serialized again.
			return date.HasValue;
		}
	}

}
