using System;

namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    /// <summary>
    /// Free-text fields. Nothing here validates them.
    /// </summary>
    public class Power
    {
        /// <summary>
        /// Код, присвоенный полномочию
        /// </summary>
        public string Code { get; set; }
        /// <summary>
        /// Полное описание полномочия
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// Уточнение полномочия
        /// </summary>
        public string Content { get; set; }
        /// <summary>
        /// Дополнительные сведения
        /// </summary>
        public string AdditionalContent { get; set; }
    }

    public class Fio
    {
        /// <summary>
        /// Имя
        /// </summary>
        public string FirstName { get; set; }
        /// <summary>
        /// Фамилия
        /// </summary>
        public string LastName { get; set; }
        /// <summary>
        /// Отчество (при наличии)
        /// </summary>
        public string Patronimic { get; set; }

        /// <summary>
        /// Joins last name, first name and patronymic with single spaces. String.Join treats a null
        /// part as empty, so LastName "Orlov", FirstName "Ilya" and a null Patronimic give "Orlov
        /// Ilya " with a trailing space.
        /// </summary>
        public String GetFioString ( )
        {
            return String.Join(" ", new[] { LastName, FirstName, Patronimic });
        }
    }
}
