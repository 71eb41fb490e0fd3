namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Тип записи аудита ТЦФТО
    /// </summary>
    public enum MELSANEXLogRecordTypeEnum
    {
        /// <summary>
        /// Вход в систему
        /// </summary>
        Login = 1
        /// <summary>
        /// Поиск заявок
        /// </summary>
        , FindOrder = 2
        /// <summary>
        /// Открытие заявки
        /// </summary>
        , OpenOrder = 3
        /// <summary>
        /// Переход на следующую вкладку заявки
        /// </summary>
        , MoveOrderNext = 4
        /// <summary>
        /// Подтвержден документ
        /// </summary>
        , SetDocApply = 5
        /// <summary>
        /// Подписание документа ЭП оператора
        /// </summary>
        , SignDoc = 6
        /// <summary>
        /// Файл скачан
        /// </summary>
        , DownloadFile = 7
        /// <summary>
        /// Клиент предупрежден о неподтверждении документа и о сроках подтверждения
        /// </summary>
        , SetDocNotApply = 8
    }
}
