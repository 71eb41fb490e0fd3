/*
 * Shared base for PDF forms: a subclass fills the MigraDoc document field, optionally adding
 * barcode images written to temporary files, then calls Save or Display. Save renders the document
 * to a file or byte array and then deletes every file recorded in tempFiles. The image files must
 * therefore still exist at render time. The protected helpers tidy input strings, parse decimals,
 * give month names and build a reusable signature table.
 */
using System.Collections.Generic;
using System.Security.Cryptography;


namespace RU.TorvaTro.MiraLix.Pdf
{
  using System;
  using System.IO;
  using System.Windows.Forms;
  using System.Runtime.InteropServices;
  using System.Drawing.Imaging;

  using MigraDocCore.DocumentObjectModel;
  using MigraDocCore.DocumentObjectModel.Shapes;
  using MigraDocCore.DocumentObjectModel.Tables;
  using MigraDocCore.Rendering;
  using PdfSharpCore.Pdf;

  /// <summary>
  /// Содержит свойства и методы общего предназначения для отображения поля PDF файла.
  /// </summary>
  public abstract class AbstractRender 
  {
    /// <summary>
    /// A static constructor runs once, before the first instance is created or any static member is
    /// used, so font registration always happens before any rendering.
    /// </summary>
    static AbstractRender()
    {
      LiberationFontResolver.Register();
    }

    /// <summary>
    /// Временные файлы.
    /// </summary>
    protected List<string> tempFiles = new List<string>();
    /// <summary>
    /// Конфигурация поля PDF файла.
    /// </summary>
    protected Document document = null;
    /// <summary>
    /// Сохранить результат визуализации поля PDF файла.
    /// </summary>
    /// <param name="filePath">Путь для сохранения PDF файла.</param>
    public void Save(string filePath)
    {

      // The true argument asks the MigraDoc renderer for Unicode text, needed for the Cyrillic
      // strings used in the forms. The barcode temp files are deleted only after rendering,
      // because the rendered document still refers to them by path.
      PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
      pdfRenderer.Document = document;
      pdfRenderer.RenderDocument();
      pdfRenderer.PdfDocument.Save(filePath);
      DelTempFiles();
    }
    /// <summary>
    /// Результат конфигурации поля PDF файла.
    /// </summary>
    public byte[] Save()
    {

      PdfDocumentRenderer pdfRenderer = new PdfDocumentRenderer(true);
      pdfRenderer.Document = document;
      pdfRenderer.RenderDocument();
      // Same rendering as Save(filePath), but into memory. The temp files are deleted before
      // ToArray, which is safe because the PDF bytes are already in the stream.
      using (MemoryStream m = new MemoryStream())
      {
          pdfRenderer.PdfDocument.Save(m);
        DelTempFiles();
        return m.ToArray();
      }
    }
    public byte[] SaveByteArray(string filePath)
    {
      // Writes the PDF to disk, then reads the same file back, so the caller gets both the file
      // and its bytes.
      Save(filePath);
      return File.ReadAllBytes(filePath);
    }


    /// <summary>
    /// Отобразить результат визуализации поля PDF файла.
    /// </summary>
    public void Display()
    {
      this.Display(null);
    }

    /// <summary>
    /// Отобразить результат визуализации поля PDF файла.
    /// </summary>
    public void Display(IWin32Window owner)
    {
      // The Viewer is shown modally with the given owner, or none when owner is null. The using
      // block disposes it once the dialog closes.
      using (Viewer viewer = new Viewer(document))
      {
        viewer.ShowDialog(owner);
      }
    }

    #region Преобразование данных
    /// <summary>
    /// Преобразование данных в удобочитаемую форму
    /// </summary>
    protected string DashToEmptyString(string str)
    {

      // A case-insensitive match, so only a lone "-" becomes empty. Null does not equal "-", so it
      // is returned unchanged.
      if (String.Compare(str, "-", true) == 0)
        return String.Empty;
      else
        return str;
    }

    protected bool StringToDecimal(string str, out decimal d)
    {

      if (String.IsNullOrEmpty(str))
      {
        d = 0m;
        return false;
      }

      // Both '.' and ',' become the current culture's currency decimal separator, so "12.5" and
      // "12,5" both parse as 12.5 under any culture. A string holding both, such as "1,234.5",
      // turns into two separators and TryParse returns false.
      string separator = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator;

      str = str.Replace(".", separator);
      str = str.Replace(",", separator);

      return decimal.TryParse(str, out d);
    }

