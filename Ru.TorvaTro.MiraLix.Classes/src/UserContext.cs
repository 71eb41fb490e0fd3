namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Именованный параметр продукта заявки (значение - строка).
    /// </summary>
    public class UserContext
    {
        public string Name { get; set; }
        public string Value { get; set; }
    }
}
