// Stand-in for the ObjectListView library (BrightIdeasSoftware), written for this project (not the original code).
// A column that reads its cell values from the row objects.
using System.Reflection;
using System.Windows.Forms;

namespace BrightIdeasSoftware
{
    /// <summary>
    /// A column of an <see cref="ObjectListView"/>. A cell's value comes from
    /// <see cref="AspectGetter"/> or, without one, from the property or field named
    /// <see cref="AspectName"/> of the row object.
    /// </summary>
    public class OLVColumn : ColumnHeader
    {
        public AspectGetterDelegate AspectGetter { get; set; }

        public string AspectName { get; set; }

        /// <summary>Cells of this column may be links (see ObjectListView.IsHyperlink).</summary>
        public bool Hyperlink { get; set; }

        /// <summary>Kept only; cells are not edited.</summary>
        public bool IsEditable { get; set; }

        /// <summary>Draws the cells of this column instead of their text.</summary>
        public IRenderer Renderer { get; set; }

        /// <summary>The value of this column for <paramref name="rowObject"/>.</summary>
        public object GetValue(object rowObject)
        {
            if (AspectGetter != null)
                return AspectGetter(rowObject);
            if (rowObject == null || string.IsNullOrEmpty(AspectName))
                return null;
            const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
            PropertyInfo property = rowObject.GetType().GetProperty(AspectName, flags);
            if (property != null)
                return property.GetValue(rowObject, null);
            FieldInfo field = rowObject.GetType().GetField(AspectName, flags);
            return field != null ? field.GetValue(rowObject) : null;
        }

        /// <summary>The text of this column for <paramref name="rowObject"/>.</summary>
        public string GetStringValue(object rowObject)
        {
            object value = GetValue(rowObject);
            return value == null ? string.Empty : value.ToString();
        }
    }
}
