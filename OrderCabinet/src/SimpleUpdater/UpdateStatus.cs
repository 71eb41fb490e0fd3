using System.Net.Cache;
using System.Net.Sockets;

namespace SimpleUpdater
{
    /// <summary>
    /// The type is stored as a byte. NoUpdate is 0 and is the default value; UpdateFailed is 1 and
    /// NewVersionAvailable is 2.
    /// </summary>
    public enum UpdateStatus : byte
    {
        /// <summary>
        /// Нет новых обновлений.
        /// </summary>
        NoUpdate = 0,
        /// <summary>
        /// При проверке обновлении нет положительного результата.
        /// </summary>
        UpdateFailed,
        /// <summary>
        /// Доступна новая версия.
        /// </summary>
        NewVersionAvailable
    }
}
