/*
 * Warrant record whose Compare checks its scalar fields and its passport, leaving out the two
 * files and OwnerGroup.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class UserWarrant
    {
        public int N { get; set; }
        public bool Deleted { get; set; }
        public DateTime CreatedDate { get; set; }
        public string Number { get; set; }
        public SkuFile WarrantDocFile { get; set; }
        public SkuFile WarrantScanFile { get; set; }
        public DateTime ValidFrom { get; set; }
        public DateTime ValidTo { get; set; }
        public string Fio2 { get; set; }
        public UserPassport Passport { get; set; }
        public OperatorGroup OwnerGroup { get; set; }


        /// <summary>
        /// Returns false at the first mismatch, and obj must be non-null. DateTime.Compare compares
        /// ticks only, so equal times of different Kind count as equal.
        /// </summary>
        public bool Compare(UserWarrant obj)
        {
            if (N != obj.N)
                return false;
            if (Deleted != obj.Deleted)
                return false;
            if (DateTime.Compare(CreatedDate, obj.CreatedDate) != 0)
                return false;
            if (!Comparison.AreEqual(Number, obj.Number))
                return false;
            if (DateTime.Compare(ValidFrom, obj.ValidFrom) != 0)
                return false;
            if (DateTime.Compare(ValidTo, obj.ValidTo) != 0)
                return false;
            if (!Comparison.AreEqual(Fio2, obj.Fio2))
                return false;
            // Passports are checked last. Both null means equal, since all scalars already
            // matched; exactly one null means different; otherwise Passport.Compare decides.
            if (Passport == null && obj.Passport == null)
                return true;
            if ((Passport != null && obj.Passport == null) || (Passport == null && obj.Passport != null))
                return false;
            if (!Passport.Compare(obj.Passport))
                return false;

            return true;
        }
    }
}
