/*
 * Builds a landscape A4 mobile-service contract form as a MigraDoc document, laid out as four
 * fixed-width columns of nested tables. The constructor stores the logo path, the data object and
 * a temp folder. It then creates the Document and its styles before adding the section, because
 * every later step writes into that Document. AddMainTable calls the four column builders from
 * left to right. Each builder stacks captions and bordered input boxes, and hands repeated shapes
 * (character grids, date grids, phone grids, caption-plus-box rows) to shared helpers that size
 * their cells as fractions of the width they receive. Values come only from Data, a null required
 * value throws ArgumentException out of the constructor, and barcode images are written as files
 * into the temp folder and referenced by path.
 */
using System;
using System.IO;
using System.Linq;
using BarcodeLib;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Drawing;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Договор на оказание услуг подвижной связи МТС
    /// </summary>
    public class ContractForProvisionOfMtsMobileServices : AbstractRender
    {
        /// <summary>
        /// Folder where GetMtsBarcode and GetNiiasBarcode save their barcode images. Each call
        /// writes a new randomly named file here and returns its path, which is then given to
        /// AddImage, so the folder has to exist and be writable while the fourth column is built.
        /// </summary>
        private readonly string tempFilePath;

        /// <summary>
        /// Logo picture placed by GetLogoTable at the top of the first column. It is only passed to
        /// AddImage as a path; nothing in this class opens the file.
        /// </summary>
        private string PathToMtsImage { get; set; }

        /// <summary>
        /// Source of every filled-in value. The builders read it during construction and throw
        /// ArgumentException for each required property that is null, so the object must be fully
        /// populated before the constructor runs.
        /// </summary>
        private ContractForProvisionOfMtsMobileServicesData Data { get; set; }

        /// <summary>
        /// Height of a single-line input box. Taller boxes are multiples of it, e.g. 2 × 0.6 + 0.1
        /// = 1.3 cm for the two-line issuer and address boxes.
        /// </summary>
        Unit FIELD_HEIGHT = Unit.FromCentimeter(0.6);
        /// <summary>
        /// Used for the fixed line pitch and the trailing space of the opening consent paragraph.
        /// It also adds 0.3 cm to the organization name box: 2 × 0.6 + 0.3 + 0.1 = 1.6 cm.
        /// </summary>
        Unit BIG_INTERVAL = Unit.FromCentimeter(0.3);
        /// <summary>
        /// The common small gap. It serves as spacing before and after captions, first-line indent
        /// inside boxes, height of exact spacer rows, and cell padding of the contact and signature
        /// tables.
        /// </summary>
        Unit SMALL_INTERVAL = Unit.FromCentimeter(0.1);

        /// <summary>
        /// Builds the whole document eagerly, so a finished instance always holds a complete page.
        /// An ArgumentException from any builder escapes this constructor, and no instance is
        /// returned for incomplete data.
        /// </summary>
        public ContractForProvisionOfMtsMobileServices(
            string pathToMtsImage,
            ContractForProvisionOfMtsMobileServicesData data,
            string tempFilePath)
        {
            this.PathToMtsImage = pathToMtsImage;
            this.Data = data;
            this.tempFilePath = tempFilePath;

            // CreateDocument must run before CreatePages: CreatePages calls document.AddSection,
            // and the column builders read document.Styles, and both need the Document created
            // here.
            CreateDocument();
            CreatePages();
        }

        #region Сборка документа

        /// <summary>
        /// Replaces document with a fresh Document, sets its title metadata and registers the
        /// custom styles. Calling it again would discard any pages built so far.
        /// </summary>
        private void CreateDocument()
        {
            document = new Document();
            document.Info.Title = "Contract";
            document.Info.Author = "";

            DefineStyles();
        }

        /// <summary>
        /// Создает стили оформления документа.
        /// </summary>
        protected void DefineStyles()
        {
            // Get the predefined style Normal.
            var style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Arial";
            // 7 points is the base size that Header, Data and BigData inherit unless they override
            // it. Resetting bold, italic and underline explicitly makes plain captions the default
            // for everything derived from Normal.
            style.Font.Size = 7;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;

            // Bold 8-point style for section titles. The color is not part of the style: builders
            // set red on each Header paragraph themselves, so a new Header paragraph is uncolored
            // unless it does the same.
            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Size = 8;
            style.Font.Bold = true;

            // Bold 9-point style for values placed in boxes and character grids, so entered data
            // stands out from the 7-point captions.
            style = document.Styles.AddStyle("Data", "Normal");
            style.Font.Size = 9;
            style.Font.Bold = true;

            // Derives from Data rather than Normal, so it stays bold and only raises the size to
            // 12. It is used for the SIM and phone numbers at the top of the fourth column.
            style = document.Styles.AddStyle("BigData", "Data");
            style.Font.Size = 12;
        }

        /// <summary>
        /// Создает страницы в документе.
        /// </summary>
        protected void CreatePages()
        {
            // One section holds the whole form. A4 landscape is 29.7 cm wide, and with 1 cm side
            // margins the usable width is 27.7 cm, which the 26.5 cm main table fits inside.
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Landscape;
            section.PageSetup.LeftMargin = "1.0cm";
            section.PageSetup.TopMargin = "0.8cm";
            section.PageSetup.RightMargin = "1.0cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // All page content goes through AddMainTable; nothing else is added to the section.
            AddMainTable(section);
        }

        #endregion


        #region Добавление таблиц

        /// <summary>
        /// Lays out four 6.4 cm content columns separated by three 0.3 cm gutters (4 × 6.4 + 3 ×
        /// 0.3 = 26.5 cm) in a single row, then fills the even-numbered cells with the column
        /// tables.
        /// </summary>
        private void AddMainTable(Section section)
        {
            var mainTable = section.AddTable();
            mainTable.Borders.Color = Colors.Black;
            mainTable.Borders.Width = 0.25;
            // Color and width are set but Visible is false, so the outer grid never shows. Nested
            // tables switch borders on per cell where a box is wanted.
            mainTable.Borders.Visible = false;
            // Zero padding lets the nested tables start exactly at the column edge; their inner
            // widths are computed from the same 6.4 cm without subtracting any padding.
            mainTable.LeftPadding = 0;
            mainTable.TopPadding = 0;
            mainTable.RightPadding = 0;
            mainTable.BottomPadding = 0;

            // Set special columns
            Column column = mainTable.AddColumn("6.4cm");
            // Justify here only sets the column default; the nested tables and paragraphs set
            // their own alignment where it matters.
            column.Format.Alignment = ParagraphAlignment.Justify;
            column.LeftPadding = 0;
            // Gutter column: cells 1, 3 and 5 never receive content and only keep the content
            // columns apart.
            mainTable.AddColumn("0.3cm")
                .Format.Alignment = ParagraphAlignment.Justify;
            column = mainTable.AddColumn("6.4cm");
            column.Format.Alignment = ParagraphAlignment.Justify;
            column.LeftPadding = 0;
            mainTable.AddColumn("0.3cm")
                .Format.Alignment = ParagraphAlignment.Justify;
            column = mainTable.AddColumn("6.4cm");
            column.Format.Alignment = ParagraphAlignment.Justify;
            column.LeftPadding = 0;
            mainTable.AddColumn("0.3cm")
                .Format.Alignment = ParagraphAlignment.Justify;
            column = mainTable.AddColumn("6.4cm");
            column.Format.Alignment = ParagraphAlignment.Justify;
            column.LeftPadding = 0;
            // end Set special columns
            
            Row row = mainTable.AddRow();
            // Each builder receives the width of the column it fills. They run left to right, so a
            // missing value in an earlier column throws before the later columns are built.
            row.Cells[0].Elements.Add(GetFirstColumnTable("6.4cm"));
            row.Cells[2].Elements.Add(GetSecondColumnTable("6.4cm"));
            row.Cells[4].Elements.Add(GetThirdColumnTable("6.4cm"));
            row.Cells[6].Elements.Add(GetFourthColumnTable("6.4cm"));
        }
        /// <summary>
        /// Builds the subscriber's personal part as a single-column table: logo and title, consent
        /// text, code word, tariff plan, operator block, name, birth data, citizenship and the
        /// identity document. Each value sits in a bordered box or a character grid. The code word
        /// here and the middle name in GetFioTable may be null; every other value read by this
        /// method throws when null.
        /// </summary>
        private Table GetFirstColumnTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(COLUMN_WIDTH);

            Row row = table.AddRow();
            // The logo table is built at the same width, so the title column inside it gets
            // whatever remains after the 2.2 cm logo column.
            row.Cells[0].Elements.Add(GetLogoTable(COLUMN_WIDTH));

            // Two empty paragraphs add vertical space between the title block and the consent
            // text.
            row.Cells[0].AddParagraph();
            row.Cells[0].AddParagraph();
            
            row = table.AddRow();
            Paragraph paragraph = row.Cells[0].AddParagraph(
                "При подписании Договора Абонент выражает согласие с Условиями оказания услуг подвижной связи МТС (далее - Условия) и иными частями Договора (п.32 Условий), подтверждает своё ознакомление с перечнем лиц, которые могут обрабатывать его персональные данные (в соответствии с п. 3.4 Условий), а также что Тарифный план и Условия со всеми приложениями ему известны, понятны и получены им."
            );
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // An exact 0.3 cm line pitch fixes the height of this long paragraph regardless of the
            // font's own line height, which keeps the rest of the column at a predictable vertical
            // position.
            paragraph.Format.LineSpacing = BIG_INTERVAL;
            paragraph.Format.LineSpacingRule = LineSpacingRule.Exactly;
            paragraph.Format.SpaceAfter = BIG_INTERVAL;

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph(
                "Кодовое слово"
            );
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            
            row = table.AddRow();
            // The input-box pattern used throughout: a FIELD_HEIGHT row whose single cell is
            // bordered and vertically centered, holding a Data paragraph indented by
            // SMALL_INTERVAL.
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            // The code word is optional: a null value leaves an empty box instead of throwing.
            if (Data.CodeWord != null)
                paragraph.AddText(Data.CodeWord);
            else
                paragraph.AddText(String.Empty);
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph(
                "Заполняется по желанию. Полностью заменяет собой паспортные данные при обращении в Контактный центр МТС"
            );
            // The two line breaks put the hint and the "tariff plan" caption in one paragraph, so
            // the single SpaceAfter below applies under the caption.
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddText(
                "Тарифный план"
            );
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            // The tariff plan is required; when it is null the exception aborts the whole
            // construction.
            if (Data.TariffPlan != null)
                paragraph.AddText(Data.TariffPlan);
            else
                throw new ArgumentException("Не указан тарифный план!");

            // The first AddRow creates an empty spacer row. The variable is then moved to the
            // second row, which receives the operator and subscriber headings; the same two-step
            // pattern appears wherever an empty row is wanted.
            row = table.AddRow();
            row = table.AddRow();

            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Header";
            // Red is set on this paragraph's format, not in the Header style, so it affects only
            // this heading.
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.AddLineBreak();
            paragraph.AddText(
                "ОПЕРАТОР"
            );

            // Line breaks inside one paragraph keep the organization lines tight, without the
            // paragraph spacing that separate paragraphs would get.
            paragraph = row.Cells[0].AddParagraph(
                "Публичное акционерное общество"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "\"Мобильные ТелеСистемы\""
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "109147 г.Москва, Марксистская ул., 4"
            );

            // The subscriber heading is a third paragraph in the same cell; its three red lines
            // cover the kinds of subscriber that the fields below apply to.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.AddLineBreak();
            paragraph.AddText(
                "АБОНЕНТ - ЧАСТНОЕ ЛИЦО /"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "ИНДИВИДУАЛЬНЫЙ ПРЕДПРИНИМАТЕЛЬ /"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "ДОВЕРЕННОЕ ЛИЦО ОРГАНИЗАЦИИ"
            );
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            
            row = table.AddRow();
            // GetFioTable gets the full column width and splits it into a fixed caption column and
            // a box column.
            row.Cells[0].Elements.Add(GetFioTable(COLUMN_WIDTH));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата рождения"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // Combined block: the date grid on the left and the male/female checkboxes on the
            // right, both sized from the same column width.
            row.Cells[0].Elements.Add(GetDateOfBirthTable(COLUMN_WIDTH));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph(
                "Место рождения"
            );
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            // Place of birth, citizenship and identity document below follow the same
            // required-value rule: null throws with a field-specific message.
            if (Data.PlaceOfBirth != null)
                paragraph.AddText(Data.PlaceOfBirth);
            else
                throw new ArgumentException("Не указано место рождения!");

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Гражданство"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.Citizenship != null)
                paragraph.AddText(Data.Citizenship);
            else
                throw new ArgumentException("Не указано гражданство!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Документ, удостоверяющий личность"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.DocumentOfIdentity != null)
                paragraph.AddText(Data.DocumentOfIdentity);
            else
                throw new ArgumentException("Не указан документ, удостоверяющий личность!");

            row = table.AddRow();
            // After an empty spacer row, the serial grid goes into the next row;
            // GetDocumentOfIdentitySerialTable does its own null and length checks.
            row = table.AddRow();
            row.Cells[0].Elements.Add(GetDocumentOfIdentitySerialTable(COLUMN_WIDTH));

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Номер"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // The number is drawn as 13 separate character boxes. A longer value makes
            // GetTextWithDigitsTable throw, and a shorter one leaves the trailing boxes empty.
            // With both index arrays empty, every inner divider is dashed and only the last box
            // has a solid right edge.
            if (Data.DocumentOfIdentityNumber != null)
            {
                row.Cells[0].Elements.Add(
                    GetDigitTable(COLUMN_WIDTH, Data.DocumentOfIdentityNumber, 13, new int[] { }, new int[] { }
                ));
            }
            else
                throw new ArgumentException("Не указан номер документа, удостоверяющего личность!");

            return table;
        }

        /// <summary>
        /// Splits the width into a 2.2 cm logo cell and a title cell; for a 6.4 cm column the title
        /// gets 6.4 − 2.2 = 4.2 cm. The width is computed through Unit.Centimeter, so it follows
        /// whatever width the caller passes.
        /// </summary>
        private Table GetLogoTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(Unit.FromCentimeter(2.2));
            Unit width = new Unit(COLUMN_WIDTH.Centimeter - 2.2, UnitType.Centimeter);
            table.AddColumn(width);

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            // Centering the logo paragraph plus the row's vertical centering places the 1.5 cm
            // image in the middle of its 2.2 cm cell, level with the title text.
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            Paragraph paragraph = row.Cells[0].AddParagraph();
            var image = paragraph.AddImage(PathToMtsImage);
            // The logo is scaled to 1.5 × 0.6 cm, the same height as an input box.
            image.Height = FIELD_HEIGHT;
            image.Width = Unit.FromCentimeter(1.5);

            paragraph = row.Cells[1].AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.AddText(
                "ДОГОВОР ОБ ОКАЗАНИИ УСЛУГ ПОДВИЖНОЙ СВЯЗИ МТС"
            );

            return table;
        }
        /// <summary>
        /// Builds a caption column of 1.5 cm and a box column of the remaining width (4.9 cm for
        /// 6.4 cm), with rows for surname, spacer, first name, spacer and middle name. Surname and
        /// first name are required; the middle name is optional.
        /// </summary>
        private Table GetFioTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            Column column = table.AddColumn(Unit.FromCentimeter(1.5));
            Unit width = new Unit(COLUMN_WIDTH.Centimeter - 1.5, UnitType.Centimeter);
            column = table.AddColumn(width);

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Фамилия");
            row.Height = FIELD_HEIGHT;
            // Only the value cell gets borders; the caption cell stays unframed beside it.
            row.Cells[1].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            var paragraph = row.Cells[1].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.LastName != null)
                paragraph.AddText(Data.LastName);
            else
                throw new ArgumentException("Не указана фамилия!");
            
            // The empty row between boxes keeps the borders of stacked boxes from touching.
            row = table.AddRow();
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Имя");
            row.Height = FIELD_HEIGHT;
            row.Cells[1].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.FirstName != null)
                paragraph.AddText(Data.FirstName);
            else
                throw new ArgumentException("Не указано имя!");
            
            row = table.AddRow();
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Отчество");
            row.Height = FIELD_HEIGHT;
            row.Cells[1].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[1].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            // A null middle name prints an empty box and does not throw.
            if (Data.MiddleName != null)
                paragraph.AddText(Data.MiddleName);
            else
                paragraph.AddText(String.Empty);

            return table;
        }
        /// <summary>
        /// Divides the width into 25 steps: 18 for the date grid, 3 for the "Пол:" caption, 1 for
        /// the checkbox and 3 for the male/female labels. For 6.4 cm a step is 0.256 cm, so the
        /// date grid is 4.608 cm and each checkbox is 0.256 cm wide. Four rows are built so the
        /// merges have rows to span, and the chosen box is marked last.
        /// </summary>
        private Table GetDateOfBirthTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // The Unit is divided as a plain number and the products are turned back into widths,
            // so the four columns add up to 25 steps, the full width.
            double step = COLUMN_WIDTH / 25;
            table.AddColumn(18 * step);
            table.AddColumn(3 * step);
            table.AddColumn(1 * step);
            table.AddColumn(3 * step);

            Row row = table.AddRow();
            // MergeDown = 3 makes the date cell span all four rows, so the gender controls can be
            // stacked beside it.
            row.Cells[0].MergeDown = 3;
            // GetDateTable divides this width again by 18, giving each digit box two steps and
            // each separator one. This is the same 18/25 share the other date grids receive
            // through COLUMN_WIDTH * 18 / 25.
            row.Cells[0].Elements.Add(GetDateTable(18 * step, Data.DateOfBirth));

            row.Cells[1].VerticalAlignment = VerticalAlignment.Center;
            // The caption spans rows 0 to 2, so it is vertically centered beside both checkboxes.
            row.Cells[1].MergeDown = 2;
            row.Cells[1].AddParagraph("Пол:")
                .Format.Alignment = ParagraphAlignment.Center;
            // The cell references are kept so the mark can be placed after all rows exist.
            var maleCell = row.Cells[2];
            maleCell.VerticalAlignment = VerticalAlignment.Center;
            maleCell.Borders.Visible = true;
            maleCell.Borders.Width = 0.25;
            row.Cells[3].AddParagraph("Муж.")
                .Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            // An exact 0.1 cm spacer row keeps the male and female boxes apart.
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            row.Cells[2].Borders.Left.Visible = false;
            
            row = table.AddRow();
            var femaleCell = row.Cells[2];
            femaleCell.VerticalAlignment = VerticalAlignment.Center;
            femaleCell.Borders.Visible = true;
            femaleCell.Borders.Width = 0.25;
            row.Cells[3].AddParagraph("Жен.")
                .Format.Alignment = ParagraphAlignment.Center;

            // This fourth row has no content; it is the last row covered by the date cell's
            // MergeDown = 3.
            row = table.AddRow();
            // Exactly one box gets the asterisk: the male box when IsMale is true, otherwise the
            // female box. The form therefore cannot come out with both boxes empty.
            if (Data.IsMale)
                maleCell.AddParagraph("*")
                    .Format.Alignment = ParagraphAlignment.Center;
            else
                femaleCell.AddParagraph("*")
                    .Format.Alignment = ParagraphAlignment.Center;

            return table;
        }
        /// <summary>
        /// Shorthand for a grid with no caption. Passing indexCount as both counts makes
        /// isTextExist false, so the null text passes validation and the boxes start at cell 0.
        /// </summary>
        private Table GetDigitTable(Unit TABLE_WIDTH,
            string number,
            int indexCount,
            int[] solidAfterThisIndex,
            int[] noneAfterThisIndex)
        {
            return GetTextWithDigitsTable(TABLE_WIDTH, null, number, indexCount, indexCount, solidAfterThisIndex, noneAfterThisIndex);
        }
        /// <summary>
        /// Builds a single row: an optional caption cell of (allIndexCount − numberIndexCount)
        /// steps, then numberIndexCount boxes of one step each, where step = TABLE_WIDTH /
        /// allIndexCount. Characters fill the boxes from the left. Example: the serial table gets
        /// 6.4 cm with 10 and 8, so the step is 0.64 cm, the caption takes 1.28 cm and eight boxes
        /// take the rest.
        /// </summary>
        private Table GetTextWithDigitsTable(Unit TABLE_WIDTH,
            string text,
            string number,
            int allIndexCount,
            int numberIndexCount,
            int[] solidAfterThisIndex,
            int[] noneAfterThisIndex)
        {
            // A caption column exists exactly when the total count exceeds the box count. All
            // checks run before the Table is created, so bad arguments leave nothing half built.
            bool isTextExist = allIndexCount - numberIndexCount != 0;
            if (isTextExist && text == null)
                throw new ArgumentException("Не задан текст заполнения!");
            if (number == null)
                throw new ArgumentException("Не заданы символы заполнения!");
            // With fewer total cells than boxes the caption width would be negative, which this
            // check rules out.
            if (allIndexCount < numberIndexCount)
                throw new ArgumentException("Общее число ячеек меньше числа ячеек для символов числа!");
            // A value exactly as long as the box count fills every box. Example: a 13-character
            // value passed to the 12-box INN grid throws here.
            if (numberIndexCount < number.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;
            
            double step = TABLE_WIDTH / allIndexCount;
            
            // создаём столбцы
            if (isTextExist)
                table.AddColumn(step * (allIndexCount - numberIndexCount));
            
            for (int i = 0; i < numberIndexCount; i++)
            {
                table.AddColumn(step);
            }
            
            // создаём ячейку с текстом и ячейки под числа
            Row row = table.AddRow();
            // The row is fixed at FIELD_HEIGHT rather than growing with its content, so every grid
            // matches the height of the plain input boxes.
            row.Height = FIELD_HEIGHT;
            row.HeightRule = RowHeightRule.Exactly;
            if (isTextExist)
            {
                row.Cells[0].AddParagraph(text);
                row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
                // The caption uses Normal, not Data, and its top, left and bottom borders are
                // hidden, so it reads as a label beside the framed boxes.
                row.Cells[0].Style = "Normal";
                row.Cells[0].Borders.Top.Visible = false;
                row.Cells[0].Borders.Left.Visible = false;
                row.Cells[0].Borders.Bottom.Visible = false;
                // The row-level alignment is left for the caption; each box below overrides it
                // with center alignment.
                row.Format.Alignment = ParagraphAlignment.Left;
            }

            int lastIndex = numberIndexCount - 1;

            int offset;
            // The offset shifts box positions past the caption cell, so box i always sits in cell
            // i + offset.
            if (isTextExist) offset = 1; else offset = 0;
            for (int i = 0; i < numberIndexCount; i++)
            {
                var cell = row.Cells[i + offset];

                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;
                cell.Borders.Visible = true;
                cell.Style = "Data";
                // The chained assignment gives each box the same SMALL_INTERVAL for left and right
                // indent and for space before and after.
                cell.Format.LeftIndent =
                    cell.Format.RightIndent =
                    cell.Format.SpaceBefore =
                    cell.Format.SpaceAfter = SMALL_INTERVAL;
                // The right edge is chosen per box index: solid if listed in solidAfterThisIndex
                // or if it is the last box, none if listed in noneAfterThisIndex, dashed
                // otherwise. Solid wins because it is tested first. Example with {3} and 8 boxes:
                // boxes 0–2 dashed, 3 solid, 4–6 dashed, 7 solid, drawn as two groups of four.
                if (solidAfterThisIndex.Contains(i) || lastIndex == i)
                    cell.Borders.Right.Style = BorderStyle.Single;
                else
                    if (noneAfterThisIndex.Contains(i))
                        cell.Borders.Right.Style = BorderStyle.None;
                    else
                        cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            }

            // впечатываем символы числа в ячейки
            for (int i = 0; i < number.Length; i++)
            {
                // Only number.Length boxes get a paragraph, so trailing boxes stay empty. An empty
                // string therefore yields a completely blank grid.
                row.Cells[i + offset].AddParagraph().AddChar(number[i]);
            }

            return table;
        }
        /// <summary>
        /// Builds two cells in one row: an unframed caption and a bordered Data box, with widths in
        /// the ratio text1IndexCount : text2IndexCount. Both texts must be non-null; an empty text2
        /// gives an empty box.
        /// </summary>
        private Table GetTextWithTextTable(Unit TABLE_WIDTH,
            string text1,
            int text1IndexCount,
            string text2,
            int text2IndexCount)
        {
            if (text1 == null)
                throw new ArgumentException("Не указан текст пояснения!");
            if (text2 == null)
                throw new ArgumentException("Не указан текст содержания!");
            
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // The sum of the two counts must be non-zero, since it divides the width.
            double step = TABLE_WIDTH / (text1IndexCount + text2IndexCount);

            // создаём столбцы
            Unit column1Width = text1IndexCount * step;
            table.AddColumn(column1Width);
            // The second width is taken as the remainder rather than text2IndexCount × step, so
            // the two columns always sum to TABLE_WIDTH. Example: 6 and 7 on 6.4 cm give 2.954 cm
            // and 3.446 cm.
            Unit column2Width = TABLE_WIDTH - column1Width;
            table.AddColumn(column2Width);

            // создаём ячейки с текстом
            Row row = table.AddRow();
            Cell cell = row.Cells[0];
            cell.Format.Alignment = ParagraphAlignment.Left;
            cell.VerticalAlignment = VerticalAlignment.Center;
            cell.AddParagraph(text1);

            cell = row.Cells[1];
            // Only the content cell is framed; the caption cell keeps the table's invisible
            // borders.
            cell.Borders.Visible = true;
            cell.Style = "Data";
            cell.Format.LeftIndent =
                cell.Format.RightIndent =
                cell.Format.SpaceBefore =
                cell.Format.SpaceAfter = SMALL_INTERVAL;
            cell.AddParagraph(text2);

            return table;
        }
        /// <summary>
        /// Lays out 10 steps: the caption "Серия" takes 2 and eight boxes split 4 + 4 by the solid
        /// edge after index 3. A serial longer than 8 characters fails here with a serial-specific
        /// message, before the generic length check inside GetTextWithDigitsTable.
        /// </summary>
        private Table GetDocumentOfIdentitySerialTable(Unit COLUMN_WIDTH)
        {
            if (Data.DocumentOfIdentitySerial == null)
                throw new ArgumentException("Не указана серия документа, удостоверяющего личность!");

            double step = COLUMN_WIDTH / 10;
            double maxLength = 8;
            string serial = Data.DocumentOfIdentitySerial;
            if (maxLength < serial.Length)
                throw new ArgumentException(String.Format(
                    "Серия документа, удостоверяющего личность, содержит больше {0} знаков!", maxLength
                ));

            return GetTextWithDigitsTable(COLUMN_WIDTH,
                "Серия", 
                serial, 
                10, 
                8,
                new int[] { 3 }, new int[] { });
        }
        /// <summary>
        /// Builds a grid of ten columns that add up to 18 steps: two 2-step day boxes, a 1-step
        /// gap, two month boxes, a gap, and four year boxes, with a caption row underneath. A null
        /// date becomes eight spaces, so all eight AddChar calls still have a character and the
        /// grid prints blank.
        /// </summary>
        private Table GetDateTable(Unit TABLE_WIDTH, DateTime? date)
        {
            // Example: 5 March 1990 becomes "05031990". Cells 0–1 get 0 and 5, cells 3–4 get 0 and
            // 3, and cells 6–9 get 1, 9, 9 and 0.
            string dateString = date.HasValue ? date.Value.ToString("ddMMyyyy") : new String(' ', 8);
            
            double step = TABLE_WIDTH / 18;

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;
            
            // создаём столбцы
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);

            Row row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.VerticalAlignment = VerticalAlignment.Center;
            // The Data style and center alignment on the row apply to every digit paragraph added
            // below.
            row.Style = "Data";
            row.Format.Alignment = ParagraphAlignment.Center;
            Cell cell = row.Cells[0];
            cell.Borders.Visible = true;
            // In each group, every box except the last gets a dashed right edge, and the last
            // keeps the default solid edge, so a group reads as one field with dashed dividers.
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;            
            cell.AddParagraph().AddChar(dateString[0]);
            
            cell = row.Cells[1];
            cell.Borders.Visible = true;
            cell.AddParagraph().AddChar(dateString[1]);

            // Cells 2 and 5 are skipped and stay unframed, forming the gaps between day, month and
            // year.
            cell = row.Cells[3];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(dateString[2]);
            
            cell = row.Cells[4];
            cell.Borders.Visible = true;
            cell.AddParagraph().AddChar(dateString[3]);

            cell = row.Cells[6];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(dateString[4]);

            cell = row.Cells[7];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(dateString[5]);

            cell = row.Cells[8];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(dateString[6]);

            cell = row.Cells[9];
            cell.Borders.Visible = true;
            cell.AddParagraph().AddChar(dateString[7]);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Format.Alignment = ParagraphAlignment.Center;
            cell = row.Cells[0];
            // MergeRight = 1 centers "день" under both day boxes; month merges the same way, and
            // year merges four cells (6–9).
            cell.MergeRight = 1;
            cell.AddParagraph("день");

            cell = row.Cells[3];
            cell.MergeRight = 1;
            cell.AddParagraph("месяц");

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.AddParagraph("год");
            
            return table;
        }
        /// <summary>
        /// Builds the document-issue details, registration address, stay data for non-residents,
        /// the INN and the organization's name and legal address. Issuer, issuer code, address
        /// lines, INN, organization name and legal address are required. The document type box, the
        /// series/number grid and the stay start and end dates read no data and always print empty.
        /// </summary>
        private Table GetSecondColumnTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(COLUMN_WIDTH);

            Row row = table.AddRow();
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Кем выдан"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // A two-line box: 2 × 0.6 + 0.1 = 1.3 cm.
            row.Height = 2 * FIELD_HEIGHT + SMALL_INTERVAL;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.DocumentOfIdentityIssuer != null)
                paragraph.AddText(Data.DocumentOfIdentityIssuer);
            else
                throw new ArgumentException("Не указано кем выдан документ, удостоверяющий личность!");

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата выдачи документа"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // The date grid gets 18/25 of the column (4.608 cm of 6.4 cm), the same width the
            // date-of-birth grid gets from 18 of its 25 steps, so date grids line up across
            // columns.
            row.Cells[0].Elements.Add(GetDateTable(COLUMN_WIDTH * 18 / 25, Data.DocumentOfIdentityIssuerDate));

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Код подразделения, выдавшего документ"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.DocumentOfIdentityIssuerCode != null)
                paragraph.AddText(Data.DocumentOfIdentityIssuerCode);
            else
                throw new ArgumentException("Не указано код подразделения, выдавшего документ!");

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Адрес регистрации"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // The postal index grid and the region box share one row here; the address lines
            // follow as plain boxes.
            row.Cells[0].Elements.Add(GetRegistrationAddressTable(COLUMN_WIDTH));

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.RegistrationAddressOblastDistrictCity != null)
                paragraph.AddText(Data.RegistrationAddressOblastDistrictCity);
            else
                throw new ArgumentException("Не указана область/район/город!");
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Format.Alignment = ParagraphAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "область / район / город"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.RegistrationAddressStreetHouseApartment != null)
                paragraph.AddText(Data.RegistrationAddressStreetHouseApartment);
            else
                throw new ArgumentException("Не указана улица/дом/квартира!");
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Format.Alignment = ParagraphAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "улица / дом / квартира"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Сведения о пребывании / проживании"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "на территории РФ "
            );
            // Cloning Normal's font gives a separate Font object. Coloring the clone red affects
            // only this formatted run, whereas changing the style's own font would recolor every
            // paragraph that inherits from Normal.
            var font = document.Styles["Normal"].Font.Clone();
            font.Color = Colors.Red;
            paragraph.AddFormattedText(
                " (для нерезидентов)", font
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Вид документа (виза / миграционная карта / другое)"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            // The box is drawn and indented like the others, but no text is added, so it prints
            // empty.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Серия"
            );
            // Two tabs push the "Номер" caption to the right on the same line as "Серия", above
            // the grid below.
            paragraph.AddTab();
            paragraph.AddTab();
            paragraph.AddText(
                "Номер"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // An empty number passes the null check and fills nothing, which gives 13 blank boxes
            // with a solid divider after the fourth, separating series from number.
            row.Cells[0].Elements.Add(GetDigitTable(COLUMN_WIDTH,
                "",
                13, new int[] { 3 }, new int[] { }
            )); 

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата начала срока пребывания / проживания"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // Passing null gives a blank date grid of the standard width; the end date below is
            // built the same way.
            row.Cells[0].Elements.Add(GetDateTable(COLUMN_WIDTH * 18 / 25, null));

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата окончания срока пребывания / проживания"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Cells[0].Elements.Add(GetDateTable(COLUMN_WIDTH * 18 / 25, null));

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "ИНН Абонента / код иностранной организации"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // The INN is drawn as 12 boxes; a value longer than 12 characters throws inside
            // GetTextWithDigitsTable.
            if (Data.InnOrForeignOrganizationCode != null)
                row.Cells[0].Elements.Add(GetDigitTable(
                    COLUMN_WIDTH ,Data.InnOrForeignOrganizationCode, 12, new int[] { }, new int[] { }
                ));
            else
                throw new ArgumentException("Не указан ИНН!");

            // The heading paragraph is added to the same cell as the INN grid, so it appears
            // directly below the grid without a row of its own.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.AddLineBreak();
            paragraph.AddText(
                "АБОНЕНТ - ОРГАНИЗАЦИЯ /"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "ИНДИВИДУАЛЬНЫЙ ПРЕДПРИНИМАТЕЛЬ"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Наименование организации / организационно-правовая форма"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // The taller name box is 2 × 0.6 + 0.3 + 0.1 = 1.6 cm.
            row.Height = 2 * FIELD_HEIGHT + BIG_INTERVAL + SMALL_INTERVAL;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.OrganizationFullName != null)
                paragraph.AddText(Data.OrganizationFullName);
            else
                throw new ArgumentException("Не указано полное наименование организации!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Юридический адрес"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = 2 * FIELD_HEIGHT + SMALL_INTERVAL;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.OrganizationJuridicalAddress != null)
                paragraph.AddText(Data.OrganizationJuridicalAddress);
            else
                throw new ArgumentException("Не указан юридический адрес организации!");

            return table;
        }
        /// <summary>
        /// Divides the width into 13 steps: 6 for a six-box postal index grid and 7 for the region
        /// box. The grid redivides its 6 steps by 6, so each box is exactly one step. The index is
        /// required and the region is optional; a null region leaves the framed cell empty.
        /// </summary>
        private Table GetRegistrationAddressTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            double step = COLUMN_WIDTH / 13;

            double column1Width = 6 * step;
            table.AddColumn(column1Width);
            table.AddColumn(7 * step);
            
            Row row = table.AddRow();
            // The row matches FIELD_HEIGHT so the region box lines up with the fixed-height digit
            // boxes beside it.
            row.Height = FIELD_HEIGHT;
            if (Data.RegistrationAddressIndex != null)
                row.Cells[0].Elements.Add(GetDigitTable(column1Width,
                Data.RegistrationAddressIndex,
                6, new int[] { }, new int[] { }
            ));
            else
                throw new ArgumentException("Не указан индекс адреса регистрации.");

            var cell = row.Cells[1];
            cell.Borders.Visible = true;
            if (Data.RegistrationAddressKraiRepublic != null)
                cell.AddParagraph(Data.RegistrationAddressKraiRepublic);
            
            // Caption row beneath the grid and the box; the row-level center alignment centers
            // both captions under their cells.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("индекс");
            row.Cells[1].AddParagraph("край / республика");

            row = table.AddRow();
            // An exact 0.1 cm spacer separates this block from the next box in the column.
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;

            return table;
        }
        /// <summary>
        /// Builds organization details, fields for monthly tariffs, the corporate-group number, the
        /// billing method, the sales point and the seller line. Another name, factual address, KPP,
        /// OGRN, certificate serial and number, registration authority, sales point code,
        /// commercial representative and seller are required; a null registration date gives a
        /// blank grid. The phone, advance payment, monthly fee, total, corporate number and
        /// billing-method boxes read no data and print empty.
        /// </summary>
        private Table GetThirdColumnTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(COLUMN_WIDTH);

            Row row = table.AddRow();
            Paragraph paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Другое наименование организации"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.OrganizationAnotherName != null)
                paragraph.AddText(Data.OrganizationAnotherName);
            else
                throw new ArgumentException("Не указано другое наименование организации!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Фактический / почтовый адрес"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = 2 * FIELD_HEIGHT + SMALL_INTERVAL;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.OrganizationFactualAddress != null)
                paragraph.AddText(Data.OrganizationFactualAddress);
            else
                throw new ArgumentException("Не указан фактический/почтовый адрес организации!");
            
            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            
            row = table.AddRow();
            // The KPP grid does its own null and length checks and throws from inside that call.
            row.Cells[0].Elements.Add(GetKppTable(COLUMN_WIDTH));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "ОГРН / ОГРНИП"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.Ogrn != null)
                paragraph.AddText(Data.Ogrn);
            else
                throw new ArgumentException("Не указан ОГРН/ОГРНИП организации!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Серия и номер свидетельства о регистрации"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // The certificate grid has 11 boxes with a solid edge after index 1, grouping them 2 +
            // 9.
            if (Data.OgrnSerialAndNumber != null)
                row.Cells[0].Elements.Add(GetDigitTable(
                COLUMN_WIDTH, Data.OgrnSerialAndNumber ,11, new int[] { 1 }, new int[] { }
            ));
            else
                throw new ArgumentException("Не указаны серия и номер свидетельства о регистрации!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата регистрации"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // Registration date grid at the standard 18/25 width; a null date prints blank.
            row.Cells[0].Elements.Add(GetDateTable(COLUMN_WIDTH * 18 / 25, Data.OgrnDate));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Наименование регистрирующего органа"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.OgrnIssue != null)
                paragraph.AddText(Data.OgrnIssue);
            else
                throw new ArgumentException("Не указано наименование регистрирующего органа!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Font.Color = Colors.Red;
            paragraph.AddLineBreak();
            paragraph.AddText(
                "ДЛЯ ТАРИФНЫХ ПЛАНОВ"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "С ЕЖЕМЕСЯЧНОЙ ОПЛАТОЙ"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Метод расчёта: авансовый"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "Первоначальный пакет услуг: бесплатно"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Номер телефона"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Авансовый платёж в руб. с НДС"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Ежемесячная плата в руб. с НДС"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            
            row = table.AddRow();
            // A caption and an empty box in a 6 : 13 and 7 : 13 split of the column width.
            row.Cells[0].Elements.Add(GetTotalWithVatTable(COLUMN_WIDTH));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Только для корпоративных тарифов"
            );
            paragraph.AddLineBreak();
            paragraph.AddText(
                "Объединить в группу с корпоративным номером"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // The phone grid takes 21/27 of the column (4.978 cm of 6.4 cm). An empty number is
            // replaced by ten spaces inside GetPhoneNumberTable, so the boxes print blank.
            row.Cells[0].Elements.Add(GetPhoneNumberTable(COLUMN_WIDTH * 21 / 27, "", "номер телефона"));
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Способ представления счёта"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "email / персонифицированная система самообслуживания (личный кабинет)"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // Checked here and again inside GetSalePointCodeTable; for a null value, the message
            // from this method is the one raised.
            if (Data.SalePointCode != null)
                row.Cells[0].Elements.Add(GetSalePointCodeTable(COLUMN_WIDTH, Data.SalePointCode));
            else
                throw new ArgumentException("Не указана код точки продаж!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Коммерческий представитель (наименование)"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.CommercialRepresentative != null)
                paragraph.AddText(Data.CommercialRepresentative);
            else
                throw new ArgumentException("Не указан коммерческий представитель!");
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.AddText(
                "Продавец Торговой точки (Ф. И. О., подпись)"
            );
            paragraph.AddLineBreak();

            row = table.AddRow();
            // Only the bottom border is shown, which gives a line under the seller's name with
            // space left for a signature.
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Style = "Data";
            if (Data.SalePointFio != null)
                row.Cells[0].AddParagraph(Data.SalePointFio);
            else
                throw new ArgumentException("Не указан продавец торговой точки!");
            
            return table;
        }
        /// <summary>
        /// Divides the width into 14 steps: the caption "КПП Абонента" takes 5 and nine boxes take
        /// the rest. Casting maxLength to int for the box count keeps the length limit and the
        /// number of boxes equal, so this check fails first with a KPP-specific message.
        /// </summary>
        private Table GetKppTable(Unit COLUMN_WIDTH)
        {
            if (Data.Kpp == null)
                throw new ArgumentException("Не указан КПП организации!");

            double step = COLUMN_WIDTH / 14;
            double maxLength = 9;
            string kpp = Data.Kpp;
            if (maxLength < kpp.Length)
                throw new ArgumentException(String.Format(
                    "КПП организации содержит больше {0} знаков!", maxLength
                ));

            return GetTextWithDigitsTable(COLUMN_WIDTH,
                "КПП Абонента",
                kpp,
                14, (int)maxLength,
                new int[] { }, new int[] { });
        }
        /// <summary>
        /// Caption and empty box split 6 : 7 of the column, i.e. 6/13 and 7/13 of its width.
        /// </summary>
        private Table GetTotalWithVatTable(Unit COLUMN_WIDTH)
        {
            return GetTextWithTextTable(COLUMN_WIDTH,
                "Итого в руб. с НДС",
                6,
                "",
                7);
        }
        /// <summary>
        /// Variant with no extra caption column; it passes false and a zero width to the full
        /// overload.
        /// </summary>
        private Table GetPhoneNumberTable(Unit TABLE_WIDTH,
            string phoneNumber,
            string textUnderSecondPart)
        {
            return GetPhoneNumberTable(TABLE_WIDTH,
            phoneNumber,
            textUnderSecondPart, false, Unit.Zero);
        }
        /// <summary>
        /// Builds eleven columns over 21 steps: three 2-step area-code boxes, a 1-step gap and
        /// seven 2-step number boxes, plus an optional column of ADDITIONAL_WIDTH to the right. A
        /// null or empty phoneNumber becomes ten spaces; any other value must have at least ten
        /// characters, because indexes 0–9 are read and further characters are ignored. The caption
        /// row puts "код" under the code boxes and textUnderSecondPart under the number.
        /// </summary>
        private Table GetPhoneNumberTable(Unit TABLE_WIDTH,
            string phoneNumber,
            string textUnderSecondPart,
            bool additionalWidthForSecondPartText,
            Unit ADDITIONAL_WIDTH)
        {
            if (String.IsNullOrEmpty(phoneNumber))
                phoneNumber = new String(' ', 10);

            // Callers pass 21/27 of their width, so with the extra 6/27 column the whole table can
            // add up to the caller's width.
            double step = TABLE_WIDTH / 21;

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // создаём столбцы
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);
            table.AddColumn(2 * step);

            if (additionalWidthForSecondPartText)
                table.AddColumn(ADDITIONAL_WIDTH);

            // создаём ячейки под цифры
            Row row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.HeightRule = RowHeightRule.Exactly;
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Style = "Data";
            row.Format.Alignment = ParagraphAlignment.Center;
            Cell cell = row.Cells[0];
            cell.Borders.Visible = true;
            // Divider pattern: code boxes 0 and 1 dashed and box 2 solid; number boxes in cells
            // 4–9 dashed and cell 10 solid. Cell 3 is the unframed gap.
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[0]);

            cell = row.Cells[1];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[1]);

            cell = row.Cells[2];
            cell.Borders.Visible = true;
            cell.AddParagraph().AddChar(phoneNumber[2]);

            cell = row.Cells[4];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[3]);

            cell = row.Cells[5];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[4]);

            cell = row.Cells[6];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[5]);

            cell = row.Cells[7];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[6]);

            cell = row.Cells[8];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[7]);

            cell = row.Cells[9];
            cell.Borders.Visible = true;
            cell.Borders.Right.Style = BorderStyle.DashLargeGap;
            cell.AddParagraph().AddChar(phoneNumber[8]);

            cell = row.Cells[10];
            cell.Borders.Visible = true;
            cell.AddParagraph().AddChar(phoneNumber[9]);

            // если нужна доп. ширина, то вставляется пустая строка нулевой высоты
            if (additionalWidthForSecondPartText)
            {
                row = table.AddRow();
                row.Height = Unit.Zero;
                row.HeightRule = RowHeightRule.Exactly;
            }

            row = table.AddRow();
            // Top alignment keeps a multi-line caption hanging from the grid instead of centering
            // it against "код".
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Format.Alignment = ParagraphAlignment.Center;
            cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.AddParagraph("код");
            cell = row.Cells[4];
            if (additionalWidthForSecondPartText)
            {
                // With the extra column the caption merges across cells 4–11 and is left-aligned,
                // so a long or two-line caption can use the added width; otherwise it spans cells
                // 4–10 centered.
                cell.MergeRight = 7;
                cell.Format.Alignment = ParagraphAlignment.Left;
            }
            else
                cell.MergeRight = 6;
            cell.AddParagraph(textUnderSecondPart);
            
            return table;
        }
        /// <summary>
        /// Divides the width into 13 steps: the caption takes 4 and a nine-box grid the remaining
        /// 9, so each box is one step. A code longer than 9 characters fails here with its own
        /// message.
        /// </summary>
        private Table GetSalePointCodeTable(Unit COLUMN_WIDTH, string salePointCode)
        {
            if (salePointCode == null)
                throw new ArgumentException("Не указан код торговой точки!");

            double step = COLUMN_WIDTH / 13;
            double maxLength = 9;
            if (maxLength < salePointCode.Length)
                throw new ArgumentException(String.Format(
                    "Код торговой точки содержит больше {0} знаков!", maxLength
                ));

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(4 * step);

            // The second column is the remainder, so both columns sum exactly to COLUMN_WIDTH even
            // when 4 × step is rounded.
            Unit column2Width = COLUMN_WIDTH - 4 * step;
            table.AddColumn(column2Width);

            Row row = table.AddRow();
            row.Cells[0].AddParagraph("Код Торговой точки");
            row.Cells[1].Elements.Add(GetDigitTable(
                column2Width, salePointCode, 9, new int[] { }, new int[] { }
            ));

            return table;
        }
        /// <summary>
        /// Builds the SIM and phone header, an optional barcode block, the consent checkboxes, a
        /// framed contact block, the contract date and place, the signature block, the copy marker
        /// and a bottom barcode with its text. ICCID, MSISDN, region, contract place and the bottom
        /// barcode value are required. Both barcodes are generated as image files in tempFilePath
        /// while this method runs.
        /// </summary>
        private Table GetFourthColumnTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            table.AddColumn(COLUMN_WIDTH);

            Row row = table.AddRow();
            // The caption uses the Normal style and the number follows in BigData within the same
            // paragraph, so both sit on one line.
            Paragraph paragraph = row.Cells[0].AddParagraph("SIM: ");
            if (Data.Iccid != null)
                paragraph.AddFormattedText(Data.Iccid, "BigData");
            else
                throw new ArgumentException("Не указан номер сим-карты!");
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph("Телефон: ");
            if (Data.Msisdn != null)
                paragraph.AddFormattedText(Data.Msisdn, "BigData");
            else
                throw new ArgumentException("Не указан номер телефона!");
            
            row = table.AddRow();
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            if (Data.SimRegion != null)
                paragraph.AddFormattedText(Data.SimRegion, "Data");
            else
                throw new ArgumentException("Не указан регион сим-карты!");

            row = table.AddRow();
            // A fixed 1.8 cm row reserves the same vertical space whether or not a barcode is
            // printed, so the blocks below keep their positions.
            row.Height = "1.8cm";
            row.HeightRule = RowHeightRule.Exactly;
            string niiasBarcode = Data.NiiasBarcode;
            // When no NiiasBarcode value is given, the reserved row stays empty and no image file
            // is written.
            if (!niiasBarcode.IsNullOrEmpty())
            {
                Cell cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;

                // The first empty paragraph adds a line of space above the image inside the
                // centered cell.
                paragraph = cell.AddParagraph();

                paragraph = cell.AddParagraph();
                var path = GetNiiasBarcode(niiasBarcode);
                var image = paragraph.AddImage(path);
                image.WrapFormat.Style = MigraDocCore.DocumentObjectModel.Shapes.WrapStyle.None;

                paragraph = cell.AddParagraph();
                // The plain value is printed under the image without the asterisks that
                // GetNiiasBarcode adds to the encoded text.
                paragraph.AddText(niiasBarcode);
            }
            
            row = table.AddRow();
            row.Cells[0].Elements.Add(GetAgreementTable(COLUMN_WIDTH));
            
            row = table.AddRow();
            row.Cells[0].Elements.Add(GetAdditionalContactDataTable(COLUMN_WIDTH));
            // The borders on the outer cell frame the whole contact block; the inner table's 0.1
            // cm padding keeps the content off the frame.
            row.Cells[0].Borders.Visible = true;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Дата Договора"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            // Contract date grid at the standard 18/25 width; a null ContractDate prints blank.
            row.Cells[0].Elements.Add(GetDateTable(COLUMN_WIDTH * 18 / 25, Data.ContractDate));

            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.SpaceBefore = SMALL_INTERVAL;
            paragraph.Format.SpaceAfter = SMALL_INTERVAL;
            paragraph.AddText(
                "Место заключения Договора"
            );
            paragraph.AddLineBreak();
            
            row = table.AddRow();
            row.Height = FIELD_HEIGHT;
            row.Cells[0].Borders.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Center;
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Style = "Data";
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            if (Data.ContractPlace != null)
                paragraph.AddText(Data.ContractPlace);
            else
                throw new ArgumentException("Не указано место заключения договора!");
            
            row = table.AddRow();
            // After an empty spacer row, the signature block goes into the next row.
            row = table.AddRow();
            
            row.Cells[0].Elements.Add(GetAbonentSignTable(COLUMN_WIDTH));

            row = table.AddRow();
            row = table.AddRow();
            row = table.AddRow();
            string copyString;
            // IsOperatorCopy chooses which copy label is printed right-aligned in bold; the rest
            // of the page is identical for both copies.
            if (Data.IsOperatorCopy) copyString = "ЭКЗЕМПЛЯР ОПЕРАТОРА"; else copyString = "ЭКЗЕМПЛЯР АБОНЕНТА";
            paragraph = row.Cells[0].AddParagraph(copyString);
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.Format.Font.Bold = true;
            row = table.AddRow();
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            
            // The bottom barcode is encoded from Data.MtsBarcode and scaled to 2.2 × 0.7 cm,
            // whatever its encoded size of 120 × 30.
            var mtsBarcode = GetMtsBarcode(Data.MtsBarcode);
            var barcodeImage = paragraph.AddImage(mtsBarcode);
            barcodeImage.Width = Unit.FromCentimeter(2.2);
            barcodeImage.Height = Unit.FromCentimeter(0.7);
            barcodeImage.WrapFormat.Style = MigraDocCore.DocumentObjectModel.Shapes.WrapStyle.None;
            
            row = table.AddRow();
            paragraph = row.Cells[0].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            if (Data.MtsBarcode != null)
                paragraph.AddText(Data.MtsBarcode);
            else
                throw new ArgumentException("Не указан баркод МТС!");

            return table;
        }
        /// <summary>
        /// Splits the width 70 / 5 / 25 %: clause text, a checkbox, and the "Не согласен" label.
        /// Each clause's text cell merges down over several rows, and the checkbox sits on the last
        /// of those rows, so it lines up with the end of the clause. Exact 0.1 cm spacer rows
        /// separate the clauses.
        /// </summary>
        private Table GetAgreementTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;
            
            // The product of a double and a Unit is a plain number, so it is cast back to Unit for
            // each width.
            table.AddColumn((Unit)(0.7 * COLUMN_WIDTH));
            
            Unit column2Width = (Unit)(0.05 * COLUMN_WIDTH);
            table.AddColumn(column2Width);
            
            table.AddColumn((Unit)(0.25 * COLUMN_WIDTH));

            Row row = table.AddRow();
            // The intro sentence merges across all three columns.
            row.Cells[0].MergeRight = 2;
            row.Cells[0].AddParagraph(
                "Подписывая Договор, Абонент соглашается со всеми его положениями, а также, если иное не указано нижу, выражает своё согласие на:"
            );

            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            // AtLeast lets the first row of each clause grow with wrapped text, while the checkbox
            // row stays exact.
            row.HeightRule = RowHeightRule.AtLeast;
            // MergeDown = 2 spans this row, the empty row after it and the checkbox row, so the
            // text and the box form one block.
            row.Cells[0].MergeDown = 2;
            row.Cells[0].AddParagraph(
                "-предоставление доступа к услугам связи других операторов (в т.ч. услугам роуминга);"
            );
            
            row = table.AddRow();

            row = table.AddRow();
            row.HeightRule = RowHeightRule.Exactly;
            // The row height equals the checkbox column width, so the bordered cell is square: 5 %
            // of 6.4 cm = 0.32 cm on each side.
            row.Height = column2Width;
            row.Cells[1].Borders.Visible = true;
            Paragraph paragraph = row.Cells[2].AddParagraph(" Не согласен");
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;

            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            
            row = table.AddRow();
            row.HeightRule = RowHeightRule.AtLeast;
            row.Cells[0].MergeDown = 2;
            row.Cells[0].AddParagraph(
                "-передачу и поручение обработки третьим лицам сведений об Абоненте в соответствии с пп. 3.4, 7.5 Условий;"
            );
            
            row = table.AddRow();

            row = table.AddRow();
            row.HeightRule = RowHeightRule.Exactly;
            row.Height = column2Width;
            row.Cells[1].Borders.Visible = true;
            paragraph = row.Cells[2].AddParagraph(" Не согласен");
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;

            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            
            row = table.AddRow();
            row.HeightRule = RowHeightRule.AtLeast;
            row.Cells[0].MergeDown = 2;
            row.Cells[0].AddParagraph(
                "-получение рекламы, использование сведений о нём в целях продвижения услуг;"
            );
            
            row = table.AddRow();

            row = table.AddRow();
            row.HeightRule = RowHeightRule.Exactly;
            row.Height = column2Width;
            row.Cells[1].Borders.Visible = true;
            paragraph = row.Cells[2].AddParagraph(" Не согласен");
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;

            row = table.AddRow();
            row.Height = SMALL_INTERVAL;
            row.HeightRule = RowHeightRule.Exactly;
            
            row = table.AddRow();
            // The last clause is shorter, so its text spans only two rows: itself and the checkbox
            // row.
            row.Cells[0].MergeDown = 1;
            row.Cells[0].AddParagraph(
                "-не получение SMS-сообщений об изменении тарифов"
            );
            
            row = table.AddRow();
            row.HeightRule = RowHeightRule.Exactly;
            row.Height = column2Width;
            row.Cells[1].Borders.Visible = true;
            paragraph = row.Cells[2].AddParagraph(" Не согласен");
            paragraph.Format.FirstLineIndent = SMALL_INTERVAL;
            
            // A trailing empty row leaves space under the last checkbox.
            row = table.AddRow();

            return table;
        }
        /// <summary>
        /// Cell padding of 0.1 cm on every side leaves an inner width of COLUMN_WIDTH − 0.2 cm (6.2
        /// cm for 6.4 cm). The phone grid gets 21/27 of it (4.822 cm) and the extra caption column
        /// 6/27 (1.378 cm), which together fill the inner width. The e-mail row splits it 1 : 5.
        /// </summary>
        private Table GetAdditionalContactDataTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = SMALL_INTERVAL;
            table.TopPadding = SMALL_INTERVAL;
            table.RightPadding = SMALL_INTERVAL;
            table.BottomPadding = SMALL_INTERVAL;
            
            table.AddColumn(COLUMN_WIDTH);
            
            // Computed after the padding is set, so it subtracts the actual left and right
            // padding.
            Unit TABLE_WIDTH = Unit.FromCentimeter(COLUMN_WIDTH.Centimeter - table.LeftPadding.Centimeter - table.RightPadding.Centimeter);

            Row row = table.AddRow();
            row.Cells[0].AddParagraph(
                "Дополнительные контактные данные для получения информации"
            ).Format.Font.Bold = true;

            row = table.AddRow();
            // The "\r\n" splits the caption into two lines, which the extra column and left
            // alignment in GetPhoneNumberTable make room for.
            row.Cells[0].Elements.Add(GetPhoneNumberTable(
                TABLE_WIDTH * 21 / 27, "", "номер телефона / факса \r\n (мобильный или фиксированный)", true, TABLE_WIDTH * 6 / 27
            ));
            
            row = table.AddRow();
            row.Cells[0].Elements.Add(GetTextWithTextTable(
                TABLE_WIDTH, "E-mail", 1, "", 5
            ));
            
            return table;
        }
        /// <summary>
        /// Divides the width into 5.5 steps, giving columns of 1, 1 and 3.5 steps (about 1.16, 1.16
        /// and 4.07 cm for 6.4 cm). The rows hold the subscriber name line, its caption, the stamp
        /// label beside a signature box, and the signature caption.
        /// </summary>
        private Table GetAbonentSignTable(Unit COLUMN_WIDTH)
        {
            Table table = new Table();
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.LeftPadding = SMALL_INTERVAL;
            table.TopPadding = SMALL_INTERVAL;
            table.RightPadding = SMALL_INTERVAL;
            table.BottomPadding = SMALL_INTERVAL;

            double step = COLUMN_WIDTH / 5.5;

            table.AddColumn(step);
            table.AddColumn(step);
            table.AddColumn(3.5 * step);

            Row row = table.AddRow();
            // Bottom alignment puts "Абонент" on the same baseline as the name line drawn by the
            // bottom border next to it.
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Абонент");
            // Cells 1 and 2 merge into one wide cell with only a bottom border, which forms the
            // line for the name.
            row.Cells[1].MergeRight = 1;
            row.Cells[1].Borders.Bottom.Visible = true;
            
            row = table.AddRow();
            row.Cells[1].MergeRight = 1;
            row.Cells[1].AddParagraph("Ф.И.О. (Абонента / Представителя Абонента)");
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].MergeRight = 1;
            Paragraph paragraph = row.Cells[0].AddParagraph("М.П.");
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // The framed signature box spans rows 2 and 3, standing beside both the stamp label
            // and the signature caption.
            row.Cells[2].MergeDown = 1;
            row.Cells[2].Borders.Visible = true;
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].MergeRight = 1;
            paragraph = row.Cells[0].AddParagraph("Подпись (Абонента / Представителя Абонента)");
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            return table;
        }
        /// <summary>
        /// Encodes the text as a Code 128 image of 120 × 30 with the same text as its label. It
        /// saves the image to a new randomly named file in tempFilePath and returns that path for
        /// AddImage. The using blocks dispose of the encoder and the image, but the file stays on
        /// disk.
        /// </summary>
        private string GetMtsBarcode(string text)
        {
            string barcodeLabel = text;
            string folderPath = tempFilePath;
            string tempFile = Path.Combine(folderPath, Path.GetRandomFileName());

            using (var barcodeLib = new Barcode())
            {
                var type = BarcodeLib.TYPE.CODE128;
                barcodeLib.AlternateLabel = barcodeLabel;
                using (var barcodeImage = barcodeLib.Encode(type, barcodeLabel, 120, 30))
                {
                    barcodeImage.Save(tempFile);
                }
            }

            return tempFile;
        }
        /// <summary>
        /// Wraps the text in asterisks, the start and stop character of Code 39, and encodes it
        /// with the extended Code 39 set at 130 × 30. The label is the wrapped string, asterisks
        /// included. The image is saved to a new random file in tempFilePath and that path is
        /// returned.
        /// </summary>
        private string GetNiiasBarcode(string text)
        {
            string barcodeLabel = String.Format("*{0}*", text);
            string folderPath = tempFilePath;
            string tempFile = Path.Combine(folderPath, Path.GetRandomFileName());

            using (var barcodeLib = new Barcode())
            {
                var type = BarcodeLib.TYPE.CODE39Extended;
                barcodeLib.AlternateLabel = barcodeLabel;
                using (var barcodeImage = barcodeLib.Encode(type, barcodeLabel, 130, 30))
                {
                    barcodeImage.Save(tempFile);
                }
            }

            return tempFile;
        }

        #endregion
    }
}
