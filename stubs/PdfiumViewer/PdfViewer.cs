// Stand-in for the PdfiumViewer library, written for this project (not the original code).
// The viewer control: shows the document's page count and size in a label instead of the pages.
using System.Windows.Forms;

namespace PdfiumViewer
{
    /// <summary>Shows which document is loaded (pages and size); it does not draw the pages.</summary>
    public class PdfViewer : Control
    {
        private readonly Label label;
        private PdfDocument document;

        public PdfViewer()
        {
            label = new Label { Dock = DockStyle.Fill, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            Controls.Add(label);
        }

        /// <summary>The document shown.</summary>
        public PdfDocument Document
        {
            get { return document; }
            set
            {
                document = value;
                label.Text = value == null
                    ? string.Empty
                    : string.Format("Документ PDF: страниц {0}, {1} байт", value.PageCount, value.Length);
            }
        }

        /// <summary>Kept only; there is no toolbar.</summary>
        public bool ShowToolbar { get; set; }
    }
}
