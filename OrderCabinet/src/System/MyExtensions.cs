using System;
using System.Runtime.CompilerServices;

namespace System
{
    internal static class MyExtensions
    {
        /// <summary>
        /// Расширяет string методом, позволяющим проверить объект на null или empty
        /// </summary>
        /// <param name="str">Объект, к которому применяется метод</param>
        /// <returns>True - объект null или пустой, False - в противном случае</returns>
        public static bool IsNullOrEmpty(this string str)
        {
            return string.IsNullOrEmpty(str);
        }

        /// <summary>
        /// Расширяет Array методом, позволяющим проверить объект на null или empty
        /// </summary>
        /// <param name="array">Объект, к которому применяется метод</param>
        /// <returns>True - объект null или пустой, False - в противном случае</returns>
        public static bool IsNullOrEmpty(this Array array)
        {
            // Null is tested first so Length is never read on a null array; a null array and a
            // zero-length array both count as empty.
            return (array == null || array.Length == 0);
        }

        /// <summary>
        /// Расширяет DateTime методом, позволяющим добавить к дате count рабочих дней (обойтись без учета выходных)
        /// </summary>
        /// <param name="dateToAdd">Объект, к которому применяется метод</param>
        /// <returns>Новая дата</returns>
        public static DateTime AddOnlyWorkingDays(this DateTime dateToAdd, int count)
        {
            // Weekend days are counted only among the first count days after the start. For Friday
            // plus 1, Saturday is counted, so 2 days are added.
            int daysToSkip = 0;
            for (int i = 1; i <= count; i++)
            {
                DateTime dateToSkip = dateToAdd.AddDays(i);
                if (dateToSkip.Date.DayOfWeek == DayOfWeek.Saturday || dateToSkip.Date.DayOfWeek == DayOfWeek.Sunday)
                    daysToSkip++; // не считаем выходные
            }

            dateToAdd = dateToAdd.AddDays(count + daysToSkip); // добавляем календарные дни
            // A Saturday result moves 2 days and a Sunday result moves 1, so the result is always
            // a weekday and keeps its time of day. For Friday plus 1, the Sunday becomes Monday.
            if (dateToAdd.Date.DayOfWeek == DayOfWeek.Saturday) // если в итоге выходной
                dateToAdd = dateToAdd.AddDays(2);
            else if (dateToAdd.Date.DayOfWeek == DayOfWeek.Sunday) // если в итоге выходной
                dateToAdd = dateToAdd.AddDays(1);
            return dateToAdd;
        }
    }
}
