namespace Ru.TorvaTro.MiraLix.OrderCabinet
{
    /// <summary>
    /// Владелец файла при откреплении (ownerId DeleteFile): 1 - карта, 2 - руководитель, 3 - пользователь, 5 - заявка
    /// </summary>
    internal static class FileTypeEnum
    {
        /// <summary>
        /// Свидетельство ОГРН (файл карты)
        /// </summary>
        public const int OrderOgrn = 1;
        /// <summary>
        /// Декларация МСП (файл заявки)
        /// </summary>
        public const int MspDeclaration = 5;
    }
}
