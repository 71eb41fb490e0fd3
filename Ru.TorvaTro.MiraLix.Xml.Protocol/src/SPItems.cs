using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol {
  /// <summary>
  /// Тэг, указывающий об установке сертификата
  /// </summary>
  public class CertificateInstalled_ServiceCert : GetAbstractItem {
    /// <summary>
    /// Номер заказа
    /// </summary>
    public int OrderId { get; set; }

    /// <summary>
    /// Номер бланка
    /// </summary>
    public int OrderProductionId { get; set; }

    /// <summary>
    /// Порядковый  номер сертификата в бланке
    /// </summary>
    public int OrderProductN { get; set; }
  }

  /// <summary>
  /// Элемент, указывающий на выпуск сертификата
  /// </summary>
  public class CertificatePrinted_ServiceCert : GetAbstractItem {
    /// <summary>
    /// Номер заказа
    /// </summary>
    public int OrderId { get; set; }

    /// <summary>
    /// Номер бланка
    /// </summary>
    public int OrderProductionId { get; set; }

    /// <summary>
    /// Порядковый  номер сертификата в бланке
    /// </summary>
    public int OrderProductN { get; set; }
  }

  /// <summary>
  /// Эелемент, указывающий, что сертификат был идентифицирован тестово
  /// </summary>
  public class CertificateTested_ServiceCert : GetAbstractItem {
    /// <summary>
    /// Номер заказа
    /// </summary>
    public int OrderId { get; set; }

    /// <summary>
    /// Номер бланка
    /// </summary>
    public int OrderProductionId { get; set; }

    /// <summary>
    /// Порядковый номер сертификата в бланке
    /// </summary>
    public int OrderProductN { get; set; }

    /// <summary>
    /// Поддpись, сделанная тестировщиком
    /// </summary>
    public string TestSign { get; set; }

    /// <summary>
    /// Собственно временная метка
    /// </summary>
    public byte[] OrderTimestamp { get; set; }
  }

  /// <summary>
  /// Элемент, возвращающий сведения о юр. лице
  /// </summary>
  public class GetUN : GetAbstractItem {
    /// <summary>
    /// ИНН
    /// </summary>
    public string Inn { get; set; }

    /// <summary>
    /// КПП
    /// </summary>
    public string Kpp {get; set;}

    /// <summary>
    /// Для Ф/Л
    /// </summary>
    public string Fio { get; set; }

    /// <summary>
    /// Логин для авторизации
    /// </summary>
    public string Login { get; set; }
 
    /// <summary>
    /// Номер заказа
    /// </summary>
    public int OrderId { get; set; }

    /// <summary>
    /// Порядковый номер в бланке (обычно = 1)
    /// </summary>
    public int ProductN { get; set; }
  }

  /// <summary>
  /// Параметры для получения заказа.
  /// </summary>
  public class GetOrder_ServiceCert : GetAbstractItem {
  }
}
