/*
 * A named certificate DN template with its ingredients, plus list lookups that find an ingredient
 * by its DnComponent id or by its DnComponent name.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class UserCertificateDnTemplate
    {
        public UserCertificateDnTemplaceIngredientCollection Ingredients { get; set; }
        public int Id { set; get; }
        public string Name { get; set; }
        public string Description { get; set; }
    }

    public static class UserCertificateDnTemplateExtension
    {
        /// <summary>
        /// List.Find returns the first match in list order, or the type's default value when
        /// nothing matches.
        /// </summary>
        public static UserCertificateDnTemplaceIngredient GetUserCertificateDnTemplaceIngredientById(this List<UserCertificateDnTemplaceIngredient> list, int componentId)
        {
            return list.Find(x => x.DnComponent.Id == componentId);
        }

        public static UserCertificateDnTemplaceIngredient GetUserCertificateDnTemplaceIngredientByName(this List<UserCertificateDnTemplaceIngredient> list, string name)
        {
            // Names compare ordinally ignoring case, so "CN" matches "cn"; the first match in list
            // order wins.
            return list.Find(x => string.Equals(x.DnComponent.Name, name, System.StringComparison.OrdinalIgnoreCase));
        }
    }
}
