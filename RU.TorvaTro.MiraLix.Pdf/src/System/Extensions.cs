/*
 * Adds extension methods to the System namespace that test whether a string or an array is null or
 * empty.
 */
using System;
using System.Windows.Forms;

namespace System
{
    internal static class Extensions
    {
        public static bool IsNullOrEmpty(this string str)
        {
            return String.IsNullOrEmpty(str);
        }

        public static bool IsNullOrEmpty(this Array array)
        {
            return array == null || array.Length == 0;
        }

    }


}
