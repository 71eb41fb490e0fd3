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
        /// XmlSerializer matches ShouldSerialize plus the member name, so this one applies only to
        /// a member named Date, not to MELSANEXMarked.
        /// </summary>
        public bool ShouldSerializeDate()
        {
            return this.MELSANEXMarked.HasValue;
        }
    }
}
