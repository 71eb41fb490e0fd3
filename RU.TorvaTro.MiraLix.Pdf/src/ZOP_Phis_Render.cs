/*
 * Builds a one-section A4 MigraDoc document holding an individual's application form: an optional
 * barcode image, a header, title text, and then a series of borderless tables whose visible bottom
 * borders act as fill-in lines for the person's details, signatures and dates. The constructor
 * stores its inputs and calls CreateDocument at once, so the inherited `document` field is
 * complete when construction returns. CreatePage fixes the order of content, and every helper
 * appends to the same Section, so changing the call order changes the page layout. The barcode
 * step writes an image file into the given temporary folder and registers its path in the
 * inherited `tempFiles` list. The contract date fills the day, month and year cells in two of the
 * tables.
 */
using System;
using System.Drawing;
using System.IO;
using BarcodeLib;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using Document = MigraDocCore.DocumentObjectModel.Document;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class ZOP_Phis_Render : AbstractRender
    {
        /// <summary>
        /// Source of the applicant's name and passport lines in SetOrgInfo.
        /// </summary>
        private readonly User user;
        /// <summary>
        /// Supplies the optional barcode value, the registration number and the date used in both
        /// date rows.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.ContragentContract contract;
        /// <summary>
        /// Supplies the printed name in SetZENVENEXSignature and, when enabled, the path of a
        /// signature image.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.ActSigner actSigner;
        /// <summary>
        /// When false, AddSignatureImage is not called and no signature picture is placed, even if
        /// the file exists.
        /// </summary>
        private readonly bool addActSignerImage;
        /// <summary>
        /// Folder into which AddHeaderBarcode writes the barcode image under a random file name.
        /// </summary>
        private string tempFilePath;
        /// <summary>
        /// Holds the table that the section methods are building. Each method replaces it with a
        /// new table. SetDocHeader and SetFinalTableZENVENEX use a local variable instead and leave
        /// this field alone.
        /// </summary>
        private Table table = null;
        /// <summary>
        /// No argument is checked here. Because CreateDocument runs inside the constructor, a null
        /// contract or actSigner raises an exception during construction, the first time a helper
        /// dereferences it.
        /// </summary>
        public ZOP_Phis_Render(User user, Ru.TorvaTro.MiraLix.Classes.ContragentContract contract, Ru.TorvaTro.MiraLix.Classes.ActSigner actSigner,
            bool addActSignerImage, string tempFilePath)
        {
            this.user = user;
            this.contract = contract;
            this.actSigner = actSigner;
            this.addActSignerImage = addActSignerImage;
            this.tempFilePath = tempFilePath;
            SetFont();
            // Must run after the fields are assigned, because the section helpers read user,
            // contract, actSigner and tempFilePath while building the page.
            CreateDocument();
        }
        void SetFont()
        {
        }
        /// <summary>
        /// Creates the document and fills it.
        /// </summary>
        void CreateDocument()
        {
            // Create a new MigraDoc document
            document = new Document();
            document.Info.Title = "Contract";
            document.Info.Author = "";

            // Styles are defined before any content, because the helpers assign styles by name
            // ("Header", "Table", "TableSmall", "Link").
            DefineStyles();

            CreatePage();
        }

        /// <summary>
        /// Defines the styles used in the document.
        /// </summary>
        void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // "Normal" is the base style. Each added style below derives from it but still sets
            // its own font values, so editing Normal alone will not change the others.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = true;

            style = document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            // Parses a named colour, so the hyperlink text added in SetTextAndReglamentUrl is
            // rendered blue and underlined.
            style.Font.Color = MigraDocCore.DocumentObjectModel.Color.Parse("Blue");

            style = document.Styles.AddStyle("Barcode", "Normal");
            style.Font.Name = "Free 3 of 9";
            style.Font.Size = 16;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }
        /// <summary>
        /// Creates the dynamic parts of the document.
        /// </summary>
        void CreatePage()
        {
            // Add a section to the document.
            Section section = document.AddSection();
            // A4 is 21 cm wide, and 1.5 cm margins on each side leave 18 cm of usable width. This
            // matches the 18 cm single column in SetLongLineFromUdCenter and the 4 + 14 cm of
            // SetDocHeader. Widening the margins would push those tables past the right edge.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            section.PageSetup.LeftMargin = MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1.5);
            section.PageSetup.TopMargin = MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1.0);
            section.PageSetup.RightMargin = MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1.5);
            section.PageSetup.BottomMargin = MigraDocCore.DocumentObjectModel.Unit.FromCentimeter(1.0);

            // Added first, with no wrapping, so it does not take up flow space and the header
            // table still begins at the top of the page.
            AddHeaderBarcode(section);

            SetDocHeader(section);

            // Small left-aligned caption. The two line breaks add vertical space before the
            // centred title.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Для физических лиц");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            paragraph = section.AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(@"Заявление о присоединении к Регламенту Удостоверяющего центра
