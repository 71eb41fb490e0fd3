/*
 * Builds an in-memory MigraDoc document for an accession application form. The data comes from a
 * contragent, its contract and an act signer passed to the constructor. The constructor stores
 * those inputs and at once runs CreateDocument, which defines named text styles and then
 * CreatePage. CreatePage appends blocks to one Section in this order: an optional barcode image,
 * an annex note, the organisation's identity, the agreement text with a link, the requisites, the
 * organisation's signature block, and the operator's line, registration number and signature
 * block. Because every block appends to the same section, call order is page order. Most blocks
 * are borderless tables sized in centimetres, and they draw fill-in lines with bottom cell
 * borders.
 */
using System;
using System.Drawing;
using System.IO;
using BarcodeLib;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Shapes;


namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Each instance renders exactly one form, and all the work runs inside the constructor. The
    /// inherited document is therefore complete once construction returns.
    /// </summary>
    public class ZOP_Dealer_Render : AbstractRender
    {
        #region PRIVATE_PROPERTIES
        /// <summary>
        /// Supplies the organisation name, boss title, boss name, authority document and
        /// requisites. IsPersonal switches the name line over to PersonalInfo.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.Contragent contragent;
        /// <summary>
        /// Supplies Barcode, which is nullable and skips the image when it has no value, as well as
        /// Number and Date. Date fills the day, month-name and two-digit-year cells in both
        /// operator rows.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.ContragentContract contract;
        /// <summary>
        /// Name is printed between slashes in the operator signature row. SignatureImage is read as
        /// a file path.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.ActSigner actSigner;
        /// <summary>
        /// When true, CreatePage adds the signer's image just before the operator signature table.
        /// </summary>
        private readonly bool addActSignerImage = false;
        /// <summary>
        /// Folder where AddHeaderBarcode writes the barcode bitmap under a random file name.
        /// </summary>
        private string tempFilePath;
        /// <summary>
        /// Reassigned by every table-building method, so it always refers to the most recently
        /// added table. Each method builds its rows through it immediately after assigning it.
        /// </summary>
        private Table table = null;
        #endregion

        #region PUBLIC_CONSTRUCTOR
        /// <summary>
        /// Конструктор
        /// </summary>
        public ZOP_Dealer_Render(
            Ru.TorvaTro.MiraLix.Classes.Contragent contragent,
            Ru.TorvaTro.MiraLix.Classes.ContragentContract contract,
            Ru.TorvaTro.MiraLix.Classes.ActSigner actSigner,
            bool addActSignerImage,
            string tempFilePath
            )
        {
            // These fields must be set before CreateDocument runs, because every builder reads
            // them. A null contract, contragent or actSigner therefore surfaces as an exception
            // during construction.
            this.contragent = contragent;
            this.contract = contract;
            this.actSigner = actSigner;
            this.addActSignerImage = addActSignerImage;
            this.tempFilePath = tempFilePath;

            SetFont();
            // Builds the whole page here, so no further call is needed before the inherited
            // document is used.
            CreateDocument();
        }
        #endregion

        #region SET_FONT
        /// <summary>
        /// Перекрытие установки шрифта
        /// </summary>
        private void SetFont()
        {
        }
        #endregion

        #region CREATE_DOCUMENT
        private void CreateDocument()
        {
            // создадим новый документ
            document = new Document();

            // Sets document metadata only; nothing here is printed on the page.
            document.Info.Title = "Contract";
            document.Info.Author = "";

            // Styles must exist before CreatePage. Paragraphs, rows and tables refer to them by
            // name string, so renaming a style here means changing every string that uses it.
            DefineStyles();

            CreatePage();
        }
        #endregion

        #region DEFINE_STYLES
        private void DefineStyles()
        {
            // Normal is 12 pt and is the base of every added style. Each added style repeats its
            // font name, bold and italic settings explicitly, so editing Normal alone does not
            // change them.
            Style style = document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Sizes of the added styles: SmallHeader and Header are 10 pt, Table and Italic are 11
            // pt, and TableSmall is 8 pt, used for the captions under fill-in lines.
            style = document.Styles.AddStyle("SmallHeader", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(11);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(8);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(11);
            style.Font.Bold = false;
            style.Font.Italic = true;

            // Link.
            style = document.Styles.AddStyle("Link", "Normal");
            // Applied to the visible hyperlink text in SetTextAndReglamentUrl, giving blue text
            // with a single underline.
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(11);
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = MigraDocCore.DocumentObjectModel.Color.Parse("Blue");

            // Barcode
            style = document.Styles.AddStyle("Barcode", "Normal");
            style.Font.Name = "Free 3 of 9";
            style.Font.Size = Unit.FromPoint(16);
            style.Font.Bold = false;
            style.Font.Italic = false;
        }
        #endregion

        #region CREATE_PAGE
        private void CreatePage()
        {
            Section section;

            // добавим секцию
            section = document.AddSection();

            // A4 is 21 cm wide, so the 1.5 cm side margins leave 18 cm of printable width. That is
            // the total the header, organisation-info, requisites, long-line and
            // operator-signature tables give their columns.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";


            // Added first so the barcode sits above the annex note. When the contract has no
            // barcode, the page starts with the header table.
            AddHeaderBarcode(section);

            SetDocHeader(section);

            #region первый текст
            // A small left-aligned note, followed by two line breaks that serve as vertical space
            // before the centred title.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Для юридических лиц");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            #endregion

            #region второй текст
            paragraph = section.AddParagraph();
            // The title uses the 10 pt Header style and is centred. Its trailing breaks separate
            // it from the organisation table.
            paragraph.Style = "Header";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Заявление о присоединении к Регламенту взаимодействия\r\nОператора предоставления услуг Удостоверяющего центра АО «Сигма»\r\nс Пользователями Удостоверяющего центра");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            #endregion

            // From here the blocks follow the printed form: identity, agreement text, requisites,
            // then the organisation's signature.
            SetOrgInfo(section);

            SetTextAndReglamentUrl(section);

            SetRekvizits(section);

            SetOrgPersonSignature(section);

            // третий текст
            paragraph = section.AddParagraph();
            // Stamp mark placed under the organisation signature, with blank lines before the
            // operator part.
            paragraph.AddLineBreak();
            paragraph.AddText("М.П.");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // Operator part: a blank full-width line with its caption, then the registration
            // statement with number and date.
            SetLongLineFromUdCenter(section);

            SetTextAndRegNumber(section);

            // Added only when requested, and inside AddSignatureImage only when the file exists.
            // Otherwise the operator block has no picture.
            if (addActSignerImage)
                AddSignatureImage(section);

            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            SetZENVENEXSignature(section);
            // paragraph still refers to the paragraph created before SetZENVENEXSignature. This
            // break is therefore appended to that earlier paragraph, which comes before the
            // signature table in the section.
            paragraph.AddLineBreak();

            // четвёртый текст
            paragraph = section.AddParagraph();
            // A trailing paragraph whose breaks add space after the last table.
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }
        #endregion

        #region SetHeader
        private void SetDocHeader(Section section)
        {
            Table headerTable = null;
            // Two borderless columns, an empty 2 cm one and a 16 cm one, so the annex note sits
            // right-aligned over the rest of the 18 cm width.
            headerTable = section.AddTable();
            headerTable.Style = "SmallHeader";
            headerTable.Borders.Color = Colors.Black;
            headerTable.Borders.Width = 0.25;
            headerTable.Borders.Visible = false;
            headerTable.Rows.LeftIndent = 0;
            Column column = headerTable.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = headerTable.AddColumn("16.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;


            Row row2 = headerTable.AddRow();
            row2.Cells[1].Style = "SmallHeader";
            // MergeDown = 1 makes the note's cell span into the next row. The empty row added
            // below exists to receive that span.
            row2.Cells[1].MergeDown = 1;
            row2.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row2.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row2.Cells[1].AddParagraph("Приложение №1 к Регламенту взаимодействия Оператора предоставления услуг\r\nУдостоверяющего центра АО «Сигма»  с Пользователями Удостоверяющего центра");
            Row row = headerTable.AddRow();
        }
        #endregion

        #region AddSignatureImage
        private void AddSignatureImage(Section section)
        {
            // подпись в бланке  
            if (File.Exists(actSigner.SignatureImage))
            {
                // Only reached when a file exists at the signer's path; a missing file adds
                // nothing and raises no error.
                MigraDocCore.DocumentObjectModel.Shapes.Image img = section.AddImage(actSigner.SignatureImage);
                img.WrapFormat.Style = WrapStyle.None;
                img.Height = "4.0cm";
                // Only the height is fixed, at 4 cm, and LockAspectRatio keeps the width
                // proportional. For example, an image twice as wide as it is tall prints about 8
                // cm wide.
                img.LockAspectRatio = true;
            }
        }
        #endregion

        #region AddHeaderBarcode
        /// <summary>
        /// Добавить штрих-код в заголовок
        /// </summary>
        /// <param name="section">Секция</param>
        private void AddHeaderBarcode(Section section)
        {
            // With no barcode value, no image is added and no temporary file is created.
            if (!contract.Barcode.HasValue)
                return;            

            // создаём и записываем на диск временный файл со штрих кодом
            string barcod = string.Format("*{0}*", contract.Barcode);

            // The local variable shadows the field. The file path is the folder combined with
            // Path.GetRandomFileName, so repeated renders into one folder get distinct names.
            string tempFilePath = this.tempFilePath;
            string tempBarcodFilePath = Path.Combine(tempFilePath, Path.GetRandomFileName());
            // The path is recorded in the inherited tempFiles list before the file is written, so
            // it is listed even if encoding or saving throws.
            tempFiles.Add(tempBarcodFilePath);
            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                // Encodes the asterisk-wrapped text; for example, a barcode value of 12345 becomes
                // *12345*. AlternateLabel prints that same string, asterisks included, under the
                // bars in 8 pt bold sans serif.
                TYPE type = TYPE.CODE39Extended;
                b.IncludeLabel = true;
                b.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8f, FontStyle.Bold);
                b.AlternateLabel = barcod;
                // The bitmap is 130 by 30 pixels. It can be disposed right after saving because
                // AddImage below takes only the file path.
                using (var img = b.Encode(type, barcod, 130, 30))
                {
                    img.Save(tempBarcodFilePath);
                }
            }
            // The section holds only the path, so the file must still be on disk when the document
            // is rendered.
            MigraDocCore.DocumentObjectModel.Shapes.Image barcodImage = section.AddImage(tempBarcodFilePath);
            barcodImage.WrapFormat.Style = MigraDocCore.DocumentObjectModel.Shapes.WrapStyle.None;
        }
        #endregion

        private void SetZENVENEXSignature(Section section)
        {
            // An 11-column grid of 6.0, 2.5, 0.7, 1.0, 0.6, 2.0, 0.5, 0.7, 1.0, 1.0 and 2.0 cm,
            // totalling 18 cm. The three rows merge different runs of these columns, so widths and
            // merge counts must be changed together.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column2 = table.AddColumn("6.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("2.5cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.7cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.6cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("2.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.5cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.7cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("2.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;

            // Row 1 holds the caption in column 0 and a 4.3 cm signature line from cell 2 merged
            // over columns 2 to 5 (0.7+1.0+0.6+2.0). It also holds the signer's name in cell 7,
            // merged over columns 7 to 10 (4.7 cm). Both cells are underlined, and a null Name
            // prints as //.
            Row row = table.AddRow();
            // Bottom vertical alignment keeps the caption text level with the underlined cells.
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Уполномоченное лицо Оператора");

            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[2].MergeRight = 3;

            row.Cells[7].AddParagraph("/" + actSigner.Name + "/");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;

            // Row 2 repeats the merges of row 1 so that each 8 pt caption is centred under its
            // line.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[2].AddParagraph("подпись");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].MergeRight = 3;

            row.Cells[7].AddParagraph("Фамилия И.О.");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;

            // Row 3 is the date: « in column 2, the two-digit day in column 3 (day 5 prints 05), »
            // in column 4, and the month name from the inherited MonthToString over columns 5 to 7
            // (3.2 cm). Then come a fixed 20 and the yy year in columns 8 and 9, so a year ending
            // in 07 reads 20 07, followed by г.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("М.П.");
            row.Cells[2].AddParagraph("«");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph(this.contract.Date.ToString("dd"));
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].AddParagraph("»");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;

            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[5].AddParagraph(this.MonthToString(contract.Date.Month));
            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].MergeRight = 2;

            row.Cells[8].AddParagraph("20");
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph(this.contract.Date.ToString("yy"));
            row.Cells[9].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[10].AddParagraph("г.");
            row.Cells[10].Format.Alignment = ParagraphAlignment.Left;
        }

        private void SetTextAndRegNumber(Section section)
        {
            Paragraph paragraph;

            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            // The registration statement is justified and separated from the table below by line
            // breaks.
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("Данное Заявление о присоединении к Регламенту взаимодействия Оператора предоставления услуг Удостоверяющего центра АО «Сигма» с Пользователями Удостоверяющего центра зарегистрировано в реестре Оператора.");
            paragraph.AddLineBreak();

            // Ten columns with no merges, totalling 16.5 cm (4.0, 4.0, 1.0, 0.4, 1.0, 0.4, 3.0,
            // 1.0, 0.7, 1.0). In order they hold the label, underlined number, от, «, day, »,
            // month, 20, two-digit year and г.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("0.4cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("0.4cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("3.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("0.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[0].AddParagraph("Регистрационный №");
            // The number cell is underlined even when Number is null or empty, leaving a blank
            // line to fill in.
            row.Cells[1].Borders.Bottom.Visible = true;
            // Не сохраняется REG_NUMBER в форму заявлений
            if (!String.IsNullOrEmpty(contract.Number))
                row.Cells[1].AddParagraph(this.contract.Number);
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;

            row.Cells[2].AddParagraph("от");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("«");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[4].Borders.Bottom.Visible = true;
            // Uses the same contract.Date formatting as the operator signature block, so both
            // operator rows show the same date.
            row.Cells[4].AddParagraph(this.contract.Date.ToString("dd"));
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("»");
            row.Cells[5].Format.Alignment = ParagraphAlignment.Left;

            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].AddParagraph(MonthToString(this.contract.Date.Month));
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;

            row.Cells[7].AddParagraph("20");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[8].AddParagraph(contract.Date.ToString("yy"));
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].AddParagraph("г.");
            row.Cells[9].Format.Alignment = ParagraphAlignment.Left;
        }

        private void SetOrgPersonSignature(Section section)
        {
            // Ten columns totalling 17.8 cm (7.5, 1.5, 1.0, 0.6, 2.0, 0.5, 0.7, 1.0, 1.0, 2.0).
            // Columns 1 and 5 stay empty as gaps between the three fill-in lines.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column2 = table.AddColumn("7.5cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.5cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.6cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("2.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.5cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("0.7cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;
            column2 = table.AddColumn("2.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;

            // Row 1 holds the underlined boss title in the 7.5 cm column 0, a signature line over
            // columns 2 to 4 (3.6 cm), and the short name over columns 6 to 9 (4.7 cm).
            Row row = table.AddRow();
            if (String.IsNullOrEmpty(contragent.BossTitle))
                row.Cells[0].AddParagraph(); // хз почему пустая должность перестаёт принимать стиль с форматированием по центру
            else
                row.Cells[0].AddParagraph(contragent.BossTitle);
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Bottom.Visible = true;

            row.Cells[2].MergeRight = 2;
            row.Cells[2].Borders.Bottom.Visible = true;

            row.Cells[6].MergeRight = 3;
            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            String Family, Name, SecondName;
            if (!String.IsNullOrEmpty(contragent.BossName))
            {
                // GetSNM returns the name parts through out parameters. The family name is kept
                // whole and the other two are cut to initials. For example, Xxx, Yyy and Zzz give
                // /Xxx Y.Z./, and an empty given name gives /Xxx Z./. An empty BossName leaves the
                // cell as a bare underline.
                PadegNet.DeclensionBLL.GetSNM(contragent.BossName, out Family, out Name, out SecondName);
                string FIO = string.Format("{0} {1}{2}", Family, String.IsNullOrEmpty(Name ) ? string.Empty : Name.Substring(0, 1) + ".", String.IsNullOrEmpty(SecondName ) ? string.Empty : SecondName.Substring(0, 1) + ".");

                row.Cells[6].AddParagraph("/" + FIO +"/");
            }

            // Captions reuse the same cell indices and merges as row 1. Top alignment keeps each
            // caption close to the line above it.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("должность уполномоченного лица организации");

            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[2].AddParagraph("подпись");

            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[6].AddParagraph("Фамилия И.О.");

            // Date row left blank: an underlined day in column 2, an underlined month over columns
            // 4 to 6 (3.2 cm), and an underlined year in column 8 after the fixed 20. Unlike the
            // operator rows, no contract date is written here.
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

        private void SetTextAndReglamentUrl(Section section)
        {
            Paragraph paragraph;

            paragraph = section.AddParagraph();
            // The agreement text uses the 11 pt Table style and is justified. The tab characters
            // indent its two items.
            paragraph.Style = "Table";
            paragraph.AddLineBreak();

            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("в соответствии со статьёй 428 ГК Российской Федерации полностью и безусловно присоединяются к:\r\n"
                + "\t- Регламенту взаимодействия Оператора предоставления услуг Удостоверяющего центра АО\u00A0«Сигма»  с Пользователями Удостоверяющего центра (далее Регламент), выражает согласие с обработкой Удостоверяющим Центром АО «Сигма» и Оператором УЦ информации, относящейся к персональным данным, и принимаемыми мерами для ее защиты, с настоящим Регламентом и приложениями к нему ознакомлен и является Стороной Регламента с момента подписания настоящего Заявления.\r\n"
                + "\t- Регламенту Удостоверяющего центра АО\u00A0«Сигма», условия которого определены АО\u00A0«Сигма» и опубликованы на сайте Удостоверяющего центра АО\u00A0«Сигма» по адресу");
            // The hyperlink target and its visible text are the same string. Changing one without
            // the other makes the printed address differ from where the link leads.
            Hyperlink hyperlink = paragraph.AddHyperlink("http://pki.sigma.example/ca1/reglaments/reglament.pdf", HyperlinkType.Url);
            hyperlink.AddFormattedText("http://pki.sigma.example/ca1/reglaments/reglament.pdf", "Link");
            // The closing full stop is added after the hyperlink, so it stays outside the link
            // text.
            paragraph.AddText(".");

            paragraph = section.AddParagraph();
            // A separate left-aligned acknowledgement paragraph, followed by two breaks before the
            // requisites.
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("С Регламентом Удостоверяющего центра АО\u00A0«Сигма» и приложениями к нему ознакомлен и обязуюсь соблюдать все положения указанного документа.");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        private void SetOrgInfo(Section section)
        {
            // Three columns of 2, 4 and 12 cm, totalling 18 cm. Rows alternate between an 11 pt
            // value line and an 8 pt caption beneath it. MergeRight = 2 makes a cell span the full
            // width.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("12.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Style = "Table";
            // A row-level bottom border underlines the merged name cell across the whole 18 cm.
            row.Borders.Bottom.Visible = true;
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;

            // For a personal contragent, the name is built from PersonalInfo, with an ИП prefix
            // for individual businessmen; a null PersonalInfo leaves the cell empty. Because the
            // parts are joined with spaces, any non-null PersonalInfo gives a non-empty name;
            // all-empty parts still give two spaces.
            if (contragent.IsPersonal )
            {
                String name=null;
                if( contragent.PersonalInfo != null )
                {
                    if (contragent.PersonalInfo.IndividualBusinessman) name = "ИП " + contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " + contragent.PersonalInfo.SecondName;
                    else name = contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " + contragent.PersonalInfo.SecondName;
                }
                if (String.IsNullOrEmpty(name))
                    row.Cells[0].AddParagraph();
                else
                    row.Cells[0].AddParagraph(name);
            }
            else
            {
                // A legal entity prints ShortName unchanged.
                row.Cells[0].AddParagraph(contragent.ShortName);
            }
            

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            row.Cells[0].AddParagraph("(название организации, включая организационно-правовую форму)");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row = table.AddRow();
            row.Style = "Table";
            // в лице sits in the 2 cm column. The title goes in cell 1, merged over columns 1 and
            // 2 (16 cm), with only that cell underlined.
            row.Cells[0].AddParagraph("в лице");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[1].Borders.Bottom.Visible = true;

            // Печать договора на юрлицо. Не выводится должность
            string bossTitle = string.Empty;
            if (String.IsNullOrEmpty(contragent.BossTitle))
                row.Cells[1].AddParagraph(); // хз почему пустая должность перестаёт принимать стиль с форматированием по центру
            else
            {
                // The position, the name and the authority document below are all declined by
                // PadegNet with DeclensionCase.Datel. Each is converted only when it is not null
                // or empty.
                bossTitle = PadegNet.DeclensionBLL.GetAppointmentDeclension(contragent.BossTitle, PadegNet.DeclensionCase.Datel);
                row.Cells[1].AddParagraph(bossTitle);
            }
            row.Cells[1].MergeRight = 1;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Bottom;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            // Each caption row spans all three columns and is centred under the value above it.
            row.Cells[0].AddParagraph("(должность)");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row = table.AddRow();
            row.Style = "Table";
            row.Borders.Bottom.Visible = true;
            row.Cells[0].MergeRight = 2;
            // The whole row is underlined, whether or not a name is written.
            if (String.IsNullOrEmpty(contragent.BossName))
                row.Cells[0].AddParagraph(); // хз почему пустая должность перестаёт принимать стиль с форматированием по центру
            else
                row.Cells[0].AddParagraph(PadegNet.DeclensionBLL.GetSNPDeclensionFSAS(contragent.BossName, PadegNet.DeclensionCase.Datel));
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row = table.AddRow();
            row.Style = "Table";
            // The label spans columns 0 and 1 (6 cm). The authority document takes the 12 cm
            // column 2, which has its own underline.
            row.Cells[0].AddParagraph("действующего на основании");
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[2].Borders.Bottom.Visible = true;
            // Печать договора на юрлицо. Не выводится должность
            if (String.IsNullOrEmpty(contragent.BossPowerDoc))
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(PadegNet.DeclensionBLL.GetOfficeDeclension(contragent.BossPowerDoc, PadegNet.DeclensionCase.Datel));
            row.Cells[2].Format.Alignment = ParagraphAlignment.Left;
        }

        private void SetLongLineFromUdCenter(Section section)
        {
            // A single 18 cm column. The empty first row's bottom border forms a blank full-width
            // line, and the caption row below labels it.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.Format.Alignment = ParagraphAlignment.Center;

            Column column = table.AddColumn("18cm");
            column.Format.Alignment = ParagraphAlignment.Center;

            Row row = table.AddRow();
            row.Cells[0].Borders.Bottom.Visible = true;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("(заполняется уполномоченным лицом Оператора)");
        }

        private void SetRekvizits(Section section)
        {
            Paragraph paragraph;

            paragraph = section.AddParagraph();
            // An italic heading above the requisites table.
            paragraph.Style = "Italic";
            paragraph.AddText("Реквизиты организации:");

            // Three columns of 1, 4 and 13 cm, totalling 18 cm. Column 0 stays empty as an indent,
            // labels go in column 1 and values in column 2, all in the 10 pt Header style with no
            // underlines.
            table = section.AddTable();
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.Format.Alignment = ParagraphAlignment.Left;
            Column column2 = table.AddColumn("1.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;

            column2 = table.AddColumn("4.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;

            column2 = table.AddColumn("13.0cm");
            column2.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // The full-name and ИНН rows are always present; an empty value leaves its cell blank.
            row.Cells[1].AddParagraph("Полное название");
            // должна подтягиваться информация о юрлице (полное наименование)
            if( String.IsNullOrEmpty( contragent.FullName))
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(contragent.FullName);

            row = table.AddRow();
            row.Cells[1].AddParagraph("ИНН");
            if (String.IsNullOrEmpty( contragent.Inn))
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(contragent.Inn);

            // The КПП row appears only when LegalInfo exists and Kpp is non-empty, so the table
            // has three or four rows.
            if (contragent.LegalInfo != null)
            {
                if (!String.IsNullOrEmpty(contragent.LegalInfo.Kpp))
                {
                    row = table.AddRow();
                    row.Cells[1].AddParagraph("КПП");
                    row.Cells[2].AddParagraph(contragent.LegalInfo.Kpp);
                }
            }

            row = table.AddRow();
            // The label is always added. The value is written only when Addresses is non-null and
            // GetAddressByType finds an address of type Legal.
            row.Cells[1].AddParagraph("Юридический адрес");
            if (contragent.Addresses != null)
            {
                Ru.TorvaTro.MiraLix.Classes.Address address = contragent.Addresses.GetAddressByType(Ru.TorvaTro.MiraLix.Classes.AddressType.Legal);
                if (address != null)
                    row.Cells[2].AddParagraph(address.Text);
            }

            paragraph = section.AddParagraph();
            // A trailing line break separates the requisites from the signature table that
            // CreatePage adds next.
            paragraph.AddLineBreak();
        }
    }
}
