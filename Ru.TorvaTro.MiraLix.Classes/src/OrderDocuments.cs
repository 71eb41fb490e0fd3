namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Товарная накладная ТОРГ-12 по заявке. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class OrderT12
    {
    }

    /// <summary>
    /// Счёт-фактура по заявке. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class OrderSfakt
    {
    }

    /// <summary>
    /// Платёж по заявке. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class Payment
    {
    }

    /// <summary>
    /// Гарантийное письмо. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class LetterOfGuarantee
    {
    }

    /// <summary>
    /// Пакет лицензий коробки. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class LicensePackage
    {
    }

    /// <summary>
    /// Запрос, ожидающий выпуска сертификата. Поля задаёт сервер; здесь ни одно не используется.
    /// </summary>
    public class WaitingIssueCertificateRequest
    {
    }
}
