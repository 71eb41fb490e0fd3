using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.Store
{
    /// <summary>
    /// Типы файлов хранилища
    /// </summary>
    public enum StoreFileTypes
    {
        /// <summary>
        /// Подтверждение реквизитов; равно SkuFileType.RekvizitsConfirm, с которым сравнивается XmlStoreFile.Type
        /// </summary>
        REKVIZITS_ZENVENEX_CONFIRM = (int)SkuFileType.RekvizitsConfirm
    }
}
