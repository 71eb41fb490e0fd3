namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Оператор центра. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class Operator
    {
    }

    /// <summary>
    /// Группа операторов. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class OperatorGroup
    {
    }
}
