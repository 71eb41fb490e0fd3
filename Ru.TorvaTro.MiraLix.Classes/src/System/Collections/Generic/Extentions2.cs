/*
 * Adds List<SecurePack> helpers inside System.Collections.Generic, so any file importing that
 * namespace gets them: a null-or-empty test and a comma-joined list of barcode strings.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Ru.TorvaTro.MiraLix.Classes;


namespace System.Collections.Generic {
    public static class Extentions2 {
        public static bool IsNullOrEmpty(this List<Ru.TorvaTro.MiraLix.Classes.SecurePack> array) {
            return (array == null || array.Count == 0);
        }

        public static string ValuesToString(this List<Ru.TorvaTro.MiraLix.Classes.SecurePack> array) {
            var sb = new StringBuilder();
            if (!array.IsNullOrEmpty()) {
                for (int i = 0; i < array.Count; ++i)
                {
                    
                        // Only the last item skips the separator, so "A", "B", "C" becomes "A, B,
                        // C"; a null or empty list yields an empty string.
                        if(i == array.Count - 1) sb.Append(array[i].BarcodeString);
                        else sb.AppendFormat("{0}, ",array[i].BarcodeString);
                    
                }
            }
            return sb.ToString();
        }
    }
}
