/*
 * Counts the whole calendar months between two dates from year and month only, ignoring days;
 * January against the previous year's November gives |1 − 11 + 12·1| = 2.
 */
using System;
using RU.TorvaTro.MiraLix.Pdf.Ex;

namespace RU.TorvaTro.MiraLix.Pdf {

    internal static class CustomCertLife {
                
        private static int TotalMonth(DateTime lValue, DateTime rValue)
        {
            return Math.Abs(lValue.Month - rValue.Month + 12 * (lValue.Year - rValue.Year));
        }

        public static bool IsCustom(User user)
        {
            return false;
        }

    }
}