    protected string MonthToString(int month)
    {
      // Returns Russian month names in the genitive case, for dates written as "5 мая". Any value
      // outside 1..12 gives an empty string.
      switch (month)
      {
        case 1:
          return "января";
        case 2:
          return "февраля";
        case 3:
          return "марта";
        case 4:
          return "апреля";
        case 5:
          return "мая";
        case 6:
          return "июня";
        case 7:
          return "июля";
        case 8:
          return "августа";
        case 9:
          return "сентября";
        case 10:
          return "октября";
        case 11:
          return "ноября";
        case 12:
          return "декабря";
        default:
          return string.Empty;

      }
    }
    #endregion

    /// <summary>
    /// DeleteFile reports failure through its return value rather than an exception. Any exception
    /// that is thrown is swallowed, so one failed delete never stops the rest or the save.
    /// </summary>
    private void DelTempFiles()
    { 
      foreach(string file in tempFiles)
      {
        try
        {
          UnsafeNativeMethods.DeleteFile(file);
        }
        catch (Exception )
        {
          //ignore...
        }
      }
    }

    #region Печатные формы

    protected Table GetAgentTable(Unit WIDTH)
    {

      // The table-wide borders are hidden, and single cell edges are switched on below. The 0.25
      // pt black setting then applies to whichever edges become visible.
      Table table = new Table();
      table.Borders.Visible = false;
      table.Style = "Table";
      table.Borders.Color = Colors.Black;
      table.Borders.Width = 0.25;
      table.Rows.LeftIndent = 0;

      Unit AGENT_COLUMN_WIDE = Unit.FromCentimeter(2.0);
      Unit AGENT_FIELD_COLUMN_WIDE = Unit.FromCentimeter(4.0);
      Unit AGENT_COLUMN_WIDE_FIED = Unit.FromCentimeter(2.0);
      Unit AGENT_DATE_COLUMN_WIDE = Unit.FromCentimeter(3.0);
      Unit DECOR_COLUMN_WIDE = Unit.FromCentimeter(0.5);
      // Five of the six columns have fixed widths totalling 11.5 cm; the third column takes the
      // rest of WIDTH. Example: WIDTH of 17 cm gives a 5.5 cm third column.
      Unit SPACE_WIDE = (float)WIDTH - (float)AGENT_COLUMN_WIDE - (float)AGENT_FIELD_COLUMN_WIDE - (float)AGENT_COLUMN_WIDE_FIED - (float)AGENT_DATE_COLUMN_WIDE - (float)DECOR_COLUMN_WIDE;


      Column column = table.AddColumn(AGENT_COLUMN_WIDE);
      column.Format.Alignment = ParagraphAlignment.Left;

      column = table.AddColumn(AGENT_FIELD_COLUMN_WIDE);
      column.Format.Alignment = ParagraphAlignment.Left;

      column = table.AddColumn(SPACE_WIDE);
      column.Format.Alignment = ParagraphAlignment.Left;

      column = table.AddColumn(AGENT_COLUMN_WIDE_FIED);
      column.Format.Alignment = ParagraphAlignment.Left;

      column = table.AddColumn(AGENT_DATE_COLUMN_WIDE);
      column.Format.Alignment = ParagraphAlignment.Left;

      column = table.AddColumn(DECOR_COLUMN_WIDE);
      column.Format.Alignment = ParagraphAlignment.Left;

      Row row = table.AddRow();
      row.VerticalAlignment = VerticalAlignment.Bottom;

      Cell cell = row.Cells[0];

      // The first two rows merge columns 0–4 into one centred heading cell. Column 5 carries only
      // the right edge, so the frame stays closed.
      cell.MergeRight = 4;
      cell.Borders.Top.Visible = true;
      cell.Borders.Left.Visible = true;
      cell.Format.Alignment = ParagraphAlignment.Center;
      Paragraph paragraph = cell.AddParagraph();
      paragraph.AddText("Документы получены и проверены");
      cell = row.Cells[5];
      cell.Borders.Top.Visible = true;
      cell.Borders.Right.Visible = true;


      row = table.AddRow();
      row.VerticalAlignment = VerticalAlignment.Bottom;

      cell = row.Cells[0];

      cell.MergeRight = 4;
      cell.Borders.Left.Visible = true;
      cell.Format.Alignment = ParagraphAlignment.Center;
      paragraph = cell.AddParagraph();
      paragraph.AddText("Идентификация личности проведена");
      cell = row.Cells[5];
      cell.Borders.Right.Visible = true;


      row = table.AddRow();
      row.VerticalAlignment = VerticalAlignment.Bottom;
      row.Height = 20;

      // Every row turns on the left edge of cell 0 and the right edge of cell 5; together with the
      // top and bottom rows this draws the outer frame.
      cell = row.Cells[0];
      cell.Borders.Left.Visible = true;
      paragraph = cell.AddParagraph();
      paragraph.AddText("ФИО");

      cell = row.Cells[1];
      // Bottom borders on cells 1–2 and on cell 4 act as blank lines for the name and the
      // signature.
      cell.Borders.Bottom.Visible = true;

      cell = row.Cells[2];
      cell.Borders.Bottom.Visible = true;

      cell = row.Cells[3];
      cell.Borders.Bottom.Visible = false;
      paragraph = cell.AddParagraph();
      paragraph.AddText("Подпись");

      cell = row.Cells[4];
      cell.Borders.Bottom.Visible = true;


      cell = row.Cells[5];
      cell.Borders.Right.Visible = true;

      row = table.AddRow();
      row.VerticalAlignment = VerticalAlignment.Bottom;
      row.Height = 20;

      cell = row.Cells[0];
      cell.Borders.Left.Visible = true;
      paragraph = cell.AddParagraph();
      paragraph.AddText("Дата");

      cell = row.Cells[1];
      cell.Borders.Bottom.Visible = true;


      cell = row.Cells[2];
      paragraph = cell.AddParagraph();
      // Cell 1's underline is left for the day and month, and this text leaves the year's last
      // digits to be filled in.
      paragraph.AddText("202__");


      cell = row.Cells[5];
      cell.Borders.Right.Visible = true;


      row = table.AddRow();
      // An empty closing row whose bottom borders close the frame.
      cell = row.Cells[0];
      cell.Borders.Bottom.Visible = true;
      cell.Borders.Left.Visible = true;
      cell = row.Cells[1];
      cell.Borders.Bottom.Visible = true;
      cell = row.Cells[2];
      cell.Borders.Bottom.Visible = true;
      cell = row.Cells[3];
      cell.Borders.Bottom.Visible = true;
      cell = row.Cells[4];
      cell.Borders.Bottom.Visible = true;
      cell = row.Cells[5];
      cell.Borders.Bottom.Visible = true;
      cell.Borders.Right.Visible = true;


      return table;
    }

