/*
 * Represents a system user with an optional birthday, a one-letter gender, a warrant and a
 * timestamp; UserInfo is derived from Name on every read, and Compare checks the stored fields.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Classes.Helpers;
using System;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class User
    {
        public int Id { get; set; }

        public DateTime CreatedDate { get; set; }

        public bool Deleted { get; set; }

        public DateTime? BirthDay { get; set; }

        public string Name { get; set; }

        public bool ShouldSerializeBirthDay()
        {
            return BirthDay.HasValue;
        }

        private string gender;
        public string Gender
        {
            get
            { return gender; }
            set
            {
                // Null, empty and one-character values are accepted; a value such as "MF" throws a
                // plain Exception before the field changes.
                if (value != null && value.Length > 1)
                    throw new Exception("Пол должен состоять из одной буквы");
                gender = value;
            }
        }

        public UserWarrant Warrant { get; set; }


        public byte[] Timestamp { get; set; }

        /// <summary>
        /// Not stored: each access calls UserUtils.GetUserInfo with the current Name.
        /// </summary>
        public UserInfoModel UserInfo
        {
            get
            {
                return UserUtils.GetUserInfo(Name);
            }
        }

        /// <summary>
        /// Пользователь в системе
        /// </summary>
        public User()
        {

        }

        /// <summary>
        /// The lifted != on BirthDay treats two nulls as equal. Warrant is not compared. Two null
        /// Timestamps are equal, and a null one differs from any other.
        /// </summary>
        public bool Compare(User obj)
        {
            if (Id != obj.Id)
                return false;
            if (Deleted != obj.Deleted)
                return false;
            // DateTime inequality compares ticks only, so equal times with a different Kind still
            // match.
            if (CreatedDate != obj.CreatedDate)
                return false;
            // String == is ordinal and case-sensitive, so "m" and "M" differ.
            if (Gender != obj.Gender)
                return false;

            if (BirthDay != obj.BirthDay)
                return false;

            if (!Comparison.AreEqual(obj.Name, Name))
                return false;


            if (!Comparison.AreEqual(Timestamp, obj.Timestamp))
                return false;
            return true;
        }
    }
}
