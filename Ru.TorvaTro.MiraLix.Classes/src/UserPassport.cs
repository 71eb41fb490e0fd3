/*
 * Passport details with required-field messages for DataAnnotations validation, and a Compare that
 * checks three of its four fields.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class UserPassport
    {
        [Required(ErrorMessage = "Организация, выдавшая паспорт, должна быть заполнена")]
        public string IssuerAndDate { get; set; }
        [Required(ErrorMessage = "Номер и серия паспорта должны быть заполнены")]
        public string SerialNumber { get; set; }
        public SkuFile ScanFile { get; set; }
        public string IssuerCode { get; set; }

        /// <summary>
        /// Stops at the first differing field among IssuerAndDate, SerialNumber and IssuerCode;
        /// ScanFile is not compared, and obj must be non-null.
        /// </summary>
        public bool Compare(UserPassport obj)
        {
            if (!Comparison.AreEqual(IssuerAndDate, obj.IssuerAndDate))
                return false;
            if (!Comparison.AreEqual(SerialNumber, obj.SerialNumber))
                return false;
            if (!Comparison.AreEqual(IssuerCode, obj.IssuerCode))
                return false;

            return true;
        }
    }
}
