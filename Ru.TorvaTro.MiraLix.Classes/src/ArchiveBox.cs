/*
 * Describes an archive box with its creator, optional closing operator and time, a deleted flag
 * and its list of items; Name combines Id and creation date for display.
 */
using System;
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ArchiveBox
    {
        public int Id { get; set; }
        public DateTime CreateDate { get; set; }
        public Operator CreateBy { get; set; }
        public Operator CloseBy { get; set; }
        public DateTime? CloseAt { get; set; }
        public bool Deleted { get; set; }

        public string Name
        {
            // Example: Id 12 gives "12 от " followed by CreateDate as a short date in the current
            // culture.
            get { return Id.ToString() + " от " + CreateDate.ToShortDateString(); }
        }

        public List<ArchiveBoxItem> Items { get; set; }
    }
}
