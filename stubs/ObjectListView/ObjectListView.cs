// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// A ListView that shows a list of objects, one row per object and one cell per OLVColumn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A ListView filled from objects: <see cref="SetObjects"/> makes one <see cref="OLVListItem"/>
    /// per object with each cell's text from its <see cref="OLVColumn"/>. A click on a cell raises
    /// <see cref="CellClick"/>; cells of hyperlink columns are shown as links when
    /// <see cref="IsHyperlink"/> leaves a Url. The list is always a plain (not virtual) list.
    /// </summary>
    public class ObjectListView : ListView, ISupportInitialize
    {
        /// <summary>What a right click on the header offers (kept only).</summary>
        public enum ColumnSelectBehaviour
        {
            None,
            Submenu
        }

        private List<object> objects = new List<object>();
        private OLVColumn sortColumn;
        private SortOrder sortOrder = SortOrder.None;
        private Font linkFont;

        public ObjectListView()
        {
            View = View.Details;
            FullRowSelect = true;
            OwnerDraw = true;
            AllColumns = new List<OLVColumn>();
        }

        /// <summary>All columns of the list, shown or not.</summary>
        public List<OLVColumn> AllColumns { get; set; }

        // Settings kept only: this list does not edit, filter, group or tint.
        public Color AlternateRowBackColor { get; set; }
        public Color SelectedColumnTint { get; set; }
        public bool CellEditEnterChangesRows { get; set; }
        public bool CellEditTabChangesRows { get; set; }
        public bool CellEditUseWholeCell { get; set; }
        public bool PersistentCheckBoxes { get; set; }
        public bool ShowCommandMenuOnRightClick { get; set; }
        public bool ShowImagesOnSubItems { get; set; }
        public bool TintSortColumn { get; set; }
        public bool UseAlternatingBackColors { get; set; }
        public bool UseFilterIndicator { get; set; }
        public bool UseFiltering { get; set; }
        public string CheckedAspectName { get; set; }
        public string EmptyListMsg { get; set; }
        public int SpaceBetweenGroups { get; set; }
        public ColumnSelectBehaviour SelectColumnsOnRightClickBehaviour { get; set; }

        /// <summary>Cells of hyperlink columns may be shown as links.</summary>
        public bool UseHyperlinks { get; set; }

        /// <summary>Kept only: the rows are always real items, so nothing needs serving.</summary>
        public new bool VirtualMode { get; set; }

        /// <summary>The shown objects, in row order.</summary>
        public IEnumerable Objects
        {
            get { return objects; }
            set { SetObjects(value); }
        }

        /// <summary>The first selected row, or null.</summary>
        public OLVListItem SelectedItem
        {
            get { return SelectedItems.Count > 0 ? SelectedItems[0] as OLVListItem : null; }
        }

        /// <summary>Raised by a click on a cell.</summary>
        public event EventHandler<CellClickEventArgs> CellClick;

        /// <summary>Asked for each cell of a hyperlink column when the rows are built.</summary>
        public event EventHandler<IsHyperlinkEventArgs> IsHyperlink;

        /// <summary>Shows <paramref name="collection"/>, one row per object (in the last sort order, if any).</summary>
        public virtual void SetObjects(IEnumerable collection)
        {
            objects = collection == null ? new List<object>() : collection.Cast<object>().ToList();
            if (sortColumn != null && sortOrder != SortOrder.None)
                SortObjects();
            BuildList();
        }

        /// <summary>Orders the rows by the values of <paramref name="column"/>.</summary>
        public void Sort(OLVColumn column, SortOrder order)
        {
            sortColumn = column;
            sortOrder = order;
            if (column != null && order != SortOrder.None)
                SortObjects();
            BuildList();
        }

        /// <summary>Raises CellClick for the cell at <paramref name="rowIndex"/>, <paramref name="columnIndex"/>.</summary>
        public void ClickCell(int rowIndex, int columnIndex)
        {
            OnCellClick(new CellClickEventArgs(((OLVListItem)Items[rowIndex]).RowObject,
                Columns[columnIndex] as OLVColumn, columnIndex));
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected virtual void OnCellClick(CellClickEventArgs e)
        {
            CellClick?.Invoke(this, e);
        }

        protected virtual void OnIsHyperlink(IsHyperlinkEventArgs e)
        {
            IsHyperlink?.Invoke(this, e);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            ListViewHitTestInfo hit = HitTest(e.Location);
            if (hit.Item == null)
                return;
            int column = hit.SubItem != null ? hit.Item.SubItems.IndexOf(hit.SubItem) : -1;
            for (int i = 0; column < 0 && i < hit.Item.SubItems.Count; i++)
            {
                if (hit.Item.SubItems[i].Bounds.Contains(e.Location))
                    column = i;
            }
            if (column >= 0 && column < Columns.Count)
                ClickCell(hit.Item.Index, column);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawDefault = true;
            base.OnDrawColumnHeader(e);
        }

        protected override void OnDrawItem(DrawListViewItemEventArgs e)
        {
            // In the details view the cells are drawn one by one (OnDrawSubItem).
            e.DrawDefault = View != View.Details;
            base.OnDrawItem(e);
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            var column = e.Header as OLVColumn;
            var item = e.Item as OLVListItem;
            e.DrawDefault = column == null || column.Renderer == null || item == null
                || !column.Renderer.RenderSubItem(e, e.Graphics, e.Bounds, item.RowObject);
            base.OnDrawSubItem(e);
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            linkFont?.Dispose();
            linkFont = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                linkFont?.Dispose();
            base.Dispose(disposing);
        }

        private void SortObjects()
        {
            Func<object, object> key = sortColumn.GetValue;
            var comparer = Comparer<object>.Create(CompareValues);
            objects = (sortOrder == SortOrder.Descending
                ? objects.OrderByDescending(key, comparer)
                : objects.OrderBy(key, comparer)).ToList();
        }

        private static int CompareValues(object a, object b)
        {
            if (a == null)
                return b == null ? 0 : -1;
            if (b == null)
                return 1;
            var comparable = a as IComparable;
            if (comparable != null && a.GetType() == b.GetType())
                return comparable.CompareTo(b);
            return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture);
        }

        /// <summary>Makes the rows anew from the objects.</summary>
        private void BuildList()
        {
            BeginUpdate();
            try
            {
                Items.Clear();
                foreach (object rowObject in objects)
                    Items.Add(MakeItem(rowObject));
            }
            finally
            {
                EndUpdate();
            }
        }

        private OLVListItem MakeItem(object rowObject)
        {
            var item = new OLVListItem(rowObject) { UseItemStyleForSubItems = false };
            for (int i = 0; i < Columns.Count; i++)
            {
                var column = Columns[i] as OLVColumn;
                string text = column == null ? string.Empty : column.GetStringValue(rowObject);
                ListViewItem.ListViewSubItem cell = i == 0 ? item.SubItems[0] : item.SubItems.Add(string.Empty);
                cell.Text = text;
                if (column != null && column.Hyperlink && UseHyperlinks)
                {
                    var e = new IsHyperlinkEventArgs(rowObject, column, text);
                    OnIsHyperlink(e);
                    if (e.Url != null)
                    {
                        if (linkFont == null)
                            linkFont = new Font(Font, FontStyle.Underline);
                        cell.Font = linkFont;
                        cell.ForeColor = Color.Blue;
                    }
                }
            }
            return item;
        }
    }
}
