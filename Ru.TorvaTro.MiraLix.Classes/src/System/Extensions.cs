/*
 * Internal extension helpers, usable only inside this assembly, for null-or-empty tests and for
 * turning strings and bools into database-ready values.
 */
using System.Runtime.CompilerServices;

namespace System {
    static class Extensions {
        public static bool IsNullOrEmpty(this String str) { return String.IsNullOrEmpty(str); }

        public static string EmptyIfNull(this string str) {
            return String.IsNullOrEmpty(str) ? String.Empty : str;
        }

        public static object DbNullIfNull(this String str) {
            // Both null and "" become DBNull.Value, so an empty string is never passed on as such.
            if (str.IsNullOrEmpty()) return DBNull.Value;
            return str;
        }
       
        public static bool IsNullOrEmpty(this Array array) {
            return (array == null || array.Length == 0);
        }

        public static int ToBit(this bool value) { return (value) ? 1 : 0; }
    }
}
