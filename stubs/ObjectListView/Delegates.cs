// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// The aspect getter delegate and the event-argument types of the list.
using System;

namespace BrightIdeasSoftware
{
    /// <summary>Returns the value a column shows for a row object.</summary>
    public delegate object AspectGetterDelegate(object rowObject);

    /// <summary>A click on a cell: the row object, its column and the column's index.</summary>
    public class CellClickEventArgs : EventArgs
    {
        public CellClickEventArgs(object model, OLVColumn column, int columnIndex)
        {
            Model = model;
            Column = column;
            ColumnIndex = columnIndex;
        }

        public object Model { get; }

        public OLVColumn Column { get; }

        public int ColumnIndex { get; }
    }

    /// <summary>
    /// Asked for each cell of a hyperlink column; <see cref="Url"/> starts as the cell text and
    /// null makes the cell plain text.
    /// </summary>
    public class IsHyperlinkEventArgs : EventArgs
    {
        public IsHyperlinkEventArgs(object model, OLVColumn column, string url)
        {
            Model = model;
            Column = column;
            Url = url;
        }

        public object Model { get; }

        public OLVColumn Column { get; }

        public string Url { get; set; }
    }
}