АО ""RALVOVIK""");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // From here on, each helper appends a table or paragraphs under the previous one, in
            // the printed order of the form.
            SetOrgInfo(section);

            SetTextAndReglamentUrl(section);

            SetOrgPersonSignature(section);

            // Empty paragraph whose two breaks separate the applicant's signature block from the
            // part below the long line.
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            SetLongLineFromUdCenter(section);

            SetTextAndRegNumber(section);

            // The signature picture is placed only when the flag is set, and even then only if the
            // image file exists (see AddSignatureImage).
            if(addActSignerImage)
                AddSignatureImage(section);

            // This paragraph is created before the signer table, so the line break added to it
            // after SetZENVENEXSignature still renders above that table. Section order is fixed
            // when AddParagraph is called.
            paragraph = section.AddParagraph();

            SetZENVENEXSignature(section);

            paragraph.AddLineBreak();

            // Trailing blank paragraph that leaves space after the signer table.
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }
        /// <summary>
        /// Two columns, 4 + 14 cm = 18 cm, filling the usable width. Only the right column gets
        /// text.
        /// </summary>
        void SetDocHeader(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            row.Cells[1].Style = "Header";
            // MergeDown = 1 makes this cell span this row and the next one, so the right-aligned
            // text occupies both rows while the second row's left cell stays empty.
            row.Cells[1].MergeDown = 1;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph(@"Приложение №1
к Регламенту Удостоверяющего центра АО ""RALVOVIK""");

            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
        }
        /// <summary>
        /// Five columns totalling 14.9 cm, shifted right by LeftIndent. Rows 1 and 3 give label
        /// text and underlined blanks, and rows 2 and 4 hold the small captions beneath those
        /// blanks.
        /// </summary>
        void SetFinalTableZENVENEX(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            // A bare number converts to a MigraDoc Unit in points, so 40 is about 1.4 cm of
            // indent, not centimetres.
            table.Rows.LeftIndent = 40;

            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.2cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            // MergeRight = 4 spans all five columns. The outer frame comes from the left, top and
            // bottom borders of cell 0 plus the right border of cell 4.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО \"RALVOVIK\".");

            row = table.AddRow();
            // Cells 0–1 hold the label. The visible bottom borders on cells 2 and 4 are the two
            // blank lines to fill in, separated by the borderless cell 3.
            row.Cells[0].MergeRight = 1;
            row.Cells[0].AddParagraph("№ Договора");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("(\"Заявление о присоединении\")");
            row.Cells[4].AddParagraph("(Подпись МП, Расшифровка, Дата)");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[4].Borders.Right.Visible = true;

            row = table.AddRow();
            row.Cells[0].AddParagraph("№ КЗ: ");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].MergeRight = 1;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[3].Borders.Bottom.Visible = false;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            // Last row. Bottom borders on cells 0, 3 and 4 close the box drawn around the table.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("(\"Заявления на регистрацию Пользователя\", \"Заявления на поставку программно-аппаратных средств\")");
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[4].AddParagraph("(Подпись руководителя МП, Дата)");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
        }
        /// <summary>
        /// File.Exists returns false for a null, empty or missing path, so in those cases nothing
        /// is added and no error is raised.
        /// </summary>
        void AddSignatureImage(Section section)
        {
            if(File.Exists(actSigner.SignatureImage))
            {
                Image image = section.AddImage(actSigner.SignatureImage);
                // No wrapping, so the 4 cm image overlays the content that follows instead of
                // pushing the signer table down.
                image.WrapFormat.Style = WrapStyle.None;
                image.Height = Unit.FromCentimeter(4.0);
                // With the aspect ratio locked, only the height is fixed and the width follows the
                // source image's proportions.
                image.LockAspectRatio = true;
            }
        }
        void AddHeaderBarcode(Section section)
        {
            // The contract barcode is nullable. Without a value no image or temporary file is
            // created, and the header starts at the page top.
            if(!contract.Barcode.HasValue)
                return;

            // Wraps the value in asterisks, the start/stop marks of Code 39. For example, a
            // barcode of 12345 becomes "*12345*". The same string is printed as the label.
            string stringForBarcode = string.Format("*{0}*", contract.Barcode);

            string path = tempFilePath;
            // GetRandomFileName gives a unique name without creating the file. Adding the path to
            // tempFiles before saving registers it with the inherited list even if encoding fails.
            string tempImagePath = Path.Combine(path, Path.GetRandomFileName());
                                               tempFiles.Add(tempImagePath);
            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                TYPE type = TYPE.CODE39Extended;
                                     b.IncludeLabel = true;
                                     b.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
                                     b.AlternateLabel = stringForBarcode;
                // Encodes into a 205 × 30 pixel bitmap with the label drawn in an 8 pt bold
                // sans-serif font. The bitmap is disposed as soon as it has been written to disk.
                using (System.Drawing.Image i = b.Encode(type, stringForBarcode, 205, 30))
                {
                    i.Save(tempImagePath);
                }
            }
            // MigraDoc keeps only the file path and reads the image when rendering, so the file
            // must stay on disk until the document has been rendered.
            Image barcode = section.AddImage(tempImagePath);
            barcode.WrapFormat.Style = WrapStyle.None;
        }
        /// <summary>
        /// Eleven columns totalling 18 cm. Row 1 is the signer's title, an underlined signature
        /// blank (cells 2–5) and the printed name (cells 7–10). Row 2 holds the captions, and row 3
        /// the stamp mark and the contract date.
        /// </summary>
        void SetZENVENEXSignature(Section section)
        {
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("6.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.6cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph(@"Уполномоченное лицо Удостоверяющего центра АО ""RALVOVIK""");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[2].MergeRight = 3;
            // The name is wrapped in slashes. For example, a Name of "Petrov" prints "/Petrov/".
            row.Cells[7].AddParagraph("/" + actSigner.Name + "/");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[2].AddParagraph("подпись");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].MergeRight = 3;
            row.Cells[7].AddParagraph("Фамилия И.О.");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("М.П.");
            row.Cells[2].AddParagraph("«");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            // The "dd" format always gives two digits, so a day of 7 prints as "07".
            row.Cells[3].AddParagraph(contract.Date.ToString("dd"));
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].AddParagraph("»");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[5].AddParagraph(MonthToString(contract.Date.Month));
            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            // Cells 5–7 are merged into one underlined blank for the month text that MonthToString
            // returns for the month number.
            row.Cells[5].MergeRight = 2;
            row.Cells[8].AddParagraph("20");
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].Borders.Bottom.Visible = true;
            // "yy" yields the last two digits after the fixed "20" in cell 8, so the printed
            // four-digit year is correct only for years 2000–2099.
            row.Cells[9].AddParagraph(contract.Date.ToString("yy"));
            row.Cells[9].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[10].AddParagraph("г.");
            row.Cells[10].Format.Alignment = ParagraphAlignment.Left;
        }
        /// <summary>
        /// Justified statement text, then a ten-column table (16.5 cm) laid out as: label, number
        /// blank, "от", « day », month, "20", two-digit year, "г.".
        /// </summary>
        void SetTextAndRegNumber(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText(@"Данное Заявление о присоединении к Регламенту Удостоверяющего центра АО ""RALVOVIK"" зарегистрировано в реестре Удостоверяющего центра");
            paragraph.AddLineBreak();

            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.4cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.4cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            row.Cells[0].AddParagraph("Регистрационный №");
            row.Cells[1].Borders.Bottom.Visible = true;
            // When the contract number is empty, the cell gets no paragraph and only its underline
            // shows, leaving a blank for handwriting.
            if(!contract.Number.IsNullOrEmpty())
                row.Cells[1].AddParagraph(contract.Number);
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].AddParagraph("от");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("«");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[4].Borders.Bottom.Visible = true;
            // Same date rendering as in SetZENVENEXSignature, shifted one column to the right
            // because of the number cells.
            row.Cells[4].AddParagraph(contract.Date.ToString("dd"));
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("»");
            row.Cells[5].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].AddParagraph(MonthToString(contract.Date.Month));
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[7].AddParagraph("20");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[8].AddParagraph(contract.Date.ToString("yy"));
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].AddParagraph("г.");
            row.Cells[9].Format.Alignment = ParagraphAlignment.Left;
        }
        /// <summary>
        /// Ten columns (17.8 cm) with no data filled in. Every blank is left for the applicant to
        /// complete by hand: signature, printed name and the date parts.
        /// </summary>
        void SetOrgPersonSignature(Section section)
        {
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("7.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.6cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            // An empty paragraph keeps the wide first column as blank space, pushing the signature
            // and name lines toward the right.
            row.Cells[0].AddParagraph();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            // Cells 2–4 form the signature line and cells 6–9 the name line. The caption row below
            // merges the same ranges so the captions sit under the matching lines.
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[2].AddParagraph("подпись");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[6].AddParagraph("Фамилия И.О.");
            // Date row: « in cell 1, an underlined day in cell 2, » in cell 3, an underlined month
            // across cells 4–6, "20" in cell 7, an underlined two-digit year in cell 8, and "г."
            // in cell 9.
            row = table.AddRow();
            row.Cells[1].AddParagraph("«");
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph("»");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].MergeRight = 2;
            row.Cells[7].AddParagraph("20");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph("г.");
        }
        void SetTextAndReglamentUrl(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Table";
            paragraph.AddLineBreak();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText(@"в соответствии со статьёй 428 ГК Российской Федерации полностью и безусловно присоединяюсь
                            к Регламенту Удостоверяющего центра АО ""RALVOVIK"", условия которого определены АО ""RALVOVIK"" и опубликованы на сайте Удостоверяющего центра АО ""RALVOVIK"" по адресу ");
            // AddHyperlink creates only the link target. The visible text has to be added to it
            // separately, here in the "Link" style, or the link would render with no text.
            Hyperlink link =
                paragraph.AddHyperlink("http://uc-portal.example/ca/reglaments/reglament.pdf", HyperlinkType.Web);
            link.AddFormattedText("http://uc-portal.example/ca/reglaments/reglament.pdf", "Link");
            // Closing period added after the hyperlink so it does not become part of the clickable
            // text.
            paragraph.AddText(".");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(@"С регламентом Удостоверяющего центра АО ""RALVOVIK"" и приложениями к нему ознакомлен и обязуюсь соблюдать все положения указанного документа.");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }
        void SetOrgInfo(Section section)
        {
            // Six columns (17 cm). The value lines span cells 1–4, and cell 5 holds the trailing
            // comma after each value.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            // The first AddRow result is discarded, so that row stays empty and adds space above
            // the "Я," line.
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            // Each value row is followed by a small-font caption row that merges the same cells
            // 1–4, so the caption is centred under its underline.
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");
            row = table.AddRow();
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            // Value rows use a bottom border as the underline, so the line prints even when the
            // user field has no text.
            row.Cells[1].AddParagraph(user.UserPassportSn);
            row.Cells[5].AddParagraph(",");
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(серия и номер паспорта,");
            row = table.AddRow();
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportIssuerAndDate);
            row.Cells[5].AddParagraph(",");
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("кем и когда выдан)");
        }
        void SetLongLineFromUdCenter(Section section)
        {
            // Single 18 cm column equal to the usable page width. Its bottom border draws a line
            // across the whole page.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.Format.Alignment = ParagraphAlignment.Center;

            table.AddColumn("18cm").Format.Alignment = ParagraphAlignment.Center;

            Row row;
            row = table.AddRow();
            row.Cells[0].Borders.Bottom.Visible = true;
            // A caption row in the small style sits under the blank line. The line itself is left
            // empty for filling in later.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("(заполняется уполномоченным лицом Удостоверяющего центра)");
        }
    }
}
