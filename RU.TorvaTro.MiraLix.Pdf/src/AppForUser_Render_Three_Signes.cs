/*
 * Builds a two-page A4 MigraDoc application form from a User record as soon as the class is
 * constructed. The constructor stores its inputs and calls CreateDocument, which defines named
 * styles and then runs CreatePage. CreatePage calls private helpers in a fixed order, and each
 * appends tables and paragraphs in page order to one section: an optional CODE39 order barcode,
 * certificate subject fields, the PKCS#10 request in Base64, consent texts and signature blocks.
 * When detached CMS signatures over appContent are supplied, FillSigner checks each one with
 * SignedCms, reads signer details from the certificate through BouncyCastle, and prints them in a
 * bordered box that is shaded pink on a name or INN mismatch. The barcode image is written to a
 * file whose path goes into the inherited tempFiles list, and the image shape refers to that file
 * by path.
 */
using PadegNet;
using System;
using System.Collections;
using System.Drawing;
using System.IO;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;

using Org.BouncyCastle.Asn1;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using Org.BouncyCastle.X509;

using RU.TorvaTro.MiraLix.Pdf.Ex;
using BarcodeLib;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// All building happens inside the constructor, so an instance is single-use. Once construction
    /// returns, the inherited document field holds the finished object model and nothing in this
    /// class rebuilds it.
    /// </summary>
    public class AppForUser_Render_Three_Signes : AbstractRender
    {
        #region Private Fields

        /// <summary>
        /// Switches that override single printed values. When it is null, or when a given flag is
        /// off, initials and the boss title are derived from the user's own name and title fields
        /// instead of the matching Custom* properties of user.
        /// </summary>
        private readonly CustomPadeg customPadeg;
        /// <summary>
        /// Detached signature of the certificate owner over appContent. When null, no verification
        /// box is added under the owner's signature block; when set, it is verified each time that
        /// block is printed.
        /// </summary>
        private readonly byte[] certOwnderSign;
        /// <summary>
        /// Detached signature of the head of the organisation over appContent. FillSigner compares
        /// its signer name with user.BossName instead of user.UserName.
        /// </summary>
        private readonly byte[] orgHeaderSign;
        /// <summary>
        /// The signed bytes that both signatures are verified against. A null or zero-length array
        /// makes VerifySign return an empty-data message before any decoding, and the signer
        /// details then come out blank.
        /// </summary>
        private readonly byte[] appContent;
        private User user = null;
        /// <summary>
        /// Folder for the barcode image file. It is combined with a random file name, so repeated
        /// renders into the same folder do not overwrite each other's images.
        /// </summary>
        private string tempFilePath = null;
        /// <summary>
        /// Computed once in the constructor. When true, SetTextAfterInfo adds the user's warrant
        /// end date to the request sentence.
        /// </summary>
        private bool custom_cert_life = false;

        #endregion

        #region Public Constructors

        /// <summary>
        /// Every field is assigned before CreateDocument runs because the page builders read user,
        /// customPadeg, both signatures, appContent and custom_cert_life. Moving the CreateDocument
        /// call above these assignments would make the first access to user fail on null.
        /// </summary>
        public AppForUser_Render_Three_Signes(User user, string tempFilePath, 
            CustomPadeg customPadeg, byte[] appContent, byte[] certOwnderSign, byte[] orgHeaderSign)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;
            this.certOwnderSign = certOwnderSign;
            this.orgHeaderSign = orgHeaderSign;
            this.appContent = appContent;
            custom_cert_life = CustomCertLife.IsCustom(user);
            // создать документ
            CreateDocument();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Создание документа
        /// </summary>
        private void CreateDocument()
        {
            // A new Document replaces whatever the inherited field held. DefineStyles must run
            // before CreatePage, because later code assigns styles by name and expects every name
            // it uses to exist already.
            this.document = new Document();
            document.Info.Title = "Aplication for registration";
            document.Info.Author = "";
            DefineStyles();
            CreatePage();
        }

        /// <summary>
        /// Each custom style derives from Normal but sets its own font name, size, bold and italic
        /// values explicitly, so a later change to Normal does not change them. Style names act as
        /// string keys in Style assignments across the class, so renaming one here means changing
        /// every place that uses it.
        /// </summary>
        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style Normal = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            Normal.Font.Name = "Times New Roman";
            // 11 pt applies to any paragraph or table that sets no style of its own, such as the
            // request sentence in SetTextAfterInfo.
            Normal.Font.Size = 11;
            Normal.Font.Bold = false;
            Normal.Font.Italic = false;

            // 10 pt style for the annex note in the top-right header cell and for the key-validity
            // consent sentence, its date table and the reference sentence after it.
            Style style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;            
            

            // 9 pt style for the four justified paragraphs of the personal-data consent.
            style = document.Styles.AddStyle("HeaderSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Base style for most tables here. At 11 pt it matches Normal, so table text has the
            // same size as body text.
            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // 8 pt style for the small captions under underlined fill-in fields and for the "for
            // legal entities" label.
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = true;

            // Used for the heading line above the Base64 request.
            style = document.Styles.AddStyle("Bold", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = true;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = MigraDocCore.DocumentObjectModel.Colors.Blue;

            style = document.Styles.AddStyle("TableSpaceRow", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 4;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // A monospaced font keeps the 76-character Base64 lines equal in width, so the request
            // prints as a straight-edged block.
            style = document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

        }

        /// <summary>
        /// Builds both pages in reading order. Page one holds the barcode, header, personal data,
        /// request sentence, certificate table and owner's signature; page two holds the
        /// continuation header, Base64 request, optional validity consent, personal-data consent
        /// and both signatures. Margins of 1.5 cm on a 21 cm wide A4 page leave 18 cm of content
        /// width, which the header tables fill exactly with 4 cm + 14 cm columns.
        /// </summary>
        private void CreatePage()
        {
            Section section = this.document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;

            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // Штрихкод
            AddHeaderBarcode(section);
            // Заголовок
            SetDocHeader(section);

            // Данные об организации и пользователе
            SetOrgInfoTable(section);
            // A paragraph holding one line break serves as vertical spacing between blocks. The
            // same pattern follows the request sentence and the certificate table.
            section.AddParagraph().AddLineBreak();

            // Текст после блока с информацие об организации.
            SetTextAfterInfo(section);
            section.AddParagraph().AddLineBreak();

            // Блок с атрибутами сертификата и текст после него
            CertificateTableAndAfterText(section);
            section.AddParagraph().AddLineBreak();

            // создание пустых таблиц с линиями

            // Таблица
            MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";

            //сверхнизу - Подпись
            PrintSignatureTable(section);

            // Three line breaks leave room under the owner's signature block before the page
            // break.
            Paragraph paragraph = null;
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // Everything added after this break starts on page two, which opens with the
            // continuation header.
            section.AddPageBreak();
            SetDocHeaderContinue(section);
            section.AddParagraph().AddLineBreak();
            PrintBase64Request(section);

            // The validity date block is printed only when RequestLiveUntil has a value.
            // PrintConsentValidityKey casts it straight to DateTime, so this check is that
            // method's precondition. The three calls must keep their order because the date table
            // completes the sentence printed just before it.
            if (user.RequestLiveUntil != null)
            {
                PrintConsentValidityKeyText(section);
                PrintConsentValidityKey(section);
                PrintGTAIText(section);
            }

            // Согласие на обработку и размещение ПД
            PrintPersonalDataAgreement(section);

            // Подпись владельца сертификата
            PrintSignatureTable(section);
            // Spacing between the owner's block just added, which repeats the page-one block and
            // verifies certOwnderSign again, and the head-of-organisation block that follows.
            section.AddParagraph().AddLineBreak();

            // Подпись уполномоченного лица
            PrintOrgHeaderSignatureTable(section);
        }

        /// <summary>
        /// With a null or empty OrderNumber the method returns before creating a file or an image,
        /// so the page starts directly with the header table.
        /// </summary>
        private void AddHeaderBarcode(Section section)
        {
            if (string.IsNullOrEmpty(user.OrderNumber))
                return;

            // '*' - стартовый и конечный символ в CODE39
            string orderForBarcode = String.Format("*{0}*", user.OrderNumber);
            // CODE39 uses '*' as start and stop symbol. An order number such as "A17" becomes
            // "*A17*", and because the same string is set as AlternateLabel, the printed label
            // under the bars shows the asterisks too.
            string folder = tempFilePath;
            string imagePath = Path.Combine(folder, Path.GetRandomFileName());
            // The path is added to tempFiles before the file exists, so it is already tracked if
            // encoding or saving throws.
            tempFiles.Add(imagePath);

            using (BarcodeLib.Barcode barCode = new BarcodeLib.Barcode())
            {
                // The extended CODE39 variant covers full ASCII, so characters outside the basic
                // CODE39 set, such as lowercase letters, can be encoded.
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;
                barCode.IncludeLabel = true;
                barCode.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8, FontStyle.Bold);
                barCode.AlternateLabel = orderForBarcode;
                // The barcode is encoded as a 205 × 30 pixel image. The using blocks dispose both
                // the bitmap and the encoder once the file is saved, so only the file on disk
                // remains for MigraDoc to read by path.
                using (System.Drawing.Image barCodeImage = barCode.Encode(type, orderForBarcode, 205, 30))
                {
                            barCodeImage.Save(imagePath);
                }
            }

            MigraDocCore.DocumentObjectModel.Shapes.Image image = section.AddImage(imagePath);
            image.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Сверху - заголовок обращения с информацией о сервисе и
        /// о получателе.
        /// </summary>
        /// <param name="section"></param>
        private void SetDocHeader(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // Two borderless columns of 4 cm + 14 cm fill the 18 cm content width. The left column
            // stays empty on the first row so the annex note sits right-aligned at the top right.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("Приложение №1\r\nк Регламенту (агентская схема) Удостоверяющего центра АО \"Вектор\"");

            // This row gets a style and alignment but no text, so it only adds vertical space.
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            // The third row carries the "for legal entities" label in the narrow left column in 8
            // pt.
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для юридических лиц");
        }

        private void SetOrgInfoTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // The column widths add up to 2.5 + 7 + 3 + 1 + 3 + 0.5 = 17 cm, which together with
            // the 1 cm left indent fills the 18 cm content width.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "1.0cm";

            table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // MergeRight of 5 joins cell 0 with the next five cells, so the centred title spans
            // all six columns.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя\r\nв Удостоверяющем центре АО «Вектор»\r\n(регистрация на основании файла запроса на сертификат)");
            

            // An empty row used as spacing between the title and the first field.
            row = table.AddRow();
            
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            // Cells 1–4 are merged into a 7 + 3 + 1 + 3 = 14 cm cell whose bottom border forms the
            // fill-in line. Cell 5, the 0.5 cm column, holds the trailing comma.
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;

            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");

            // Caption row under the field above, in 8 pt and centred over the same merged span so
            // the caption lines up with the underline. Each of the four fields in this table uses
            // the same pair of rows.
            row = table.AddRow();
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
        }

        private void SetTextAfterInfo(Section section)
        {
            MigraDocCore.DocumentObjectModel.Paragraph paragraph = null;

            // The sentence is built from fixed parts, with an optional end date inserted in the
            // middle. For example, a warrant end date of 5 March 2030 adds the phrase ending in
            // "05.03.2030" before the closing clause. When custom_cert_life is false, the two
            // fixed parts join directly.
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            string text = "прошу зарегистрировать меня в Реестре Удостоверяющего центра АО «Вектор», " +
                "наделить полномочиями Пользователя Удостоверяющего центра АО «Вектор», " +
                "установленными Регламентом Удостоверяющего центра АО «Вектор» и изготовить сертификат ключа подписи";
            if (custom_cert_life)
            {
                text += " со сроком действия до " + user.UserWarrantDateTo.ToString("dd.MM.yyyy");
            }
            text += " на основании предоставленного файла запроса на сертификат ключа подписи " +
                "в соответствии с указанными в настоящем заявлении данными:";
            paragraph.AddText(text);

            // The trailing empty paragraph adds space before the certificate table, in addition to
            // the line break that CreatePage adds after this method.
            paragraph = section.AddParagraph();
        }

        private void CertificateTableAndAfterText(Section section)
        {
            // This is the one table on page one with visible borders. Its columns of 4.5 + 7 + 4
            // cm plus the 1.5 cm indent add up to 17 cm.
            MigraDocCore.DocumentObjectModel.Tables.Table Certificate_table = section.AddTable();
            Certificate_table.Style = "Table";
            Certificate_table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            Certificate_table.Borders.Width = 0.25;
            Certificate_table.Borders.Visible = true;
            Certificate_table.Rows.LeftIndent = "1.5cm";

            Certificate_table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            Certificate_table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            Certificate_table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = Certificate_table.AddRow();
            row[0].AddParagraph("CommonName (CN)");
            // Value cells merge columns 1 and 2 into one 11 cm cell. The ContainsKey check gives
            // an empty value when a DN key is missing, so the eight standard rows always print,
            // even if some are blank.
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("OrganizationUnit (OU)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("OU") ? user.UserDn["OU"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("Title (T)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);

            row = Certificate_table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);

            // The unstructured-name row is added only when the DN has that key, so the table has
            // eight or nine subject rows.
            if (user.UserDn.ContainsKey("UN"))
            {
                row = Certificate_table.AddRow();
                row[0].AddParagraph("UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }
            
            // Labels and identifiers are kept as two parallel strings joined with \r\n in the same
            // order, so the nth label in column 1 lines up with the nth identifier in column 2. A
            // new usage must be added to both strings at the same position.
            string extendedKeyUsageStr = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            string extendedKeyUsage = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";     
       
            // At most one extra label and identifier pair is added, chosen by ExSystem. Any other
            // value leaves the three base lines.
            if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.Etran)
            {
                extendedKeyUsageStr += "\r\nПользователь системы ЭТРАН";
                extendedKeyUsage += "\r\n(1.2.643.3.37.2.1.1.1)";
            } else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.Etp)
            {
                extendedKeyUsageStr += "\r\nПользователь электронной торгово-закупочной площадки";
                extendedKeyUsage += "\r\n(1.2.643.3.37.2.1.2)";
            } else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.Mercury)
            {
                extendedKeyUsageStr += "\r\nПользователь ЭТП Меркурий";
                extendedKeyUsage += "\r\n(1.2.643.3.37.2.2.1)";
            }

            // Unlike the subject rows, this row is not merged, so the labels and the identifiers
            // each get their own column.
            row = Certificate_table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            row[1].AddParagraph(extendedKeyUsageStr);
            row[2].AddParagraph(extendedKeyUsage);
        }

        private void SetTableZENVENEX(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            //Таблица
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
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «Вектор»");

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
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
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

        private void SetDocHeaderContinue(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // Same two-column 4 cm + 14 cm layout as SetDocHeader. The difference is that the
            // second row puts the legal-entities label in the left cell and a right-aligned
            // "(continuation)" marker in the right cell on the same line.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("Приложение №1\r\nк Регламенту (агентская схема) Удостоверяющего центра АО \"Вектор\"");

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

        private void PrintBase64Request(Section section)
        {
            string base64Request;

            // A bold heading, then one monospaced paragraph with marker lines above and below the
            // Base64 body, framed by line breaks in the PEM style.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Bold";
            paragraph.AddText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");

            paragraph = section.AddParagraph();
            paragraph.Style = "MonoSpace";
            paragraph.AddLineBreak();
            paragraph.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();
            // Decoding and then re-encoding turns whatever wrapping the stored string had into
            // 76-character lines. For example, a 1000-character value prints as 13 full lines plus
            // a 12-character line. Non-Base64 input throws FormatException and a null value throws
            // ArgumentNullException; neither is caught here, so either one ends construction.
            base64Request = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraph.AddText(base64Request);
            paragraph.AddLineBreak();
            paragraph.AddText("-----END NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        private void PrintConsentValidityKeyText(Section section)
        {
            Paragraph paragraph = null;

            // The sentence ends with "not later than" and no date; the table from
            // PrintConsentValidityKey supplies the date on the next lines. IsCertLifeDateExists
            // picks between wording with a bare end limit and wording with a one-year term.
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.Style = "Header";
            if (user.IsCertLifeDateExists)
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа электронной подписи истекает " +
                    "не позднее" );
            } else  {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа электронной подписи составляет " +
                    "один год со сроком окончания его действия не позднее" );
            }

            // An empty paragraph separates the sentence from the date table.
            paragraph = section.AddParagraph();
        }

        private void PrintGTAIText(Section section)
        {
            Paragraph paragraph = null;

            // Reference sentence printed after the date table, in the same Header style,
            // justification and 1 cm first-line indent as the sentence before the date, so the two
            // read as one passage.
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.Style = "Header";
            paragraph.AddText("(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»)." );

            paragraph = section.AddParagraph();
        }


        private void PrintConsentValidityKey(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // Seven narrow borderless columns form a date line of the shape «dd» month 20yy,
            // followed by the year abbreviation. The underlined cells hold the day, the month and
            // the last two digits of the year.
            table = section.AddTable();
            table.Style = "Header";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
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

            Row row = table.AddRow();

            // This cast needs RequestLiveUntil to have a value. CreatePage calls this method only
            // after checking it for null.
            DateTime dt = (DateTime)user.RequestLiveUntil;

            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("«");
            row[1].Borders.Bottom.Visible = true;
            // The day is printed without padding, so the 5th appears as "5".
            row[1].AddParagraph(dt.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph("»");
            // The month comes from the inherited MonthToString and goes into the 2 cm underlined,
            // centred column.
            row[3].AddParagraph(MonthToString(dt.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;
            row[4].Format.Alignment = ParagraphAlignment.Right;
            // The century is printed as a literal "20". The next cell takes the year string from
            // index 2, so 2031 becomes "31" and the date reads "20" then "31".
            row[4].AddParagraph("20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            row[5].AddParagraph( dt.Year.ToString().Substring(2) );
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph("г.");
        }


        private void PrintPersonalDataAgreement(Section section)
        {
            Paragraph paragraph = null;
            // Four justified 9 pt paragraphs with a 1 cm first-line indent hold the consent text.
            // The empty paragraph at the end adds space before the owner's signature block that
            // CreatePage adds next.
            paragraph = section.AddParagraph();
            paragraph.Style = "HeaderSmall";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Style = "HeaderSmall";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «Вектор» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Style = "HeaderSmall";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «Вектор» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Style = "HeaderSmall";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «Вектор» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }

        private void PrintSignatureTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // Nine columns with the 0.5 cm indent make up the signature line. The first row has
            // the label in column 0, the signature line in merged columns 1–3 (1.7 + 0.8 + 0.5 = 3
            // cm) and the name in merged columns 5–8 (0.7 + 1.7 + 1.2 + 0.8 = 4.4 cm).
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";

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
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[0].AddParagraph("Уполномоченный представитель организации,\r\nрегистрирующийся в Удостоверяющем центре");
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            string SurName, GivenName, Patronymic;
            // When UserName is empty, the name cell stays blank and the underline alone is
            // printed.
            if (!user.UserName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.UserName, out SurName, out GivenName, out Patronymic);
                // Builds "surname G.P." from the parts returned by DeclensionBLL.GetSNM, taking
                // the first character of each non-empty given name and patronymic. The initials
                // have no space between them. For example, the parts "Smith", "John" and "Paul"
                // give "/Smith J.P./"; an empty patronymic gives "/Smith J./".
                string username_initial = String.Format(
                            "{0} {1}{2}", SurName,
                            GivenName.IsNullOrEmpty() ? String.Empty : GivenName.Substring(0, 1) + ".",
                            Patronymic.IsNullOrEmpty() ? String.Empty : Patronymic.Substring(0, 1) + "."
                            );
                // With the customPadeg flag set, user.CustomUserInitials is printed as stored
                // between the slashes. This only happens inside the non-empty-UserName branch, so
                // a custom value alone does not fill the cell.
                if (customPadeg != null && customPadeg.UserInitials)
                {
                    row.Cells[5].AddParagraph("/" + user.CustomUserInitials + "/");
                }
                else
                {
                    row.Cells[5].AddParagraph("/" + username_initial + "/");
                }
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;            
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");
            
            // An empty row separates the name captions from the date line.
            row = table.AddRow();
            
            // Date line: "«" in column 1, column 2 blank for the day, "»" in column 3, a 0.8 + 0.7
            // + 1.7 = 3.2 cm underlined month space in merged columns 4–6, and the year
            // abbreviation in column 8.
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

            // The verification box is a separate bordered table with one 9 cm column under the
            // signature table. It appears only when the owner's signature bytes were supplied.
            if (certOwnderSign != null)
            {
                MigraDocCore.DocumentObjectModel.Tables.Table signTable = section.AddTable();
                signTable.Style = "Table";
                signTable.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
                signTable.Borders.Width = 0.25;
                signTable.Borders.Visible = true;
                signTable.Rows.LeftIndent = "0.5cm";

                signTable.AddColumn("9.0cm").Format.Alignment = ParagraphAlignment.Left;
                Row signRow = signTable.AddRow();
                // FillSigner gets the row before its text is added because it may set the row's
                // cell shading itself. It returns the multi-line text that is then placed in the
                // cell.
                string SignerInfo = FillSigner(certOwnderSign, signRow, false);

                Paragraph paragraphOrgOwnderSignerInfo = signRow[0].AddParagraph(SignerInfo);
                paragraphOrgOwnderSignerInfo.Style = "Table";
                paragraphOrgOwnderSignerInfo.Format.Alignment = ParagraphAlignment.Center;
            }
        }

        private void PrintOrgHeaderSignatureTable(Section section)
        {
            MigraDocCore.DocumentObjectModel.Tables.Table table = null;

            // Block in which the head of the organisation confirms the user's role. It has eight
            // borderless columns: the confirmation text in column 0 and the user's name underlined
            // across merged columns 1–7.
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";

            table.AddColumn("6.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.3cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[0].AddParagraph("Настоящим подтверждаю, что");
            row[1].MergeRight = 6;
            row[1].Borders.Bottom.Visible = true;
            row[1].AddParagraph(user.UserName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 5;
            row[1].AddParagraph("(Ф.И.О.)");

            row = table.AddRow();
            // The role text spans columns 0–1, and the organisation name is underlined across
            // merged columns 2–7 and aligned to the bottom of the row.
            row[0].AddParagraph("является уполномоченным представителем\r\nдля работы в АС ЭТРАН");
            row[0].MergeRight = 1;
            row[2].MergeRight = 5;
            row[2].Borders.Bottom.Visible = true;
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[2].AddParagraph(user.OrgShortName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[2].MergeRight = 5;
            row[2].AddParagraph("(наименование организации)");

            // Adds the head's title, signature and initials row and its caption row to this same
            // table, so they share its column grid.
            row = HeaderSignature(table, null, null);

            // Of the three rows added, the first two stay empty as spacing; the third becomes a
            // date line of «, day, », month and the year abbreviation.
            row = table.AddRow();
            row = table.AddRow();
            row = table.AddRow();
            row[1].Format.Alignment = ParagraphAlignment.Right;
            row[1].AddParagraph("«");
            row[3].Format.Alignment = ParagraphAlignment.Left;
            row[3].AddParagraph("»");
            row[4].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Center;
            row[6].Borders.Bottom.Visible = true;
            row[7].AddParagraph("г.");

            // The last row holds the stamp-place mark in the first column.
            row = table.AddRow();
            row[0].Format.Alignment = ParagraphAlignment.Left;
            row[0].AddParagraph("М.П.");

            // Same verification box as in PrintSignatureTable. Passing true makes FillSigner
            // compare the signer with user.BossName.
            if (orgHeaderSign != null)
            {
                MigraDocCore.DocumentObjectModel.Tables.Table signTable = section.AddTable();
                signTable.Style = "Table";
                signTable.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
                signTable.Borders.Width = 0.25;
                signTable.Borders.Visible = true;
                signTable.Rows.LeftIndent = "0.5cm";

                signTable.AddColumn("9.0cm").Format.Alignment = ParagraphAlignment.Left;
                Row signRow = signTable.AddRow();
                string SignerInfo = FillSigner(orgHeaderSign, signRow, true);

                Paragraph paragraphOrgHeaderSignerInfo = signRow[0].AddParagraph(SignerInfo);
                paragraphOrgHeaderSignerInfo.Style = "Table";
                paragraphOrgHeaderSignerInfo.Format.Alignment = ParagraphAlignment.Center;
            }
        }

        private MigraDocCore.DocumentObjectModel.Tables.Row HeaderSignature(
            MigraDocCore.DocumentObjectModel.Tables.Table table, string bossTitle, string bossInitials)
        {
            Row row = null;

            // In the first row, the title goes in merged columns 0–1 (6.5 + 2 = 8.5 cm), the
            // signature line in merged columns 3–4 (0.3 + 3 = 3.3 cm) and the initials in merged
            // columns 6–7 (1.5 + 3 = 4.5 cm), each with a bottom border.
            row = table.AddRow();
            row[0].MergeRight = 1;
            row[0].Borders.Bottom.Visible = true;

            // The title cell is filled only when BossTitle is non-empty. Within that case, the
            // customPadeg flag picks CustomBossTitleImenitPadeg over BossTitle, so a custom title
            // alone is not printed when BossTitle is empty.
            if (!user.BossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossTitle)
                {
                    row.Cells[0].AddParagraph(user.CustomBossTitleImenitPadeg);
                }
                else
                {
                    row.Cells[0].AddParagraph(user.BossTitle);
                }
            }            
            
            row[3].Borders.Bottom.Visible = true;
            row[3].MergeRight = 1;
            row[6].Borders.Bottom.Visible = true;
            row[6].MergeRight = 1;

            string surname, givenName, patronymic;
            if (!user.BossName.IsNullOrEmpty())
            {
                // Same "surname G.P." construction as the owner's initials. For example, "Smith",
                // "John", "Paul" give "/Smith J.P./", unless customPadeg.BossInitials selects
                // user.CustomBossInitials.
                DeclensionBLL.GetSNM(user.BossName, out surname, out givenName, out patronymic);
                String bossInitial =
                    String.Format(
                        "{0} {1}{2}", surname,
                        givenName.IsNullOrEmpty() ? String.Empty : givenName.Substring(0, 1) + ".",
                        patronymic.IsNullOrEmpty() ? String.Empty : patronymic.Substring(0, 1) + "."
                        );
                if (customPadeg != null && customPadeg.BossInitials)
                {
                    row.Cells[6].AddParagraph("/" + user.CustomBossInitials + "/");
                }
                else
                {
                    row.Cells[6].AddParagraph("/" + bossInitial + "/");
                }
            }
            // The caption row under the three underlined fields is the row returned to the caller.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[0].MergeRight = 1;
            row[0].AddParagraph("должность уполномоченного руководителя организации");
            row[3].AddParagraph("подпись");
            row[3].MergeRight = 1;
            row[6].AddParagraph("/Фамилия И.О./");
            row[6].MergeRight = 1;

            return row;
        }

        #region Methods for signature validation

        private string FillSigner(byte[] sign, Row row, bool orgHeader)
        {
            // status starts as true and is set to false by a name mismatch or by an INN that
            // matches in none of the accepted forms. A false status only colours the box; the text
            // is printed either way.
            bool status = true;
            string Title = null;
            string OrgName = null;
            string INN = null;

            SignedCms pkcs7Sign = null;

            // When appContent is empty, VerifySign returns before creating pkcs7Sign, so it stays
            // null. GetSignerNameAndTitle then returns null, and the empty SignData created below
            // lets the rest run with null name, date and serial.
            string error = VerifySign(appContent, sign, ref pkcs7Sign);
            SignData signerInfo = GetSignerNameAndTitle(pkcs7Sign);
            if (signerInfo == null)
                signerInfo = new SignData();

            string userInfo;
            if (orgHeader)
            {
                userInfo = user.BossName;
            }
            else
            {
                userInfo = user.UserName;
            }

            // Replaces underscores with spaces on the record side, matching what
            // GetUserNameFromCertificate does to the certificate's given-name part, so names
            // written either way can compare equal.
            userInfo = ReplaceUnderline(userInfo);

            // The whole strings are compared ordinally, ignoring case. "SMITH JOHN PAUL" matches
            // "Smith John Paul", but any extra or missing space makes them differ.
            if (!String.Equals(signerInfo.Name, userInfo, StringComparison.OrdinalIgnoreCase))
                status = false;

            // When the certificate has no INN, the INN check is skipped and the local INN stays
            // null, so the box prints no INN line.
            if (!String.IsNullOrEmpty(signerInfo.INN))
            {
                // Three forms are accepted: the values are equal, the certificate has two extra
                // leading zeros, or the record has them. For example, record "1234567890" with
                // certificate "001234567890" passes through the second comparison.
                if (!String.Equals(signerInfo.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    && !String.Equals(signerInfo.INN, "00" + user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    && !String.Equals("00" + signerInfo.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    )
                    status = false;

                INN = user.OrgInn;

                // Rewrites the certificate INN into the record's form before printing. Certificate
                // "001234567890" against record "1234567890" loses its two zeros; certificate
                // "1234567890" against record "001234567890" gains them. Values that match in none
                // of the forms print unchanged.
                if (String.Equals(signerInfo.INN, "00" + INN, StringComparison.OrdinalIgnoreCase))
                {
                    signerInfo.INN = signerInfo.INN.Remove(0, 2);
                }
                else if (String.Equals("00" + signerInfo.INN, INN, StringComparison.OrdinalIgnoreCase))
                {
                    signerInfo.INN = "00" + signerInfo.INN;
                }
            }
            
            // The appended line break plus AppendLine leaves a blank line after the title in the
            // box. A null title still produces that blank line.
            Title = signerInfo.Title + "\r\n";

            StringBuilder sb = new StringBuilder();
            // The box lists, in order: signer name, signing date, title, the optional INN line,
            // certificate serial, then the verification verdict.
            sb.AppendLine(signerInfo.Name);
            sb.AppendLine(signerInfo.Date);
            sb.AppendLine(Title);
            if (!String.IsNullOrEmpty(OrgName)) sb.AppendLine(OrgName);
            if (!String.IsNullOrEmpty(INN)) sb.AppendLine("ИНН: " + signerInfo.INN);            
            sb.AppendLine(signerInfo.CertificateNumber);

            // A null or empty error means both decoding and the signature check passed. Otherwise
            // the error text from VerifySign replaces the success line.
            if (String.IsNullOrEmpty(error))
                sb.AppendLine("Электронная подпись верна");
            else
                sb.AppendLine(error);

            // The box table has a single column, so shading cell 0 colours the whole box.
            if (!status)
                row[0].Shading.Color = MigraDocCore.DocumentObjectModel.Colors.LightPink;

            return sb.ToString();
        }

        private string ReplaceUnderline(string str)
        {
            // Null and empty input are returned as they are, so callers never get an exception
            // from Replace on null.
            if (str.IsNullOrEmpty())
                return str;

            return str.Replace("_", " ");
        }

        private string VerifySign(byte[] data, byte[] signature, ref SignedCms pkcs7Sign)
        {
            if (data == null || data.Length == 0)
                return "Получены пустые данные";

            // The second argument true makes the SignedCms detached: the signed content is
            // supplied here from data and is not expected inside the signature bytes. Decode then
            // only parses the signature structure.
            ContentInfo ci = new ContentInfo(data);
            pkcs7Sign = new SignedCms(ci, true);

            try
            {
                pkcs7Sign.Decode(signature);
            }
            catch (System.Security.Cryptography.CryptographicException ce)
            {
                return string.Format("Ошибка при декодировании подписи.\r\nError: {0}", ce.Message);
            }

            try
            {
                // With false, CheckSignature verifies the signature values and also validates the
                // signer certificates. A failure in either throws CryptographicException, whose
                // message ends up in the box.
                pkcs7Sign.CheckSignature(false);
            }
            catch (System.Security.Cryptography.CryptographicException ce)
            {
                return String.Format("Ошибка в момент проверки подписи.\r\nError: {0}", ce.Message);
            }

            // Null is the success value FillSigner checks for. Only CryptographicException is
            // caught, so any other exception type leaves this method unhandled.
            return null;
        }

        protected SignData GetSignerNameAndTitle(SignedCms pkcs7Sign)
        {
            string Name = String.Empty, Date = String.Empty, Title = String.Empty, Ogrn = String.Empty, INN = String.Empty, CertificateNumber = String.Empty;

            // Null here means VerifySign returned early on empty data, so there is no signer to
            // read.
            if (pkcs7Sign == null)
            {
                return null;
            }

            // A signature with no signer entries still yields a SignData holding only a fixed
            // placeholder name. Its other fields stay null, so the name comparison in FillSigner
            // fails.
            if (pkcs7Sign.SignerInfos == null || pkcs7Sign.SignerInfos.Count == 0)
                return new SignData() { Name = "Подписано ЭП" };

            // Only the first signer is read; details of any further signers are ignored.
            SignerInfo info = pkcs7Sign.SignerInfos[0];
            Name = this.GetUserNameFromCertificate(info.Certificate);

            // Scans the signed attributes for the PKCS#9 signing-time identifier and stops at the
            // first match. When no such attribute exists, Date stays empty and the box shows an
            // empty date line.
            foreach (System.Security.Cryptography.CryptographicAttributeObject attr in info.SignedAttributes)
            {
                // A fresh Pkcs9SigningTime is created on each pass just to supply the identifier
                // to compare with; on a match, CopyFrom loads the attribute's first value into it.
                System.Security.Cryptography.Pkcs.Pkcs9SigningTime signTime = new System.Security.Cryptography.Pkcs.Pkcs9SigningTime();
                //AttributeType == "1, 2, 840, 113549, 1, 9, 5"

                if (String.Compare(attr.Oid.Value, signTime.Oid.Value) == 0)
                {
                    signTime.CopyFrom(attr.Values[0]);
                    Date = signTime.SigningTime.ToString("dd.MM.yyyy");
                    break;
                }
            }

            Title = GetUserTitle(info.Certificate);
            Ogrn = GetOgrn(info.Certificate);
            INN = GetInn(info.Certificate);
            // The certificate serial number is printed as the hexadecimal string returned by
            // GetSerialNumberString.
            CertificateNumber = info.Certificate.GetSerialNumberString();

            SignData result = new SignData();
            result.Name = Name;
            result.Date = Date;
            result.Title = Title;
            result.Ogrn = Ogrn;
            result.INN = INN;
            result.CertificateNumber = CertificateNumber;

            return result;
        }

        private string GetUserTitle(X509Certificate2 cert)
        {
            // Reads the title attribute from the certificate subject, or returns null when it is
            // absent.
            return GetFileldByIdentifier(cert, X509Name.T);
        }

        private string GetOgrn(X509Certificate2 cert)
        {
            // Returns the first subject value under this identifier, or null when there is none.
            return GetFileldByIdentifier(cert, new DerObjectIdentifier("1.2.643.100.1"));
        }

        private string GetInn(X509Certificate2 cert)
        {
            // Both identifiers are read from the subject. The value under the second one is
            // returned when non-empty; otherwise the first one's value is returned, which may be
            // null.
            string inn = GetFileldByIdentifier(cert, new DerObjectIdentifier("1.2.643.3.131.1.1"));
            string INNLE = GetFileldByIdentifier(cert, new DerObjectIdentifier("1.2.643.100.4"));
            if (INNLE.IsNullOrEmpty())
                return inn;
            else
                return INNLE;

        }

        private string GetFileldByIdentifier(X509Certificate2 cert, DerObjectIdentifier objIden)
        {
            // The certificate is converted to BouncyCastle form to query subject attributes by
            // object identifier. Only the subject is searched, never the issuer.
            Org.BouncyCastle.X509.X509Certificate Str = DotNetUtilities.FromX509Certificate(cert);
            X509CertificateStructure obj = Str.CertificateStructure;
            X509Name x509name = obj.Subject;
            IList al = x509name.GetValueList(objIden);

            // When the identifier occurs more than once, only its first value is returned; null
            // means the subject lacks it.
            if (al.Count > 0)
                return al[0] as string;

            return null;
        }

        private string GetUserNameFromCertificate(X509Certificate2 cert)
        {
            string Surname = String.Empty;
            string Middlename = String.Empty;
            string CN = String.Empty;

            Org.BouncyCastle.X509.X509Certificate Str = DotNetUtilities.FromX509Certificate(cert);
            X509CertificateStructure obj = Str.CertificateStructure;
            IList SurnameList = obj.Subject.GetValueList(X509Name.Surname);

            // Without a surname attribute, the name falls back to the certificate's simple name,
            // with underscores replaced by spaces.
            if (SurnameList.Count == 0)
            {
                string CertName = cert.GetNameInfo(X509NameType.SimpleName, false);
                CertName = ReplaceUnderline(CertName);
                return CertName;
            }

            Surname = SurnameList[0] as string;
            IList list = obj.Subject.GetValueList(X509Name.GivenName);

            // The given-name value is used only when there is exactly one. With none or several,
            // it stays empty and the result is the surname followed by a single space.
            if (list.Count == 1)
            {
                Middlename = list[0] as string;
            }

            // Only the given-name part has underscores replaced, so "John_Paul" with surname
            // "Smith" gives "Smith John Paul", while underscores in the surname stay as they are.
            Middlename = ReplaceUnderline(Middlename);
            return String.Format("{0} {1}", Surname, Middlename);
        }
        #endregion

        #endregion

    }
}
