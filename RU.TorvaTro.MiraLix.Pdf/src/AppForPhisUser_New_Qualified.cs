/*
 * Builds a one-page MigraDoc application form in which an individual asks for a qualified
 * electronic-signature key certificate, filled from an Ex.User, and can add a stamp that checks a
 * detached CMS signature over the application bytes. The constructor stores its inputs and runs
 * CreateDocument, which defines the named styles and then has CreatePage add each block in page
 * order: logo, header table, headings, name line, acceptance text, personal-data table, signature
 * stamp and barcode, plus an agent footer when it applies. The stamp path runs GetEpSignerStamp,
 * FillSigner, VerifySign and GetSignerNameAndTitle, and reads certificate subject fields through
 * Bouncy Castle. The inherited document and tempFiles fields are the state these methods share.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using BarcodeLib;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using Ru.TorvaTro.MiraLix.Classes.Helpers;
using Ru.TorvaTro.MiraLix.Classes;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Security.Cryptography;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Renders the form into the inherited document field; since the constructor does all the
    /// building, the document is complete as soon as the constructor returns and no other call is
    /// needed first.
    /// </summary>
    public class AppForPhisUser_New_Qualified : AbstractRender
    {
        /// <summary>
        /// Raw bytes of a detached CMS signature over appContent; when null, GetEpSignerStamp adds
        /// no stamp at all.
        /// </summary>
        private readonly byte[] certOwnderSign;
        /// <summary>
        /// The bytes the signature is checked against; when null or empty, VerifySign returns its
        /// empty-data message instead of decoding anything.
        /// </summary>
        private readonly byte[] appContent;
        /// <summary>
        /// Source of every applicant value on the form; CreatePage and the table builders read it
        /// directly, so it has to be non-null before CreateDocument runs.
        /// </summary>
        private RU.TorvaTro.MiraLix.Pdf.Ex.User user = null;
        /// <summary>
        /// Directory where barcode images are written under random names; it is also passed to
        /// AddHeaderBarcode.
        /// </summary>
        private string tempFilePath = null;
        /// <summary>
        /// Directory that holds the logo; AddLogo joins it with a fixed file name.
        /// </summary>
        private string imagesPath = null;

        /// <summary>
        /// The arguments are not validated; a null user or imagesPath raises an exception during
        /// construction, from CreatePage or from Path.Combine in AddLogo.
        /// </summary>
        public AppForPhisUser_New_Qualified(Ex.User user, string tempFilePath, byte[] appContent, byte[] certOwnderSign, string imagesPath)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.certOwnderSign = certOwnderSign;
            this.appContent = appContent;
            this.imagesPath = imagesPath;

            // The document is built inside the constructor, so every field it reads must be
            // assigned above this call.
            CreateDocument();
        }

        /// <summary>
        /// A new Document replaces any earlier one, and the styles are defined before CreatePage
        /// because paragraphs and tables refer to them by name.
        /// </summary>
        private void CreateDocument()
        {
            this.document = new Document();
            this.document.Info.Title = "Aplication for registration user and create qualified certificate";
            this.document.Info.Author = "";
            this.DefineStyles();
            this.CreatePage();
        }

        /// <summary>
        /// Adjusts Normal and derives six named styles from it; the builders below pick styles by
        /// these string names, so renaming one here also means changing every matching Style
        /// assignment.
        /// </summary>
        private void DefineStyles()
        {
            // Each derived style sets its own font name and size again, so changing Normal's font
            // here does not carry over into them.
            Style style = this.document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Header is one point smaller than body text and is used by the appendix caption
            // table.
            style = this.document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(9);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Title is the bold style for the two centred headings.
            style = this.document.Styles.AddStyle("Title", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = true;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // TableSmall at 8 pt is used for the caption under the name, the acceptance text and
            // the consent text.
            style = this.document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(8);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Passport is italic and labels the series, number, issue date, issuer and subdivision
            // code inside the identity-document block.
            style = this.document.Styles.AddStyle("Passport", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = true;

            style = this.document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Builds the single section; the order of the Add calls below is the top-to-bottom order
        /// on the page.
        /// </summary>
        private void CreatePage()
        {
            Section section = this.document.AddSection();
            // A4 portrait with asymmetric side margins; these margins feed straight into the
            // usable width computed below.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "2.0cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // The page size comes from the format alone; with the portrait orientation set above,
            // PageWidth is the 21 cm short side.
            Unit PageWidth;
            Unit PageHeight;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out PageWidth, out PageHeight);

            // Usable width between margins: A4 is 21 cm, minus 2.0 cm and 1.5 cm, gives 17.5 cm;
            // every table width below is derived from it.
            Unit TABLE_WIDTH = PageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // The logo is added to the section with no wrapping, so it takes its own place in the
            // flow above the header table.
            AddLogo(section);
            // The header is built with no barcode, which leaves its left cell empty; the barcode
            // is added separately at the end of the section.
            section.Add(GetDocumentHeaderTable(TABLE_WIDTH, null, false));
            // An empty paragraph serves as vertical spacing here and after the headings and the
            // data table.
            section.AddParagraph();
            section.Add(this.GetTitleParagraph());
            section.Add(this.GetHeaderParagraph());
            section.AddParagraph();
            // Produces the "I," line with the applicant name underlined and a small caption
            // beneath it.
            section.Add(this.GetOrganizationInfoTable(TABLE_WIDTH, user.OrgFullName, user.BossTitle, user.BossName, user.BossPower, user.UserName, user.UserPassportSn, user.UserPassportIssuerAndDate));
            // The acceptance text carries on the sentence that the name line begins.
            section.Add(this.PromiseParagraph());            
            // userDn supplies the SNILS, INN, city, region and e-mail values under the keys
            // "SNILS", "INN", "L", "S" and "E".
            section.Add(this.GetPhizikCertificateDataTable(TABLE_WIDTH, user.UserDn, user.ExSystem));
            section.AddParagraph();
            // The stamp is added only when a signature was supplied, and before the barcode so it
            // sits above it.
            GetEpSignerStamp(section);
            // The result of AddHeaderBarcode is added after the stamp, so the barcode is the last
            // block of the body text.
            section.Add(this.AddHeaderBarcode(user.OrderNumber, this.tempFilePath));
            

            // в случае агентской схемы формирование квалифицированного сертификата
            if (user.IsAgentScheme && user.IsQualified)
            {
                // Needed so that the agent table placed in the first-page footer appears on the
                // first page only.
                section.PageSetup.DifferentFirstPageHeaderFooter = true;

                // Both flags have to be true; in any other case the section keeps a single footer
                // and no agent table is added.
                Table agentTable = this.GetAgentTable(TABLE_WIDTH);
                section.Footers.FirstPage.Add(agentTable);
            }
        }

        /// <summary>
        /// Adds the fixed logo image from imagesPath.
        /// </summary>
        private void AddLogo(Section section)
        {
            Image img = section.AddImage(Path.Combine(imagesPath, "logo-zenvenex.png"));
            img.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Writes a Code 39 image of the number to a new randomly named file in tempFilePath and
        /// returns that path for embedding; each call creates another file.
        /// </summary>
        private string GetDocumentBarcode(int barcode)
        {
            // Code 39 marks start and stop with asterisks, so the order number is wrapped in them;
            // 1234 is encoded as "*1234*".
            string code = string.Format("*{0}*", barcode);                        
            string path = this.tempFilePath;
            // GetRandomFileName only generates a name and creates nothing, so the file first
            // appears when img.Save runs below.
            string barcodePath = Path.Combine(path, Path.GetRandomFileName());
            // The image path is registered in tempFiles before the file is written, so it is
            // listed even when encoding fails.
            this.tempFiles.Add(barcodePath);

            using (BarcodeLib.Barcode barcodeProvider = new BarcodeLib.Barcode())
            {
                TYPE eType =  TYPE.CODE39Extended;

                // The human-readable label is set to the same starred string that is encoded.
                barcodeProvider.AlternateLabel = code;

                // The barcode image is rendered 205 by 30 pixels.
                using (System.Drawing.Image img = barcodeProvider.Encode(eType, code, 205, 30))
                {
                    img.Save(barcodePath);
                }
            }

            return barcodePath;
        }

        /// <summary>
        /// Two-column borderless table: the 4 cm left cell holds the barcode image and its number
        /// when one is given, and the wider right cell holds the right-aligned appendix caption.
        /// </summary>
        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode, bool isContinue)
        {
            Table table = new Table();
            // The colour and width set below only take effect where a cell turns its borders back
            // on; no cell in this table does.
            table.Borders.Visible = false;
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit TABLE_WIDTH_COL_1 = "4.0cm";
            // With the 17.5 cm width the right header column gets 13.5 cm.
            Unit TABLE_WIDTH_COL_2 = WIDTH - TABLE_WIDTH_COL_1;

            Column column = table.AddColumn(TABLE_WIDTH_COL_1);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_2);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            Cell cell; Paragraph paragr;

            // When barcode is null the left cell stays empty yet keeps its 4 cm, so the caption
            // stays at the same position either way.
            if (barcode != null)
            {
                cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;
                paragr = cell.AddParagraph();
                // The image is referenced by its file path, so the file has to stay on disk until
                // the document is rendered.
                String fileOut = GetDocumentBarcode(barcode.Value);

                Image image = paragr.AddImage(fileOut);
                image.WrapFormat.Style = WrapStyle.None;

                paragr = cell.AddParagraph();
                // The number under the barcode is printed without the Code 39 asterisks; 1234
                // shows as "1234".
                paragr.AddText(barcode.Value.ToString());
            }

            cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragr = cell.AddParagraph();
            paragr.Format.Alignment = ParagraphAlignment.Right;
            paragr.Format.Font.Bold = true;
            // The first caption line, "Appendix No. 2", is bold; the three lines after it are set
            // in a separate non-bold paragraph.
            paragr.AddText("Приложение №2");

            paragr = cell.AddParagraph();
            paragr.Format.Alignment = ParagraphAlignment.Right;
            paragr.Format.Font.Bold = false;
            paragr.AddText("к Порядку реализации функций");
            paragr.AddLineBreak();
            paragr.AddText("Аккредитованного удостоверяющего центра АО");
            paragr.AddLineBreak();
            paragr.AddText("«ТЕХНОСЕРТ» и исполнения его обязанностей");

            return table;
        }
        /// <summary>
        /// Centred bold form title on two lines; the two trailing line breaks leave space below it.
        /// </summary>
        private Paragraph GetTitleParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";
            paragraph.AddText("Форма заявления на выдачу квалифицированного сертификата ключа проверки");
            paragraph.AddLineBreak();
            paragraph.AddText("электронной подписи  для физических лиц");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            return paragraph;
        }

        /// <summary>
        /// Second centred bold heading, naming the application itself, followed by two line breaks.
        /// </summary>
        private Paragraph GetHeaderParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";
            paragraph.AddText("Заявление на выдачу квалифицированного сертификата ключа проверки электронной подписи");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            return paragraph;
        }

        /// <summary>
        /// Borderless two-column table: "I," in a narrow 1 cm cell and the applicant name in the
        /// wide cell, then a caption row and two empty rows that act as spacing.
        /// </summary>
        private Table GetOrganizationInfoTable(Unit WIDTH, string organizationFullName, string bossTitle, string bossName, string bossPower, string userName, string userPassportSn, string userPassportIssuerAndDate)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit TABLE_WIDTH_COL_1 = "1.0cm";
            // With the 17.5 cm width the name column gets 16.5 cm.
            Unit TABLE_WIDTH_COL_2 = WIDTH - TABLE_WIDTH_COL_1;

            Column column = table.AddColumn(TABLE_WIDTH_COL_1);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_2);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            Paragraph para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Я,");

            cell = row.Cells[1];
            // Only the bottom edge of the name cell is drawn, which turns the cell into an
            // underlined fill-in line.
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The name is read from the user field, the same value that FillSigner later compares
            // with the certificate.
            para.AddText(user.UserName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            // MergeRight 1 joins both columns, so the "surname, name, patronymic" caption is
            // centred under the whole line.
            cell.MergeRight = 1;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Center;
            para.AddText("фамилия, имя, отчество");

            // The two empty rows only add vertical space before the acceptance paragraph.
            row = table.AddRow();

            row = table.AddRow();

            return table;
        }

        /// <summary>
        /// Justified small-type paragraph that continues the applicant's sentence; it is followed
        /// by two line breaks before the data table.
        /// </summary>
        private Paragraph PromiseParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Style = "TableSmall";
            // The pieces are joined together with their own leading and trailing spaces, so some
            // joins carry two spaces.
            string text = "заявляю об акцепте действующего на дату регистрации Заявления «Порядка реализации функций Аккредитованного " +
            "Удостоверяющего Центра АО «ТЕХНОСЕРТ» и исполнения его обязанностей», в порядке, предусмотренном ст. 428 Гражданского Кодекса " +
            " Российской Федерации " +
            " и прошу " +
            " создать квалифицированный " +
            " сертификат ключа " +
            " проверки электронной " +
            " подписи (далее квалифицированный сертификат) в соответствии со следующими данными: ";
            paragraph.AddText(text);
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            return paragraph;
        }

        /// <summary>
        /// Nine-column grid. Most rows put a shaded label in column 0, a borderless spacer in
        /// column 1 and a value cell merged over columns 2 to 8. The passport block uses the
        /// columns one by one. The table ends with borderless consent, signature and date rows.
        /// </summary>
        private Table GetPhizikCertificateDataTable(Unit WIDTH, Dictionary<string, string> userDn, Ru.TorvaTro.MiraLix.Classes.ExternalSystemType systemType)
        {
            Table table = new Table();
            // Borders are on for the whole table, so every cell draws a full grid unless it hides
            // some of its sides, as the rows below do.
            table.Borders.Visible = true;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit TABLE_WIDTH_COL_1 = "5.0cm";
            Unit TABLE_WIDTH_COL_2 = "0.3cm";
            Unit TABLE_WIDTH_COL_3 = "1.0cm";
            Unit TABLE_WIDTH_COL_4 = "1.0cm";
            Unit TABLE_WIDTH_COL_5 = "1.3cm";
            Unit TABLE_WIDTH_COL_6 = "1.5cm";
            Unit TABLE_WIDTH_COL_7 = "2.5cm";
            Unit TABLE_WIDTH_COL_8 = "2.2cm";

            // The last column takes what remains after the eight fixed ones: 17.5 cm minus 14.8 cm
            // leaves 2.7 cm. Widening a fixed column shrinks it and can drive it negative.
            Unit TABLE_WIDTH_COL_9 = WIDTH - TABLE_WIDTH_COL_1 - TABLE_WIDTH_COL_2 - TABLE_WIDTH_COL_3 - TABLE_WIDTH_COL_4 - TABLE_WIDTH_COL_5 - TABLE_WIDTH_COL_6 - TABLE_WIDTH_COL_7 - TABLE_WIDTH_COL_8;

            Column column = table.AddColumn(TABLE_WIDTH_COL_1);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_2);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_3);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_4);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_5);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_6);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_7);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_8);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(TABLE_WIDTH_COL_9);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph para;

            // The light grey is parsed once and shades every label cell.
            Color LIGHT_GRAY = MigraDocCore.DocumentObjectModel.Color.Parse("lightgray");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            // The first row is the shaded section heading for the applicant's details.
            cell = row.Cells[0];
            // MergeRight 8 spans all nine columns.
            cell.MergeRight = 8;
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Center;
            para.AddText("Сведения о физическом лице – Пользователе Аккредитованного удостоверяющего центра");

            // Surname, name and patronymic are looked up from the user name, not from the
            // certificate data.
            UserInfoModel userInfo = UserUtils.GetUserInfo(user.UserName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Фамилия");
            cell = row.Cells[1];
            // The spacer loses its right edge and the value cell loses its left edge, so the two
            // read as one field next to the label.
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            // The value cell spans columns two through eight; column one is kept as a borderless
            // spacer next to the label.
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(userInfo.Surname);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Имя");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            // A null or empty given name or patronymic is printed as an empty string.
            para.AddText(userInfo.Name.IsNullOrEmpty() ? "" : userInfo.Name);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Отчество");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(userInfo.SecondName.IsNullOrEmpty() ? "" : userInfo.SecondName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Пол");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            // The gender code is turned into its Russian word by GetGender.
            para.AddText(GetGender(user.Gender));

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Дата рождения");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            // ToShortDateString follows the current thread culture, so the birth-date format on
            // the form changes with the culture the process runs under.
            para.AddText(user.BirthDate.ToShortDateString());

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("СНИЛС");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            // Missing DN keys print as an empty cell rather than throwing.
            para.AddText(userDn.ContainsKey("SNILS") ? userDn["SNILS"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("ИНН");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(userDn.ContainsKey("INN") ? userDn["INN"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Гражданство");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            para = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            para.Format.Alignment = ParagraphAlignment.Left;
            // Citizenship is fixed text and is not taken from user or userDn.
            para.AddText("Российская Федерация");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            // The shaded "identity document" label cell that the existing MergeDown note refers
            // to.
            cell = row.Cells[0];
            // MergeDown 4 stretches the label down over this row and the four passport rows that
            // follow, so exactly five rows must be added for the document block.
            cell.MergeDown = 4;
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Документ, удостоверяющий личность");            
            cell = row.Cells[1];
            // In the passport block each cell hides all its borders and turns back on only chosen
            // sides, so the five rows read as one framed area with underlines only under the
            // filled-in values.
            cell.Borders.Visible = false;
            cell.Borders.Top.Visible = true;
            cell = row.Cells[2];
            // "Document type:" spans columns 2 to 4 and the value, underlined, spans columns 5 to
            // 7.
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Тип документа:");
            cell = row.Cells[5];
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The document type is always printed as a Russian passport, whatever the input.
            para.AddText("Паспорт РФ");
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            // Column 8 keeps its right edge in every passport row so the block's frame stays
            // closed.
            cell.Borders.Right.Visible = true;

            // The raw series-and-number string is kept for the two Substring calls in the next
            // row.
            string up_srno = user.UserPassportSn;
            // The last ten characters of UserPassportIssuerAndDate are taken as the issue date and
            // everything before them as the issuing authority; "ОВД района 01.02.2010" gives
            // strIssDate "01.02.2010" and strIssBy "ОВД района ". A value shorter than ten
            // characters makes Substring throw.
            string strIssDate = user.UserPassportIssuerAndDate.Substring(user.UserPassportIssuerAndDate.Length - 10, 10);
            string strIssBy = user.UserPassportIssuerAndDate.Substring(0, user.UserPassportIssuerAndDate.Length - 10);
            DateTime IssueDate;

            // When those ten characters do not parse as a date, the whole value is shown as the
            // issuing authority and the issue date cell is left empty.
            bool hasIssueDate = DateTime.TryParse(strIssDate, out IssueDate);
            if (!hasIssueDate)
                strIssBy = user.UserPassportIssuerAndDate;
            
            // Series and number row: labels in columns 2 and 4 with the values in 3 and 5, then
            // the issue date label in 6 and its value in 7.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("серия");
            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The passport string is read as four series characters, one separator, then the
            // number; "4509 123456" gives series "4509" and, from index 5, number "123456". A
            // string shorter than five characters makes Substring throw.
            para.AddText(up_srno.Substring(0, 4).Trim());
            cell = row.Cells[4];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("номер");
            cell = row.Cells[5];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // Everything from index 5 onward is taken as the number, so any extra characters after
            // it are kept, apart from trimmed edge spaces.
            para.AddText(up_srno.Substring(5).Trim());

            cell = row.Cells[6];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("дата выдачи");
            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // A parsed issue date is written again as a short date in the current culture, not
            // copied as the raw ten characters.
            para.AddText(hasIssueDate ? IssueDate.ToShortDateString() : string.Empty);
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;
                        
            // "Issued by" row: the label sits in column 2 and the issuing authority in a cell
            // merged over columns 3 to 7.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("выдан");
            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            cell.MergeRight = 4;
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(strIssBy);
            cell = row.Cells[4];
            cell.Borders.Visible = false;
            cell = row.Cells[5];
            cell.Borders.Visible = false;
            cell = row.Cells[6];
            cell.Borders.Visible = false;
            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;
                        
            // Subdivision-code row: the caption is merged over columns 2 to 6 and the code sits
            // underlined in column 7.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            cell.MergeRight = 4;
            para = cell.AddParagraph();
            para.Style = "Passport";
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("код подразделения (при наличии)");
            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The subdivision code is printed exactly as held in the user field.
            para.AddText(user.PassportIssuerCode);
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;

            // The empty row is the fifth row under the label that MergeDown 4 stretches, and it
            // closes the passport block.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            // MergeRight 5 spans columns 2 to 7, which leaves column 8 to carry the frame's right
            // edge.
            cell.MergeRight = 5;
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Город");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // City, region and e-mail come from userDn under the keys "L", "S" and "E"; a missing
            // key gives an empty cell.
            para.AddText(userDn.ContainsKey("L") ? userDn["L"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Субъект РФ");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(userDn.ContainsKey("S") ? userDn["S"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Страна");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The country is always printed as "RU".
            para.AddText("RU");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Контактный телефон");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            // The phone number comes from the user field, not from userDn.
            para.AddText(user.Phone);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.Shading.Color = LIGHT_GRAY;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("Адрес электронной почты");
            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText(userDn.ContainsKey("E") ? userDn["E"] : string.Empty);

            // The consent row is merged over all nine columns and has no borders; the line break
            // before the text and the four after it leave space above the signature line.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.MergeRight = 8;
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.AddLineBreak();
            para.Style = "TableSmall";
            para.Format.Alignment = ParagraphAlignment.Justify;
            para.AddText("Настоящим выражаю согласие с обработкой своих персональных данных АО «ТЕХНОСЕРТ», включая сбор, запись, систематизацию, накопление, хранение, уточнение(обновление, изменение) извлечение, использование, передачу(распространение, предоставление, доступ), обезличивание, блокирование, удаление, уничтожение).Персональные данные, на обработку которых дается согласие в целях исполнения договора, предусматривающего оказание  услуг удостоверяющего  центра в  соответствии с  федеральным законом  от  06.04.2008  No63 - ФЗ  «Об электронной  подписи»  (далее  ФЗ  «Об электронной  подписи»)  для изготовления  квалифицированных сертификатов:  фамилия,  имя,  отчество,  ИНН,  СНИЛС,  место работы(организация), подразделение,  должность,  адрес места  жительства,  адрес электронной  почты,  пол,  абонентский номер, паспортные  данные(серия  и  номер, код подразделения, место и дата рождения, дата выдачи паспорта, адрес регистрации).Соглашаюсь с указанием своих персональных данных согласно приказу Минкомсвязи РФ от 05.10.2011 No 250  в реестре выданных АО «ТЕХНОСЕРТ» квалифицированных сертификатов, при этом признаю, что в соответствии с п. 3 ст. 15 ФЗ  «Об электронной подписи»  АО «ТЕХНОСЕРТ» обязан обеспечить любому лицу безвозмездный доступ  к реестру квалифицированных сертификатов АО  «ТЕХНОСЕРТ».  Соглашаюсь с  передачей своих  персональных данных  в Единую  систему идентификации  и аутентификации  в целях  обеспечения требования ч. 5 ст. 18 ФЗ «Об электронной подписи». ");
            para.AddLineBreak();
            para.AddLineBreak();
            para.AddLineBreak();
            para.AddLineBreak();

            // Signature and date row: column 0 keeps only its bottom edge as the signature line,
            // and columns 5 to 8 hold the blank date template with quote marks for the day, an
            // empty cell for the month and "20" before the year.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell = row.Cells[4];
            cell.Borders.Visible = false;
            cell = row.Cells[5];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("«");
            cell = row.Cells[6];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("»");
            cell = row.Cells[7];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("");
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("20");

            // Captions under that line: "Signature" under column 0 and the seal-place mark in
            // column 1; every border stays hidden.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            cell = row.Cells[0];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Center;
            para.AddText("Подпись");
            cell = row.Cells[1];
            cell.Borders.Visible = false;
            para = cell.AddParagraph();
            para.Format.Alignment = ParagraphAlignment.Left;
            para.AddText("М.П.");
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell = row.Cells[4];
            cell.Borders.Visible = false;
            cell = row.Cells[5];
            cell.Borders.Visible = false;
            cell = row.Cells[6];
            cell.Borders.Visible = false;
            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell = row.Cells[8];
            cell.Borders.Visible = false;

            return table;
        }

        /// <summary>
        /// Turns the single-letter gender code into the Russian word printed in the form.
        /// </summary>
        private string GetGender(string gender)
        {
            // Only the codes "F" and "M" are recognised; anything else, including null, leaves the
            // gender cell empty.
            switch (gender)
            {
                case "F":
                    return "женский";

                case "M":
                    return "мужской";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Adds a bordered 9 cm single-column table, indented 0.5 cm, straight onto the section, so
        /// it appears at the point where CreatePage calls this method.
        /// </summary>
        private void GetEpSignerStamp(Section section)
        {
            // Without a signature no stamp table is added at all.
            if (certOwnderSign == null)
            { return; }            

            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "0.5cm";

            Column column = table.AddColumn("9.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // Height 20 is the minimum; the row grows to fit the signer text.
            row.Height = 20;
            // orgHeader false makes FillSigner compare the certificate name with the applicant
            // name; FillSigner may also shade this row.
            string signer = FillSigner(certOwnderSign, row, false);

            Paragraph para = row[0].AddParagraph(signer);
            para.Style = "Table";
            para.Format.Alignment = ParagraphAlignment.Center;
        }

        /// <summary>
        /// Checks the signature, reads the signer data from the certificate, compares it with the
        /// form, and returns the multi-line stamp text; it also shades the row when the comparison
        /// fails.
        /// </summary>
        private string FillSigner(byte[] sign, Row row, bool orgHeader)
        {
            // Starts as a match; each failed comparison below only ever clears it.
            bool isVerify = true;
            string title = null, ogrn = null, inn = null;

            // проверяем подпись под контентом документа, Данные подписанта необходимо получать как из документа,
            // так и верифицированной подписи, а затем сверить
            SignedCms pkcs7Sign = null;
            // A null verifyResult means the signature decoded and passed CheckSignature; any other
            // value is the message to print.
            string verifyResult = VerifySign(this.appContent, sign, ref pkcs7Sign);
            // signData is null only when no SignedCms was created, which happens when the content
            // is empty.
            SignData signData = this.GetSignerNameAndTitle(pkcs7Sign);
            if (signData == null)
                signData = new SignData();

            string _checkName = null;
            // orgHeader picks the name to compare: the boss name when true, the applicant name
            // when false.
            if (orgHeader)
            { _checkName = user.BossName; }
            else
            {  _checkName = user.UserName; }

            // The name built from the certificate must match the applicant name exactly apart from
            // case, including spacing, so a subject with no usable given name ("Петров  ") will
            // not match.
            if (!string.Equals(signData.Name, _checkName, StringComparison.OrdinalIgnoreCase))
                isVerify = false;

            // When the certificate holds no INN, the INN neither affects the shading nor adds a
            // line to the stamp.
            if (!string.IsNullOrEmpty(signData.INN))
            {
                // A certificate may hold the INN padded with "00", so the three comparisons accept
                // a match in either direction; "001234567890" in the certificate matches
                // "1234567890" on the form and vice versa.
                if (!string.Equals(signData.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals(signData.INN, "00" + user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    && !string.Equals("00" + signData.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase))
                    isVerify = false;

                // inn only acts as a flag for the INN line below; the printed value is
                // signData.INN after its length has been brought in line with the form.
                inn = user.OrgInn;
                // The printed INN is brought to the form's length: a certificate value of "00"
                // plus the form INN loses its first two characters, and for form "001234567890"
                // with certificate "1234567890" the stamp prints "001234567890".
                if (string.Equals(signData.INN, "00" + inn, StringComparison.OrdinalIgnoreCase))
                { signData.INN = signData.INN.Remove(0, 2); } // удаляем два первых знака, может прийти вида "00"+"1234567890"
                else if (string.Equals("00" + signData.INN, inn, StringComparison.OrdinalIgnoreCase))
                { signData.INN = "00" + signData.INN; } // используем квалифицированный сертификат, необходимо вывести 12-значный ИНН 
            }

            // The extra line break here plus the one from AppendLine leaves an empty line after
            // the title.
            title = signData.Title + "\r\n";

            StringBuilder signer = new StringBuilder();
            // Stamp lines in order: name, signing date, title, the optional INN line, certificate
            // serial, then the check result.
            signer.AppendLine(signData.Name);
            signer.AppendLine(signData.Date);
            signer.AppendLine(title);
            if (!string.IsNullOrEmpty(ogrn)) signer.AppendLine(ogrn);
            if (!string.IsNullOrEmpty(inn)) signer.AppendLine("ИНН: " + signData.INN);
            signer.AppendLine(signData.CertificateNumber);

            // The "signature valid" line depends only on the cryptographic check; a name or INN
            // mismatch is shown by the row colour, not by this text.
            if (string.IsNullOrEmpty(verifyResult))
                signer.AppendLine("Электронная подпись верна");
            else
                signer.AppendLine(verifyResult);

            // Pink shading marks a stamp whose signer name or INN differs from the form, even when
            // the signature itself verified.
            if (!isVerify) row[0].Shading.Color = Colors.LightPink;

            return signer.ToString();
        }

        /// <summary>
        /// Returns null when decoding and checking both succeed, or a Russian message that includes
        /// the exception text; the decoded message is handed back through pkcs7Sign.
        /// </summary>
        private string VerifySign(byte[] data, byte[] signature, ref SignedCms pkcs7Sign)
        {
            // With empty content the method returns before pkcs7Sign is assigned, so
            // GetSignerNameAndTitle then receives null and FillSigner falls back to an empty
            // SignData.
            if ((data == null) || (data.Length == 0))
                return "Получены пустые данные";

            //Загружаем проверяемое сообщение в объект класса ContentInfo
            ContentInfo contentInfo = new ContentInfo(data);

            // The second argument true makes this a detached signature: the signature bytes do not
            // carry the signed content, so appContent has to be the exact bytes that were signed
            // or the check fails.
            pkcs7Sign = new SignedCms(contentInfo, true);

            try
            {
                // signature is never null here, since GetEpSignerStamp returns before this point
                // when there is no signature.
                pkcs7Sign.Decode(signature);
            }
            catch (CryptographicException e)
            {
                return string.Format("Ошибка при декодировании подписи.\r\nError: {0}", e.Message);
            }
            //После декодирования выполняем проверку цифровой подписи       
            try
            {
                // Passing false checks the signature value and also validates the signer
                // certificate and its chain.
                pkcs7Sign.CheckSignature(false);
            }
            catch (CryptographicException e)
            {
                return string.Format("Ошибка в момент проверки подписи.\r\nError: {0}", e.Message);
            }

            return null;
        }

        /// <summary>
        /// Collects the name, signing date, title, OGRN, INN and serial number of the first
        /// signer's certificate into a SignData, or returns null when no SignedCms is supplied.
        /// </summary>
        protected SignData GetSignerNameAndTitle(SignedCms pkcs7Sign)
        {
            string nameUser = String.Empty;
            string signDataDate = String.Empty;
            string organizationText = String.Empty;
            string ogrn = String.Empty;
            string serialNumber = String.Empty;
            String tempInn = String.Empty;

            if (pkcs7Sign == null)
            {
                return null;
            }

            // A message without signer infos still yields a stamp, with a generic caption and no
            // other fields.
            if (pkcs7Sign.SignerInfos == null || pkcs7Sign.SignerInfos.Count == 0)
                return new SignData() { Name = "Подписано ЭП" };

            // Only the first signer is read; any further signers in the message are ignored.
            SignerInfo signInfo = pkcs7Sign.SignerInfos[0];

            // The name is built by GetUserNameFromCertificate, and FillSigner compares this exact
            // string with the form.
            nameUser = this.GetUserNameFromCertificate(signInfo.Certificate);

            // Takes the first signed attribute whose OID equals the signing-time OID; if none is
            // present the date stays empty.
            foreach (CryptographicAttributeObject attribute in signInfo.SignedAttributes)
            {
                // A fresh Pkcs9SigningTime is created on each pass only to read the signing-time
                // OID it carries for the comparison.
                Pkcs9SigningTime signTime = new Pkcs9SigningTime();
                if (String.Compare(attribute.Oid.Value, signTime.Oid.Value) != 0)
                    continue;

                // CopyFrom reads only the first value of the matched attribute.
                signTime.CopyFrom(attribute.Values[0]);

                // The signing time is shown as day, month and four-digit year, e.g. "05.03.2021".
                signDataDate = signTime.SigningTime.ToString("dd.MM.yyyy");
                break;
            }

            organizationText = this.GetUserTitle(signInfo.Certificate);
            ogrn = this.GetOgrn(signInfo.Certificate);
            tempInn = this.GetInn(signInfo.Certificate);
            // GetSerialNumberString returns the certificate serial number as a hexadecimal string,
            // and the stamp prints it as it is.
            serialNumber = signInfo.Certificate.GetSerialNumberString();

            SignData signData = new SignData();
            signData.Name = nameUser;
            signData.Date = signDataDate;
            signData.Title = organizationText;
            signData.Ogrn = ogrn;
            signData.INN = tempInn;
            signData.CertificateNumber = serialNumber;

            return signData;
        }

        /// <summary>
        /// Returns the subject title (T) attribute, or null when the subject has none; FillSigner
        /// prints it as the title line.
        /// </summary>
        private string GetUserTitle(X509Certificate2 cert)
        {
            return this.GetFileldByIdentifier(cert, X509Name.T);
        }

        /// <summary>
        /// Returns the subject value under OID 1.2.643.100.1, or null; the result is stored only in
        /// SignData.Ogrn.
        /// </summary>
        private string GetOgrn(X509Certificate2 cert)
        {
            return this.GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.100.1"));
        }

        private string GetInn (X509Certificate2 cert)
        {
            // Two subject OIDs can carry the INN; the value under 1.2.643.100.4 wins whenever it
            // is non-empty, otherwise the other one is returned, possibly null.
            string inn = this.GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.3.131.1.1"));
            string l_inn = this.GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.100.4"));

            // IsNullOrEmpty from the helpers covers both a missing and an empty value for the
            // second OID.
            if (l_inn.IsNullOrEmpty())
                return inn;
            else
                return l_inn;

        }


        /// <summary>
        /// Each call converts the certificate again, so GetInn alone converts it twice.
        /// </summary>
        private string GetFileldByIdentifier (X509Certificate2 cert, Org.BouncyCastle.Asn1.DerObjectIdentifier objIden)
        {
            // The certificate is converted to Bouncy Castle so its subject attributes can be
            // looked up by OID.
            X509CertificateStructure certificateInfo = DotNetUtilities.FromX509Certificate(cert).CertificateStructure;
            X509Name x509Name = certificateInfo.Subject;

            // Only the first value for the OID is used; null is returned when the subject has
            // none.
            var list = x509Name.GetValueList(objIden);

            if (list.Count > 0)
                return list [0] as string;
            else
                return null;

        }
        /// <summary>
        /// Builds "surname given-name patronymic" from the subject's surname and given-name
        /// attributes, or falls back to the certificate's simple name.
        /// </summary>
        private string GetUserNameFromCertificate(X509Certificate2 cert)
        {
            string surname = string.Empty;
            string givenName = string.Empty;
            string secondName = string.Empty;

            X509CertificateStructure certificateInfo = DotNetUtilities.FromX509Certificate(cert).CertificateStructure;
            X509Name x509Name = certificateInfo.Subject;

            // get user name
            var surnameValues = x509Name.GetValueList(X509Name.Surname);
            // Without a surname attribute the certificate simple name is used as the whole name.
            if (surnameValues.Count == 0)
            {
                // Passing false asks for the subject's simple name, not the issuer's.
                return cert.GetNameInfo(X509NameType.SimpleName, false);
            }
            else 
            {
                // Only the first surname value is used when the subject holds more than one.
                surname = surnameValues[0] as string;

                var givenNameValues = x509Name.GetValueList(X509Name.GivenName);
                // The given name is split only when there is exactly one such attribute with at
                // least two space-separated words; "Иван Иванович" gives given name "Иван" and
                // second name "Иванович". In every other case both stay empty.
                if (givenNameValues.Count == 1)
                {
                    string givenNameValue = givenNameValues[0] as string;
                    if (!givenNameValue.IsNullOrEmpty())
                    {
                        // Splitting on single spaces keeps empty pieces, so "Иван  Иванович" with
                        // two spaces gives "Иван" and an empty patronymic, and any words after the
                        // second are dropped.
                        string[] parts = givenNameValue.Split(" ".ToCharArray());
                        if (parts.Length >= 2)
                        {
                            givenName = parts[0];
                            secondName = parts[1];
                        }
                    }
                }

                // The three parts are always joined with single spaces, so empty parts still leave
                // their spaces in the result.
                string userName = string.Format("{0} {1} {2}", surname, givenName, secondName);
            
                return userName;
            }
        }        
    }
}
