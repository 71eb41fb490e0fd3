/*
 * Provides equality helpers for strings, SkuFile references, byte arrays, nullable ints and
 * nullable dates; two missing values count as equal, and one missing value does not.
 */
using System.Runtime.ConstrainedExecution;
using Ru.TorvaTro.MiraLix.Classes;

namespace System {
    public static class Comparison {
        /// <summary>
        /// Null and "" count as equal, so null vs "" gives true; otherwise the ordinal,
        /// case-sensitive string.Equals decides.
        /// </summary>
        public static bool AreEqual(this string a, string b) {
            if (String.IsNullOrEmpty(a))
                return String.IsNullOrEmpty(b);

            else return string.Equals(a, b);
        }

        /// <summary>
        /// This is not an extension method, and this string.Compare overload is culture-sensitive,
        /// so it can disagree with the ordinal check above.
        /// </summary>
        public static bool AreEqual(string a, string b, bool ignoreCase) {
            if (String.IsNullOrEmpty(a))
                return String.IsNullOrEmpty(b);

            else return string.Compare(a, b, ignoreCase) == 0;
        }

        /// <summary>
        /// Compares only Id, so two SkuFile objects with the same Id count as equal whatever else
        /// differs.
        /// </summary>
        public static bool AreEqualId(Ru.TorvaTro.MiraLix.Classes.SkuFile a, SkuFile b) {
            if (a == null && b == null) return true;
            if (a == null && b != null || a != null && b == null) {
                return false;
            }
            else {
                if (a.Id == b.Id)
                    return true;
                else return false;
            }
        }

        /// <summary>
        /// Two nulls are equal, one null is not; otherwise the bytes must match in order.
        /// </summary>
        public static bool AreEqual(byte[] a, byte[] b) {
            if (a == null || b == null)
                return a == b;

            return System.Linq.Enumerable.SequenceEqual(a, b);
        }

        public static bool AreEqual(int? a, int? b) {
            if (a.HasValue && b.HasValue)
                return a.Value == b.Value;
            else if (!a.HasValue && !b.HasValue)
                return true; else return false;
        }

        public static bool AreEqual(DateTime? a, DateTime? b) {
            if (a.HasValue || b.HasValue) {
                if (a.HasValue && !b.HasValue || !a.HasValue && b.HasValue)
                    return false;

                // DateTime.Compare looks at ticks only, so equal times with different Kind values
                // count as equal.
                if (DateTime.Compare(a.Value, b.Value) != 0)
                    return false;
            }

            return true;
        }
    }
}
