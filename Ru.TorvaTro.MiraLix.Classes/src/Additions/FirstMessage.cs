/*
 * Holds one first-message template record with file name, description, creation date, and Selected
 * and Deleted flags; there is no logic.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Additions
{
    /// <summary>
    /// Шаблоны первого сообщения
    /// </summary>
    public class FirstMessage
    {
        public int Id { get; set; }
        public string FileName { get; set; }
        public string Description { get; set; }
        public DateTime CreateDate { get; set; }
        public bool Selected { get; set; }
        public bool Deleted { get; set; }
    }
}
