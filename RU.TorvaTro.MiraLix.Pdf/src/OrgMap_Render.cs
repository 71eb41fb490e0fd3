/*
 * Builds a one-page A4 MigraDoc document that lays out an organisation's details from a
 * ContragentMapInfo as a fill-in form: a title, a two-column table for the organisation, a second
 * table for its head organisation, a note, and a signature-and-date block. The whole document is
 * built inside the constructor: CreateDocument creates the document, registers named styles, then
 * CreatePage adds one section and calls the block methods top to bottom. Every block method reads
 * the shared data field. The styles must exist before the blocks are built, because the blocks
 * refer to them by name. The finished document is left in the inherited document field.
 */
using System.Linq;
using Ru.TorvaTro.MiraLix.Classes;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class OrgMap_Render : AbstractRender
    {
        /// <summary>
        /// Source of every printed value. It is set once in the constructor and read by each table
        /// method. It must be non-null, because OrgMapTable dereferences it without a check.
        /// </summary>
        private ContragentMapInfo data = null;

        /// <summary>
        /// The document is fully built before the constructor returns, so any later change to data
        /// does not reach the output.
        /// </summary>
        public OrgMap_Render(ContragentMapInfo data)
        {
            this.data = data;
            CreateDocument();
        }

        /// <summary>
        /// DefineStyles has to run before CreatePage, because the blocks look up "SmallNormal",
        /// "TableComment" and "NormalBold" by name.
        /// </summary>
        private void CreateDocument()
        {
            this.document = new Document();
            this.document.Info.Title = "Warrant";
            this.document.Info.Author = "";

            DefineStyles();

            CreatePage();
        }

        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of 
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Each added style is based on "Normal", so it keeps the Times New Roman 12 pt
            // settings unless it overrides them.
            style = document.Styles.AddStyle("NormalBold", "Normal");
            style.Font.Bold = true;

            style = document.Styles.AddStyle("NormalItalic", "Normal");
            style.Font.Bold = true;
            style.Font.Italic = true;

            style = document.Styles.AddStyle("SmallNormal", "Normal");
            style.Font.Size = 10;

            style = document.Styles.AddStyle("BigNormal", "Normal");
            style.Font.Size = 14;

            // Used for the small italic hint rows printed under some fields in OrgMapTable.
            style = document.Styles.AddStyle("TableComment", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = true;
        }

        private void CreatePage()
        {
            // A single section holds every block, so the layout is one continuous flow from the
            // margins set below.
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            Header(section);

            OrgMapTable(section);
            // Empty paragraphs act as vertical spacers between the blocks.
            section.AddParagraph();

            AffiliateOrgMapTable(section);
            section.AddParagraph();

            Remark(section);
            section.AddParagraph();

            ZenvenexSign(section);
        }

        private void Header(Section section)
        {
            // Font size and bold are set directly on the paragraph format, so they take precedence
            // over the Normal style for these two title lines.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.Font.Size = 14;
            paragraph.Format.Font.Bold = true;
            paragraph.AddText("Карта предприятия");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Format.Font.Size = 12;
            paragraph.Format.Font.Bold = true;
            paragraph.AddText("(Заполняется организацией/филиалом)");
        }

        /// <summary>
        /// Builds a two-column label/value table with one row per field. Each value goes through
        /// the same rule: a null or empty string adds an empty paragraph, otherwise the text is
        /// added. Either way the value cell still gets a paragraph, so the row keeps at least one
        /// line of height. Some rows hide inner borders or merge cells so that several rows read as
        /// one grouped entry.
        /// </summary>
        private void OrgMapTable(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Borders.Visible = true;

            // The label column is bold and right-aligned for every row. Rows that need plain
            // labels turn bold off on the cell.
            Column column = table.AddColumn("6.0cm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column.Format.Font.Bold = true;
            table.AddColumn("13.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            Cell cell0 = row.Cells[0];
            cell0.AddParagraph("Полное наименование:");
            Cell cell1 = row.Cells[1];
            string str = data.FullName;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Сокращённое наименование:");
            cell1 = row.Cells[1];
            str = data.ShortName;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Юридический адрес:");
            cell1 = row.Cells[1];
            // ToString is called directly on each address object, so LegalAddress, FactAddress,
            // MailingAddress and DeliveryAddress must all be non-null. Whatever text their
            // ToString returns is printed as-is.
            str = data.LegalAddress.ToString();
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Фактический адрес (адрес грузополучателя):");
            cell1 = row.Cells[1];
            str = data.FactAddress.ToString();
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Почтовый адрес:");
            cell1 = row.Cells[1];
            str = data.MailingAddress.ToString();
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Адрес доставки ЭП:");
            cell1 = row.Cells[1];
            str = data.DeliveryAddress.ToString();
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);
            // Merges this label cell with the next row's label cell. The next row fills only its
            // value cell with a hint, so the label spans both the address and the hint line.
            cell0.MergeDown = 1;

            row = table.AddRow();
            cell1 = row.Cells[1];
            // Only the value cell is touched in this row, because its label cell is covered by the
            // merge from the row above.
            cell1.Style = "TableComment";
            cell1.AddParagraph("Индекс обязателен (не указывать адреса с абонентскими ящиками)").Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            cell0 = row.Cells[0];
            // Hiding this bottom border, and the top and bottom borders in the following rows,
            // makes the bank-detail labels look like one framed block in the label column.
            cell0.Borders.Bottom.Visible = false;
            cell0.AddParagraph("Банковские реквизиты плательщика:");
            cell1 = row.Cells[1];
            // The bank name cell spans this row and the next one. The next row then adds only a
            // label and leaves its value cell to the merge.
            cell1.MergeDown = 1;
            str = data.BankName;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.Borders.Bottom.Visible = false;
            // Sub-labels inside the bank block override the column's bold formatting, so they read
            // as subordinate to the block heading.
            cell0.Format.Font.Bold = false;
            cell0.AddParagraph("Наименование банка, город:");

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.Borders.Bottom.Visible = false;
            cell0.Format.Font.Bold = false;
            cell0.AddParagraph("БИК:");
            cell1 = row.Cells[1];
            str = data.BankBic;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.Borders.Bottom.Visible = false;
            cell0.Format.Font.Bold = false;
            cell0.AddParagraph("р/с:");
            cell1 = row.Cells[1];
            str = data.BankAccountNumber;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.Format.Font.Bold = false;
            cell0.AddParagraph("к/с:");
            cell1 = row.Cells[1];
            str = data.BankCorAccNumber;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("ИНН/КПП организации:");
            cell1 = row.Cells[1];
            // The format string always yields at least " / ", so the empty branch is never taken
            // here. For example, an Inn of "123" with a null KppOrg prints "123 / ".
            str = string.Format("{0} / {1}", data.Inn, data.KppOrg);
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("КПП для счетов-фактур:");
            cell1 = row.Cells[1];
            str = data.KppSFakt;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("ОГРН:");
            cell1 = row.Cells[1];
            str = data.Ogrn;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Код по ОКПО:");
            cell1 = row.Cells[1];
            str = data.Okpo;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            // The same merge pattern is used as for the delivery address: the label spans this row
            // and the hint row that follows.
            cell0.MergeDown = 1;
            cell0.AddParagraph("ФИО руководителя (полностью):");
            cell1 = row.Cells[1];
            str = data.BossFio;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell1 = row.Cells[1];
            cell1.Style = "TableComment";
            cell1.AddParagraph("Руководитель компании или сотрудник, имеющий право подписи договорных документов, доверенностей").Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Должность руководителя:");
            cell1 = row.Cells[1];
            str = data.BossTitle;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            // The label spans the value row and the following example hint row.
            cell0.MergeDown = 1;
            cell0.AddParagraph("Документ, подтверждающий полномочия руководителя:");
            cell1 = row.Cells[1];
            str = data.BossPowerDoc;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);


            row = table.AddRow();
            cell1 = row.Cells[1];
            cell1.Style = "TableComment";
            cell1.AddParagraph("Например: устав, доверенность №Х от 01.01.1900 (с правом передоверия), другой документ").Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            cell0 = row.Cells[0];
            // The three contact rows share one label block. The first hides its bottom border, the
            // middle one hides both, and the last hides its top.
            cell0.Borders.Bottom.Visible = false;
            cell0.AddParagraph("Контактное лицо:");
            cell1 = row.Cells[1];
            str = data.ContactFio;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.Borders.Bottom.Visible = false;
            cell0.AddParagraph("Телефон с кодом города:");
            cell1 = row.Cells[1];
            str = data.ContactPhone;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.Borders.Top.Visible = false;
            cell0.AddParagraph("Адрес электронной почты:");
            cell1 = row.Cells[1];
            str = data.ContactEmail;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);
        }

        /// <summary>
        /// Repeats the two-column layout for the head organisation. When HeadCompany is null, every
        /// value cell is left blank rather than throwing.
        /// </summary>
        private void AffiliateOrgMapTable(Section section)
        {
            Paragraph paragraph = section.AddParagraph("ПРИ ОБРАЩЕНИИ ФИЛИАЛА НЕОБХОДИМО ЗАПОЛНИТЬ СВЕДЕНИЯ О ГОЛОВНОЙ ОРГАНИЗАЦИИ");
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "SmallNormal";
            // Bold is applied on top of SmallNormal, giving a 10 pt bold caption above the table.
            paragraph.Format.Font.Bold = true;

            Table table = null;
            table = section.AddTable();
            table.Borders.Visible = true;

            Column column = table.AddColumn("6.0cm");
            column.Format.Alignment = ParagraphAlignment.Right;
            column.Format.Font.Bold = true;
            table.AddColumn("13.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            Cell cell0 = row.Cells[0];
            cell0.AddParagraph("Полное наименование головной организации:");
            Cell cell1 = row.Cells[1];
            // The null check is repeated for each field, so a missing HeadCompany affects only the
            // values, not the table structure.
            string str = data.HeadCompany == null ? "" : data.HeadCompany.HeadFullName;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Юридический адрес:");
            cell1 = row.Cells[1];
            str = data.HeadCompany == null ? "" : data.HeadCompany.LegalAddress;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Фактический адрес (адрес грузополучателя):");
            cell1 = row.Cells[1];
            str = data.HeadCompany == null ? "" : data.HeadCompany.FactAddress;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("ИНН/КПП организации:");
            cell1 = row.Cells[1];
            // With no head company, the format yields a single space, which is not empty. A
            // one-space paragraph is printed instead of an empty one. With a head company, "Inn /
            // Kpp" is printed just as in the main table.
            str = data.HeadCompany == null ? string.Format("{0} {1}", "", "") : string.Format("{0} / {1}", data.HeadCompany.Inn, data.HeadCompany.Kpp);
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);

            row = table.AddRow();
            cell0 = row.Cells[0];
            cell0.AddParagraph("Код по ОКПО:");
            cell1 = row.Cells[1];
            str = data.HeadCompany == null ? "" : data.HeadCompany.Okpo;
            if (string.IsNullOrEmpty(str)) cell1.AddParagraph(); else cell1.AddParagraph(str);
        }

        private void Remark(Section section)
        {
            Paragraph paragraph = section.AddParagraph("ПРИМЕЧАНИЕ: Обе таблицы заполняются только в случае, когда договор с АО «Образец» заключает филиал.");
            // Plain numbers convert to MigraDoc units in points, so the note is indented 20 pt on
            // each side.
            paragraph.Format.LeftIndent = 20;
            paragraph.Format.RightIndent = 20;
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Style = "SmallNormal";
            paragraph.Format.Font.Bold = true;
        }

        /// <summary>
        /// Lays out signature lines on a borderless 12-column grid, with bold text for all cells
        /// via the table style. Visible lines come only from bottom borders switched on for
        /// selected cells. Indices refer to the columns in the order they are added below, 0 to 11.
        /// </summary>
        private void ZenvenexSign(Section section)
        { 
            Table table = null;
            table = section.AddTable();
            table.Borders.Visible = false;
            table.Style = "NormalBold";
            table.AddColumn("8.5cm");
            table.AddColumn("2.0cm");
            table.AddColumn("0.5cm");
            table.AddColumn("0.5cm");
            table.AddColumn("1.0cm");
            table.AddColumn("0.5cm");
            table.AddColumn("1.0cm");
            table.AddColumn("0.5cm");
            table.AddColumn("3.0cm");
            table.AddColumn("0.5cm");
            table.AddColumn("0.5cm");
            table.AddColumn("0.5cm");
            
            // Cell 0 holds the role and cell 1 holds the stamp mark. Cells 2–6 are merged into one
            // 3.5 cm underlined signature space. Cell 7 holds the opening slash, cells 8–10 a 4.0
            // cm underlined name, and cell 11 the closing slash.
            Row row = table.AddRow();
            row.Cells[0].AddParagraph("Руководитель предприятия");
            row.Cells[1].AddParagraph("М.П.");
            row.Cells[2].MergeRight = 4;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[7].AddParagraph("/").Format.Alignment = ParagraphAlignment.Right;
            row.Cells[8].MergeRight = 2;
            row.Cells[8].Borders.Bottom.Visible = true;
            // An empty name still leaves the underline, so the name can be written by hand.
            string str = data.SignBossFio;
            if (string.IsNullOrEmpty(str))
                row.Cells[8].AddParagraph();
            else
                row.Cells[8].AddParagraph(str).Format.Alignment = ParagraphAlignment.Center;
            row.Cells[11].AddParagraph("/").Format.Alignment = ParagraphAlignment.Left;

            // Empty rows here and below act as spacing between the signature lines.
            row = table.AddRow();

            // This row uses the same cell layout as the first signature row, without the stamp
            // mark in cell 1.
            row = table.AddRow();
            row.Cells[0].AddParagraph("Главный бухгалтер");
            row.Cells[2].MergeRight = 4;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[7].AddParagraph("/").Format.Alignment = ParagraphAlignment.Right;
            row.Cells[8].MergeRight = 2;
            row.Cells[8].Borders.Bottom.Visible = true;
            str = data.SignAccountantFio;
            if (string.IsNullOrEmpty(str))
                row.Cells[8].AddParagraph();
            else
                row.Cells[8].AddParagraph(str).Format.Alignment = ParagraphAlignment.Center;
            row.Cells[11].AddParagraph("/").Format.Alignment = ParagraphAlignment.Left;

            row = table.AddRow();

            row = table.AddRow();
            // The date is assembled across cells 3–11 in this order: opening quote mark, day,
            // closing quote mark, month name over merged cells 6–8, the literal "20", a two-digit
            // year, and a closing abbreviation.
            row.Cells[0].AddParagraph("Дата актуальности карты предприятия");
            row.Cells[3].AddParagraph("«").Format.Alignment = ParagraphAlignment.Right;
            row.Cells[4].Borders.Bottom.Visible = true;
            // The "dd" format always gives two digits, for example day 5 prints as "05", so the
            // empty branch does not occur for the day.
            str = data.OrgMapActualDate.ToString("dd", System.Globalization.CultureInfo.CreateSpecificCulture("ru-RU"));
            if (string.IsNullOrEmpty(str))
                row.Cells[4].AddParagraph();
            else
                row.Cells[4].AddParagraph(str).Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("»").Format.Alignment = ParagraphAlignment.Left;
            row.Cells[6].MergeRight = 2;
            row.Cells[6].Borders.Bottom.Visible = true;
            // The month number from 1 to 12 is converted to text by MonthToString. An empty result
            // leaves the underlined month space blank.
            str = MonthToString(data.OrgMapActualDate.Month);
            if (string.IsNullOrEmpty(str))
                row.Cells[6].AddParagraph();
            else
                row.Cells[6].AddParagraph(str).Format.Alignment = ParagraphAlignment.Center;
            // The century is printed as fixed text. Combined with the "yy" year below, this reads
            // correctly only for years 2000 through 2099.
            row.Cells[9].AddParagraph("20");
            row.Cells[10].Borders.Bottom.Visible = true;
            // "yy" gives the last two digits of the year, for example a year ending in 07 prints
            // "07", which follows the fixed "20".
            str = data.OrgMapActualDate.ToString("yy", System.Globalization.CultureInfo.CreateSpecificCulture("ru-RU"));
            if (string.IsNullOrEmpty(str))
                row.Cells[10].AddParagraph();
            else
                row.Cells[10].AddParagraph(str).Format.Alignment = ParagraphAlignment.Left;
            row.Cells[11].AddParagraph("г.");
        }
    }
}