    public Paragraph AddHeaderBarcode(string orderNumber, string filePath)
    {
      // Asterisks are the Code 39 start and stop characters; the same framed text is used as the
      // printed label.
      string otderNumberForBarcode ="*"+orderNumber+"*";
      string path = filePath;
      string file = Path.Combine(path, Path.GetRandomFileName());

      // The path is recorded before the image is written, so Save deletes it after rendering.
      tempFiles.Add(file);

      using (BarcodeLib.Barcode barcode = new BarcodeLib.Barcode())
      {
        BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;
        barcode.IncludeLabel = true;
        barcode.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8, System.Drawing.FontStyle.Bold);



        barcode.AlternateLabel = otderNumberForBarcode;
        // The barcode is encoded as a 205 by 30 pixel image and saved under a random name in the
        // given folder.
        using (System.Drawing.Image img = barcode.Encode(type, otderNumberForBarcode, 205, 30))
        {
          img.Save(file);
        }
      }

      Paragraph p = new Paragraph();
      p.Format.Alignment = ParagraphAlignment.Right;
      Image image = p.AddImage(file);
      // WrapStyle.None stops surrounding text from flowing around the image in the right-aligned
      // paragraph.
      image.WrapFormat.Style = WrapStyle.None;
      return p;
    }

    #endregion

    internal static class UnsafeNativeMethods
    {
      /// <summary>
      /// A direct Win32 call, so deleting temp files works only on Windows. SetLastError keeps the
      /// error code of a failed delete.
      /// </summary>
      [DllImport("kernel32.dll", EntryPoint = "DeleteFile", CharSet = CharSet.Auto, SetLastError = true)]
      internal static extern bool DeleteFile(string path);
    }
  }
}
