/*
 * Builds a two-page registration application as a MigraDoc document from one Ex.User. The first
 * page holds an optional barcode, the appendix heading, the applicant's identity table, the
 * request paragraph and a table of certificate subject fields and key usages. The second page
 * holds the Base64 certificate request, an optional key-validity consent, personal-data consent
 * text and a signature block. The constructor stores its inputs, computes custom_cert_life once
 * and builds the whole document at once into the inherited document field. Styles are defined
 * before any content because later tables and paragraphs refer to them by name, and CreatePage
 * calls the section builders in page order.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using Ru.TorvaTro.MiraLix.Classes;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using BarcodeLib;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using PadegNet;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class AppForUser_Render : AbstractRender
    {
        /// <summary>
        /// Optional declension settings, read only in PrintSignatureTable after a null check. A
        /// null value falls back to initials computed from the user name.
        /// </summary>
        readonly CustomPadeg customPadeg;
        Ex.User user = null;
        /// <summary>
        /// Directory where the barcode image file is written; it is combined with a random file
        /// name for each image.
        /// </summary>
        string tempFilePath = null;
        /// <summary>
        /// Set once in the constructor from CustomCertLife.IsCustom(user). It decides whether the
        /// request paragraph includes an explicit end date.
        /// </summary>
        bool custom_cert_life = false;

        public AppForUser_Render(Ex.User user, string tempFilePath, CustomPadeg customPadeg)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;

            // This must run before CreateDocument, because SetTextAfterInfo reads the flag while
            // the page is being built.
            custom_cert_life = CustomCertLife.IsCustom(user);

            // The document is fully built inside the constructor, so user, tempFilePath and
            // customPadeg must already be assigned; every builder method reads them.
            CreateDocument();
        }

        void CreateDocument()
        {
            // document is inherited from AbstractRender and holds the result; each call to
            // CreateDocument replaces it with a new one.
            document = new Document();
            document.Info.Title = "Aplication for registration";
            document.Info.Author = "";

            // Styles must exist before CreatePage runs, because the content refers to "Table",
            // "Header", "TableSmall", "Bold" and "MonoSpace" by string name.
            DefineStyles();
            CreatePage();
        }

        void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = this.document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Each custom style is derived from Normal and still sets its own font name, size,
            // bold and italic explicitly. Its look therefore stays the same if Normal changes
            // later.
            style = this.document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = true;

            style = this.document.Styles.AddStyle("Bold", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = true;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = MigraDocCore.DocumentObjectModel.Color.Parse("Blue");

            style = this.document.Styles.AddStyle("TableSpaceRow", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 4;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // The fixed-width font is used for the Base64 request so that each wrapped line has
            // the same visual width.
            style = this.document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        void CreatePage()
        {
            // Each MigraDoc document needs at least one section.
            Section section = this.document.AddSection();

            // A4 is 21 cm wide, so 1.5 cm margins on each side leave 18 cm of content width. The
            // two header tables fill exactly that width with 4 cm plus 14 cm columns.
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // The builders run in the order they appear on the page. Moving a call moves its
            // block, and SetDocHeader must follow the barcode so the barcode sits beside the
            // header's empty left column.
            AddHeaderBarcode(section);
            SetDocHeader(section);
            SetOrgInfoTable(section);

            // A paragraph holding only a line break serves as vertical spacing between blocks.
            section.AddParagraph().AddLineBreak();
            SetTextAfterInfo(section);

            section.AddParagraph().AddLineBreak();
            CertificateTableAndAfterText(section);
            
            // Three line breaks leave blank space at the bottom of the first page before the
            // forced page break.
            Paragraph paragrafSigna = section.AddParagraph();
            paragrafSigna.AddLineBreak();
            paragrafSigna.AddLineBreak();
            paragrafSigna.AddLineBreak();
            
            // Everything after this point starts on the second page, which opens with the
            // continuation heading.
            section.AddPageBreak();

            SetDocHeaderContinue(section);
            section.AddParagraph().AddLineBreak();

            PrintBase64Request(section);

            // The consent block needs a date, and PrintConsentValidityKey reads
            // RequestLiveUntil.Value. It is therefore added only when that value is present. Its
            // three parts must stay in this order: sentence, date table, reference text.
            if (user.RequestLiveUntil.HasValue)
            {
                section.AddParagraph().AddLineBreak();
                PrintConsentValidityKeyText(section);
                PrintConsentValidityKey(section);
                PrintGTAIText(section);
            }

            PrintPersonalDataAgreement(section);
            PrintSignatureTable(section);
        }

        void AddHeaderBarcode(Section section)
        {
            // With a null or empty order number, no image or temp file is created and the page
            // begins directly with the header table.
            if (string.IsNullOrEmpty(user.OrderNumber)) return;

            //Barcode
            string barcodeData = string.Format("*{0}*", user.OrderNumber);

            string tempPath = this.tempFilePath;
            string imagePath = Path.Combine(tempPath, Path.GetRandomFileName());
            // The path is added to the inherited tempFiles list before the image is written, so it
            // is recorded even if saving fails.
            this.tempFiles.Add(imagePath);

            MigraDocCore.DocumentObjectModel.Shapes.Image barcodeImage;
            // CODE39Extended is used, and AlternateLabel makes the printed label show the same
            // starred text as the bars. The image is encoded at 205 by 30 pixels.
            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                BarcodeLib.TYPE t = BarcodeLib.TYPE.CODE39Extended;
                b.IncludeLabel = true;
                b.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
                b.AlternateLabel = barcodeData;
                using (System.Drawing.Image img = b.Encode(t, barcodeData, 205, 30))
                {
                    // The bitmap is disposed when this block ends, but the saved file stays on
                    // disk for MigraDoc to read.
                    img.Save(imagePath);
                }
            }
            // The section refers to the image by its file path. The file must therefore remain on
            // disk until the document is rendered.
            barcodeImage = section.AddImage(imagePath);
            // With WrapStyle.None, the next content is laid out as if the image were absent, so
            // the barcode overlaps the top of the header table. That table's first row leaves the
            // 4 cm left column empty.
            barcodeImage.WrapFormat.Style = WrapStyle.None;
        }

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

            Row row = table.AddRow();
            // Only the right cell of the first row gets text: the appendix reference,
            // right-aligned in the smaller "Header" style.
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // The agent-scheme flag chooses which appendix number and regulation title are
            // printed. SetDocHeaderContinue repeats the same choice on page two, so any change to
            // one should be copied to the other.
            if (user.IsAgentScheme)
            {
                row.Cells[1].AddParagraph("Приложение №1" + Environment.NewLine + "к Регламенту (агентская схема) Удостоверяющего центра АО \"Орион\"");
            }
            else
            {
                row.Cells[1].AddParagraph("Приложение №3" + Environment.NewLine + "к Регламенту Удостоверяющего центра АО \"Орион\"");
            }

            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            // The last header row puts the small "for legal entities" caption in the left 4 cm
            // column.
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для юридических лиц");
        }

        void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            // The indent plus the six columns fill the 18 cm content width: 1.0 + 2.5 + 7.0 + 3.0
            // + 1.0 + 3.0 + 0.5 = 18 cm.
            table.Rows.LeftIndent = "1.0cm";
            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // MergeRight = 5 joins cell 0 with the five cells to its right, so the centred title
            // spans all six columns.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя" + Environment.NewLine +
                "в Удостоверяющем центре АО «Орион»" + Environment.NewLine +
                "(регистрация на основании файла запроса на сертификат)");


            // The first of these two rows stays empty as a spacer; the second row, kept in row,
            // gets the name.
            row = table.AddRow();
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            // Each value row has the same layout: a label in cell 0, the value in cells 1–4 merged
            // (7 + 3 + 1 + 3 = 14 cm) with an underline, and a trailing comma in cell 5.
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            // Each caption row sits under its value row in the 8 pt "TableSmall" style and is
            // centred over the same merged cells 1–4, so the caption lines up with the underline
            // above it.
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");

            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("паспорт №");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportSn);
            row.Cells[5].AddParagraph(",");
            
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(серия и номер паспорта,");

            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("выдан");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserPassportIssuerAndDate);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("кем и когда выдан)");

            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("сотрудник");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.OrgShortName);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(наименование организации, включая организационно-правовую форму)");

            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("действующий на основании Доверенности №");
            // This label is longer than the others, so cells 0 and 1 are merged (9.5 cm). The
            // warrant number is an underlined blank in cell 2, which receives no text.
            row.Cells[0].MergeRight = 1;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("от");
            row.Cells[4].Borders.Bottom.Visible = true;
            // The warrant start date is printed with two-digit day and month and a four-digit
            // year, separated by dots.
            row.Cells[4].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));
        }

        void SetTextAfterInfo(Section section)
        {
            Paragraph paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            // The sentence is built from three pieces. The optional middle piece adds an end date
            // only when the user has a custom certificate lifetime.
            string str = @"прошу зарегистрировать меня в Реестре Удостоверяющего центра АО «Орион», наделить полномочиями Пользователя Удостоверяющего центра АО «Орион», установленными Регламентом Удостоверяющего центра АО «Орион» и изготовить сертификат ключа подписи";
            if (custom_cert_life)
            {
                // The date comes from UserWarrantDateTo, formatted the same way as the start date
                // in SetOrgInfoTable.
                str += " со сроком действия до " + user.UserWarrantDateTo.ToString("dd.MM.yyyy");
            }
            str += " на основании предоставленного файла запроса на сертификат ключа подписи в соответствии с указанными в настоящем заявлении данными:";

            paragraf.AddText(str);

            // The trailing empty paragraph adds spacing after the request text.
            paragraf = section.AddParagraph();
        }

        void CertificateTableAndAfterText(Section section)
        {
            Table table = section.AddTable();

            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            // Unlike the borderless tables above, this table shows a grid on all cells. It is
            // indented 1.5 cm and has columns of 4.5, 7.0 and 4.0 cm.
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "1.5cm";
            table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row[0].AddParagraph("CommonName (CN)");
            // Each subject row puts the value in cells 1 and 2 merged. Only the final key-usage
            // row uses all three columns separately.
            row[1].MergeRight = 1;
            // A missing DN key prints an empty cell instead of throwing. The eight rows from CN to
            // C therefore always appear, in this fixed order, whatever the DN holds.
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("OrganizationUnit (OU)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("OU") ? user.UserDn["OU"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Title (T)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);

            // UN is the only optional subject row: it is added only when the DN contains that key,
            // so the table has nine or ten rows before the key-usage row.
            if (user.UserDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row[0].AddParagraph("UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }


            //Extended Key Usage
            string ekuName = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            // ekuName and ekuOid are parallel lists joined by CRLF; line i of the name cell
            // belongs to line i of the OID cell. Any name added must get its OID appended in the
            // same step, or the two columns stop lining up.
            string ekuOid = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";

            // At most one system-specific pair is appended. Any other ExSystem value keeps only
            // the three base entries.
            if (this.user.ExSystem == ExternalSystemType.AS_ETRAN)
            {
                ekuName += "\r\nПользователь системы ЭТРАН";
                ekuOid += "\r\n(1.2.643.3.37.2.1.1.1)";
            }
            else if (this.user.ExSystem == ExternalSystemType.AS_ETP_TFR)
            {
                ekuName += "\r\nПользователь электронной торгово-закупочной площадки";
                ekuOid += "\r\n(1.2.643.3.37.2.1.2)";
            }
            else if (this.user.ExSystem == ExternalSystemType.AS_METRAN)
            {
                ekuName += "\r\nПользователь ЭТП Меркурий";
                ekuOid += "\r\n(1.2.643.3.37.2.2.1)";
            }

            // The last row has no merge, so the names sit in the 7 cm cell and the matching OIDs
            // beside them in the 4 cm cell.
            row = table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            row[1].AddParagraph(ekuName);
            row[2].AddParagraph(ekuOid);
        }

        void SetTableZENVENEX(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 40;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.2cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «Орион»");

            row = table.AddRow();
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
            row.Cells[0].VerticalAlignment= VerticalAlignment.Top;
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

        void SetDocHeaderContinue(Section section)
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

            // This heading repeats the appendix reference from SetDocHeader, using the same
            // agent-scheme choice, at the top of page two.
            Row row = table.AddRow();
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            if (user.IsAgentScheme)
            {
                row.Cells[1].AddParagraph("Приложение №1" + Environment.NewLine + "к Регламенту (агентская схема) Удостоверяющего центра АО \"Орион\"");
            }
            else
            {
                row.Cells[1].AddParagraph("Приложение №3" + Environment.NewLine + "к Регламенту Удостоверяющего центра АО \"Орион\"");
            }

            // In the second row, the left cell carries the "for legal entities" caption and the
            // right cell the continuation note. Both go in the same row, unlike the first-page
            // header, which uses separate rows.
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для юридических лиц");

            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("(продолжение)");
        }

        void PrintBase64Request(Section section)
        {
            Paragraph paragraf = section.AddParagraph();
            paragraf.Style = "Bold";
            paragraf.AddText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");


            paragraf = section.AddParagraph();
            paragraf.Style = "MonoSpace";
            paragraf.AddLineBreak();
            // The request is framed by PEM-style BEGIN and END lines inside the same monospaced
            // paragraph.
            paragraf.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraf.AddLineBreak();
            // The stored Base64 is decoded and re-encoded with InsertLineBreaks, which rewraps it
            // into 76-character lines whatever its original layout. Input that is not valid Base64
            // makes FromBase64String throw a FormatException, and the document is not built.
            string str = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraf.AddText(str);
            paragraf.AddLineBreak();
            paragraf.AddText("-----END NEW CERTIFICATE REQUEST-----");
            paragraf.AddLineBreak();
            paragraf.AddLineBreak();
        }

        void PrintConsentValidityKeyText(Section section)
        {
            Paragraph paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            // Both wordings end with "not later than", and the date table that
            // PrintConsentValidityKey adds next completes the sentence. IsCertLifeDateExists only
            // picks the wording; the date itself always comes from RequestLiveUntil.
            if (user.IsCertLifeDateExists)
            {
                paragraf.AddText("Согласен с тем, что срок действия моего ключа электронной подписи истекает не позднее");
            }
            else
            {
                paragraf.AddText("Согласен с тем, что срок действия моего ключа электронной подписи составляет один год со сроком окончания его действия не позднее");
            }

            // The empty paragraph separates the sentence from the date table that follows.
            paragraf = section.AddParagraph();
        }

        void PrintGTAIText(Section section)
        {
            Paragraph paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            // This reference closes the consent block after the date table. CreatePage adds it
            // only together with the date.
            paragraf.AddText("(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»).");

            paragraf = section.AddParagraph();
        }

        void PrintConsentValidityKey(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";
            // The seven narrow columns lay out a date line: opening quote, day, closing quote,
            // month, a fixed "20", the last two year digits, and the year suffix. Together with
            // the indent the line is 5.7 cm wide.
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left; //«
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left; //»
            table.AddColumn("2cm").Format.Alignment = ParagraphAlignment.Left; //месяц
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left; //20
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left; //г.

            Row row = table.AddRow();
            // Value is safe only because CreatePage calls this method inside its HasValue check.
            // Calling it elsewhere with no date would throw InvalidOperationException.
            DateTime requestLiveUntil = user.RequestLiveUntil.Value;

            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("«");
            row[1].Borders.Bottom.Visible = true;
            // The day is printed without padding, so the 5th shows as "5".
            row[1].AddParagraph(requestLiveUntil.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph("»");
            // The month number is turned into text by the inherited MonthToString and shown
            // centred and underlined.
            row[3].AddParagraph(this.MonthToString(requestLiveUntil.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;
            row[4].Format.Alignment = ParagraphAlignment.Right;
            row[4].AddParagraph("20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            // Substring(2) keeps the last two digits of a four-digit year, which follow the fixed
            // "20" in column 4. For example, 2031 prints "20" then "31".
            row[5].AddParagraph(requestLiveUntil.Year.ToString().Substring(2));
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph("г.");
        }

        void PrintPersonalDataAgreement(Section section)
        {
            Paragraph paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            // These four paragraphs have the same justified, 1 cm first-line-indented format and
            // differ only in their fixed text. The last empty paragraph adds space before the
            // signature table.
            paragraf.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            paragraf.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «Орион» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            paragraf.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «Орион» сведений о его отзыве.");


            paragraf = section.AddParagraph();
            paragraf.Format.Alignment = ParagraphAlignment.Justify;
            paragraf.Format.FirstLineIndent = "1.0cm";
            paragraf.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «Орион» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraf = section.AddParagraph();
        }

        void PrintSignatureTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";
            // The 9 cm first column holds the signer's label. The eight narrow columns to its
            // right are merged in different ways by each row, so the signature line, name line and
            // date line share one column grid.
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
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            row[0].AddParagraph("Уполномоченный представитель организации," + Environment.NewLine + "регистрирующийся в Удостоверяющем центре");
            // Cells 1–3 (1.7 + 0.8 + 0.5 = 3.0 cm) form the underlined signature space. Cells 5–8
            // (0.7 + 1.7 + 1.2 + 0.8 = 4.4 cm) form the underlined name space, and cell 4 stays
            // empty between them.
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            // IsNullOrEmpty is used here as an extension on the string. With an empty user name
            // the name cell stays blank and no declension call is made.
            if (!user.UserName.IsNullOrEmpty())
            {
                string fio_s, fio_n, fio_f;
                // GetSNM splits the full name into three parts. The printed form is the first part
                // followed by the first letters of the other two, each with a dot and no space
                // between them. For example, "Abc", "Def", "Ghi" gives "Abc D.G.", and an empty
                // third part gives "Abc D.".
                DeclensionBLL.GetSNM(user.UserName, out fio_s, out fio_n, out fio_f);
                string FIO = string.Format("{0} {1}{2}",
                    fio_s,
                    fio_n.IsNullOrEmpty() ? string.Empty : fio_n.Substring(0, 1) + ".",
                    fio_f.IsNullOrEmpty() ? string.Empty : fio_f.Substring(0, 1) + ".");

                // When customPadeg is present and asks for user initials, the stored
                // CustomUserInitials string is printed between slashes instead of the computed
                // form.
                if(this.customPadeg != null && customPadeg.UserInitials)
                {
                    row.Cells[5].AddParagraph("/" + user.CustomUserInitials + "/");
                }
                else
                {
                    row.Cells[5].AddParagraph("/" + FIO + "/");
                }
            }

            // The caption row repeats the same merges as the row above, so "signature" and
            // "Surname I.O." sit centred under their underlines.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            // An empty row separates the signature captions from the date line.
            row = table.AddRow();

            // Cells 1 and 3 hold the quote marks, with an empty cell 2 between them. Cells 4–6 are
            // merged into one underlined blank, and cell 8 ends the line with the year suffix.
            row = table.AddRow();
            row[1].Format.Alignment = ParagraphAlignment.Right;
            row[1].AddParagraph("«");
            row[3].Format.Alignment = ParagraphAlignment.Left;
            row[3].AddParagraph("»");
            row[4].MergeRight = 2;
            row[4].Borders.Bottom.Visible = true;
            row[4].Format.Alignment = ParagraphAlignment.Center;
            row[7].Format.Alignment = ParagraphAlignment.Right;
            row[8].AddParagraph("г.");

            // The final row prints the seal-place abbreviation left-aligned under the signer's
            // label, as the last content of the document.
            row = table.AddRow();
            row[0].Format.Alignment = ParagraphAlignment.Left;
            row[0].AddParagraph("М.П.");
        }
    }
}
