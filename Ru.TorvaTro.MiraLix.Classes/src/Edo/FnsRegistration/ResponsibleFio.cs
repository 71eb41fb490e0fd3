namespace Ru.TorvaTro.MiraLix.Classes.Edo.FnsRegistration
{
    /// <summary>
    /// Фио Ответственного лица физлица. Только для ЮЛ
    /// </summary>
    public class responsibleFio
    {
        /// <summary>
        /// Фамилия
        /// </summary>
        public string lastName { get; set; }

        /// <summary>
        /// Имя
        /// </summary>
        public string firstName { get; set; }

        /// <summary>
        /// Отчество
        /// </summary>
        public string patronymic { get; set; }
    }
}
