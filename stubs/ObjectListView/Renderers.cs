// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// Cell renderers: MappedImageRenderer draws the image mapped to a cell's value.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>Draws a cell of a column.</summary>
    public interface IRenderer
    {
        /// <summary>Draws the cell; false leaves it to the list's default drawing.</summary>
        bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject);
    }

    /// <summary>
    /// Shows the image mapped to the cell's value (pairs of value and image); a value with no
    /// image, or a null image, leaves the cell empty.
    /// </summary>
    public class MappedImageRenderer : IRenderer
    {
        private readonly Dictionary<object, Image> map = new Dictionary<object, Image>();

        public MappedImageRenderer(object[] keyImagePairs)
        {
            for (int i = 0; i + 1 < keyImagePairs.Length; i += 2)
            {
                if (keyImagePairs[i] != null)
                    map[keyImagePairs[i]] = keyImagePairs[i + 1] as Image;
            }
        }

        /// <summary>The image for <paramref name="value"/>, or null.</summary>
        public Image GetImage(object value)
        {
            Image image;
            return value != null && map.TryGetValue(value, out image) ? image : null;
        }

        public bool RenderSubItem(DrawListViewSubItemEventArgs e, Graphics g, Rectangle cellBounds, object rowObject)
        {
            var column = e.Header as OLVColumn;
            if (column == null)
                return false;
            bool selected = e.Item.Selected && (e.ColumnIndex == 0 || e.Item.ListView.FullRowSelect);
            using (var back = new SolidBrush(selected ? SystemColors.Highlight : e.Item.BackColor))
                g.FillRectangle(back, cellBounds);
            Image image = GetImage(column.GetValue(rowObject));
            if (image != null)
            {
                int size = System.Math.Min(System.Math.Min(image.Height, cellBounds.Height - 2), cellBounds.Width - 4);
                int width = image.Height == 0 ? size : image.Width * size / image.Height;
                g.DrawImage(image, cellBounds.X + 2, cellBounds.Y + (cellBounds.Height - size) / 2, width, size);
            }
            return true;
        }
    }
}
