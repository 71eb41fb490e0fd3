/*
 * Carries a person's surname, name, patronymic, job title and email, plus certificates, for an EDO
 * registration. It has no logic.
 */
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class EdoRegistrationUserInfo
    {
        /// <summary>
        /// Фамилия
        /// </summary>
        public string Surname { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string Name { get; set; }
                                
        public string Patronymic { get; set; }

        /// <summary>
        /// Должность
        /// </summary>
        public string Title { get; set; }


        public string Email { get; set; }
                        
        /// <summary>
        /// Each entry is one certificate as Base64 text. The list is null until a caller assigns
        /// it.
        /// </summary>
        public List<string> CertificatesInBase64 { get; set; }
    }
}
