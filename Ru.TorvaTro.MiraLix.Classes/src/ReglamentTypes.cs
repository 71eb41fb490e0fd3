namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Тип регламента банка
    /// </summary>
    public enum ReglamentTypes
    {
        /// <summary>
        /// Zero is the enum default, so an unset value reads as Unknown. The 239 variants follow no
        /// fixed offset: NonQualified 1 becomes 7, Qualified 2 becomes 10.
        /// </summary>
        Unknown             = 0     // Неизвестен 
        , NonQualified      = 1     // Неквалифицированный
        , Qualified         = 2     // Квалифицированный
        , EdoSf             = 3     // ЭДО-СФ
        , Telvevan            = 4     // Сангар
        , CRI               = 5     // ЦРИ
        , MELSANEX_Etran       = 6     // ТЦФТО (Перечень видов руководящих документов)
        , NonQualified239   = 7     // Неквалифицированный 239-й
        , EdoSf239          = 8     // ЭДО-СФ 239-й
        , Cri239            = 9     // ЦРИ 239-й
        , Qualified239      = 10    // Квалифицированный 239 приказ
    }
}
