namespace Ru.TorvaTro.MiraLix.OrderCabinet.Store
{
    /// <summary>
    /// Настройки приложения (файл settings.xml в Context.StorePath()).
    /// Адреса собираются склейкой: Url + SubUrl (веб-сервис), Url + UploadPageUrl (загрузка файлов),
    /// Url + "/Ask.aspx" (проверка связи), UrlNoSsl + Csp75FileName (дистрибутив КриптоПро CSP),
    /// поэтому Url и UrlNoSsl задаются без завершающей "/", а остальные части начинаются с "/".
    /// </summary>
    public class Settings
    {
        /// <summary>
        /// Адрес сервера
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// Путь к веб-сервису относительно Url
        /// </summary>
        public string SubUrl { get; set; }
        /// <summary>
        /// Путь к странице загрузки файлов относительно Url
        /// </summary>
        public string UploadPageUrl { get; set; }
        /// <summary>
        /// Адрес сервера без SSL (загрузка дистрибутивов)
        /// </summary>
        public string UrlNoSsl { get; set; }
        /// <summary>
        /// Путь к дистрибутиву КриптоПро CSP относительно UrlNoSsl
        /// </summary>
        public string Csp75FileName { get; set; }
        /// <summary>
        /// Не проверять SSL-сертификат сервера
        /// </summary>
        public bool IgnoreSllErrors { get; set; }
        /// <summary>
        /// Использовать прокси
        /// </summary>
        public bool UseProxy { get; set; }
        /// <summary>
        /// Использовать системный прокси
        /// </summary>
        public bool UseDefaultProxy { get; set; }
        /// <summary>
        /// Адрес прокси
        /// </summary>
        public string ProxyUrl { get; set; }
        /// <summary>
        /// Порт прокси
        /// </summary>
        public int ProxyPort { get; set; }
        /// <summary>
        /// Логин прокси
        /// </summary>
        public string ProxyLogin { get; set; }
        /// <summary>
        /// Пароль прокси
        /// </summary>
        public string ProxyPswd { get; set; }
        /// <summary>
        /// Проверять наличие криптопровайдера типа 75
        /// </summary>
        public bool DetectCsp75 { get; set; }
        /// <summary>
        /// Экспортируемый ключ
        /// </summary>
        public bool ExportKey { get; set; }
        /// <summary>
        /// Генерировать ключ только на смарт-карту
        /// </summary>
        public bool SCardOnly { get; set; }

        /// <summary>
        /// Настройки по умолчанию: локальный сервер, без прокси.
        /// Строки пустые, а не null: они уходят в WebProxy и в реестр (SetValue(null) бросает исключение).
        /// </summary>
        public void Init()
        {
            Url = "http://127.0.0.1:8080";
            SubUrl = "/OrderCabinet.asmx";
            UploadPageUrl = "/Upload.aspx";
            UrlNoSsl = "http://127.0.0.1:8080";
            Csp75FileName = "/csp/CSPSetup.exe";
            IgnoreSllErrors = false;
            UseProxy = false;
            UseDefaultProxy = false;
            ProxyUrl = string.Empty;
            ProxyPort = 3128;
            ProxyLogin = string.Empty;
            ProxyPswd = string.Empty;
            DetectCsp75 = true;
            ExportKey = false;
            SCardOnly = false;
        }
    }
}
