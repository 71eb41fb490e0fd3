/*
 * Builds an A4 MigraDoc document for a payment-transfer order from a data object. The constructor
 * stores the data, creates the document and its named styles, then lays out one section.
 * AddMainTable writes the page from top to bottom: it inserts the header table from GetHeaderTable
 * and then two signature tables from GetAbonentSignTable, and all three are sized to the same
 * usable width. Every text field may be null, and a null leaves an underlined blank or a
 * placeholder so the form can be filled in by hand. The result lives in the document field
 * inherited from AbstractRender.
 */
using System;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Input for one order form. The strings are printed exactly as given with no formatting or
    /// validation, and a null in any of them leaves that spot blank on the page.
    /// </summary>
    public class OrderOnTransferPaymentsTelvevanData
    {
        public string FioOrOrgName { get; set; }
        public string AuthorizedPerson { get; set; }
        public string BossPowerDoc { get; set; }
        public string Inn { get; set; }
        public string ContactPhone { get; set; }
        public string PaymentAmount { get; set; }
        public string PhoneNumber { get; set; }
        /// <summary>
        /// Date for the first signature block. When null, the day, month and two-digit year cells
        /// stay empty and only the century digits "20" are printed.
        /// </summary>
        public DateTime? AbonentSignDate { get; set; }
        /// <summary>
        /// Date for the second signature block, handled the same way as AbonentSignDate.
        /// </summary>
        public DateTime? MtsRegistrationDate { get; set; }
    }

    public class OrderOnTransferPaymentsTelvevan : AbstractRender
    {
        /// <summary>
        /// Set once in the constructor and read only while AddMainTable builds the page.
        /// </summary>
        private OrderOnTransferPaymentsTelvevanData Data { get; set; }

        /// <summary>
        /// The order matters: CreateDocument must run first because CreatePages adds a section to
        /// the document it creates and assigns styles it registered by name.
        /// </summary>
        public OrderOnTransferPaymentsTelvevan(OrderOnTransferPaymentsTelvevanData data)
        {
            Data = data;
            CreateDocument();
            CreatePages();
        }

        /// <summary>
        /// Every added style is based on "Normal", so all of them inherit Times New Roman and only
        /// override size and weight. Later code refers to them by name: "Head" for field labels,
        /// "Small" for captions under the lines, "Big" for titles and "SignText" for signature
        /// rows.
        /// </summary>
        protected void DefineStyles()
        {
            Style style = document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;

            style = document.Styles.AddStyle("Head", "Normal");
            style.Font.Size = 9;
            style.Font.Bold = true;

            style = document.Styles.AddStyle("HeadText", "Normal");
            style.Font.Size = 8;
            style.Font.Bold = false;

            style = document.Styles.AddStyle("Small", "Normal");
            style.Font.Size = 6;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;

            style = document.Styles.AddStyle("Big", "Normal");
            style.Font.Size = 11;
            style.Font.Bold = true;

            style = document.Styles.AddStyle("SignText", "Normal");
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;
        }

        private void CreateDocument()
        {
            // Replaces the document field with a fresh one, so a second call would discard
            // everything built before it.
            document = new Document();
            document.Info.Title = "Order";
            document.Info.Author = "";
            DefineStyles();
        }

        /// <summary>
        /// The margins fix the usable width. A4 is 21cm wide, so 21 − 2 − 1 gives 18cm, which
        /// AddMainTable recomputes and passes to every table.
        /// </summary>
        protected void CreatePages()
        {
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "2cm";
            section.PageSetup.TopMargin = "2cm";
            section.PageSetup.RightMargin = "1cm";
            section.PageSetup.BottomMargin = "2cm";

            AddMainTable(section);
        }

        private void AddMainTable(Section section)
        {
            Unit HEIGHT, WIDTH;
            // Only the width is used. Since the orientation is portrait, GetPageSize's width is
            // the short side of the sheet, and subtracting both margins leaves about 18cm.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out WIDTH, out HEIGHT);
            WIDTH = WIDTH - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            Paragraph p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            p.Style = "Big";
            p.AddText("В ПАО «МТС»");

            // The header table is added as a section element right after the right-aligned
            // addressee line, so it appears above the title.
            section.Add(GetHeaderTable(WIDTH, 
                Data.FioOrOrgName, Data.AuthorizedPerson, 
                Data.BossPowerDoc, Data.Inn, Data.ContactPhone));

            // The paragraph uses the "Big" style, but its own Format.Font.Size overrides the size
            // to 16 for this paragraph only. The leading line break adds a blank line above the
            // title.
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.Style = "Big";
            p.Format.Font.Size = 16;
            p.AddLineBreak();
            p.AddText("ПОРУЧЕНИЕ");
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.Style = "Big";
            p.AddText("о зачислении платежа");

            // Empty paragraphs serve only as vertical spacing. Each one is one line high in the
            // "Normal" style.
            section.AddParagraph();
            section.AddParagraph();

            // A justified body paragraph with a 1cm first-line indent, into which the amount and
            // the phone number are spliced inline between fixed phrases.
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = Unit.FromCentimeter(1);
            p.AddText("На основании п. 1 ст. 313 ГК РФ прошу поступивший платёж от ООО «Меридиан» в размере");
            p.AddSpace(1);
            // Only null triggers the underscore placeholder. An empty string prints nothing
            // between the two surrounding spaces.
            if (Data.PaymentAmount != null)
                p.AddText(Data.PaymentAmount);
            else
            {
                p.AddText("__________");
            }
            p.AddSpace(1);
            p.AddText("принять и зачислить на лицевой счёт, соответствующий номеру телефона:");
            p.AddSpace(1);
            // A given phone number is underlined through AddFormattedText. Without one, a longer
            // run of underscores gives room to write it by hand.
            if (Data.PhoneNumber != null)
                p.AddFormattedText(Data.PhoneNumber, TextFormat.Underline);
            else
            {
                p.AddText("____________________");
            }
            p.AddText(" .");

            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = Unit.FromCentimeter(1);
            p.AddText("Данное возложение обязанности на ООО «Меридиан» по перечислению платежей в адрес ПАО «МТС» в указанной сумме действительно в течение десяти дней с даты заключения договора, соответствующего указанному номеру телефона.");

            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            // The first signature block carries the subscriber's date and signature labels.
            section.Add(GetAbonentSignTable(WIDTH, Data.AbonentSignDate, "Дата", "Подпись абонента (уполномоченное лицо)"));
            // These 23 empty paragraphs set the gap before the second signature block. Because of
            // that, lengthening the body text or changing font sizes moves where the block lands.
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();
            // The same builder is reused with different labels and the registration date, so both
            // blocks share an identical column layout.
            section.Add(GetAbonentSignTable(WIDTH, Data.MtsRegistrationDate, "Дата регистрации заявления в ПАО «МТС»", "Подпись от ПАО «МТС»"));
        }

        /// <summary>
        /// Builds a borderless grid of labelled fill-in lines. Each value row is followed by a
        /// caption row in "Small" style that repeats the value cell's merge, so the caption is
        /// centred directly under its line. Column 0 never receives content and acts as a 5cm left
        /// indent that pushes the block to the right.
        /// </summary>
        private Table GetHeaderTable(Unit WIDTH, string fioOrOrgName, string authorizedPerson, string bossPowerDoc, string inn, string contactPhone)
        {
            Table table = new Table();

            // Borders are hidden for the whole table. Individual cells turn their bottom border
            // back on to draw the fill-in lines, which are meant to appear thin and black.
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;

            Unit width1 = "5cm";
            Unit width2 = "1cm";
            Unit width3 = "3cm";
            Unit width4 = "0.5cm";
            Unit width5 = "1cm";
            // The last column takes the remaining width. With an 18cm usable width: 18 − 5 − 1 − 3
            // − 0.5 − 1 = 7.5cm.
            Unit width6 = WIDTH - width1 - width2 - width3 - width4 - width5;

            table.AddColumn(width1);
            table.AddColumn(width2);
            table.AddColumn(width3);
            table.AddColumn(width4);
            table.AddColumn(width5);
            table.AddColumn(width6);

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Style = "Head";
            paragraph.AddText("От");

            cell = row.Cells[2];
            // MergeRight = 3 spans columns 2 to 5, giving a 3 + 0.5 + 1 + 7.5 = 12cm underline.
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            // The line is drawn even when the value is null, which leaves an empty underlined
            // field.
            if (fioOrOrgName != null)
            {
                paragraph.AddText(fioOrOrgName);
            }

            row = table.AddRow();
            cell = row.Cells[2];
            cell.MergeRight = 3;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Small";
            paragraph.AddText("ФИО - для индивидуального предпринимателя, наименование организации - для юр. лица");

            row = table.AddRow();
            cell = row.Cells[1];
            // The longer label needs columns 1 to 3 (4.5cm), which narrows the value cell to
            // columns 4 and 5 (8.5cm).
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Head";
            paragraph.AddText("Уполномоченное лицо");

            cell = row.Cells[4];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (authorizedPerson != null)
            {
                paragraph.AddText(authorizedPerson);
            }

            row = table.AddRow();
            cell = row.Cells[4];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Small";
            paragraph.AddText("Наименование должности, ФИО уполномоченного лица");

            row = table.AddRow();
            cell = row.Cells[1];
            // The label spans columns 1 to 4, so the document name gets only column 5 (7.5cm).
            cell.MergeRight = 3;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Head";
            paragraph.AddText("действующее на основании");

            cell = row.Cells[5];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (bossPowerDoc != null)
            {
                paragraph.AddText(bossPowerDoc);
            }

            row = table.AddRow();
            cell = row.Cells[5];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Small";
            paragraph.AddText("Наименование документа");

            row = table.AddRow();
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Style = "Head";
            paragraph.AddText("ИНН");

            cell = row.Cells[2];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (inn != null)
            {
                paragraph.AddText(inn);
            }

            // A spacer row whose height is forced to exactly 0.1cm. With HeightRule.Exactly the
            // row does not grow to fit an empty paragraph.
            row = table.AddRow();
            row.Height = Unit.FromCentimeter(0.1);
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            cell = row.Cells[1];
            // The label spans columns 1 and 2 (4cm), and the phone line spans columns 3 to 5
            // (9cm).
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Head";
            paragraph.AddText("Контактный телефон");
            
            cell = row.Cells[3];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (contactPhone != null)
            {
                paragraph.AddText(contactPhone);
            }

            row = table.AddRow();
            cell = row.Cells[3];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Small";
            paragraph.AddText("Домашний, рабочий, мобильный");

            return table;
        }

        /// <summary>
        /// Builds a date line of the form «day» month century+year followed by a signature line.
        /// Both labels are required and are printed in italics in the 7.5cm first column.
        /// </summary>
        private Table GetAbonentSignTable(Unit WIDTH, DateTime? signDate, string dateText, string signText)
        {
            if (dateText == null)
                throw new ArgumentException("Не указан текст перед датой!");
            if (signText == null)
                throw new ArgumentException("Не указан текст перед подписью!");

            Table table = new Table();

            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;

            // The fixed columns add up to 17cm, so on an 18cm page the last column, which holds
            // the year suffix, gets 1cm.
            Unit width1 = "7.5" + "cm";
            Unit width2 = "2.5cm";
            Unit width3 = "0.5" + "cm";
            Unit width4 = "1" + "cm";
            Unit width5 = "0.5" + "cm";
            Unit width6 = "3.5" + "cm";
            Unit width7 = "0.5" + "cm";
            Unit width8 = "1" + "cm";
            Unit width9 = WIDTH - width1 - width2 - width3 - width4 - width5 - width6 - width7 - width8;

            table.AddColumn(width1);
            table.AddColumn(width2);
            table.AddColumn(width3);
            table.AddColumn(width4);
            table.AddColumn(width5);
            table.AddColumn(width6);
            table.AddColumn(width7);
            table.AddColumn(width8);
            table.AddColumn(width9);

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            row.Style = "SignText";
            // Bottom alignment keeps the italic label on the same baseline as the underlined day,
            // month and year cells.
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddFormattedText(dateText, TextFormat.Italic);

            // Columns 2 and 4 hold only the opening and closing guillemets around the underlined
            // day in column 3.
            cell = row.Cells[2];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddChar('«');

            cell = row.Cells[3];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (signDate.HasValue)
            {
                // The "dd" format zero-pads the day to two digits.
                paragraph.AddText(signDate.Value.ToString("dd"));
            }

            cell = row.Cells[4];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddChar('»');

            cell = row.Cells[5];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (signDate.HasValue)
            {
                // The month number (1 to 12) is passed to the inherited MonthToString, and the
                // result goes on the 3.5cm underlined month cell.
                paragraph.AddText(MonthToString(signDate.Value.Month));
            }

            cell = row.Cells[6];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            if (signDate.HasValue)
            {
                // Integer division keeps the leading two digits of the year. Without a date, "20"
                // is still printed so only the last two digits have to be written by hand.
                paragraph.AddText((signDate.Value.Year / 100).ToString());
            }
            else
            {
                paragraph.AddText("20");
            }

            cell = row.Cells[7];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (signDate.HasValue)
            {
                // Year % 100 supplies the trailing digits, and together with column 6 the two
                // cells read as the full year.
                paragraph.AddText((signDate.Value.Year % 100).ToString());
            }

            cell = row.Cells[8];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("г.");

            // A spacer row of exactly 0.3cm separates the date line from the signature line.
            row = table.AddRow();
            row.Height = Unit.FromCentimeter(0.3);
            row.HeightRule = RowHeightRule.Exactly;

            row = table.AddRow();
            row.Style = "SignText";
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddFormattedText(signText, TextFormat.Italic);

            cell = row.Cells[1];
            // MergeRight = 7 spans columns 1 to 8. On an 18cm page that is 2.5 + 0.5 + 1 + 0.5 +
            // 3.5 + 0.5 + 1 + 1 = 10.5cm of empty underline for the signature.
            cell.MergeRight = 7;
            cell.Borders.Bottom.Visible = true;

            return table;
        }
    }
}
