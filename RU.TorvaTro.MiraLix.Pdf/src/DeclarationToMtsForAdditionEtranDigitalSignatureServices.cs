/*
 * Builds a one-page A4 portrait application form as a MigraDoc document, filled from one data
 * object passed to the constructor. The constructor creates the document and its styles, then lays
 * out a single section. AddMainTable stacks its content from top to bottom: a logo and title
 * block, subscriber details, contact data, the service block, phone number grids, consent
 * paragraphs and signature rows. The Get...Table helpers each build a detached Table; the caller
 * either adds it to the section or nests it inside a merged cell. Every column width is derived
 * from the usable page width. A null or malformed e-mail, or a value too long for its character
 * grid, throws ArgumentException from inside the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;

namespace RU.TorvaTro.MiraLix.Pdf
{
	/// <summary>
	/// Renders the form into the inherited document field as soon as it is constructed, so callers
	/// get a finished document with no further calls.
	/// </summary>
	public class DeclarationToMtsForAdditionEtranDigitalSignatureServices : AbstractRender
    {
        /// <summary>
        /// File path handed to AddImage for the logo in the top-left block of GetLogoTable.
        /// </summary>
        private string PathToMtsImage { get; set; }

        /// <summary>
        /// Source of every field value. AddMainTable reads it and passes values to the helpers, and
        /// GetGeneralInfoTable and GetContactInfoTable also read it directly.
        /// </summary>
        private DeclarationToMtsForAdditionEtranDigitalSignatureServicesData Data { get; set; }

        public DeclarationToMtsForAdditionEtranDigitalSignatureServices
            (
            string pathToMtsImage,
            DeclarationToMtsForAdditionEtranDigitalSignatureServicesData data
            )
        {
            PathToMtsImage = pathToMtsImage;
            Data = data;
            // Order matters: CreateDocument must create the document and register the custom
            // styles before CreatePages adds content. The tables refer to the "Small", "Big" and
            // "SignText" styles by name.
            CreateDocument();
            CreatePages();
        }

        /// <summary>
        /// Определение стилей.
        /// </summary>
        protected void DefineStyles()
        {
            // Normal is set to bold, so all text is bold unless a derived style or explicit
            // formatting turns it off.
            Style style = document.Styles["Normal"];
            style.Font.Name = "Arial";
            style.Font.Size = 11;
            style.Font.Bold = true;

            // Derived from Normal, so Small keeps Arial but must reset bold, italic and underline
            // explicitly. It is used for legal fine print and captions under fields.
            style = document.Styles.AddStyle("Small", "Normal");
            style.Font.Size = 6;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;

            // Big inherits Arial from Normal and is used for the addressee line and the form
            // heading.
            style = document.Styles.AddStyle("Big", "Normal");
            style.Font.Size = 16;
            style.Font.Bold = true;

            // SignText is used for the signature rows and the employee confirmation paragraphs.
            style = document.Styles.AddStyle("SignText", "Normal");
            style.Font.Size = 8.5;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;
        }

        /// <summary>
        /// Создание документа.
        /// </summary>
        private void CreateDocument()
        {
            // Replaces any previous document in the inherited field; DefineStyles then works on
            // this new instance.
            document = new Document();
            document.Info.Title = "Declaration";
            document.Info.Author = "";
            DefineStyles();
        }

        /// <summary>
        /// Создание страниц.
        /// </summary>
        protected void CreatePages()
        {
            Section section = document.AddSection();
            // Margins set here feed the width computation in AddMainTable. Changing them changes
            // every derived column width.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1cm";
            section.PageSetup.TopMargin = "2.5cm";
            section.PageSetup.RightMargin = "0.5cm";
            section.PageSetup.BottomMargin = "1.5cm";
            AddMainTable(section);
        }

        /// <summary>
        /// Add the main table. 
        /// </summary>
        private void AddMainTable(Section section)
        {
            Unit pageWidth;
            Unit pageHeight;
            // GetPageSize returns the A4 dimensions for the page format, and only the width is
            // used.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out pageWidth, out pageHeight);

            // Usable width: 21cm - 1cm - 0.5cm = 19.5cm. Each helper receives this value and sizes
            // its last column as the remainder, so the tables line up at both edges.
            Unit width = pageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
            // Total height of the logo block. GetLogoTable splits it into a 0.5cm row and a 0.8cm
            // row and draws the image at this height.
            Unit logoRowHeight = Unit.FromCentimeter(1.3);

            section.Add(GetLogoTable(width, logoRowHeight, Data.ContractNumber, Data.AbonentName));
            section.Add(GetGeneralInfoTable(width, Data.Inn, Data.JuridicalAddress, Data.TitleAndFioOrFioAndPassportDataFirstRow, Data.TitleAndFioOrFioAndPassportDataSecondRow, Data.BossPowerDoc));
            // The empty paragraphs between tables act only as vertical spacers.
            section.AddParagraph();
            section.Add(GetContactInfoTable(width, Data.Email, Data.ContactPhone, Data.ContactPerson));
            section.AddParagraph();
            section.Add(GetAddServiceTable(width));
            section.AddParagraph();
            section.Add(GetAddServicePhoneNumbersTable(width, Data.PhoneNumbers));

            Paragraph smallParagraph = section.AddParagraph();
            smallParagraph.Style = "Small";
            smallParagraph.Format.Alignment = ParagraphAlignment.Justify;
            // Consent text in the small justified style. The trailing text is added in a separate
            // call, but both parts land in the same paragraph.
            smallParagraph.AddText(
                "Подтверждаю, что ознакомлен со всеми условиями и стоимостью услуг «Электронная подпись в системе " +
                "железнодорожных грузоперевозок по защищенным каналам связи МТС. Ежемесячная плата» (далее «Услуга») до подачи заявления и получил всю " +
                "необходимую информацию по правилам пользования выбранной мною услугой. Подтверждаю, что ознакомлен с необходимостью заключения соответствующего " +
                "договора и осуществления иных требуемых юридически значимых действия с УЦ АО «НИИАС» " +
                "(или его доверенным лицом) в целях возможности подписания документов электронной подписью. Подтверждаю и соглашаюсь с тем, что тарификация Услуги, оказываемой МТС, осуществляется с момента подключения " +
                "услуги и до момента ее отключения, осуществляемого МТС на основании письменного заявления Абонента об отказе от услуги. Подписывая заявление Абонент " +
                "обязуется при отказе от возможности использования «электронной подписи» подать письменное заявление об отказе от услуги «Электронная подпись в системе железнодорожных " +
                "грузоперевозок по защищенным каналам связи МТС. Ежемесячная плата», до ");
            smallParagraph.AddText("момента подачи такого заявления услуга тарифицируется.");


            smallParagraph = section.AddParagraph();
            smallParagraph.Style = "Small";
            smallParagraph.AddLineBreak();
            smallParagraph.AddText("Абонент, подписывая заявление, несет ответственность за сохранность SIM-карты с апплетом, содержащим ключ доступа к платформе электронной подписи, и не вправе передавать, " +
                                   "продавать или иным способом делать доступным использование SIM-карты третьими лицами.");

            smallParagraph = section.AddParagraph();
            smallParagraph.Style = "Small";
            smallParagraph.AddLineBreak();
            smallParagraph.Format.Alignment = ParagraphAlignment.Justify;
            smallParagraph.AddText("Персональные данные, содержащиеся в настоящем заявлении, обрабатываются ПАО «МТС» " +
                                   "(г. Москва, ул. Марксистс кая, дом 4) (далее - МТС) и ООО «Zendara», расположенным по адресу: 101000, г. Москва, ул. " +
                                   "Примерная, д.1, офис 1, являющимся коммерческим представителем МТС, в соответствии с Федеральным законом «О " +
                                   "персональных данных» для целей, указанных в настоящем заявлении, как связанных, так и не связанных с заключением и/или исполнением договора о предоставлении " +
                                   "услуг связи с МТС. Обработка персональных данных осуществляется следующими способами: сбор, запись, " +
                                   "систематизация, накопление, хранение, уточнение (обновление, изменение), извлечение, использование, передачу (распространение, предоставление, доступ), обезличивание, " +
                                   "блокирование, удаление, уничтожение либо путем совершения иных действий (операций) с персональными данными, совершаемых с использованием средств автоматизации или без " +
                                   "использования таких средств. Персональные данные, содержащиеся в настоящем заявлении, получены непосредственно от субъекта персональных данных или его уполномоченного представителя " +
                                   "(нужное подчеркнуть). Подписанием настоящего заявления субъект персональных данных выражает свое согласие на то, что срок или условие прекращения обработки персональных данных - " +
                                   "ликвидация юридического лица. Настоящее заявление является неотъемлемой частью Договора о предоставлении услуг связи №");
            // The contract number is underlined only when it is non-empty. Null or empty leaves
            // three tabs of blank space for hand entry.
            if (! string.IsNullOrEmpty(Data.ContractNumber))
            {
                smallParagraph.AddFormattedText(Data.ContractNumber, TextFormat.Underline);
            }
            else
            {
                smallParagraph.AddTab();
                smallParagraph.AddTab();
                smallParagraph.AddTab();
            }
            smallParagraph.AddText(", заключенного между мной и ПАО «МТС»");

            // Spacer paragraph before the subscriber signature and date row.
            section.AddParagraph();
            section.Add(GetAbonentSignTable(width, Data.AbonentSignDate));

            Paragraph signTextPar = section.AddParagraph();
            signTextPar.Style = "SignText";
            signTextPar.AddText("Я, ");
            // When no employee name is given, seven underlined tabs leave a blank line for a
            // handwritten name.
            if (Data.EmployeeFio != null)
            {
                signTextPar.AddFormattedText(Data.EmployeeFio, TextFormat.Underline);
            }
            else
            {
                signTextPar.AddFormattedText("\t\t\t\t\t\t\t", TextFormat.Underline);
            }
            signTextPar.AddSpace(1);
            signTextPar.AddText("подтверждаю, что указанные в заявлении данные Абонента, а также его");
            signTextPar.AddText(" подпись совпадают с данными из документа, удостоверяющего личность.");

            signTextPar = section.AddParagraph();
            signTextPar.Style = "SignText";
            // Right-aligned, so the label and its underlined tab blank sit at the right edge.
            signTextPar.Format.Alignment = ParagraphAlignment.Right;
            signTextPar.AddText("Подпись сотрудника");
            signTextPar.AddFormattedText("\t\t\t\t", TextFormat.Underline);

            // The first of the two paragraphs stays empty as a spacer; only the second gets the
            // style, colour and text.
            signTextPar = section.AddParagraph();
            signTextPar = section.AddParagraph();
            signTextPar.Style = "Small";
            // The price confirmation line is printed in light gray small type.
            signTextPar.Format.Font.Color = Colors.LightGray;
            signTextPar.AddText("Подтверждаю, что на ПО достаточно средств для предоставления мне услуги «Электронная подпись " +
                                "в системе железнодорожных грузоперевозок по защищённым каналам связи МТС. Ежемесячная плата» - 60 руб.");
        }

        private Table GetLogoTable(Unit WIDTH, Unit LOGO_HEIGHT, string contractNumber, string abonentName)
        {
            Table table = new Table();
            table.Borders.Visible = false;

            // Three columns: 2.5cm, the remainder and 6cm. At a width of 19.5cm the middle one is
            // 11cm, so the total matches the usable width.
            table.AddColumn("2.5cm");
            table.AddColumn(WIDTH - Unit.FromCentimeter(8.5));
            table.AddColumn("6cm");

            Row row = table.AddRow();
            row.Height = Unit.FromCentimeter(0.5);
            row.HeightRule = RowHeightRule.Exactly;

            Cell cell = row.Cells[0];
            // The logo cell spans two columns and two rows (MergeRight 1, MergeDown 1), the area
            // left of the contract-number box.
            cell.MergeDown = 1;
            cell.MergeRight = 1;

            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            MigraDocCore.DocumentObjectModel.Shapes.Image image = paragraph.AddImage(PathToMtsImage);
            // The logo is drawn 4:1. With a 1.3cm block height it is 5.2cm wide and 1.3cm high.
            image.Width = 4 * LOGO_HEIGHT;
            image.Height = LOGO_HEIGHT;

            // The right column of the first two rows forms a bordered box: a caption row above and
            // a value row below.
            cell = row.Cells[2];
            cell.Borders.Visible = true;
            cell.VerticalAlignment = VerticalAlignment.Center;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Small";
            paragraph.AddText(@"№ договора");

            row = table.AddRow();
            // 1.3cm - 0.5cm = 0.8cm, so the two exactly-sized rows together match the logo height.
            row.Height = LOGO_HEIGHT - Unit.FromCentimeter(0.5);
            row.HeightRule = RowHeightRule.Exactly;

            cell = row.Cells[2];
            cell.Borders.Visible = true;
            cell.VerticalAlignment = VerticalAlignment.Center;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // A null contract number prints as empty text, which keeps the bordered value cell in
            // place.
            if (contractNumber != null)
                paragraph.AddText(contractNumber);
            else
                paragraph.AddText(String.Empty);

            // Only the right column gets text here, so the addressee line sits under the
            // contract-number box.
            row = table.AddRow();
            paragraph = row.Cells[2].AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Big";
            paragraph.AddText(@"В ПАО «МТС»");

            // MergeRight 2 spans all three columns so the heading is centred across the page
            // width.
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Big";
            paragraph.AddText(@"ЗАЯВЛЕНИЕ");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(@"на добавление услуги «Электронная подпись в системе железнодорожных грузоперевозок");
            paragraph.AddLineBreak();
            paragraph.AddText(@"по защищённым каналам связи МТС. Ежемесячная плата»");

            // Empty row used as vertical space before the subscriber line.
            row = table.AddRow();

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText(@"Абонент");

            // The name cell spans the middle and right columns, and its bottom border draws the
            // underline the name sits on.
            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (abonentName != null)
                paragraph.AddText(abonentName);
            else
                paragraph.AddText(String.Empty);

            // Caption row under the name line, spanning all three columns in the small style.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;

            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Small";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(@"(Наименование Абонента - юридического лица или ИП)");

            return table;
        }

        private Table GetGeneralInfoTable(Unit WIDTH, string inn, string juridicalAddress, string titleAndFioOrFioAndPassportDataFirstRow, string titleAndFioOrFioAndPassportDataSecondRow, string bossPowerDoc)
        {
            Table table = new Table();
            // Starts with all borders visible. Individual cells then hide sides so that labels and
            // values look like one framed form instead of a grid.
            table.Borders.Visible = true;
            Unit padding = "0.1cm";
            table.LeftPadding = padding;
            table.RightPadding = padding;

            Unit firstCollumnWidth = "1.7cm";
            Unit secondCollumnWidth = "4.5cm";
            Unit thirdCollumnWidth = "3cm";
            // Remainder column: 19.5 - 1.7 - 4.5 - 3 = 10.3cm at the standard page width.
            Unit fourthCollumnWidth = WIDTH - firstCollumnWidth - secondCollumnWidth - thirdCollumnWidth;

            table.AddColumn(firstCollumnWidth);
            table.AddColumn(secondCollumnWidth);
            table.AddColumn(thirdCollumnWidth);
            table.AddColumn(fourthCollumnWidth);

            /* row 1 */
            Row row = table.AddRow();
            // Shaded header row spanning all four columns.
            row.Shading.Color = Colors.LightGray;

            Cell cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.Borders.Visible = true;

            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Абонент - Юридическое лицо/Индивидуальный предприниматель");

            /* row 2 */
            row = table.AddRow();
            row.TopPadding = Unit.FromCentimeter(0.1);
            // The bottom border is hidden so that this row and the address row below read as one
            // block.
            row.Borders.Bottom.Visible = false;

            cell = row.Cells[0];
            cell.Borders.Right.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.AddText("ИНН");

            cell = row.Cells[1];
            cell.Borders.Left.Visible = false;
            cell.Borders.Right.Visible = false;
            cell.MergeRight = 1;
            // The INN grid spans columns 1–2, giving 4.5 + 3 = 7.5cm across 12 cells. GetInnTable
            // throws if the value has more than 12 characters.
            cell.Elements.Add(GetInnTable(secondCollumnWidth + thirdCollumnWidth, Data.Inn, 12));

            // Cell 2 is already covered by the merge from cell 1. Only its right border is
            // adjusted here.
            cell = row.Cells[2];
            cell.Borders.Right.Visible = false;

            cell = row.Cells[3];
            cell.Borders.Left.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.AddTab();
            paragraph.AddText("Юридический адрес организации:");

            /* row 3 */
            row = table.AddRow();
            // The address row closes the INN/address block with a bottom border and hides its top
            // border to join the row above.
            row.Borders.Bottom.Visible = true;

            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.Borders.Top.Visible = false;

            paragraph = cell.AddParagraph();
            if (juridicalAddress != null)
                paragraph.AddText(juridicalAddress);
            else
                paragraph.AddText(String.Empty);

            /* row 4 */
            row = table.AddRow();

            cell = row.Cells[0];
            cell.Borders.Bottom.Visible = false;
            cell.Borders.Right.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.AddText("В лице");

            // The value spans columns 1–3, to the right of the "В лице" label.
            cell = row.Cells[1];
            cell.MergeRight = 2;

            paragraph = cell.AddParagraph();
            if (titleAndFioOrFioAndPassportDataFirstRow != null)
                paragraph.AddText(titleAndFioOrFioAndPassportDataFirstRow);
            else
                paragraph.AddText(String.Empty);

            /* row 5 */
            row = table.AddRow();

            // The caption text is split across rows 5 and 7, with the second value line between
            // them in row 6.
            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = false;
            cell.Style = "Small";

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(Должность и Ф. И. О. единоличного исполнительного органа организации: Генеральный директор и т.п. или Ф. И. О. и");

            /* row 6 */
            row = table.AddRow();

            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.Borders.Top.Visible = false;

            paragraph = cell.AddParagraph();
            if (titleAndFioOrFioAndPassportDataSecondRow != null)
                paragraph.AddText(titleAndFioOrFioAndPassportDataSecondRow);
            else
                paragraph.AddText(String.Empty);

            /* row 7 */
            row = table.AddRow();
            // The bottom border is hidden to join the caption to the authority-document row below.
            row.Borders.Bottom.Visible = false;

            cell = row.Cells[0];
            cell.MergeRight = 3;
            cell.Style = "Small";

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(@"паспортные данные доверенного лица)");

            /* row 8 */
            row = table.AddRow();

            cell = row.Cells[0];
            // The label spans columns 0–1, and the value cell starts at column 2 and spans to the
            // last column.
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = false;
            cell.Borders.Right.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.AddText(@"Действующего на основании");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;

            // The authority document value spans columns 2–3.
            cell = row.Cells[2];
            cell.MergeRight = 1;

            paragraph = cell.AddParagraph();
            if (bossPowerDoc != null)
                paragraph.AddText(bossPowerDoc);
            else
                paragraph.AddText(String.Empty);

            /* row 9 */
            row = table.AddRow();

            // Columns 0–1 stay empty so the caption lines up under the value cell above it.
            cell = row.Cells[0];
            cell.Borders.Right.Visible = false;

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;

            cell = row.Cells[2];
            cell.MergeRight = 1;
            cell.Style = "Small";

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(@"(наименование и реквизиты документа, подтверждающего полномочия представителя)");

            return table;
        }

        private Table GetInnTable(Unit TABLE_WIDTH, string number, int indexCount)
        {
            // A null value is treated as empty, which yields a grid of blank cells.
            if (number == null)
                number = string.Empty;

            // More characters than cells throws. Fewer fills from the left and leaves the trailing
            // cells blank.
            if (indexCount < number.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Style = BorderStyle.DashDot;
            table.Borders.Visible = true;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // The width is converted to a number and split evenly. For example, 7.5cm over 12
            // cells gives 0.625cm per cell.
            Double collumnWidth = (float)TABLE_WIDTH / indexCount;
            for (int i = 0; i < indexCount; i++)
                table.AddColumn(collumnWidth);

            Row row = table.AddRow();
            row.Format.Alignment = ParagraphAlignment.Center;

            // Puts one character in each cell, in order from cell 0.
            for (int i = 0; i < number.Length; i++)
            {
                row.Cells[i].AddParagraph().AddChar(number[i]);
            }

            return table;
        }

        private Table GetContactInfoTable(Unit WIDTH, string email, string contactPhone, string contactPerson)
        {
            // A null e-mail throws, so e-mail is a required field and construction fails without
            // it.
            if (email == null)
                throw new ArgumentException("Не задан e-mail.");


            // The address must split into exactly two parts. "a@b" passes; "ab", "" and "a@b@c"
            // throw.
            String[] wordsForEmail = email.Split('@');
            if (2 != wordsForEmail.Length)
                throw new ArgumentException("Неверный формат e-mail. Ожидается name@domain.");

            String name = wordsForEmail[0];
            String domain = wordsForEmail[1];

            Table table = new Table();
            table.Borders.Visible = true;
            Unit padding = "0.1cm";
            table.LeftPadding = padding;
            table.TopPadding = padding;
            table.RightPadding = padding;
            table.BottomPadding = padding;

            Unit firstCollumnWidth = "5cm";
            Unit secondCollumnWidth = "7cm";
            Unit thirdCollumnWidth = "1cm";
            Unit fourthCollumnWidth = "5cm";
            // Remainder column: 19.5 - 5 - 7 - 1 - 5 = 1.5cm at the standard page width.
            Unit fifthCollumnWidth = WIDTH - firstCollumnWidth - secondCollumnWidth - thirdCollumnWidth - fourthCollumnWidth;

            table.AddColumn(firstCollumnWidth);
            table.AddColumn(secondCollumnWidth);
            table.AddColumn(thirdCollumnWidth);
            table.AddColumn(fourthCollumnWidth);
            table.AddColumn(fifthCollumnWidth);

            /* row 1 */
            Row row = table.AddRow();

            // Borders are hidden cell by cell so that the three rows look like an outer frame
            // around label and value areas.
            Cell cell = row.Cells[0];
            cell.Borders.Right.Visible = false;
            cell.Borders.Bottom.Visible = false;

            Paragraph paragraph = cell.AddParagraph("Email");

            cell = row.Cells[1];
            cell.Borders.Left.Visible = false;
            cell.Borders.Right.Visible = false;

            // The name part is right-aligned and the domain part left-aligned, so both meet at the
            // "@" in its own 1cm column.
            paragraph = cell.AddParagraph(name);
            paragraph.Format.Alignment = ParagraphAlignment.Right;

            cell = row.Cells[2];
            cell.Borders.Left.Visible = false;
            cell.Borders.Right.Visible = false;
            cell.Borders.Bottom.Visible = false;
            paragraph = cell.AddParagraph("@");
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            cell = row.Cells[3];
            cell.Borders.Left.Visible = false;
            cell.Borders.Right.Visible = false;

            paragraph = cell.AddParagraph(domain);
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            /* row 2 */
            row = table.AddRow();

            cell = row.Cells[0];
            cell.Borders.Top.Visible = false;
            cell.Borders.Right.Visible = false;
            cell.Borders.Bottom.Visible = false;

            paragraph = cell.AddParagraph("Контактный телефон");

            cell = row.Cells[1];
            // The phone grid spans columns 1–3, which total 7 + 1 + 5 = 13cm. The grid gets 2cm
            // less, so its 11 cells are 1cm each.
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            // The phone number comes from Data.ContactPhone.
            cell.Elements.Add(GetPhoneTable(secondCollumnWidth + thirdCollumnWidth + fourthCollumnWidth - Unit.FromCentimeter(2), Data.ContactPhone));

            cell = row.Cells[4];
            cell.Borders.Left.Visible = false;
            cell.Borders.Bottom.Visible = false;
            

            /* row 3 */
            row = table.AddRow();

            cell = row.Cells[0];
            cell.Borders.Top.Visible = false;
            cell.Borders.Right.Visible = false;

            paragraph = cell.AddParagraph("Контактное лицо");

            cell = row.Cells[1];
            cell.MergeRight = 2;
            // The contact person box spans the same three columns at their full 13cm width.
            cell.Elements.Add(GetContactPersonTable(secondCollumnWidth + thirdCollumnWidth + fourthCollumnWidth, Data.ContactPerson));

            // These border changes apply to the merged cell after the nested table has been added.
            cell.Borders.Top.Visible = false;
            cell.Borders.Right.Visible = false;

            cell = row.Cells[3];
            cell.Borders.Top.Visible = false;
            cell.Borders.Right.Visible = false;

            cell = row.Cells[4];
            cell.Borders.Left.Visible = false;
            cell.Borders.Top.Visible = false;
            return table;
        }

        private Table GetPhoneTable(Unit TABLE_WIDTH, string number)
        {
            // The grid is fixed at 11 cells. A longer value throws, and a null value becomes
            // empty.
            int maxCell = 11;
            if (number == null)
                number = string.Empty;
            if (maxCell < number.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Style = BorderStyle.DashDot;
            table.Borders.Visible = true;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // Even split of the width, for example 11cm / 11 = 1cm per cell.
            Double collumnWidth = (float)TABLE_WIDTH / maxCell;
            for (int i = 0; i < maxCell; i++)
                table.AddColumn(collumnWidth);

            Row row = table.AddRow();
            row.Format.Alignment = ParagraphAlignment.Center;

            // Cell 0 always shows '8', whatever the first character of the value is.
            row.Cells[0].AddParagraph().AddChar('8');

            // Starts at index 1, so character i goes to cell i. An empty or one-character value
            // fills nothing beyond the '8'.
            for (int i = 1; i < number.Length; i++)
            {
                row.Cells[i].AddParagraph().AddChar(number[i]);
            }

            // Cells 1–3 are shaded light gray whether or not they hold digits.
            row.Cells[1].Shading.Color = Colors.LightGray;
            row.Cells[1].Shading.Visible = true;

            row.Cells[2].Shading.Color = Colors.LightGray;
            row.Cells[2].Shading.Visible = true;

            row.Cells[3].Shading.Color = Colors.LightGray;
            row.Cells[3].Shading.Visible = true;

            return table;
        }

        private Table GetContactPersonTable(Unit TABLE_WIDTH, string contactPerson)
        {
            // A null name renders as an empty single-cell box.
            if (contactPerson == null)
                contactPerson = string.Empty;
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Style = BorderStyle.DashDot;
            table.Borders.Visible = true;
            table.LeftPadding = 0;
            table.TopPadding = 0;
            table.RightPadding = 0;
            table.BottomPadding = 0;

            // One column covers the whole given width, so the box is a single bordered field.
            table.AddColumn(TABLE_WIDTH);

            Row row = table.AddRow();
            row.Cells[0].AddParagraph(contactPerson);

            return table;
        }

        private Table GetAddServiceTable(Unit WIDTH)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            Unit padding = "0.1cm";
            table.LeftPadding = padding;
            table.TopPadding = padding;
            table.RightPadding = padding;
            table.BottomPadding = padding;

            Unit firstCollumnWidth = "3cm";
            Unit secondCollumnWidth = "0.5cm";
            Unit fourthCollumnWidth = "7.5cm";
            // Remainder column: 19.5 - 3 - 0.5 - 7.5 = 8.5cm at the standard page width.
            Unit fifthCollumnWidth = WIDTH - firstCollumnWidth - secondCollumnWidth - fourthCollumnWidth;

            table.AddColumn(firstCollumnWidth);
            table.AddColumn(secondCollumnWidth);
            // The zero-width column keeps the service text at column index 3 while adding no
            // space.
            table.AddColumn(0);
            table.AddColumn(fourthCollumnWidth);
            table.AddColumn(fifthCollumnWidth);

            /* row 1 */
            Row row = table.AddRow();

            Cell cell = row.Cells[3];
            // The service name cell spans three rows, so it sits beside both the square in row 2
            // and the request label in row 3.
            cell.MergeDown = 2;
            
            Paragraph paragraph = cell.AddParagraph();
            // Clone gives a separate font, so setting size 13 affects only this text and not the
            // Normal style.
            Font font = document.Styles["Normal"].Font.Clone();
            font.Size = 13;
            paragraph.AddFormattedText(@"«Электронная подпись в системе железнодорожных перевозок по защищённым каналам связи МТС. Ежемесячная плата»", font);


            /* row 2 */
            row = table.AddRow();
            // The row height equals the 0.5cm width of column 1, so its bordered cell draws a
            // 0.5cm square.
            row.Height = secondCollumnWidth;
            row.HeightRule = RowHeightRule.Exactly;

            row.Cells[1].Borders.Visible = true;

            /* row 3 */
            row = table.AddRow();
            row.HeightRule = RowHeightRule.AtLeast;

            // The request label sits in the first column, below the square.
            paragraph = row.Cells[0].AddParagraph();
            paragraph.AddText(@"Прошу добавить услугу:");

            return table;
        }

        private Table GetAddServicePhoneNumbersTable(Unit WIDTH, List<string> phoneNumbers)
        {
            // A null list is treated as empty, which produces only blank grids.
            if (phoneNumbers == null)
                phoneNumbers = new List<string>();

            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            Unit padding = "0.1cm";
            table.LeftPadding = padding;
            table.TopPadding = padding;
            table.RightPadding = padding;
            table.BottomPadding = padding;

            Unit firstCollumnWidth = "2cm";
            Unit secondCollumnWidth = "5.5cm";
            Unit thirdCollumnWidth = "6.5cm";
            Unit fourthCollumnWidth = WIDTH - firstCollumnWidth - secondCollumnWidth - thirdCollumnWidth;

            table.AddColumn(firstCollumnWidth);
            table.AddColumn(secondCollumnWidth);
            table.AddColumn(thirdCollumnWidth);
            table.AddColumn(fourthCollumnWidth);

            /* row 1 */
            Row row = table.AddRow();

            Cell cell = row.Cells[1];
            
            Paragraph paragraph = cell.AddParagraph();
 	        paragraph.AddText(@"на номера телефонов:");
            
            cell = row.Cells[2];
            // Adds one 11-cell grid per number, stacked vertically in the same cell. Each grid is
            // 6.5cm wide, so each cell is about 0.59cm.
            int i = 0;
            while (i < phoneNumbers.Count)
            {
	        // Each number goes through GetPhoneTable, so any number longer than 11 characters
	        // throws.
	        cell.Elements.Add(GetPhoneTable(thirdCollumnWidth, phoneNumbers[i]));
                ++i;
            }
            // Blank grids are added only when fewer than four numbers were given, and then up to
            // five in total. For example, 0 or 3 numbers end with 5 grids, exactly 4 stays at 4,
            // and 6 stays at 6.
            if (i < 4)
            {
                while (i < 5)
                {
                    cell.Elements.Add(GetPhoneTable(thirdCollumnWidth, string.Empty));
                    ++i;
                }
            }

            return table;
        }

        

        private Table GetAbonentSignTable(Unit WIDTH, DateTime? abonentSignDate)
        {
            Table table = new Table();
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;

            Unit firstCollumnWidth = "2cm";
            Unit secondCollumnWidth = "3cm";
            Unit thirdCollumnWidth = "5.5cm";
            Unit fourthCollumnWidth = "1cm";
            Unit fifthCollumnWidth = "0.5cm";
            Unit sixthCollumnWidth = "1cm";
            Unit seventhCollumnWidth = "0.5cm";
            Unit eighthCollumnWidth = "2.5cm";
            Unit ninethCollumnWidth = "0.5cm";
            Unit tenthCollumnWidth = "1.5cm";
            Unit eleventhCollumnWidth = "0.5cm";
            // The first eleven columns total 18.5cm, so the last column is 1cm at the standard
            // page width.
            Unit twelfthCollumnWidth = WIDTH - firstCollumnWidth - secondCollumnWidth - thirdCollumnWidth - fourthCollumnWidth -
                                          fifthCollumnWidth - sixthCollumnWidth - seventhCollumnWidth - eighthCollumnWidth- ninethCollumnWidth-
                                          tenthCollumnWidth - eleventhCollumnWidth;

            table.AddColumn(firstCollumnWidth);
            table.AddColumn(secondCollumnWidth);
            table.AddColumn(thirdCollumnWidth);
            table.AddColumn(fourthCollumnWidth);
            table.AddColumn(fifthCollumnWidth);
            table.AddColumn(sixthCollumnWidth);
            table.AddColumn(seventhCollumnWidth);
            table.AddColumn(eighthCollumnWidth);
            table.AddColumn(ninethCollumnWidth);
            table.AddColumn(tenthCollumnWidth);
            table.AddColumn(eleventhCollumnWidth);
            table.AddColumn(twelfthCollumnWidth);

            Row row = table.AddRow();
            // Both rows use the SignText style and bottom alignment, so labels sit on the same
            // baseline as the underlined blanks.
            row.Style = "SignText";
            row.VerticalAlignment = VerticalAlignment.Bottom;

            Cell cell = row.Cells[1];
            Paragraph paragraph = cell.AddParagraph();
            paragraph.AddText("Подпись Абонента");
            paragraph.AddLineBreak();
            paragraph.AddText("(Представитель)");

            // The empty cell with a bottom border is the line for the subscriber's signature.
            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Дата");

            cell = row.Cells[4];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            // The day blank is framed by the guillemets in the cells on either side of it.
            paragraph.AddChar('«');

            cell = row.Cells[5];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (abonentSignDate.HasValue)
            {
                // "dd" gives a two-digit day, for example the 5th prints as "05". With no date the
                // underlined cell stays blank.
                paragraph.AddText(abonentSignDate.Value.ToString("dd"));
            }

            cell = row.Cells[6];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddChar('»');

            cell = row.Cells[7];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (abonentSignDate.HasValue)
            {
                // The month number goes through MonthToString to produce the text printed on the
                // month line.
                paragraph.AddText(MonthToString(abonentSignDate.Value.Month));
            }

            cell = row.Cells[8];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            if (abonentSignDate.HasValue)
            {
                // The century prefix is printed before the underlined two-digit part. For example,
                // 2024 gives "20" here and 24 in the next cell.
                paragraph.AddText((abonentSignDate.Value.Year / 100).ToString());
            }
            else
            {
                // With no date, a fixed "20" prefix is printed so only the last two digits are
                // left to write by hand.
                paragraph.AddText("20");
            }
            

            cell = row.Cells[9];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (abonentSignDate.HasValue)
            {
                // The year modulo 100, for example 2024 % 100 = 24.
                paragraph.AddText((abonentSignDate.Value.Year%100).ToString());
            }

            cell = row.Cells[10];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("г.");

            row = table.AddRow();
            row.Style = "SignText";
            row.VerticalAlignment = VerticalAlignment.Center;

            // Second row: the stamp mark label under the signature label column.
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("МП");

            return table;
        }

    }
}
