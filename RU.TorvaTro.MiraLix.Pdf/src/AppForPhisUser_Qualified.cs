/*
 * Builds a two-page A4 MigraDoc document: a natural person's application for a qualified
 * electronic-signature key certificate, filled from a User object. The constructor stores the user
 * and a temporary directory, then builds the whole document at once: styles first, then a single
 * section. Every helper appends its tables and paragraphs to the end of that section, so the call
 * order in CreatePage is the visual order on the page. Page one holds an optional order-number
 * barcode, the form header, the applicant's name and passport data, the certificate subject
 * fields, and a signature block. After a page break, page two holds a continuation header, the
 * re-wrapped Base64 certificate request, an optional key-validity date, the personal-data consent
 * text and a second signature block.
 */
using System;
using System.IO;

using BarcodeLib;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

using PadegNet;

using RU.TorvaTro.MiraLix.Pdf.Ex;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// The document, tempFiles and MonthToString members are not declared in this class, so they
    /// come from AbstractRender; construction fills the inherited document field.
    /// </summary>
    public class AppForPhisUser_Qualified : AbstractRender
    {
        /// <summary>
        /// Applicant data read by every builder method; it must be set before CreateDocument runs,
        /// which the constructor ensures.
        /// </summary>
        User user = null;
        /// <summary>
        /// Directory where the barcode image is written as a temporary file; it is only used when
        /// the user has an order number.
        /// </summary>
        string tempFilePath = null;

        /// <summary>
        /// Конструктор
        /// </summary>
        public AppForPhisUser_Qualified(User user, string tempFilePath)
        {
            // Both fields are assigned before CreateDocument because every builder method reads
            // them; building happens inside the constructor, so a failure in any builder (for
            // example an invalid Base64 request) makes the constructor throw.
            this.user = user;
            this.tempFilePath = tempFilePath;
            CreateDocument();
        }

        /// <summary>
        /// Creates a fresh Document, registers its styles and fills its single section;
        /// DefineStyles must run first because later code refers to styles by name.
        /// </summary>
        private void CreateDocument()
        {
            document = new Document();
            // Sets document metadata only; the title does not appear on the rendered page.
            document.Info.Title = "Aplication for registration";
            document.Info.Author = "";

            DefineStyles();

            CreatePage();
        }

        /// <summary>
        /// Определяет стили для документа
        /// </summary>
        private void DefineStyles()
        {
            // Changes to Normal are inherited by every style added below, because each AddStyle
            // call uses "Normal" as its base.
            Style style = document.Styles["Normal"];
            // заодно это будет базовым стилем
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Создание стиля на основе стандартного "Normal"
            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;

            //// Создание стиля на основе стандартного "Normal"
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(8);
            style.Font.Bold = false;
            style.Font.Italic = false;

            //// Создание стиля на основе стандартного Normal
            style = document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = true;

            //// Создание стиля на основе стандартного Normal
            style = document.Styles.AddStyle("Bold", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = true;
            style.Font.Italic = false;

            //// Создание стиля на основе стандартного Normal
            style = document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(12);
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = Color.Parse("Blue");

            //// Создание стиля на основе стандартного Normal
            style = document.Styles.AddStyle("TableSpaceRow", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = Unit.FromPoint(4);
            style.Font.Bold = false;
            style.Font.Italic = false;

            //// Создание стиля на основе стандартного Normal
            style = document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = Unit.FromPoint(10);
            style.Font.Bold = false;
            style.Font.Italic = false;
        }


        /// <summary>
        /// Lays out the single section in order; each call appends below the previous one, so
        /// moving a call moves that block on the page.
        /// </summary>
        private void CreatePage()
        {
            Section section = document.AddSection();

            // Для создания полей для печатной страницы
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            // With A4 at 21 cm wide and 1.5 cm side margins, the usable width is 18 cm; the tables
            // below are sized against this, for example 4 + 14 cm in the header tables.
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // Заголовок с баркодом
            AddHeaderBarcode(section);

            SetDocHeader(section);

            SetOrgInfoTable(section);
            // Empty paragraphs holding a line break act as vertical spacers between blocks.
            section.AddParagraph().AddLineBreak();
            SetTextAfterInfo(section);
            section.AddParagraph().AddLineBreak();

            // The passport table called next ends by calling PrintSignatureTable itself, so page
            // one closes with a signature block before the page break.
            CertificateTableAndAfterText(section);

            SetPassportInfoTable(section);

            Paragraph paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // с новой страницы
            section.AddPageBreak();

            SetDocHeaderContinue(section);
            section.AddParagraph().AddLineBreak();

            PrintBase64Request(section);

            // The validity-date block is printed only when a date is set; PrintConsentValidityKey
            // reads RequestLiveUntil.Value and relies on this check. The three calls must keep
            // their order, because the consent sentence ends in "не позднее" and is completed by
            // the date row and then the parenthetical text.
            if (user.RequestLiveUntil != null)
            {
                section.AddParagraph().AddLineBreak();
                PrintConsentValidityKeyText(section);
                PrintConsentValidityKey(section);
                PrintGTAIText(section);
            }

            // The second signature block closes page two; a separate copy already sits at the end
            // of page one.
            PrintPersonalDataAgreement(section);
            PrintSignatureTable(section);
        }

        /// <summary>
        /// Draws a Code 39 Extended barcode of the order number as an image file and adds it at the
        /// top of the section; when OrderNumber is null or empty, no file is created and no image
        /// is added.
        /// </summary>
        private void AddHeaderBarcode(Section section)
        {
            if (string.IsNullOrEmpty(user.OrderNumber))
                return;
            // The asterisks are part of both the encoded data and the printed label; for an order
            // number 123 the encoded value and the label are both "*123*".
            var alternateLabel = string.Format("*{0}*", user.OrderNumber);
            var tempPath = tempFilePath;
            // A random file name avoids collisions between documents built in the same directory;
            // the path is added to tempFiles before the file exists, so it is tracked even if
            // encoding or saving throws.
            var file = Path.Combine(tempPath, Path.GetRandomFileName());
            tempFiles.Add(file);
            using (BarcodeLib.Barcode code = new BarcodeLib.Barcode())
            {
                const TYPE type = TYPE.CODE39Extended;
                code.IncludeLabel = true;
                code.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8, System.Drawing.FontStyle.Bold);
                code.AlternateLabel = alternateLabel;
                // The barcode is rendered as a 205 × 30 pixel bitmap, and the label is drawn in an
                // 8 pt bold sans-serif font.
                using (System.Drawing.Image image = code.Encode(type, alternateLabel, 205, 30))
                {
                    image.Save(file);
                }
            }
            // MigraDoc's Image keeps only the file path, so the saved file must stay on disk until
            // the document is rendered; the using blocks above have already closed and written it
            // by this point.
            Image image1 = section.AddImage(file);
            image1.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Builds the first-page header as a borderless two-column table (4 cm + 14 cm = the full
        /// 18 cm width). The right column holds the right-aligned appendix caption, and the left
        /// column holds the small "for individuals" label two rows below.
        /// </summary>
        private void SetDocHeader(Section section)
        {
            // Инициализация
            Table table = null;

            // Создание таблицы и ее форматирование
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(4.0));
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(14.0));
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            // --- ДАННЫЕ ---

            Row row = table.AddRow();

            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // This caption is duplicated word for word in SetDocHeaderContinue, so an edit here
            // must be repeated there; the \r\n sequences split it into lines inside one paragraph.
            row.Cells[1].AddParagraph("Приложение №3\r\nк Регламенту Удостоверяющего центра АО \"ТестСерт\"\r\nпо созданию и управлению квалифицированными сертификатами\r\nключей проверки электронной подписи\r\n(Форма заявления на создание квалифицированного сертификата\r\nключа проверки электронный подписи)");

            // A styled but empty row that serves as spacing between the caption and the label row.
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для физических лиц");
        }

        /// <summary>
        /// Builds the "Я, …" block: a title spanning the table, then three underlined fields (name,
        /// passport series/number, issuer and date), each followed by a small caption row. The
        /// seven columns total 17 cm plus the 1 cm indent, which equals the 18 cm usable width.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            // Инициализация
            Table table = null;

            // Создание таблицы и ее форматирование
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromCentimeter(1.0);

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(0.5));// 1
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(2.0));// 2
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(7.0));// 3
            table.Columns[2].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(3.0));// 4
            table.Columns[3].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.0));// 5
            table.Columns[4].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(3.0));// 6
            table.Columns[5].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 7
            table.Columns[6].Format.Alignment = ParagraphAlignment.Left;

            // --- ДАННЫЕ ---

            Row row = table.AddRow();
            // MergeRight counts the extra columns to the right, so cell 0 with MergeRight = 6
            // spans all seven columns.
            row.Cells[0].MergeRight = 6;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на создание квалифицированного сертификата ключа\r\nпроверки электронной подписи\r\n(регистрация на основании файла запроса на сертификат)");

            // Blank row used as spacing below the title.
            row = table.AddRow();


            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");

            // Cell 1 with MergeRight = 5 spans columns 1–6 (2 + 7 + 3 + 1 + 3 + 0.5 = 16.5 cm);
            // only its bottom border is shown, so it prints as an underlined fill-in line. A null
            // or empty value leaves the line blank.
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserName);

            // The caption rows repeat the same merge as the field above them, so each caption
            // stays centred under its own line.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");

            row = table.AddRow();
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportSn);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            // The passport caption is split over two caption rows: the part ending in a comma
            // here, and "кем и когда выдан)" under the next field.
            row.Cells[1].AddParagraph("(серия и номер паспорта,");

            row = table.AddRow();
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportIssuerAndDate);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 5;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("кем и когда выдан)");
        }

        /// <summary>
        /// Текст после таблицы с организацией
        /// </summary>
        private void SetTextAfterInfo(Section section)
        {
            // Continues the sentence started by "Я, <name>" in the previous table, which is why
            // the text starts with a lowercase word.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText(@"прошу сформировать ключи электронной подписи и создать сертификат ключа проверки электронный подписи на предоставленный ключевой носитель.");

            // Starting the paragraph with "\r\n" adds a blank line before the second sentence; the
            // empty paragraph at the end adds space before the subject table.
            paragraph = section.AddParagraph("\r\n");
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText(@"В сертификат ключа проверки электронной подписи прошу занести следующие идентификационные данные:");

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Prints the certificate subject fields as a bordered two-column grid: a label on the left
        /// and the value from user.UserDn on the right. Every one of the ten rows is always
        /// printed, in a fixed order, and a key missing from UserDn gives an empty value cell
        /// rather than a missing row.
        /// </summary>
        private void CertificateTableAndAfterText(Section section)
        {
            // Инициализация
            Table table = null;

            // Создание таблицы и ее форматирование
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            // Columns of 4.5 + 7 + 4 cm plus the 1.5 cm indent give 17 cm, with the value cell
            // spanning the last two columns (11 cm).
            table.Rows.LeftIndent = Unit.FromCentimeter(1.5);

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(4.5));// 1
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(7.0));// 2
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(4.0));// 3
            table.Columns[2].Format.Alignment = ParagraphAlignment.Left;

            // --- ДАННЫЕ ---

            Row row = table.AddRow();
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
            // ContainsKey is checked first so that a missing DN attribute prints as an empty
            // string; for example, a UserDn with no "STREET" entry leaves the StreetAdress row
            // blank.
            row[1].AddParagraph((user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("INN");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("INN") ? user.UserDn["INN"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("SNILS");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("SNILS") ? user.UserDn["SNILS"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("SurName (SN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("SN") ? user.UserDn["SN"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("GivenName (GN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("GN") ? user.UserDn["GN"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("StreetAdress(STREET)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("STREET") ? user.UserDn["STREET"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty));
            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph((user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty));
        }

        /// <summary>
        /// Таблица с информацией о пользователе и необходимой информацией для работы
        /// </summary>
        private void SetPassportInfoTable(Section section)
        {

            // Инициализация
            Table table = null;

            // Создание таблицы и ее форматирование
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(1.0));// 1
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.0));// 2
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.5));// 3
            table.Columns[2].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.5));// 4
            table.Columns[3].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.0));// 5
            table.Columns[4].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(2.0));// 6
            table.Columns[5].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(2.5));// 7
            table.Columns[6].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.5));// 8
            table.Columns[7].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(5.5));// 9
            table.Columns[8].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.0));// 10
            table.Columns[9].Format.Alignment = ParagraphAlignment.Left;

            // --- ДАННЫЕ ---

            Row row = table.AddRow();

            row = table.AddRow();
            // Columns 0–2 (3.5 cm) hold the lead word, and columns 3–9 form the underlined name
            // field.
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("Настоящим");
            row.Cells[3].MergeRight = 6;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            // An empty name gives an empty underlined field. Otherwise the full name is passed
            // through DeclensionBLL.GetSNPDeclensionFSAS with DeclensionCase.Tvorit before
            // printing.
            if (user.UserName.IsNullOrEmpty())
                row.Cells[3].AddParagraph();
            else
                row.Cells[3].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, DeclensionCase.Tvorit));
                

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");

            // The passport number spans columns 2–4 (4 cm) and the issuer spans columns 6–9 (10.5
            // cm); the "выдан" word sits alone in column 5. Missing values leave only the
            // underline.
            row = table.AddRow();
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("паспорт");
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            if (!user.UserPassportSn.IsNullOrEmpty())
                row.Cells[2].AddParagraph(user.UserPassportSn);
            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("выдан");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].Borders.Bottom.Visible = true;
            if (!user.UserPassportIssuerAndDate.IsNullOrEmpty())
                row.Cells[6].AddParagraph(user.UserPassportIssuerAndDate);

            // The caption under the passport number spans columns 0–5, and the issuer caption
            // repeats the 6–9 merge so that it sits under the issuer field.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(серия и номер паспорта)");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].AddParagraph("(кем и когда выдан)");

            // Two empty rows separate the statement from the signature block added next.
            row = table.AddRow();

            row = table.AddRow();


            PrintSignatureTable(section);
        }

        /// <summary>
        /// Same two-column layout and caption as SetDocHeader, with an extra right-aligned
        /// "(продолжение)" line, so that page two carries its own header.
        /// </summary>
        private void SetDocHeaderContinue(Section section)
        {
            // Инициализация
            Table table = null;

            // Создание таблицы и ее форматирование
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(4.0));
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(14.0));
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            // --- ДАННЫЕ ---

            Row row = table.AddRow();

            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("Приложение №3\r\nк Регламенту Удостоверяющего центра АО \"ТестСерт\"\r\nпо созданию и управлению квалифицированными сертификатами\r\nключей проверки электронной подписи\r\n(Форма заявления на создание квалифицированного сертификата\r\nключа проверки электронный подписи)");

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
        /// Печатает Base64Request
        /// </summary>
        private void PrintBase64Request(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Bold";
            paragraph.AddText(@"Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");

            paragraph = section.AddParagraph();
            paragraph.Style = "MonoSpace";
            paragraph.AddLineBreak();
            paragraph.AddText(@"-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();

            // Decoding and re-encoding normalises the stored Base64 and, with InsertLineBreaks,
            // wraps it at 76 characters per line so it fits the page. A null value throws
            // ArgumentNullException, and text that is not valid Base64 throws FormatException,
            // which aborts building the document.
            string base64 = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraph.AddText(base64);
            paragraph.AddLineBreak();

            paragraph.AddText(@"-----END NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();

            // The trailing line breaks leave space before the optional validity block or the
            // consent text.
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        /// <summary>
        /// Chooses one of two consent sentences: a plain expiry sentence when IsCertLifeDateExists
        /// is true, otherwise a one-year-term sentence. Both end with "не позднее" and are
        /// completed by the date row printed next.
        /// </summary>
        private void PrintConsentValidityKeyText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);

            if (user.IsCertLifeDateExists)
            {
                paragraph.AddText(@"Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи истекает не позднее");
            }
            else
            {
                paragraph.AddText(@"Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи составляет один год со сроком окончания его действия не позднее");
            }

            // Empty paragraph that separates the sentence from the date row.
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Prints the parenthetical reference that follows the date row, plus an empty spacer
        /// paragraph.
        /// </summary>
        private void PrintGTAIText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText(@"(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»).");

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Prints the validity date as a fill-in row of the form « day » month 20 yy г., with the
        /// day, month and year digits underlined. Only call it when user.RequestLiveUntil has a
        /// value.
        /// </summary>
        private void PrintConsentValidityKey(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromCentimeter(0.5);

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(0.5));// 1
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 2
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 3
            table.Columns[2].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(2));// 4
            table.Columns[3].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.7));// 5
            table.Columns[4].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 6
            table.Columns[5].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 7
            table.Columns[6].Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            DateTime date = user.RequestLiveUntil.Value;
            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph(@"«");
            row[1].Borders.Bottom.Visible = true;
            // The day is printed without zero-padding, so the 5th prints as "5".
            row[1].AddParagraph(date.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph(@"»");
            // MonthToString turns the month number into the text shown in the month cell.
            row[3].AddParagraph(MonthToString(date.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;
            row[4].Format.Alignment = ParagraphAlignment.Right;
            // The century is fixed text, and the next cell adds the year with its first two
            // characters removed: 2025 becomes "25", printed after "20".
            row[4].AddParagraph(@"20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            row[5].AddParagraph(date.Year.ToString().Substring(2));
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph(@"г.");
        }

        /// <summary>
        /// Prints the personal-data consent as four justified paragraphs with a 1 cm first-line
        /// indent, followed by an empty spacer paragraph; the text is fixed and does not depend on
        /// the user.
        /// </summary>
        private void PrintPersonalDataAgreement(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText(@"В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «ТестСерт» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText(@"Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «ТестСерт» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText(@"По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «ТестСерт» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Builds a signature block: a label, an underlined signature line, an underlined
        /// short-name field and a date line. It is called twice per document, once at the end of
        /// SetPassportInfoTable and once at the end of CreatePage.
        /// </summary>
        private void PrintSignatureTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = Unit.FromCentimeter(0.0);

            // Создание столбцов для таблицы
            table.AddColumn(Unit.FromCentimeter(9.0));// 1
            table.Columns[0].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.7));// 2
            table.Columns[1].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.8));// 3
            table.Columns[2].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.5));// 4
            table.Columns[3].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.8));// 5
            table.Columns[4].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.7));// 6
            table.Columns[5].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.7));// 7
            table.Columns[6].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(1.2));// 8
            table.Columns[7].Format.Alignment = ParagraphAlignment.Left;

            table.AddColumn(Unit.FromCentimeter(0.8));// 9
            table.Columns[8].Format.Alignment = ParagraphAlignment.Left;

            // Row one: cells 1–3 (3.0 cm) merge into the signature line, and cells 5–8 (4.4 cm)
            // merge into the name field.
            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row[0].AddParagraph("Пользователь Удостоверяющего центра\r\nАО «ТестСерт»");
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            string s = null;
            string n = null;
            string m = null;
            // The short name is filled in only when UserName is set; otherwise the underlined
            // field stays blank for handwriting.
            if (!user.UserName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.UserName, out s, out n, out m);
                // Builds "Surname N.P." from the parts that DeclensionBLL.GetSNM returns: the
                // surname, a space, then the first letter of each non-empty given name and
                // patronymic followed by a dot, with no space between the initials. For example,
                // parts "Surname", "Name" and "" give "Surname N.".
                string snm = string.Format("{0} {1}{2}", s, (n.IsNullOrEmpty() ? string.Empty : n.Substring(0, 1) + "."), (m.IsNullOrEmpty() ? string.Empty : m.Substring(0, 1) + "."));
                // The short name is wrapped in slashes, for example "/Surname N.P./".
                row.Cells[5].AddParagraph(@"/" + snm + @"/");
            }

            // The caption row uses the same merges as the row above, so "подпись" and "Фамилия
            // И.О." sit centred under their lines.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            // Empty row used as spacing before the date line.
            row = table.AddRow();

            // Date line for handwriting: the quote marks are in cells 1 and 3 with cell 2 left
            // empty between them, cells 4–6 merge into an underlined field, and "г." closes the
            // row in cell 8.
            row = table.AddRow();
            row[1].Format.Alignment = ParagraphAlignment.Right;
            row[1].AddParagraph(@"«");
            row[3].AddParagraph(@"»");
            row[4].MergeRight = 2;
            row[4].Borders.Bottom.Visible = true;
            row[4].Format.Alignment = ParagraphAlignment.Center;
            row[7].Format.Alignment = ParagraphAlignment.Right;
            row[8].AddParagraph(@"г.");
        }

    }
}
