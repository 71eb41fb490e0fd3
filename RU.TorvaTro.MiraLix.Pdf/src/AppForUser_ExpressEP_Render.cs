/*
 * Builds a two-page A4 application form as a MigraDoc document for one user and a warrant number,
 * and stores it in the document field inherited from AbstractRender. The constructor builds the
 * whole document at once: styles first, then one section that lays out, in order, a header, a
 * fill-in identity table, the request text, a certificate subject table with key-usage lines, a
 * consent paragraph and a signature block. A page break then starts the continuation page: the
 * header again with a continuation mark, the personal data consent text and a second signature
 * block. Every table is 17 cm wide, which is A4's 21 cm minus the 2.5 cm left and 1.5 cm right
 * margins.
 */
using System;
using Pdf.Bims.Common;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using PdfSharpCore.Pdf;
using Ex = RU.TorvaTro.MiraLix.Pdf.Ex;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class AppForUser_ExpressEP_Render : AbstractRender
    {
        /// <summary>
        /// Source of all personal and certificate data on the form; read by every table builder
        /// without a null check, so it must be set before CreateDocument runs.
        /// </summary>
        Ex.User user = null;
        /// <summary>
        /// Printed after the warrant label; a null value prints as an empty underlined cell rather
        /// than failing.
        /// </summary>
        string warrantNumber = null;

        public AppForUser_ExpressEP_Render(Ex.User user, string warrantNumber)
        {
            this.user = user;
            this.warrantNumber = warrantNumber;
            // The document is fully built here, so the user's values are read once at
            // construction; later changes to the fields have no effect on the output.
            this.CreateDocument();
        }

        /// <summary>
        /// Создание документа
        /// </summary>
        private void CreateDocument()
        {
            this.document = new Document();
            this.document.Info.Title = "Aplication for registration";
            this.document.Info.Author = "";
            // Styles are defined before any content so that the style names assigned to tables,
            // rows and paragraphs in CreatePage already exist.
            this.DefineStyles();
            this.CreatePage();
        }

        /// <summary>
        /// Определение стилей
        /// </summary>
        private void DefineStyles()
        {
            // All custom styles derive from "Normal" and set every font property explicitly.
            // Content refers to them only by string name ("Table", "TableSmall", "SmallHeader",
            // "Bold", "MonoSpace"), so renaming a style here means updating those strings too.
            Style style = this.document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("SmallHeader", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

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
            style.Font.Color = Colors.Blue;

            style = this.document.Styles.AddStyle("TableSpaceRow", "Normal");
            style.Font.Name = "Times New Roman";
            // A 4-point font, so a row in this style is much shorter than a normal 12-point row.
            style.Font.Size = 4;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("MonoSpace", "Normal");
            // A fixed-width font; PrintBase64Request uses it for the request text, whose lines are
            // all the same length.
            style.Font.Name = "Courier New";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Создание страницы
        /// </summary>
        private void CreatePage()
        {
            // Everything goes into this single section; the second page comes from the page break
            // below rather than from a new section, so both pages share these page settings.
            Section section = this.document.AddSection();

            #region Page setup
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            // With A4 at 21 cm, these left and right margins leave 17 cm of usable width, which is
            // the sum of column widths in each full-width table below.
            section.PageSetup.LeftMargin = "2.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";
            #endregion

            #region DefHeader

            SetDocHeader(section, false);

            #endregion

            #region OrgInfoTable

            SetOrgInfoTable(section);

            #endregion

            #region MiddleText

            // Each empty paragraph with a line break adds vertical space between blocks; removing
            // them would make the tables and text run together.
            section.AddParagraph().AddLineBreak();
            SetTextAfterInfo(section);

            #endregion
            
            #region CertTable

            section.AddParagraph().AddLineBreak();
            CertificateTableAndAfterText(section);

            #endregion

            #region AfterCertTableText

            section.AddParagraph().AddLineBreak();
            SetTextAfterCertificate(section);

            #endregion

            #region SignatureTable

            section.AddParagraph().AddLineBreak();
            PrintSignatureTable(section);

            #endregion

            #region PersonalDataAgreement
            // Starts the continuation page. Passing true to SetDocHeader adds the continuation
            // note, and the signature table is repeated so that this page is signed as well.
            section.AddPageBreak();
            SetDocHeader(section, true);

            section.AddParagraph().AddLineBreak();
            PrintPersonalDataAgreement(section);
            PrintSignatureTable(section);
            #endregion
        }

        /// <summary>
        /// Создание заголовка
        /// </summary>
        /// <param name="section"></param>
        private void SetDocHeader(Section section, bool isContinue)
        {
            Table table = null;

            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            // Color and width are set, but with Visible false nothing is drawn; individual cells
            // elsewhere switch their bottom border on to make underlines.
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.AddColumn(Unit.FromCentimeter(3.5)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(13.5)).Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[1].Style = "SmallHeader";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph = row.Cells[1].AddParagraph("Приложение №2 к Регламенту взаимодействия Оператора предоставления услуг\r\nУдостоверяющего центра АО «RALVOVIK» с Пользователями Удостоверяющего центра");

            row = table.AddRow();
            // Column 0 of this row is styled but gets no text, so on the first page this row is
            // just blank space.
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            if (isContinue)
            {
                row.Cells[1].Style = "SmallHeader";
                row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
                row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
                row.Cells[1].AddParagraph("(продолжение)");
            }

            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для юридических лиц");
        }

        /// <summary>
        /// Вставляем информативную таблицу
        /// </summary>
        /// <param name="section"></param>
        private void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.AddColumn(Unit.FromCentimeter(2.2)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(6.3)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(3.0)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(1.0)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(4.0)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.5)).Format.Alignment = ParagraphAlignment.Left;
            //Заявление на регистрацию Пользователя
            //в Удостоверяющем центре АО «RALVOVIK» и на изготовление сертификата ключа
            //подписи пользователя Удостоверяющего центра АО «RALVOVIK»
            //(защищенное хранилище)
            Row row = table.AddRow();
            // MergeRight 5 joins cell 0 with the five cells to its right, so the title spans all
            // six columns.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя\r\nв Удостоверяющем центре АО «RALVOVIK» и на изготовление сертификата ключа\r\nподписи пользователя Удостоверяющего центра АО «RALVOVIK»\r\n(защищённое хранилище)");

            // An empty row used as a blank line between the title and the first field.
            row = table.AddRow();

            //Я сотрудник
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            // Columns 1 to 4 are merged (6.3 + 3.0 + 1.0 + 4.0 = 14.3 cm). Its bottom border is
            // the only visible line, so the name sits on an underline.
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            // Applying the row style makes every cell of the caption row use the 8-point font,
            // while the value rows stay at 12 points.
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");

            row = table.AddRow();
            // The passport rows have no label in column 0, so the value cell starts at column 0
            // and spans columns 0 to 4. The caption below is still centered over columns 1 to 4
            // only.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].AddParagraph(user.UserPassportSn);
            row.Cells[5].AddParagraph(",");

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(серия и номер паспорта,");

            row = table.AddRow();
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].AddParagraph(user.UserPassportIssuerAndDate);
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
            // The label needs more room than column 0 alone, so it spans columns 0 and 1 (2.2 +
            // 6.3 = 8.5 cm). That leaves column 2 (3.0 cm) for the number, column 3 for the word
            // "от" and column 4 (4.0 cm) for the date.
            row.Cells[0].MergeRight = 1;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[2].AddParagraph(this.warrantNumber ?? String.Empty);
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("от");
            row.Cells[4].Borders.Bottom.Visible = true;
            // The format gives a two-digit day, two-digit month and four-digit year separated by
            // literal dots; the dots are literal characters in a custom .NET format and do not
            // depend on culture.
            row.Cells[4].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));
        }

        /// <summary>
        /// Ставим текст перед таблицей сертификатов
        /// </summary>
        /// <param name="section"></param>
        private void SetTextAfterInfo(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("прошу:");

            paragraph = section.AddParagraph();

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("1. зарегистрировать меня в Реестре Удостоверяющего центра АО «RALVOVIK», наделить полномочиями Пользователя Удостоверяющего центра АО «RALVOVIK», установленными Регламентом Удостоверяющего центра АО «RALVOVIK»;");
            paragraph = section.AddParagraph();

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("2. сформировать ключи подписи и изготовить сертификат ключа подписи в соответствии с указанными в настоящем заявлении идентификационными данными и областями использования ключа:");
            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Writes the third numbered request, about authorization keys, as one justified paragraph
        /// indented like the first two. CreatePage does not call it, so the printed form ends its
        /// list at item 2.
        /// </summary>
        private void SetTextAfterInfoContinue(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("3. сформировать авторизационные ключи подписи и изготовить авторизационный сертификат ключа подписи в соответствии с указанными в настоящем заявлении идентификационными данными:");
        }

        /// <summary>
        /// Создаём таблицу с информацией о сертификате и после неё ставим текст
        /// </summary>
        /// <param name="section"></param>
        private void CertificateTableAndAfterText(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = Unit.FromCentimeter(0.5);
            table.AddColumn(Unit.FromCentimeter(4.5)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(7.0)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(4.0)).Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            //CommonName (CN)
            //E-Mail (E)
            //Organization (O)
            //OrganizationUnit (OU)
            //Title (T)
            //Locality (L)
            //State (S)
            //Country (C)
            //UnstructuredName (UN)
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
            // A key missing from UserDn still produces the row, with an empty value cell, so the
            // attributes CN through C always appear in this fixed order.
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("OrganizationUnit (OU)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("OU") ? user.UserDn["OU"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Title (T)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : String.Empty);

            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : String.Empty);

            // Unlike the attributes above, UN gets a row only when the key is present; otherwise
            // the table goes straight from Country to the key-usage row.
            if (user.UserDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row[0].AddParagraph("UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }


            //прописываем Enhanced Key Usage в таблицу
            string keyUsage = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            string oidUsage = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)"; //проверка подлинности клиента + защищенная электронная почта + Пользователь центра регистрации

            // At most one external-system entry is appended, and only for the three listed values;
            // any other value keeps the three base lines. Each branch adds one line to both
            // strings, so line n of the description in column 1 stays level with line n of the
            // identifier in column 2.
            if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.ETRAN)
            {
                keyUsage += "\r\nПользователь системы ЭТРАН";
                oidUsage += "\r\n(1.2.643.3.37.2.1.1.1)";
            }
            else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.ETZP)
            {
                keyUsage += "\r\nПользователь электронной торгово-закупочной площадки";
                oidUsage += "\r\n(1.2.643.3.37.2.1.2)";
            }
            else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.MERCURY)
            {
                keyUsage += "\r\nПользователь ЭТП Меркурий";
                oidUsage += "\r\n(1.2.643.3.37.2.2.1)";
            }

            row = table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            // This row does not merge column 1, so the descriptions get 7 cm and the identifiers
            // their own 4 cm column.
            row[1].AddParagraph(keyUsage);
            row[2].AddParagraph(oidUsage);
        }

        /// <summary>
        /// Adds one justified paragraph agreeing to storage of the signing key. The regulation
        /// number and date are left as blank lines and underscores to be filled in by hand.
        /// </summary>
        private void SetTextAfterCertificate(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("Согласен на хранение сформированного по данному Заявлению моего ключа подписи на программно-аппаратных средствах (защищенное хранилище) Удостоверяющего центра АО «RALVOVIK», а также использование моего ключа подписи в соответствии с п.10.8 Регламента Удостоверяющего центра АО «RALVOVIK»  №________________ от «____» __________2015г.");
        }

        /// <summary>
        /// Затекстовка запроса в base_64
        /// </summary>
        /// <param name="section"></param>
        private void PrintBase64Request(Section section)
        {
            string str;
            Paragraph paragraph;

            paragraph = section.AddParagraph();
            paragraph.Style = "Bold";
            paragraph.AddText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");

            paragraph = section.AddParagraph();
            paragraph.Style = "MonoSpace";
            paragraph.AddLineBreak();
            paragraph.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();
            // Decoding and re-encoding the stored text normalizes it and wraps it with
            // InsertLineBreaks, which breaks lines every 76 characters. Convert.FromBase64String
            // throws a FormatException if the stored value is not valid Base64.
            str = Convert.ToBase64String(Convert.FromBase64String(this.user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraph.AddText(str);
            paragraph.AddLineBreak();
            paragraph.AddText("-----END NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        /// <summary>
        /// Writes the personal data consent as four paragraphs with a 1 cm first-line indent; only
        /// the first sets Normal style and justification. The trailing empty paragraph leaves a gap
        /// before the signature table that CreatePage adds next.
        /// </summary>
        private void PrintPersonalDataAgreement(Section section)
        {
            Paragraph paragraph;

            paragraph = section.AddParagraph();
            paragraph.Style = "Normal";
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «RALVOVIK» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «RALVOVIK» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = Unit.FromCentimeter(1.0);
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «RALVOVIK» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }

        /// <summary>
        /// Builds a borderless nine-column signature block (9.0 + 1.5 + 0.8 + 0.5 + 0.8 + 0.7 + 1.7
        /// + 1.2 + 0.8 = 17 cm). Row one has the representative label, an underlined signature area
        /// in columns 1 to 3 (2.8 cm) and an underlined name area in columns 5 to 8 (4.4 cm). Small
        /// captions sit under those two areas, then a blank spacer row and a handwritten date line.
        /// </summary>
        private void PrintSignatureTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.AddColumn(Unit.FromCentimeter(9.0)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(1.5)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.8)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.5)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.8)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.7)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(1.7)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(1.2)).Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn(Unit.FromCentimeter(0.8)).Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row[0].AddParagraph("Уполномоченный представитель организации,\r\nрегистрирующийся в Удостоверяющем центре");
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;
            string Fam, Name, PatrName;
            // With an empty or null user name, the name cell is left blank and only the underline
            // is printed.
            if (!String.IsNullOrEmpty(user.UserName))
            {
                // The name is first passed through the shared ToUpperFirstLetter helper. GetSNM
                // then fills the three out values, used here as surname, given name and
                // patronymic.
                PadegNet.DeclensionBLL.GetSNM(global::Pdf.Bims.Common.Common.ToUpperFirstLetter(user.UserName), out Fam, out Name, out PatrName);
                // The surname is kept whole and the other two parts are cut to a first letter and
                // a dot. For parts "Surname", "Name" and "Patr" this gives "Surname N.P.", printed
                // as "/Surname N.P./". If both initials are empty, the result keeps the separating
                // space, giving "/Surname /".
                string surNameWithPointsOnly = String.Format("{0} {1}{2}",
                    Fam,
                    (String.IsNullOrEmpty(Name) ? string.Empty : Name.Substring(0, 1) + "."),
                    (String.IsNullOrEmpty(PatrName) ? string.Empty : PatrName.Substring(0, 1) + "."));
                row.Cells[5].AddParagraph("/" + surNameWithPointsOnly + "/");
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            // Alignment set on the row applies to all its cells, so both captions are centered
            // under their underlined areas.
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            // An empty row that separates the signature line from the date line.
            row = table.AddRow();

            row = table.AddRow();
            // The row reads «, blank day, », then the month and "г.". The opening quote is
            // right-aligned against the blank day cell in column 2. Column 2 has no underline,
            // while the month area (columns 4 to 6, 3.2 cm) is underlined.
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
