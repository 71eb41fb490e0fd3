using System;

namespace Ru.TorvaTro.MiraLix.Classes.Etran
{
    /// <summary>
    /// MELSANEXMarked is null until the document is marked.
    /// </summary>
    public class ReportDocData
    {
        public string DocumentTypeName { get; set; }
        public DateTime? MELSANEXMarked { get; set; }
        public string MarkedBy { get; set; }

        /// <summary>
        /// XmlSerializer matches ShouldSerialize plus the member name, so MELSANEXMarked is left
        /// out while it is null.
        /// </summary>
        public bool ShouldSerializeMELSANEXMarked()
        {
            return this.MELSANEXMarked.HasValue;
        }
    }
}
