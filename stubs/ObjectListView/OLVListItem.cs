// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// A list row that remembers the object it shows.
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>A row of an <see cref="ObjectListView"/>.</summary>
    public class OLVListItem : ListViewItem
    {
        public OLVListItem(object rowObject)
        {
            RowObject = rowObject;
        }

        /// <summary>The object shown in this row.</summary>
        public object RowObject { get; }
    }
}
