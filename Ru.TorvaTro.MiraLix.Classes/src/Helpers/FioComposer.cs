/*
 * Normalises name strings by splitting on single spaces, dropping empty pieces and rejoining them.
 * A fixed number of leading parts keep spaces and later parts are joined with underscores.
 * RemoveUnderScore turns those underscores back into spaces, and ContainsUnderScore tests for
 * them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Ru.TorvaTro.MiraLix.Classes.Helpers
{
    public class FioComposer
    {
        public static StringBuilder FillGN(string io)
        {
            // When IsNullOrEmpty reports true, an empty builder is returned instead of splitting.
            if (io.IsNullOrEmpty()) return new StringBuilder();

            io = io.Trim();
            // Only the space character separates parts. Tabs stay inside a part, and runs of
            // spaces leave empty strings that GetGN then drops.
            string[] array = io.Split(' ');

            return GetGN(array);
        }

        public static StringBuilder FillUserFio(string io)
        {
            if (io.IsNullOrEmpty()) return new StringBuilder();

            io = io.Trim();
            string[] array = io.Split(' ');

            return GetUserFio(array);
        }

        /// <summary>
        /// Unlike the string overload, this one does not trim or check its input. A null array
        /// makes the LINQ Where call throw ArgumentNullException.
        /// </summary>
        public static string FillUserFio(string[] ioMass)
        {
            StringBuilder builder = GetUserFio(ioMass);
            return builder.ToString();
        }

        /// <summary>
        /// Replaces every underscore, including any that were in the input originally, so "A B C_D"
        /// becomes "A B C D".
        /// </summary>
        public static string RemoveUnderScore(string str)
        {
            if (str.IsNullOrEmpty()) return str;
            return str.Replace("_", " ");
        }

        public static bool ContainsUnderScore(string str)
        {
            if (str.IsNullOrEmpty()) return false;
            return str.Contains('_');
        }


        /// <summary>
        /// если элементов массива больше 2х, то все сливаются в один begin = 2
        /// </summary>
        private static StringBuilder GetGN(string[] ioMass)
        {
            // For example, "Ivan  Petrovich Jr" gives the parts Ivan, Petrovich and Jr. The result
            // is "Ivan Petrovich_Jr": the second part follows a space and every later part follows
            // an underscore.
            IList<string> nameParts = ioMass.Where(x => x != "").ToList();
            int count = nameParts.Count();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                if (i == 1) builder.Append(" ");
                else if (i > 0) builder.Append("_");
                builder.Append(nameParts[i]);
            }

            return builder;
        }

        /// <summary>
        /// если элементов массива больше 3х, то все сливаются в один begin = 3
        /// </summary>
        private static StringBuilder GetUserFio(string[] ioMass)
        {
            IList<string> nameParts = ioMass.Where(x => x != "").ToList();
            int count = nameParts.Count();
            StringBuilder builder = new StringBuilder();
            for (int i = 0; i < count; i++)
            {
                // The second and third parts follow a space and later parts follow an underscore,
                // so "A B C D E" becomes "A B C_D_E". Null elements survive the filter and Append
                // adds nothing for them.
                if (i == 1 || i == 2) builder.Append(" ");
                else if (i > 0) builder.Append("_");
                builder.Append(nameParts[i]);
            }

            return builder;
        }

    }
}
