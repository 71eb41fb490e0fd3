/*
 * Describes a file type: its SkuFileType, an integer TypeSource and a text description.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class FileType
    {
        public SkuFileType Type { get; set; }
        public int TypeSource { get; set; }
        public string Description { get; set; }
    }
}
