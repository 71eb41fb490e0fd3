/*
 * Holds a login and name parts for a user picker entry.
 */
namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class UserInfoModel
    {
        public string Login { get; set; }

        public string Surname { get; set; }

        public string Name { get; set; }

        public string SecondName { get; set; }

        /// <summary>
        /// For example, Login "ivanov", Surname "Ivanov", Name "Ivan" and SecondName null give
        /// "ivanov - Ivanov Ivan ", because null concatenates as empty and the trailing space
        /// remains.
        /// </summary>
        public string ItemName
        {
            get { return this.Login + " - " + Surname + " " + Name + " " + SecondName; }
        }
    }
}
