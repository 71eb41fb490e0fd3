/*
 * Builds a one-section A4 MigraDoc document for an individual's application to register as a user
 * and to have a signature key certificate issued from a submitted PKCS#10 request. The constructor
 * stores the user data and the temp folder, then runs CreateDocument at once; that method defines
 * named styles and calls CreatePage. CreatePage calls the section builders in page order, and each
 * builder appends tables or paragraphs to the same section. The builders read the user's name,
 * passport data, distinguished-name map, request text, expiry date and external system, and they
 * refer to styles only by name string. The header barcode is written as an image file in the temp
 * folder, and its path is recorded in tempFiles.
 */
using System;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using System.IO;
using BarcodeLib;
using System.Drawing;
using Ru.TorvaTro.MiraLix.Classes;
using PadegNet;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class AppForPhisUser_Render : AbstractRender
    {
        /// <summary>
        /// Source of every filled-in value. The constructor sets it before any builder runs, and
        /// CreatePage and the builders dereference it without null checks.
        /// </summary>
        RU.TorvaTro.MiraLix.Pdf.Ex.User user = null;

        /// <summary>
        /// Folder where the barcode image is written. AddHeaderBarcode combines it with a random
        /// file name.
        /// </summary>
        string tempFilePath = null;

        public AppForPhisUser_Render(RU.TorvaTro.MiraLix.Pdf.Ex.User user, string tempFilePath)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;

            // Must stay after both assignments, because CreatePage reads user and tempFilePath;
            // called earlier, it would see null fields.
            CreateDocument();
        }

        /// Creates the document.
        void CreateDocument()
        {
            document = new Document();

            document.Info.Title = "Aplication for registration";
            document.Info.Author = "";
            // Styles must exist before CreatePage runs, because cells, rows and paragraphs refer
            // to them only by name string.
            DefineStyles();
            CreatePage();
        }
        /// Defines the styles.
        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Every derived style below sets its font name, size, bold and italic explicitly, so
            // changing Normal alone does not change them.
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Header based on style Normal
            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Table based on style Normal
            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called TableSmall based on style Normal
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(8);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = true;

            style = document.Styles.AddStyle("Bold", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = true;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = MigraDocCore.DocumentObjectModel.Color.Parse("Blue");

            style = document.Styles.AddStyle("TableSpaceRow", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(4);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("MonoSpace", "Normal");
            // Fixed-width font used by PrintBase64Request, so every Base64 line has the same
            // printed width.
            style.Font.Name = "Courier New";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        void CreatePage()
        {
            // Each MigraDoc document needs at least one section.
            Section section = document.AddSection();

            // A4 is 21cm wide, and 1.5cm margins on each side leave 18cm. The header tables use
            // 4.0+14.0cm, and the other tables keep their left indent plus column widths within
            // that width, e.g. 1.0+2.5+7.0+3.0+1.0+3.0+0.5 = 18.0cm in SetOrgInfoTable.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // The barcode goes first, above the header table, and is skipped when there is no
            // order number.
            AddHeaderBarcode(section);

            SetDocHeader(section);

            SetOrgInfoTable(section);

            // An empty paragraph with a line break serves as vertical spacing between blocks.
            section.AddParagraph().AddLineBreak();

            SetTextAfterInfo(section);

            section.AddParagraph().AddLineBreak();

            CertificateTableAndAfterText(section);

            Paragraph paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // The request text and the consent text start on a new page, which opens with the
            // continuation header.
            section.AddPageBreak();
            SetDocHeaderContinue(section);

            section.AddParagraph().AddLineBreak();

            PrintBase64Request(section);

            // The three date blocks are added only when an expiry date exists.
            // PrintConsentValidityKey reads RequestLiveUntil.Value, which throws
            // InvalidOperationException on null, so it must stay inside this check.
            if (user.RequestLiveUntil != null)
            {
                section.AddParagraph().AddLineBreak();

                PrintConsentValidityKeyText(section);

                PrintConsentValidityKey(section);

                PrintGTAIText(section);
            }

            section.AddParagraph().AddLineBreak();

            PrintPersonalDataAgreement(section);

            // The signature table is the last content added to the section.
            PrintSignatureTable(section);
        }

        /// <summary>
        /// Renders the order number as a Code 39 barcode image placed at the top of the page. It
        /// writes the image to a temp file first, because the section takes the image by file path.
        /// </summary>
        private void AddHeaderBarcode(Section section)
        {
            // With no order number, no barcode is drawn and no temp file is created.
            if (string.IsNullOrEmpty(user.OrderNumber))
                return;

            // номер для печати транслируем в alt. label
            string format = string.Format("*{0}*", user.OrderNumber);

            string path = tempFilePath;
            // A random name keeps separate renders from overwriting each other's image in the
            // shared folder; the file gets no extension.
            string path2 = Path.Combine(path, Path.GetRandomFileName());
            // The path is recorded before the image is written, so it is listed even if encoding
            // or saving throws.
            tempFiles.Add(path2); //to del temp files

            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                // Code 39 Extended covers full ASCII and uses * as its start/stop character, which
                // is why the number was wrapped in asterisks. AlternateLabel prints that same
                // string under the bars; order 123 is encoded and labelled as *123*.
                BarcodeLib.TYPE codetype = BarcodeLib.TYPE.CODE39Extended;

                b.IncludeLabel = true;
                
                // отобразим текст под штрих-кодом для удобства распознавания
                b.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8.0F, System.Drawing.FontStyle.Bold);
                b.AlternateLabel = format;
                
                // Encode returns a 205×30 bitmap. It is saved and disposed here, and MigraDoc
                // receives only the file path.
                System.Drawing.Image image = b.Encode(codetype, format, 205, 30);
                image.Save(path2);
                image.Dispose();
            }

            // The image is referenced by path, so the file must still exist when the document is
            // rendered, not only when it is built.
            MigraDocCore.DocumentObjectModel.Shapes.Image barcodeImage = section.AddImage(path2);
            // With WrapStyle.None, the content that follows is laid out as if the image took no
            // vertical space.
            barcodeImage.WrapFormat.Style = WrapStyle.None;

        }
        /// <summary>
        /// Шапка
        /// </summary>
        /// <param name="section"></param>
        void SetDocHeader(Section section)
        {
            Table table = null;

            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromPoint(0);
            // 4.0+14.0cm fill the 18cm text width. The right column holds the appendix caption,
            // and the left column holds the audience label.
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;


            // First row: only the right cell gets text, right-aligned in the 10pt Header style.
            Row line = table.AddRow();
            line.Cells[1].Style = "Header";
            line.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            line.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[1].AddParagraph("Приложение №3\r\nк Регламенту Удостоверяющего центра АО \"НИИАС\"");


            // This row is formatted but receives no text, which leaves an empty spacer row.
            line = table.AddRow();
            line.Cells[0].Style = "TableSmall";
            line.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            // Third row puts the audience label in the left cell at 8pt.
            line = table.AddRow();
            line.Cells[0].Style = "TableSmall";
            line[0].AddParagraph("Для физических лиц");

        }

        /// <summary>
        /// Lays out the applicant's name and passport details as underlined fill-in lines, each
        /// with an 8pt caption row beneath it. Column 0 holds the lead-in word, columns 1–4 merge
        /// into the value line, and column 5 holds the trailing comma.
        /// </summary>
        void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromCentimeter(1.0);
            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // MergeRight = 5 spans all six columns, so the title is centered across the full table
            // width.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя"
                 + "\r\nв Удостоверяющем центре АО «НИИАС»"
                 + "\r\n(регистрация на основании файла запроса на сертификат)");
            
            // Empty row for spacing. The variable is reassigned at once to the next row, which
            // receives the name line.
            row = table.AddRow();

            row = table.AddRow();

            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            row.Cells[1].MergeRight = 3;
            // The table has borders off, so turning on only the bottom border draws the underline
            // for the fill-in value.
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");

            // Caption row under the value line. The row-level TableSmall style shrinks it to 8pt.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");

            row = table.AddRow();
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportSn);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            // The passport caption is split over two caption rows. This one opens the parenthesis,
            // and the row after the issuer line closes it.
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

        /// <summary>
        /// Adds the justified request sentence, which ends with a colon and introduces the
        /// certificate data table that CreatePage adds next.
        /// </summary>
        void SetTextAfterInfo(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("прошу зарегистрировать меня в Реестре Удостоверяющего центра АО «НИИАС», наделить полномочиями Пользователя Удостоверяющего центра АО «НИИАС», установленными Регламентом Удостоверяющего центра АО «НИИАС» и изготовить сертификат ключа подписи на основании предоставленного файла запроса на сертификат ключа подписи в соответствии с указанными в настоящем заявлении данными:");

            // A trailing empty paragraph adds a blank line below the text.
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Builds the bordered table of certificate subject fields from the UserDn map, plus the
        /// extended key usage row. Each subject row has its label in column 0 and its value in
        /// columns 1–2 merged.
        /// </summary>
        void CertificateTableAndAfterText(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = MigraDocCore.DocumentObjectModel.Unit.FromPoint(0.25);
            table.Borders.Visible = true;
            table.Rows.LeftIndent = Unit.FromCentimeter(1.5);
            table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row;

            row = table.AddRow();
            row[0].AddParagraph(@"CommonName (CN)");
            row[1].MergeRight = 1;
            // ContainsKey guards each lookup, so a missing attribute gives an empty cell instead
            // of a KeyNotFoundException. The CN, E, L, S and C rows are always added, even when
            // empty.
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph(@"E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph(@"Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph(@"State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : String.Empty);


            row = table.AddRow();
            row[0].AddParagraph(@"Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : String.Empty);

            // Unlike the fixed rows, UN adds a row only when the key exists.
            if (user.UserDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row[0].AddParagraph(@"UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }

            // Usage names and their identifiers go into separate cells as parallel line lists. The
            // nth line of eku matches the nth line of ekuOIDs, so any entry added to one must be
            // added to the other in the same position.
            string eku = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            string ekuOIDs = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";
            // At most one extra usage is appended, chosen by the external system; any other
            // ExSystem value keeps the base three lines. Etran, for example, gives four lines in
            // each cell.
            if (user.ExSystem == ExternalSystemType.Etran)
            {
                eku += "\r\nПользователь системы ЭТРАН";
                ekuOIDs += "\r\n(1.2.643.3.37.2.1.1.1)";
            }
            else if (user.ExSystem == ExternalSystemType.VirtualTender)
            {
                eku += "\r\nПользователь электронной торгово-закупочной площадки";
                ekuOIDs += "\r\n(1.2.643.3.37.2.1.2)";
            }
            else if (user.ExSystem == ExternalSystemType.MercuryTender)
            {
                eku += "\r\nПользователь ЭТП Меркурий";
                ekuOIDs += "\r\n(1.2.643.3.37.2.2.1)";
            }

            // This row does not merge, so names and identifiers sit side by side in columns 1 and
            // 2.
            row = table.AddRow();
            row[0].AddParagraph(@"Extended Key Usage");
            row[1].AddParagraph(eku);
            row[2].AddParagraph(ekuOIDs);
        }

        /// <summary>
        /// Draws a framed block with blank underlined lines for reference numbers and signatures.
        /// Table borders are off, so the frame is built from single cell edges: left edges on
        /// column 0, right edges on column 4, the top edge on the first row and the bottom edge on
        /// the last row.
        /// </summary>
        void SetTableZENVENEX(Section section)
        {
            Table table = null;

            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            // A 40pt indent plus 1.5+1.0+4.7+0.5+7.2 = 14.9cm of columns.
            table.Rows.LeftIndent = Unit.FromPoint(40);
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.2cm").Format.Alignment = ParagraphAlignment.Left;

            Row line = table.AddRow();
            line.Cells[0].MergeRight = 4;
            line.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[0].Borders.Left.Visible = true;
            line.Cells[0].Borders.Top.Visible = true;
            line.Cells[0].Borders.Bottom.Visible = true;
            line.Cells[4].Borders.Right.Visible = true;
            line.Cells[0].AddParagraph("Заполняет представитель компании АО «НИИАС»");

            line = table.AddRow();
            // The label takes columns 0–1. Column 2 is an underlined blank for the number, and
            // column 4 is an underlined blank for the signature.
            line.Cells[0].MergeRight = 1;
            line.Cells[0].AddParagraph("№ Договора");
            line.Cells[0].Borders.Left.Visible = true;
            line.Cells[2].Borders.Bottom.Visible = true;
            line.Cells[4].Borders.Bottom.Visible = true;
            line.Cells[4].Borders.Right.Visible = true;

            // Caption row: the left caption spans columns 0–2 under the number line, and the right
            // caption sits under the signature line.
            line = table.AddRow();
            line.Style = "TableSmall";
            line.Cells[0].MergeRight = 2;
            line.Cells[0].Borders.Left.Visible = true;
            line.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[0].AddParagraph("(\"Заявление о присоединении\")");
            line.Cells[4].AddParagraph("(Подпись МП, Расшифровка, Дата)");
            line.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[4].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[4].Borders.Right.Visible = true;

            line = table.AddRow();
            line.Cells[0].AddParagraph(@"№ КЗ: ");
            line.Cells[0].Borders.Left.Visible = true;
            line.Cells[1].MergeRight = 1;
            line.Cells[1].Borders.Bottom.Visible = true;
            line.Cells[3].Borders.Bottom.Visible = false;
            line.Cells[4].Borders.Bottom.Visible = true;
            line.Cells[4].Borders.Right.Visible = true;

            // The last row closes the frame with bottom borders across the merged columns 0–2 and
            // on columns 3 and 4.
            line = table.AddRow();
            line.Style = "TableSmall";
            line.Cells[0].MergeRight = 2;
            line.Cells[0].Borders.Bottom.Visible = true;
            line.Cells[0].Borders.Left.Visible = true;
            line.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[0].AddParagraph("(\"Заявления на регистрацию Пользователя\", \"Заявления на поставку программно-аппаратных средств\")");
            line.Cells[3].Borders.Bottom.Visible = true;
            line.Cells[4].AddParagraph("(Подпись руководителя МП, Дата)");
            line.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[4].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[4].Borders.Bottom.Visible = true;
            line.Cells[4].Borders.Right.Visible = true;
        }

        /// <summary>
        /// Repeats the header for the second page in the same two-column layout as SetDocHeader.
        /// The second row also carries a right-aligned continuation mark opposite the audience
        /// label, and there is no empty spacer row.
        /// </summary>
        void SetDocHeaderContinue(Section section)
        {
            Table table = null;

            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromPoint(0);
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;


            Row line = table.AddRow();
            line.Cells[1].Style = "Header";
            line.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            line.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[1].AddParagraph("Приложение №3\r\nк Регламенту Удостоверяющего центра АО \"НИИАС\"");

            line = table.AddRow();
            line.Cells[0].Style = "TableSmall";
            line.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            line.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[0].Style = "TableSmall";
            line[0].AddParagraph("Для физических лиц");

            line.Cells[1].Style = "Header";
            line.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            line.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            line.Cells[1].AddParagraph("(продолжение)");

        }

        /// <summary>
        /// Prints the certificate request in PEM-like form, between BEGIN and END armor lines, in
        /// the monospaced style.
        /// </summary>
        void PrintBase64Request(Section section)
        {
            Paragraph p = section.AddParagraph();
            p.Style = "Bold";
            p.AddText(@"Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");

            p = section.AddParagraph();
            p.Style = "MonoSpace";
            p.AddLineBreak();
            p.AddText(@"-----BEGIN NEW CERTIFICATE REQUEST-----");
            p.AddLineBreak();
            // Decoding and re-encoding reflows the stored text into 76-character lines, whatever
            // its original wrapping; e.g. a 1000-byte request gives 1336 characters over 18 lines.
            // Whitespace in the stored value is ignored, but invalid Base64 throws FormatException
            // and null throws ArgumentNullException, which stops the document from being built.
            string text = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            p.AddText(text);
            p.AddLineBreak();
            p.AddText(@"-----END NEW CERTIFICATE REQUEST-----");
            p.AddLineBreak();
            // Trailing line breaks space the request block from what follows.
            p.AddLineBreak();
            p.AddLineBreak();
        }

        /// <summary>
        /// Opens the expiry-consent sentence, which ends on "no later than". The date row from
        /// PrintConsentValidityKey and the reference from PrintGTAIText complete it, so CreatePage
        /// must keep these three calls in that order.
        /// </summary>
        void PrintConsentValidityKeyText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            
            // IsCertLifeDateExists picks the wording: when true, the sentence states only the end
            // date; otherwise it also states a one-year term.
            if (user.IsCertLifeDateExists)
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа электронной подписи истекает не позднее");
            }
            else
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа электронной подписи составляет один год со сроком окончания его действия не позднее");
            }

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Closes the consent sentence with a parenthetical reference and a final period, then adds
        /// a blank paragraph.
        /// </summary>
        void PrintGTAIText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»).");
            paragraph = section.AddParagraph();
        }


        /// <summary>
        /// Renders RequestLiveUntil as a date row of the form « day » month 20yy г., with the day,
        /// month and year digits on underlined cells. It requires a non-null RequestLiveUntil,
        /// because .Value throws otherwise.
        /// </summary>
        private void PrintConsentValidityKey(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            // A 0.5cm indent plus 5.2cm of columns keeps the date row short and left-aligned under
            // the text.
            table.Rows.LeftIndent = Unit.FromCentimeter(0.5);
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            DateTime dt = user.RequestLiveUntil.Value;
            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("«");
            row[1].Borders.Bottom.Visible = true;
            // The day is not zero-padded, so the 5th prints as 5.
            row[1].AddParagraph(dt.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph("»");

            // MonthToString receives the month number, 1 to 12.
            row[3].AddParagraph(MonthToString(dt.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;

            row[4].Format.Alignment = ParagraphAlignment.Right;
            // The century is a fixed "20" in its own cell, and only the last two digits of the
            // year are printed beside it; a date in 2031 gives "20" then "31".
            row[4].AddParagraph("20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            row[5].AddParagraph(dt.Year.ToString().Substring(2));
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph("г.");
        }

        /// <summary>
        /// Adds four justified, first-line-indented paragraphs of personal-data consent text, then
        /// an empty paragraph as spacing before the signature table.
        /// </summary>
        private void PrintPersonalDataAgreement(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «НИИАС» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «НИИАС» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «НИИАС» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Builds the applicant signature block. It has a label, an underlined blank for the
        /// handwritten signature in columns 1–3, the printed surname with initials in columns 5–8,
        /// captions below, and a date line with blanks to fill in by hand.
        /// </summary>
        private void PrintSignatureTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = Unit.FromPoint(0.25);
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromCentimeter(0.5);
            // A 0.5cm indent plus 17.2cm of columns gives 17.7cm, within the 18cm text width.
            table.AddColumn("9.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // Bottom alignment keeps the label and the printed name level with the underlines.
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[0].AddParagraph("Заявитель");
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            string lastname, firstname, patronymic;
            // With no user name, the name line is left blank for handwriting.
            if (!String.IsNullOrEmpty(user.UserName))
            {
                // GetSNM splits the full name into surname, first name and patronymic through its
                // out parameters.
                DeclensionBLL.GetSNM(user.UserName, out lastname, out firstname, out patronymic);
                // The format is the surname, a space, then the initials with no space between
                // them. Parts Smith, John and Paul give "Smith J.P.", printed as /Smith J.P./; an
                // empty first name or patronymic drops its initial.
                string fioParts = String.Format("{0} {1}{2}",
                    lastname,
                    String.IsNullOrEmpty(firstname) ? String.Empty : firstname.Substring(0, 1) + ".",
                    String.IsNullOrEmpty(patronymic) ? String.Empty : patronymic.Substring(0, 1) + ".");
                row.Cells[5].AddParagraph(String.Concat("/", fioParts, "/"));
            }



            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            // Empty spacer row between the captions and the date line.
            row = table.AddRow();

            // Date line: « in column 1, a blank day in column 2, » in column 3, an underlined
            // blank across columns 4–6, and "г." in column 8.
            row = table.AddRow();
            row[1].Format.Alignment = ParagraphAlignment.Right;
            row[1].AddParagraph("«");
            row[3].AddParagraph("»");
            row[4].MergeRight = 2;
            row[4].Borders.Bottom.Visible = true;
            row[4].Format.Alignment = ParagraphAlignment.Center;
            row[7].Format.Alignment = ParagraphAlignment.Right;
            row[8].AddParagraph("г.");
        }
    }
}
