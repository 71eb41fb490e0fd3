/*
 * Splits a full-name string into a UserInfoModel's surname, name and second name; Login is never
 * set here.
 */
using Ru.TorvaTro.MiraLix.Classes.Edo;
using System;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes.Helpers
{
    public static class UserUtils
    {
        public static UserInfoModel GetUserInfo(string userFio)
        {
            UserInfoModel model = new UserInfoModel();

            if (userFio.IsNullOrEmpty())
                return model;


            // Removing empty entries lets repeated spaces count as one. Every word after the
            // second goes into SecondName, so "Ivanov Ivan Ivanovich Jr" gives the SecondName
            // "Ivanovich Jr".
            string[] massFio = userFio.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (massFio.Length > 0) model.Surname = massFio[0];
            if (massFio.Length > 1) model.Name = massFio[1];
            if (massFio.Length > 2)
            {
                model.SecondName = string.Join(" ", massFio.Skip(2).ToArray());
            }
            return model;
        }

    }
}
