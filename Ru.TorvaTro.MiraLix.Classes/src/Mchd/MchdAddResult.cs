/*
 * Result of adding an MCHD: success flag, GUID and optional comment.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Mchd
{
    public class MchdAddResult
    {
        public MchdAddResult() { }

        /// <summary>
        /// By default the result counts as a success with a null comment, unless the caller passes
        /// other values.
        /// </summary>
        public MchdAddResult(Guid guid, bool isSuccess = true, string comment = null) : this()
        {
            Success = isSuccess;
            Comment = comment;
            Guid = guid;
        }

        public bool Success { get; set; }

        public Guid Guid { get; set; }

        public string Comment { get; set; }
    }
}
