namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// PDF is 0, so an unset or default value selects PDF.
    /// </summary>
    public enum ReportViewType
    {
        /// <summary>
        /// PDF
        /// </summary>
        PDF = 0
        /// <summary>
        /// HTML
        /// </summary>
        , HTML = 1
        /// <summary>
        /// Microsoft Excel
        /// </summary>
        , Excel = 2
    }
}
