/*
 * Renders a MigraDocCore document to PDF in memory and shows it in a PdfiumViewer control that
 * fills the form. The window title is taken from the document's Info.Title.
 */
namespace RU.TorvaTro.MiraLix.Pdf
{
  using System.IO;
  using System.Windows.Forms;
  using MigraDocCore.DocumentObjectModel;
  using MigraDocCore.Rendering;

  /// <summary>
  /// Окно предварительного просмотра документа: документ визуализируется в PDF и показывается в PdfViewer.
  /// </summary>
  internal class Viewer : Form
  {
    public Viewer(Document document)
    {
      PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
      pdfRenderer.Document = document;
      pdfRenderer.RenderDocument();
      MemoryStream stream = new MemoryStream();
      pdfRenderer.PdfDocument.Save(stream, false);
      // The save leaves the stream positioned at its end; resetting to 0 lets PdfiumViewer read
      // the PDF from the start.
      stream.Position = 0;

      PdfiumViewer.PdfViewer pdfViewer = new PdfiumViewer.PdfViewer();
      pdfViewer.Dock = DockStyle.Fill;
      pdfViewer.Document = PdfiumViewer.PdfDocument.Load(stream);
      Controls.Add(pdfViewer);
      Text = document.Info.Title;
      Width = 800;
      Height = 1000;
      StartPosition = FormStartPosition.CenterParent;
    }
  }
}
