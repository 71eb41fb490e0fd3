/*
 * Holds one postal address split into parts, plus an optional free-form Text and a byte-array
 * Timestamp, and offers several ways to relate two addresses. ToString returns Text when it is
 * non-empty and otherwise joins the parts. Compare checks every field including Timestamp.
 * CompareIP checks only the type and the region-to-settlement parts. ChangesToString writes a
 * Russian entry for each differing field and uses TypeToString for the type. Compare and
 * ChangesToString read Country.Code on both instances, so Country must be set on both there.
 */
using System;
using System.Linq;
using System.Text;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class Address
    {
        /// <summary>
        /// Compared by Compare, CompareIP and ChangesToString; ChangesToString shows it through the
        /// labels from TypeToString.
        /// </summary>
        public AddressType Type { get; set; }
        public Country Country { get; set; }
        public string PostIndex { get; set; }
        /// <summary>
        /// RegionCode and RegionName are checked by Compare and CompareIP, but ToString does not
        /// include either of them in the string it builds.
        /// </summary>
        public string RegionCode { get; set; }
        public string RegionName { get; set; }
        public string Area { get; set; }
        public string City { get; set; }
        public string Settlement { get; set; }
        public string Street { get; set; }
        public string House { get; set; }
        public string Building { get; set; }
        public string Apartment { get; set; }
        /// <summary>
        /// When non-empty, ToString returns this value alone and ignores every part field.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Only Compare reads this value, and it uses Comparison.AreEqual rather than the string
        /// extension used for the other fields.
        /// </summary>
        public byte[] Timestamp { get; set; }

        /// <summary>
        /// Example: Text empty, Country.ShortName "RU", PostIndex "101000", City "Moscow", House
        /// "5", other parts null or empty gives "RU, 101000, Moscow, 5"; parts always follow the
        /// order index, area, city, settlement, street, house, building, apartment.
        /// </summary>
        public override string ToString()
        {
            if (!Text.IsNullOrEmpty())
                return Text;

            // Country must not be null here because ShortName is read with no check. Each later
            // part is added with a leading ", " only when it is non-empty, so missing parts leave
            // no doubled separators.
            string rez = Country.ShortName;
            rez += PostIndex.IsNullOrEmpty() ? string.Empty : ", " + PostIndex;
            rez += Area.IsNullOrEmpty() ? string.Empty : ", " + Area;
            rez += City.IsNullOrEmpty() ? string.Empty : ", " + City;
            rez += Settlement.IsNullOrEmpty() ? string.Empty : ", " + Settlement;
            rez += Street.IsNullOrEmpty() ? string.Empty : ", " + Street;
            rez += House.IsNullOrEmpty() ? string.Empty : ", " + House;
            rez += Building.IsNullOrEmpty() ? string.Empty : ", " + Building;
            rez += Apartment.IsNullOrEmpty() ? string.Empty : ", " + Apartment;

            return rez;
        }

        /// <summary>
        /// Returns true only when obj is non-null and every field from Type through Timestamp
        /// matches. Checks run in declaration order, and the first mismatch returns false at once.
        /// </summary>
        public bool Compare(Address obj)
        {
            if (obj == null)
                return false;

            if (Type != obj.Type)
                return false;

            // Country is dereferenced on both sides, so a null Country on either address throws
            // instead of returning false.
            if (!Country.Code.AreEqual(obj.Country.Code))
                return false;

            if (!PostIndex.AreEqual(obj.PostIndex))
                return false;

            if (!RegionCode.AreEqual(obj.RegionCode))
                return false;

            if (!RegionName.AreEqual(obj.RegionName))
                return false;

            if (!Area.AreEqual(obj.Area))
                return false;

            if (!City.AreEqual(obj.City))
                return false;

            if (!Settlement.AreEqual(obj.Settlement))
                return false;

            if (!Street.AreEqual(obj.Street))
                return false;

            if (!House.AreEqual(obj.House))
                return false;

            if (!Building.AreEqual(obj.Building))
                return false;

            if (!Apartment.AreEqual(obj.Apartment))
                return false;

            if (!Text.AreEqual(obj.Text))
                return false;

            if (!Comparison.AreEqual(Timestamp, obj.Timestamp))
                return false;

            return true;
        }

        /// <summary>
        /// A looser match than Compare: only Type, RegionCode, RegionName, Area, City and
        /// Settlement must agree. Two addresses that differ only in country, index, street, house,
        /// building, apartment, Text or Timestamp still match. Country is never read here, so a
        /// null Country is accepted.
        /// </summary>
        public bool CompareIP(Address obj)
        {
            if (obj == null)
                return false;

            if (Type != obj.Type)
                return false;

            if (!RegionCode.AreEqual(obj.RegionCode))
                return false;

            if (!RegionName.AreEqual(obj.RegionName))
                return false;

            if (!Area.AreEqual(obj.Area))
                return false;

            if (!City.AreEqual(obj.City))
                return false;

            if (!Settlement.AreEqual(obj.Settlement))
                return false;

            return true;
        }

        /// <summary>
        /// Builds a report of fields that differ between this address (old) and newAddress (new),
        /// one entry per changed field in a fixed order: type, country code, post index, region
        /// code, area, city, settlement, street, house, building, apartment, text. newAddress must
        /// not be null. Example: City "A" changed to "B" adds Изменён ГОРОД. Было "A" стало "B"
        /// plus a newline. With no differences the result is an empty string.
        /// </summary>
        public string ChangesToString(Address newAddress)
        {
            System.Text.StringBuilder changesSb = new System.Text.StringBuilder();
            // Shared template for every entry. It starts with a space so it follows the label
            // directly, and it ends with Environment.NewLine so each changed field sits on its own
            // line.
            string form = " Было \"{0}\" стало \"{1}\"" + Environment.NewLine;

            // Both types are written as their Russian labels from TypeToString, so a type value
            // without a label shows as empty quotes.
            if (this.Type != newAddress.Type)
                changesSb.Append("Изменён ТИП АДРЕСА.").AppendFormat(form, TypeToString(this.Type), TypeToString(newAddress.Type));

            if (!this.Country.Code.AreEqual(newAddress.Country.Code))
            {
                changesSb.Append("Изменена СТРАНА.");
                // If the old value is null it is shown as НЕ УКАЗАНО; if only the new value is
                // null, that side is shown as НЕ УКАЗАНО instead. The same three-way branch
                // repeats for every field below.
                if (this.Country.Code != null)
                    if (newAddress.Country.Code != null)
                        changesSb.AppendFormat(form, this.Country.Code, newAddress.Country.Code);
                    else
                        changesSb.AppendFormat(form, this.Country.Code, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Country.Code);
            }
            if (!PostIndex.AreEqual(newAddress.PostIndex))
            {
                changesSb.Append("Изменён ПОЧТОВЫЙ ИНДЕКС.");
                if (PostIndex != null)
                    if (newAddress.PostIndex != null)
                        changesSb.AppendFormat(form, PostIndex, newAddress.PostIndex);
                    else
                        changesSb.AppendFormat(form, PostIndex, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.PostIndex);
            }
            if (!RegionCode.AreEqual(newAddress.RegionCode))
            {
                changesSb.Append("Изменён КОД РЕГИОНА.");
                if (RegionCode != null)
                    if (newAddress.RegionCode != null)
                        changesSb.AppendFormat(form, RegionCode, newAddress.RegionCode);
                    else
                        changesSb.AppendFormat(form, RegionCode, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.RegionCode);
            }
            if (!Area.AreEqual(newAddress.Area))
            {
                changesSb.Append("Изменён РАЙОН.");
                if (Area != null)
                    if (newAddress.Area != null)
                        changesSb.AppendFormat(form, Area, newAddress.Area);
                    else
                        changesSb.AppendFormat(form, Area, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Area);
            }
            if (!City.AreEqual(newAddress.City))
            {
                changesSb.Append("Изменён ГОРОД.");
                if (City != null)
                    if (newAddress.City != null)
                        changesSb.AppendFormat(form, City, newAddress.City);
                    else
                        changesSb.AppendFormat(form, City, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.City);
            }
            if (!Settlement.AreEqual(newAddress.Settlement))
            {
                changesSb.Append("Изменён НАСЕЛЁННЫЙ ПУНКТ.");
                if (Settlement != null)
                    if (newAddress.Settlement != null)
                        changesSb.AppendFormat(form, Settlement, newAddress.Settlement);
                    else
                        changesSb.AppendFormat(form, Settlement, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Settlement);
            }
            if (!Street.AreEqual(newAddress.Street))
            {
                changesSb.Append("Изменена УЛИЦА.");
                if (Street != null)
                    if (newAddress.Street != null)
                        changesSb.AppendFormat(form, Street, newAddress.Street);
                    else
                        changesSb.AppendFormat(form, Street, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Street);
            }
            if (!House.AreEqual(newAddress.House))
            {
                changesSb.Append("Изменён ДОМ.");
                if (House != null)
                    if (newAddress.House != null)
                        changesSb.AppendFormat(form, House, newAddress.House);
                    else
                        changesSb.AppendFormat(form, House, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.House);
            }
            if (!Building.AreEqual(newAddress.Building))
            {
                changesSb.Append("Изменён КОРПУС.");
                if (Building != null)
                    if (newAddress.Building != null)
                        changesSb.AppendFormat(form, Building, newAddress.Building);
                    else
                        changesSb.AppendFormat(form, Building, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Building);
            }
            if (!Apartment.AreEqual(newAddress.Apartment))
            {
                changesSb.Append("Изменена КВАРТИРА.");
                if (Apartment != null)
                    if (newAddress.Apartment != null)
                        changesSb.AppendFormat(form, Apartment, newAddress.Apartment);
                    else
                        changesSb.AppendFormat(form, Apartment, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Apartment);
            }
            if (!Text.AreEqual(newAddress.Text))
            {
                changesSb.Append("Изменен ТЕКСТ адреса.");
                if (Text != null)
                    if (newAddress.Text != null)
                        changesSb.AppendFormat(form, Text, newAddress.Text);
                    else
                        changesSb.AppendFormat(form, Text, "НЕ УКАЗАНО");
                else
                    changesSb.AppendFormat(form, "НЕ УКАЗАНО", newAddress.Text);
            }

            return changesSb.ToString();
        }

        /// <summary>
        /// Maps the four known address types to their Russian display labels.
        /// </summary>
        public static string TypeToString(AddressType type)
        {
            switch (type)
            {
                case AddressType.Legal:
                    return "Юридический адрес";
                case AddressType.Fact:
                    return "Фактический адрес";
                case AddressType.Mailing:
                    return "Почтовый адрес";
                case AddressType.Delivery:
                    return "Адрес доставки";
            }
            // Any other value, such as one cast from an undefined number, yields an empty string
            // rather than an exception.
            return "";
        }
    }
}
