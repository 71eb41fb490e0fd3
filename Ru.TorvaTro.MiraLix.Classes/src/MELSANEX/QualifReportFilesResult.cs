/*
 * Plain result carrying report bytes together with an array of file ids.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class QualifReportFilesResult
    {
        public byte[] ReportContent { get; set; }
        public Int32[] FileIds { get; set; }
    }
}
