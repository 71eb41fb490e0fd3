namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// SIM-карта. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class SimCard
    {
    }

    /// <summary>
    /// Форм-фактор SIM-карты. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class SimCardFormFactor
    {
    }

    /// <summary>
    /// Оператор связи. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class SimProvider
    {
    }

    /// <summary>
    /// Регион оператора связи. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class SimProviderRegion
    {
    }
}
