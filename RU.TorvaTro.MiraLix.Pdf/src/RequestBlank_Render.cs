/*
 * Builds a one-section A4 MigraDocCore document: a form that ties a person and an organization to
 * a Base64 PKCS#10 certificate request. The constructor stores the user data and temp path, then
 * CreateDocument creates the document, registers named paragraph styles, and hands off to
 * CreatePage, which appends content in reading order: a barcode header, a personal details table,
 * the reformatted request, a table of subject name fields, an optional key validity date, and a
 * signature block. Every builder method writes into the shared document field and reads the user
 * field.
 */
using System;
using System.Security.Cryptography;
using System.Drawing;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Renders the request blank for one user; the whole document is built inside the constructor,
    /// so a new instance is needed for each user or request.
    /// </summary>
    public class RequestBlank_Render : AbstractRender
    {
        /// <summary>
        /// Source of every value printed on the form (name, passport data, DN fields, request text,
        /// flags); it is read by nearly every builder method, so it must be set before
        /// CreateDocument runs.
        /// </summary>
        private RU.TorvaTro.MiraLix.Pdf.Ex.User user = null;
        /// <summary>
        /// Passed only to AddHeaderBarcode together with the order number.
        /// </summary>
        private string tempFilePath = null;

        #region Constructor
        /// <summary>
        /// Конструктор рендера создает экземпляр класса и вызывает функцию создания отчета CreateDocument().
        /// create render's instance and call CreateDocument() function 
        /// </summary>
        public RequestBlank_Render(RU.TorvaTro.MiraLix.Pdf.Ex.User user, string tempFilePath)
        {
            // Both fields are assigned before CreateDocument because CreatePage and its helpers
            // read them while building the page.
            this.user = user;
            this.tempFilePath = tempFilePath;
            CreateDocument();
        }
        #endregion
        #region Private Methods
        #region Document-level Functions
        /// <summary>
        /// создание документа 
        /// </summary>
        private void CreateDocument()
        {
            // Replaces any existing document; all styles and sections below are added to this new
            // instance.
            this.document = new MigraDocCore.DocumentObjectModel.Document();
            this.document.Info.Title = "Request Blank";
            this.document.Info.Author = "";
            // Styles have to be registered before CreatePage, because tables, rows and paragraphs
            // later refer to them by name ("Table", "TableSmall", "Title", "Header", "MonoSpace").
            DefineStyles();
            CreatePage();
        }
        /// <summary>
        /// DefineStyles() определение используемых в документе стилей
        /// </summary>
        private void DefineStyles()
        {
            //(normal)
            MigraDocCore.DocumentObjectModel.Style normal = document.Styles["Normal"];
            // Every style added below is based on "Normal" and still sets its own font name, size,
            // bold and italic, so changing Normal here does not change their fonts.
            normal.Font.Name = "Times New Roman";
            normal.Font.Size = 10;
            normal.Font.Bold = false;
            normal.Font.Italic = false;
            //
            MigraDocCore.DocumentObjectModel.Style headerStyle = this.document.Styles.AddStyle("Header", "Normal");
            headerStyle.Font.Name = "Times New Roman";
            headerStyle.Font.Size = 9;
            headerStyle.Font.Bold = false;
            headerStyle.Font.Italic = false;
            //
            MigraDocCore.DocumentObjectModel.Style titleStyle = this.document.Styles.AddStyle("Title", "Normal");
            titleStyle.Font.Name = "Times New Roman";
            titleStyle.Font.Size = 12;
            titleStyle.Font.Bold = true;
            titleStyle.Font.Italic = false;
            //
            MigraDocCore.DocumentObjectModel.Style tableStyle = this.document.Styles.AddStyle("Table", "Normal");
            tableStyle.Font.Name = "Times New Roman";
            tableStyle.Font.Size = 10;
            tableStyle.Font.Bold = false;
            tableStyle.Font.Italic = false;
            //
            MigraDocCore.DocumentObjectModel.Style tableStyleSmall = this.document.Styles.AddStyle("TableSmall", "Normal");
            tableStyleSmall.Font.Name = "Times New Roman";
            tableStyleSmall.Font.Size = 8;
            tableStyleSmall.Font.Bold = false;
            tableStyleSmall.Font.Italic = false;
            //
            MigraDocCore.DocumentObjectModel.Style passportStyle = this.document.Styles.AddStyle("Passport", "Normal");
            passportStyle.Font.Name = "Times New Roman";
            passportStyle.Font.Size = 10;
            passportStyle.Font.Bold = false;
            passportStyle.Font.Italic = true;
            //
            MigraDocCore.DocumentObjectModel.Style monospaceStyle = this.document.Styles.AddStyle("MonoSpace", "Normal");
            // A fixed-width font keeps the wrapped Base64 lines of the certificate request in
            // aligned columns.
            monospaceStyle.Font.Name = "Courier New";
            monospaceStyle.Font.Size = 9;
            monospaceStyle.Font.Bold = false;
            monospaceStyle.Font.Italic = false;
        }
        /// <summary>
        /// CreatePage()
        /// создание основной контентной страницы
        /// </summary>
        private void CreatePage()
        {
            MigraDocCore.DocumentObjectModel.Section section = this.document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            // With A4 at 21cm wide, the 1.5cm side margins leave 18cm of usable width, which the
            // tables below are sized against.
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "0.6cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "0.6cm";

            // The calls from here down run in page order; each helper appends to the end of the
            // section, so reordering them reorders the printed form.
            section.Add(AddHeaderBarcode(user.OrderNumber, this.tempFilePath));
            SetOrgInfoTable(section);
            section.AddParagraph().AddLineBreak();
            // The request text ends with a colon, and SetTextAfterInfo continues the same sentence
            // in lowercase, so these two calls must stay next to each other in this order.
            PrintBase64Request(section);
            section.AddParagraph().AddLineBreak();
            SetTextAfterInfo(section);
            CertificateTableAndAfterText(section);
            section.AddParagraph().AddLineBreak();
            // Guards PrintConsentValidityKey, which reads RequestLiveUntil.Value and would throw
            // if the date were missing; without a date, the wording and the GTAI reference are
            // also left out.
            if (user.RequestLiveUntil != null)
            {
                PrintConsentValidityKeyText(section);
                PrintConsentValidityKey(section);
                PrintGTAIText(section);
            }

            PrintSignatureTable(section);

            //если агентская схема и лицо квалифицированное, 
            //тогда в нижний колонтитул первой страницы добавляется таблица агента
            Unit pageWidth, pageHeight;
            // Computes the usable width for the footer table, for example 21cm minus 1.5cm minus
            // 1.5cm equals 18cm for this A4 portrait setup.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out pageWidth, out pageHeight);
            Unit usablePageWidth = pageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            if (user.IsAgentScheme && user.IsQualified)
            {
                // Makes the FirstPage footer used only on page one; later pages use the primary
                // footer, which this method leaves empty.
                section.PageSetup.DifferentFirstPageHeaderFooter = true;
                Table footerAgent = GetAgentTable(usablePageWidth);
                section.Footers.FirstPage.Add(footerAgent);
            }
        }

        /// <summary>
        /// Builds the borderless "Я, ..." block: a title row, then pairs of rows where an
        /// underlined value sits above a small caption that names the value. The seven columns
        /// total 17cm, and with the 1cm left indent the table fills the 18cm usable width.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "1.0cm";
            // define
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            MigraDocCore.DocumentObjectModel.Tables.Row row = null;
            //1
            row = table.AddRow();
            row.Style = "Title";
            // MergeRight 6 spans cells 0 through 6, so the title covers all seven columns and is
            // centered across the full table.
            row.Cells[0].MergeRight = 6;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Бланк/уведомление подтверждения владения ключом подписи соответствующий запросу на сертификат ключа подписи");
            //2
            row = table.AddRow();
            //3
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            // Value cells span columns 1 to 6 (2+7+3+1+3+0.5 = 16.5cm); the visible bottom border
            // is the only border drawn, so it works as a fill-in underline.
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            // An empty value still adds an empty paragraph, so the underline is printed either
            // way.
            row.Cells[1].AddParagraph(user.UserName.IsNullOrEmpty() ? "" : user.UserName);
            //4
            row = table.AddRow();
            // Caption rows use the 8pt "TableSmall" style and the same 1 to 6 merge, so each
            // caption sits centered under the value line above it.
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");
            //5
            row = table.AddRow();
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportSn.IsNullOrEmpty() ? "" : user.UserPassportSn);
            //6
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            // This caption and the one under the next value line form one phrase split over two
            // rows, with the opening parenthesis here and the closing one below.
            row.Cells[1].AddParagraph("(серия и номер документа, удостоверяющего личность,");
            //7
            row = table.AddRow();
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportIssuerAndDate.IsNullOrEmpty() ? "" : user.UserPassportIssuerAndDate);
            //8
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("кем и когда выдан)");
            //9
            row = table.AddRow();
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.OrgShortName.IsNullOrEmpty() ? "" : user.OrgShortName);
            //10
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(наименование организации, включая организационно-правовую форму)");
        }

        /// <summary>
        /// Continues the sentence begun by PrintBase64Request, which is why the text starts in
        /// lowercase; the empty paragraph added at the end gives spacing before the certificate
        /// table.
        /// </summary>
        private void SetTextAfterInfo(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph par = section.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Justify;
            par.AddText("данным, находящимся в полях моего квалифицированного сертификата электронной подписи");
            par = section.AddParagraph();
        }

        /// <summary>
        /// Prints the subject DN fields of the certificate as a bordered two-part table: the label
        /// in column 0 and the value in columns 1 and 2 merged (11cm). Widths total 15.5cm, plus a
        /// 1.5cm indent. A key missing from UserDn gives an empty value cell, not an error.
        /// </summary>
        private void CertificateTableAndAfterText(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "1.5cm";
            // define
            table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            //
            MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow(); //first
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"]: string.Empty);
            // IsLegal is tested first, so a user with both IsLegal and IsIP set gets only the
            // legal-entity rows; a user with neither gets no extra rows and goes straight to the
            // common fields.
            if (user.IsLegal)
            {
                row = table.AddRow();
                row[0].AddParagraph("INNLE");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("INNLE") ? user.UserDn["INNLE"] : string.Empty);
                row = table.AddRow();
                row[0].AddParagraph("OGRN");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("OGRN") ? user.UserDn["OGRN"] : string.Empty);
                row = table.AddRow();
                row[0].AddParagraph("O");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);
                row = table.AddRow();
                row[0].AddParagraph("T");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);
            }
            else if (user.IsIP)
            {
                row = table.AddRow();
                row[0].AddParagraph("OGRNIP");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("OGRNIP") ? user.UserDn["OGRNIP"] : string.Empty);
                row = table.AddRow();
                row[0].AddParagraph("O");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);
                row = table.AddRow();
                row[0].AddParagraph("T");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);
            }
            // These rows are printed for every user type.
            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("StreetAdress(STREET)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("STREET") ? user.UserDn["STREET"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("SurName (SN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("SN") ? user.UserDn["SN"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("GivenName (GN)");
            row[1].MergeRight = 1;
            // The value for this row comes from the key "G", not "GN", so the DN dictionary must
            // use "G" for the given name to appear here.
            row[1].AddParagraph(user.UserDn.ContainsKey("G") ? user.UserDn["G"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("SNILS");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("SNILS") ? user.UserDn["SNILS"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("INN");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("INN") ? user.UserDn["INN"] : string.Empty);
            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty);
            
            // The UN row is added only when the key exists, so the table has no empty UN line for
            // users without one.
            if(user.UserDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row[0].AddParagraph("Unstructured Name (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn.ContainsKey("UN") ? user.UserDn["UN"] : string.Empty);
            }
        }

        /// <summary>
        /// Lays out a passport statement in a borderless ten-column grid (column widths total
        /// 18.5cm, no indent). Merged cells place the labels, underlined value cells and captions,
        /// and a signature table is appended after it.
        /// </summary>
        private void SetPassportInfoTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            // define
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("5.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;

            MigraDocCore.DocumentObjectModel.Tables.Row row = null;

            // The first row is left empty as spacing; the second AddRow result is the row that
            // gets the content.
            row = table.AddRow();
            row = table.AddRow();

            // Cells 0 to 2 (3.5cm) hold the lead word; cells 3 to 9 form the underlined line for
            // the name.
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("Настоящим");
            row.Cells[3].MergeRight = 6;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            // When a name is present it is passed through PadegNet's GetSNPDeclensionFSAS with the
            // Vinit case and printed in that form; otherwise an empty paragraph keeps the
            // underlined line.
            if (user.UserName.IsNullOrEmpty()) row.Cells[3].AddParagraph(); else
            row.Cells[3].AddParagraph(PadegNet.DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, PadegNet.DeclensionCase.Vinit));

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
            
            // Passport line: cells 0 and 1 hold the label, cells 2 to 4 the underlined series and
            // number, cell 5 the word "выдан", and cells 6 to 9 the underlined issuer and date.
            row = table.AddRow();
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("паспорт");

            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            if (!user.UserPassportSn.IsNullOrEmpty()) row.Cells[2].AddParagraph(user.UserPassportSn);

            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("выдан");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].Borders.Bottom.Visible = true;
            if (!user.UserPassportIssuerAndDate.IsNullOrEmpty()) row.Cells[6].AddParagraph(user.UserPassportIssuerAndDate);

            // The caption row repeats the column split of the line above, with cells 0 to 5 and 6
            // to 9, so each caption is centered under its value.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(серия и номер паспорта)");

            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].AddParagraph("(кем и когда выдан)");

            // Two empty rows leave space before the signature table that PrintSignatureTable then
            // adds to the section.
            row = table.AddRow();

            row = table.AddRow();
            PrintSignatureTable(section);
        }

        /// <summary>
        /// Builds a two-column header (4cm + 14cm = 18cm usable width): a right-aligned block of
        /// text in the 9pt "Header" style, a right-aligned continuation marker, and a small left
        /// caption naming the category of person.
        /// </summary>
        private void SetDocHeaderContinue(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;
            MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // The embedded CRLF pairs break this single paragraph into separate lines inside the
            // one cell.
            row.Cells[1].AddParagraph("Приложение №3\r\nк Регламенту Удостоверяющего центра АО \"RALVOVIK\"\r\nпо созданию и управлению квалифицированными сертификатами\r\nключей проверки электронной подписи\r\n(Форма заявления на создание квалифицированного сертификата\r\nключа проверки электронный подписи)");
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("(продолжение)");
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для физических лиц");
        }

        /// <summary>
        /// Prints an intro sentence and then the certificate request between BEGIN and END marker
        /// lines in the monospace style, all inside one paragraph with explicit line breaks.
        /// </summary>
        private void PrintBase64Request(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
            paragraph.AddText("Подтверждаю соответствие текста запроса на сертификат ключа подписи в формате PKCS#10 в кодировке Base64:");

            paragraph = section.AddParagraph();
            paragraph.Style = "MonoSpace";
            paragraph.AddLineBreak();
            //до strPartOfCsr идет разрыв строки
            paragraph.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();
            //под strPartOfCsr идет разрыв строки
            string strPartOfCsr = string.Empty;
            // Decoding and re-encoding normalizes the layout: any line breaks in the stored Base64
            // are dropped, and InsertLineBreaks wraps at 76 characters. For example, a 300-byte
            // request becomes 400 characters printed as five 76-character lines plus one of 20.
            // Convert.FromBase64String throws FormatException on invalid Base64, and
            // ArgumentNullException if the value is null, which stops the whole render.
            strPartOfCsr = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraph.AddText(strPartOfCsr);
            paragraph.AddLineBreak();
            paragraph.AddText("-----END NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();

        }

        /// <summary>
        /// Adds the sentence that introduces the key expiry date. The wording depends on
        /// IsCertLifeDateExists, and both wordings end with "не позднее", so the date table from
        /// PrintConsentValidityKey must come right after it.
        /// </summary>
        private void PrintConsentValidityKeyText(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            if (user.IsCertLifeDateExists)
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи истекает не позднее");
            }
            else
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи составляет один год и три месяца со сроком окончания его действия не позднее");
            }
            // The empty paragraph separates the sentence from the date table that follows.
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Adds the parenthesized reference that closes the expiry statement after the date table,
        /// justified and with the same 1cm first-line indent.
        /// </summary>
        private void PrintGTAIText(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»).");
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Prints RequestLiveUntil as a handwritten-style date, «day» month 20yy г., across seven
        /// narrow columns (5.2cm in total, with a 0.5cm indent). The day, month and year are
        /// underlined cells.
        /// </summary>
        private void PrintConsentValidityKey(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
            // RequestLiveUntil must have a value here; the only call shown, in CreatePage, is
            // inside a null check.
            DateTime tmp = user.RequestLiveUntil.Value;
            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("«");
            row[1].Borders.Bottom.Visible = true;
            // The day is printed without zero padding, for example 7 rather than 07.
            row[1].AddParagraph(tmp.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph("»");
            // MonthToString receives the month number from 1 to 12.
            row[3].AddParagraph(MonthToString(tmp.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;

            row[4].Format.Alignment = ParagraphAlignment.Right;
            // The century is the literal text "20", and the next cell holds only the last two
            // digits of the year. For example, for the year 2025, Substring(2) gives "25", and the
            // line reads 20 25 г.
            row[4].AddParagraph("20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            row[5].AddParagraph(tmp.Year.ToString().Substring(2));
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph("г.");
        }

        /// <summary>
        /// Appends four justified paragraphs of consent to personal data processing, each with a
        /// 1cm first-line indent, followed by an empty paragraph for spacing.
        /// </summary>
        private void PrintPersonalDataAgreement(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");
			
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «RALVOVIK» на бумажном и электронном носителях с использованием автоматизированных систем.");
			
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «RALVOVIK» сведений о его отзыве.");
			
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «RALVOVIK» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");            
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Builds the signature block: a nine-column borderless table (17.2cm) with an underlined
        /// signature blank, the owner's name as surname plus initials, captions under both, a
        /// spacer row, and a blank date line.
        /// </summary>
        private void PrintSignatureTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.0cm";
            table.AddColumn("9.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[0].AddParagraph("Подпись лица-владельца ключа подписи");
            // Cells 1 to 3 (1.7+0.8+0.5 = 3.0cm) merge into the signature blank; cells 5 to 8
            // (0.7+1.7+1.2+0.8 = 4.4cm) merge into the name line.
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;

            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            if (!user.UserName.IsNullOrEmpty())
            {
                string lastName, firstName, middleName;
                // GetSNM splits the full name into surname, first name and middle name, and each
                // initial is the first character plus a period. For example, surname "Abc", first
                // name "Def" and middle name "Ghi" give "Abc D.G.", printed as "/Abc D.G./". An
                // empty first or middle name adds no initial, so "Abc" alone gives "/Abc /".
                PadegNet.DeclensionBLL.GetSNM(user.UserName, out lastName, out firstName, out middleName);
                string userNameAbbreviated = string.Format("{0} {1}{2}",
                                        lastName,
                                        (firstName.IsNullOrEmpty() ? string.Empty : firstName.Substring(0, 1) + "."),
                                        (middleName.IsNullOrEmpty() ? string.Empty : middleName.Substring(0, 1) + "."));
                row.Cells[5].AddParagraph("/"+userNameAbbreviated+"/");
            }
            // Caption row in the small style; its merges repeat those of the row above, so
            // "подпись" and "Фамилия И.О." are centered under their blanks.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            //free row
            row = table.AddRow();

            //one more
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

        #endregion
        #endregion
    }
}
