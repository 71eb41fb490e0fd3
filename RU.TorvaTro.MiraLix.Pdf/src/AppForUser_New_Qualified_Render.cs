/*
 * Builds, inside the constructor, a two-page A4 MigraDoc application form for a qualified
 * electronic-signature certificate for a legal entity, filled from an Ex.User record.
 * CreateDocument defines named styles first, then CreatePage adds the logo, header, organisation
 * and person blocks, the agent footer when it applies, a page break, the organisation block and
 * the manager's signature lines. Each builder returns a detached Table or Paragraph that
 * CreatePage adds in a fixed order, and they all share the inherited document, the user record and
 * the width computed from the margins. When detached signature bytes are supplied, the last block
 * is a stamp. It is built by verifying those bytes against appContent with SignedCms, reading the
 * signer's name, title and INN from the certificate subject through BouncyCastle, and comparing
 * them with the user record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Security.Cryptography.Pkcs;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Org.BouncyCastle.Asn1.X509;
using Org.BouncyCastle.Security;
using PadegNet;
using Ru.TorvaTro.MiraLix.Classes;
using Ru.TorvaTro.MiraLix.Classes.Edo;
using Ru.TorvaTro.MiraLix.Classes.Helpers;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Fills the inherited document field and uses the inherited tempFiles list and
    /// AddHeaderBarcode. All output is ready once the constructor returns, and no public method
    /// rebuilds it.
    /// </summary>
    public class AppForUser_New_Qualified_Render : AbstractRender
    {
        /// <summary>
        /// The record read by almost every builder. Some builders take values from it as parameters
        /// and still read other members directly, such as the custom declined forms and the DN
        /// dictionary.
        /// </summary>
        private Ex.User user = null;
        /// <summary>
        /// The directory that receives barcode image files. The same path is also handed to
        /// AddHeaderBarcode when the first page is laid out.
        /// </summary>
        private readonly string tempFilePath;
        /// <summary>
        /// May be null. When it is set, its BossTitle, BossName and BossInitials flags each swap
        /// the plain value for the prepared form stored in the user record.
        /// </summary>
        private readonly Ex.CustomPadeg customPadeg;
        /// <summary>
        /// Detached signature bytes. A null value suppresses the stamp block entirely, and any
        /// other value is decoded and checked against appContent.
        /// </summary>
        private readonly byte[] certOwnderSign;
        /// <summary>
        /// The exact bytes the signature must cover. If it is null or empty, verification stops
        /// with a message and no certificate data is read.
        /// </summary>
        private readonly byte[] appContent;

        private bool custom_cert_life = false;
        /// <summary>
        /// The folder that must contain the logo file. AddLogo combines it with a fixed file name.
        /// </summary>
        private string imagesPath = null;

        /// <summary>
        /// The whole document is built in the constructor, so every argument must be ready at
        /// construction time. certOwnderSign may be null, in which case no signature stamp is
        /// added.
        /// </summary>
        public AppForUser_New_Qualified_Render(Ex.User user, string tempFilePath, Ex.CustomPadeg customPadeg, byte[] appContent, byte[] certOwnderSign, string imagesPath)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;
            this.certOwnderSign = certOwnderSign;
            this.appContent = appContent;
            this.imagesPath = imagesPath;
            custom_cert_life = CustomCertLife.IsCustom(user);
            // CreateDocument must run last, because every builder reads the fields assigned above.
            // If it were called earlier, user would still be null and the first table would throw.
            CreateDocument();
        }

        private void CreateDocument()
        {
            // A new Document replaces whatever the base class held, so a renderer instance
            // describes exactly one application.
            document = new Document();
            document.Info.Title = "Aplication for registration user and create qualified certificate";
            document.Info.Author = "";
            // Styles must exist before CreatePage, because paragraphs, rows and tables refer to
            // them only by name ("Header", "Title", "Table", "TableSmall", "Passport").
            DefineStyles();
            CreatePage();
        }

        private void DefineStyles()
        {
            // Get the predefined style Normal.
            var style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            // The Normal size of 10 points is inherited by any paragraph or cell that sets no
            // style of its own.
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Header based on style Normal
            style = document.Styles.AddStyle("Header", "Normal");
            // The Header style at 9 points is applied only to the table in the top-right corner of
            // the first page.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;


            // The bold Title style is shared by the form title and the centred "Заявление"
            // heading.
            style = document.Styles.AddStyle("Title", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = true;
            style.Font.Italic = false;

            // The Table style is the default for the data tables and the signature stamp.
            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // The 8-point TableSmall style is used for the captions under the underlined fields,
            // the declaration text and the consent text.
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // The italic Passport style marks the small labels inside the identity-document block,
            // such as series, number and issue date.
            style = document.Styles.AddStyle("Passport", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = true;

            style = document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        private void CreatePage()
        {
            // Everything goes into one section. The page break later in this method splits the
            // content across two pages, and the section's page setup also carries the agent
            // footer.
            var section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            // Change the page margin
            section.PageSetup.LeftMargin = "2.0cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            Unit WIDTH;
            Unit HEIGHT;
            // GetPageSize returns the full sheet size for the chosen format, before any margin is
            // taken off.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out WIDTH, out HEIGHT);
            // The usable width is the A4 width minus both margins: 21cm − 2.0cm − 1.5cm = 17.5cm.
            // Every table's columns are sized against this width.
            Unit TEXT_WIDTH = WIDTH - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // The order of the calls below is the visual order on the page. Each builder returns a
            // free-standing object that only becomes part of the section when it is added here.
            AddLogo(section);
            // A null barcode and false are passed, so the header's left column stays an empty 4cm
            // cell and no barcode image is written for the header.
            section.Add(GetDocumentHeaderTable(TEXT_WIDTH, null, false));
            section.AddParagraph();
            section.Add(GetTitleParagraph());
            section.Add(GetTargetParagraph());
            section.Add(GetHeaderParagraph());
            // Empty paragraphs act as vertical spacers between blocks.
            section.AddParagraph();
            // The organisation table receives plain values. It also consults customPadeg and the
            // user record on its own to decide which form of the title and name to print.
            section.Add(GetOrganizationInfoTable(TEXT_WIDTH, user.OrgFullName, user.BossTitle, user.BossName, user.BossPower, user.UserName,
                user.UserPassportSn, user.UserPassportIssuerAndDate));
            section.Add(PromiseParagraph());
            // user.UserDn is the dictionary both data tables read by key. A missing key prints an
            // empty cell, not an exception.
            section.Add(GetPhizikCertificateDataTable(TEXT_WIDTH, user.UserDn, user.ExSystem));
            section.AddParagraph();
            // The order-number barcode comes after the person's data and before the page break, so
            // it closes the first page's content.
            section.Add(AddHeaderBarcode(user.OrderNumber, tempFilePath));

            // The agent footer is used only for qualified applications under the agent scheme.
            // With separate first-page and odd/even footers, it appears on the first page and on
            // even pages; later odd pages get no footer.
            if (user.IsAgentScheme && user.IsQualified) {
                //установка колонтитулов на страницу, например шаблон с печатью для агента подписания для квалифицированого заявления
                section.PageSetup.OddAndEvenPagesHeaderFooter = true;
                section.PageSetup.DifferentFirstPageHeaderFooter = true;

                // The agent table is built with the same text width as the body tables, so its
                // edges line up with them.
                var tAgentTable = this.GetAgentTable(TEXT_WIDTH);
                section.Footers.FirstPage.Add(tAgentTable);
                // Each footer gets its own clone, so the same table object is not added to two
                // parents.
                section.Footers.EvenPage.Add(tAgentTable.Clone());
            }
        
            // Everything after this break starts on the second page.
            section.AddPageBreak();
            
            // The second page repeats the same DN dictionary, this time for the organisation's
            // identifiers and contacts.
            section.Add(GetOrgCertificateDataTable(TEXT_WIDTH, user.UserDn, user.ExSystem));
            section.AddParagraph().AddLineBreak();
            section.Add(GetPersonalDataAgreementTable());
            section.AddParagraph().AddLineBreak();
            section.Add(GetBossSignatureTable(TEXT_WIDTH, user.BossTitle, user.BossName));
            
            section.AddParagraph();
            // The stamp comes last, below the manager's signature lines. The method adds it to the
            // section itself rather than returning it.
            GetEpSignerStamp(section);
            
        }

        private void AddLogo(Section section)
        {
            // Add the image
            Image image = section.AddImage(Path.Combine(imagesPath, "logo-zenvenex.png"));
            image.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Code 39 needs the '*' start and stop characters around the digits. The image goes to a
        /// random file in tempFilePath, which is recorded in tempFiles.
        /// </summary>
        private string GetDocumentBarcode(int barcode)
        {
            // Create the barcode
            string sBarcode = string.Format("*{0}*", barcode);
            // GetRandomFileName gives a unique name inside tempFilePath, so repeated calls within
            // one document do not overwrite each other.
            string barcodeFile = Path.Combine(tempFilePath, Path.GetRandomFileName());
            // The path is recorded before the image is written, so it stays listed even if
            // encoding or saving throws.
            tempFiles.Add(barcodeFile);
            using (BarcodeLib.Barcode code = new BarcodeLib.Barcode()) {
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;
                // The human-readable label is set to the same string, start and stop characters
                // included.
                code.AlternateLabel = sBarcode;

                // The image is encoded at 205 by 30 pixels. Both the image and the encoder are
                // disposed once the file is saved.
                using (System.Drawing.Image barcodeImg = code.Encode(type, sBarcode, 205, 30)) {
                    // Save barcode to temp file
                    barcodeImg.Save(barcodeFile);
                }
            }
            return barcodeFile;
        }

        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode, bool isContinue)
        {
            var table = new Table();
            table.Borders.Visible = false;
            table.Style = "Header";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = (Unit)0.25;

            // A zero left indent keeps the table flush with the left margin, like the other body
            // tables.
            table.Rows.LeftIndent = 0;

            Unit width_barcode = "4.0cm";
            // The text column takes the rest of the width: 17.5cm − 4.0cm = 13.5cm.
            var width_text = WIDTH - width_barcode;
            var column = table.AddColumn(width_barcode);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width_text);
            column.Format.Alignment = ParagraphAlignment.Left;

            var row = table.AddRow();
                Cell cell = null;
                Paragraph paragraph = null;
                // Without a barcode, the left cell stays empty, but the column still reserves its
                // 4cm.
                if (barcode != null)
                {
                    cell = row.Cells[0];
                    // The barcode cell is centred both ways, so the image and its number sit in
                    // the middle of the 4cm column.
                    cell.Format.Alignment = ParagraphAlignment.Center;
                    cell.VerticalAlignment = VerticalAlignment.Center;
                    paragraph = cell.AddParagraph();
                    // The cast is valid because this branch runs only when barcode has a value.
                    string barcode_file = GetDocumentBarcode((int)barcode);
                    Image barcode_img = paragraph.AddImage(barcode_file);
                    barcode_img.WrapFormat.Style = WrapStyle.None;
                    paragraph = cell.AddParagraph();
                    // The digits printed under the image do not carry the start and stop
                    // characters.
                    paragraph.AddText(barcode.ToString());
                }

                // The right cell is filled in every case and holds the right-aligned appendix
                // reference.
                cell = row.Cells[1];
                cell.VerticalAlignment = VerticalAlignment.Top;

                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Right;
                paragraph.Format.Font.Bold = true;
                paragraph.AddText("Приложение №1");
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Right;
                // Bold is switched off explicitly, because this paragraph follows the bold first
                // line in the same cell.
                paragraph.Format.Font.Bold = false;
                paragraph.AddText("к Порядку реализации функций");
                paragraph.AddLineBreak();
                paragraph.AddText("Аккредитованного удостоверяющего центра АО");
                paragraph.AddLineBreak();
                paragraph.AddText("«ТЕХНОСЕРТ» и исполнения его обязанностей");
            return table;
        }


        private Paragraph GetTitleParagraph()
        {
            // The title paragraphs are built detached and added by CreatePage, so their order is
            // controlled there.
            var paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";
            paragraph.AddText("Форма заявления на выдачу квалифицированного сертификата ключа");
            paragraph.AddLineBreak();
            paragraph.AddText("проверки электронной подписи для юридических лиц");
            paragraph.AddLineBreak();
            return paragraph;
        }

        private Paragraph GetTargetParagraph()
        {
            var paragraph = new Paragraph();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Для юридических лиц");
            paragraph.AddLineBreak();
            return paragraph;
        }

        private Paragraph GetHeaderParagraph()
        {
            var paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";
            paragraph.AddText("Заявление");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddText("на выдачу квалифицированного сертификата ключа проверки электронной подписи");
            paragraph.AddLineBreak();
            return paragraph;
        }

        private Table GetOrganizationInfoTable(Unit WIDTH, string organizationFullName, string bossTitle,
            string bossName, string bossPower, string userName, string userPassportSn, string userPassportIssuerAndDate)
        {
            // The organisation table is laid out as pairs of rows: an underlined value row merged
            // across both columns, followed by a small centred caption row naming the field.
            var table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = (Unit)0.25;

            table.Rows.LeftIndent = 0;

            Unit width = (Unit)"6.0cm";

            // The value column takes the remaining width: 17.5cm − 6.0cm = 11.5cm.
            Unit width_data = WIDTH - width;

            var column = table.AddColumn(width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width_data);
            column.Format.Alignment = ParagraphAlignment.Left;

            var row = table.AddRow();
            // Value rows align to the bottom, so the text sits right on the underline drawn by the
            // bottom border.
            row.VerticalAlignment = VerticalAlignment.Bottom;

            var cell = row.Cells[0];
            // MergeRight = 1 spans both columns, so the value uses the full 17.5cm width.
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;

            var paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(organizationFullName);


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            // Caption rows use the 8-point style and top alignment, so they hang directly under
            // the line above.
            row.Style = "TableSmall";

            cell = row.Cells[0];
            cell.MergeRight = 1;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Наименование юридического лица, включая организационно-правовую форму");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;

            paragraph = cell.AddParagraph();
            // The title is left blank when bossTitle is empty. When it is present, the custom form
            // from the user record replaces it if customPadeg asks for that.
            if (!bossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossTitle) {
                    // The prepared form from the user record is printed as it is, with no further
                    // declension.
                    paragraph.AddText(user.CustomBossTitleImenitPadeg); //"доктора технических наук, профессора"
                } else {
                    paragraph.AddText(bossTitle);
                }
            }
         

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";

            cell = row.Cells[0];
            cell.MergeRight = 1;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("должность руководителя юридического лица или уполномоченного сотрудника");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The name follows the same rule as the title. It is left blank when empty, and
            // otherwise the prepared form is used when customPadeg.BossName is set.
            if (!bossName.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossName) {
                    paragraph.AddText(user.CustomBossNamePadeg);
                } else {
                    paragraph.AddText(bossName);
                }
            }
           

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";

            cell = row.Cells[0];
            cell.MergeRight = 1;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("фамилия, имя, отчество");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            // This is the only row that uses the two columns separately: the fixed phrase sits in
            // the 6cm column and the underlined basis of authority sits in the 11.5cm column.
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("действующий на основании");

            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The basis of authority follows "действующий на основании", so it is put into case R
            // with DeclensionBLL.
            if(!bossPower.IsNullOrEmpty()) paragraph.AddText(DeclensionBLL.GetOfficeDeclension(bossPower, DeclensionCase.Rodit));

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";

            cell = row.Cells[0];
            cell.MergeRight = 1;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("основание полномочий");

            // These two empty rows only add vertical space before the next block.
            row = table.AddRow();
            // The second empty row doubles the spacing before the declaration paragraph.
            row = table.AddRow();

            return table;
        }

        private Paragraph PromiseParagraph()
        {
            var paragraph = new Paragraph();
            // Justified 8-point text. The paragraph continues the sentence started by the
            // organisation name above, which is why it begins in lower case.
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Style = "TableSmall";
            string text = "заявляет об акцепте действующего на дату регистрации Заявления «Порядка реализации функций Аккредитованного Удостоверяющего центра АО «ТЕХНОСЕРТ» и исполнения его обязанностей», в порядке, предусмотренном ст. 428 Гражданского Кодекса Российской Федерации и просит создать квалифицированный сертификат ключа проверки электронной подписи(далее – квалифицированный сертификат) с указанием физического лица - Пользователя Аккредитованного удостоверяющего центра АО «ТЕХНОСЕРТ» - в соответствии со следующими идентификационными данными:";
            paragraph.AddText(text);
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            return paragraph;
        }

        private Table GetPhizikCertificateDataTable(Unit WIDTH, Dictionary<string, string> userDn, Ru.TorvaTro.MiraLix.Classes.ExternalSystemType systemType)
        {
            // The person table is a 9-column grid. Most rows use only a shaded label in column 0
            // and one merged value cell, while the identity-document block uses the narrower
            // columns separately.
            var table = new Table();

            table.Borders.Visible = true;
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = (Unit)0.25;

            table.Rows.LeftIndent = 0;

            Unit width_label = (Unit)"5.0cm"; //одинаковой ширины с другой таблицей

            Unit width2 = (Unit)"0.3cm";
            Unit width3 = (Unit)"1.0cm";
            Unit width4 = (Unit)"1.0cm";
            Unit width5 = (Unit)"1.3cm";
            Unit width6 = (Unit)"1.5cm";
            Unit width7 = (Unit)"2.5cm";
            Unit width8 = (Unit)"2.2cm";

            // The last column takes what remains: 17.5 − 5.0 − 0.3 − 1.0 − 1.0 − 1.3 − 1.5 − 2.5 −
            // 2.2 = 2.7cm. Widening any other column shrinks it.
            Unit width = WIDTH - width_label - width2 - width3 - width4 - width5 - width6 -
                         width7 - width8;

            var column = table.AddColumn(width_label);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width2);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width3);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width4);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width5);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width6);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width7);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width8);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(width);
            column.Format.Alignment = ParagraphAlignment.Left;

            // Label cells and the heading share this light grey shading. Value cells keep a white
            // background.
            var color = Color.Parse("lightgray");
            var row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            var cell = row.Cells[0];
            // The table has 9 columns, so MergeRight = 8 spans the full row.
            cell.MergeRight = 8;
            cell.Shading.Color = color;
            var paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Сведения о физическом лице – Пользователе Аккредитованного удостоверяющего центра");

            // Surname, name and patronymic come from the user directory, looked up by UserName,
            // not from the DN.
            var u = UserUtils.GetUserInfo(user.UserName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            // The row pattern here repeats for each simple field: a shaded label, column 1 with
            // its right border hidden, and the value merged across columns 2 to 8.
            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Фамилия");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            // The value cell covers columns 2 to 8. Column 1 only separates it from the label,
            // which is why the inner borders are hidden.
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;       
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // Empty or null name parts print as empty text. The same guard is used for the given
            // name and patronymic below.
            paragraph.AddText(u.Surname.IsNullOrEmpty() ? "" : u.Surname);
        
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Имя");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(u.Name.IsNullOrEmpty() ? "" : u.Name);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Отчество");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;            
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(u.SecondName.IsNullOrEmpty() ? "" : u.SecondName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Пол");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;        
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The gender code is taken from the user record, not from the directory lookup, and is
            // mapped to a word by GetGender.
            var gender = GetGender(user.Gender);
            paragraph.AddText(gender.IsNullOrEmpty() ? "" : gender);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Дата рождения");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;         
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // ToShortDateString follows the current culture, so the printed date format depends on
            // where the code runs.
            paragraph.AddText(user.BirthDate.ToShortDateString());

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("СНИЛС");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false;        
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // SNILS and INN are read from the DN dictionary by exact key. A missing key prints an
            // empty cell.
            paragraph.AddText(userDn.ContainsKey("SNILS") ? userDn["SNILS"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("ИНН");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false; 
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("INN") ? userDn["INN"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Гражданство");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            paragraph = cell.AddParagraph();
            cell.Borders.Left.Visible = false; 
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // Citizenship is fixed text and is not read from any record.
            paragraph.AddText("Российская Федерация");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            // The label spans this row and the four passport rows below it.
            cell.MergeDown = 4;
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Документ, удостоверяющий личность");

            cell = row.Cells[1];
            // Column 1 of the passport block keeps only its top border, so the block looks like
            // one framed area next to the merged label.
            cell.Borders.Visible = false;
            cell.Borders.Top.Visible = true;

            //Тип документа, удостоверяющего личность:
            cell = row.Cells[2];
            // The "document type" label spans columns 2 to 4, and the value spans columns 5 to 7
            // with only an underline.
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Тип документа:");
            
            cell = row.Cells[5];
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Паспорт РФ");

            // Column 8 keeps only its right border, which closes the frame on the right in each
            // passport row.
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;

            // The passport number must not be null. It is cut into series and number further down.
            string passportSn = user.UserPassportSn;
            // UserPassportIssuerAndDate must end with a 10-character date and be at least 10
            // characters long, or Substring throws. Everything before the date is taken as the
            // issuer.
            string dates = user.UserPassportIssuerAndDate.Substring(user.UserPassportIssuerAndDate.Length - 10, 10); //дата выдачи
            // For a 30-character value, the issuer is the first 20 characters and the date
            // candidate is the last 10.
            string isser = user.UserPassportIssuerAndDate.Substring(0, user.UserPassportIssuerAndDate.Length - 10); //кем выдан
            DateTime date;
            // If the date does not parse, the whole string is shown as the issuer and the date is
            // left blank.
            if (!DateTime.TryParse(dates, out date)) {
                isser = user.UserPassportIssuerAndDate;
                dates = string.Empty;
            }

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("серия");

            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The passport number string is split by position: the first 4 characters are the
            // series, and everything from index 5 on is the number. For example, "1234 567890"
            // gives "1234" and "567890". The string must have at least 5 characters.
            var strp = passportSn.Substring(0, 4).Trim();
            paragraph.AddText(strp.IsNullOrEmpty() ? "" : strp);
            

            cell = row.Cells[4];
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("номер");

            cell = row.Cells[5];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // Index 4 is skipped because it is treated as the separator between series and number.
            // Surrounding spaces are trimmed from both parts.
            var strn = passportSn.Substring(5).Trim();
            paragraph.AddText(strn.IsNullOrEmpty() ? "" : strn);
            

            cell = row.Cells[6];
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("дата выдачи");

            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // When parsing failed, date holds DateTime.MinValue and dates was emptied above, so
            // the cell is blank. Otherwise the parsed date is reprinted in the culture's short
            // format.
            paragraph.AddText(date == DateTime.MinValue ? dates : date.ToShortDateString());

            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("выдан");

            cell = row.Cells[3];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            // The issuer cell spans columns 3 to 7. Borders.Visible = false is applied after the
            // bottom border is set, so this cell ends up with no underline.
            cell.MergeRight = 4;
            cell.Borders.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(isser.IsNullOrEmpty() ? "" : isser);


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

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;



            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            // The division-code label spans columns 2 to 6, and the code itself sits underlined in
            // column 7.
            cell.MergeRight = 4;
            paragraph = cell.AddParagraph();
            paragraph.Style = "Passport";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("код подразделения (при наличии)");

            cell = row.Cells[7];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(user.PassportIssuerCode.IsNullOrEmpty() ? "" : user.PassportIssuerCode);

            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[1];
            cell.Borders.Visible = false;
            cell = row.Cells[2];
            cell.Borders.Visible = false;
            // This blank row only adds space at the bottom of the framed passport area. Its column
            // 8 keeps the right border so the frame continues down.
            cell.MergeRight = 5;
            cell = row.Cells[8];
            cell.Borders.Visible = false;
            cell.Borders.Right.Visible = true;


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Должность");

            cell = row.Cells[1];
            cell.Borders.Right.Visible = false;
            cell = row.Cells[2];
            cell.MergeRight = 6;
            cell.Borders.Left.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The position comes from the DN's "T" key, the same attribute name the stamp reads
            // from the signer certificate.
            paragraph.AddText(userDn.ContainsKey("T") ? userDn["T"] : string.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            // The consent text spans all nine columns with its borders hidden, so it reads as free
            // text under the framed table.
            cell.MergeRight = 8;
            cell.Borders.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
                paragraph.AddText("Настоящим выражаю согласие с обработкой своих персональных данных АО «ТЕХНОСЕРТ», включая сбор, запись, систематизацию, накопление, хранение, уточнение (обновление, изменение) извлечение, использование, передачу (распространение, предоставление, доступ), обезличивание, блокирование, удаление, уничтожение). Персональные данные, на обработку которых дается согласие в целях исполнения договора, предусматривающего оказание услуг удостоверяющего центра в соответствии с федеральным законом от 06.04.2008 №63-ФЗ «Об электронной подписи» (далее ФЗ «Об электронной подписи») для изготовления квалифицированных сертификатов: фамилия, имя, отчество, ИНН, СНИЛС, место работы (организация), подразделение, должность, адрес места жительства, адрес электронной почты, пол, телефон, паспортные данные (серия и номер, код подразделения, место и дата рождения, дата выдачи паспорта, адрес регистрации). Соглашаюсь с указанием своих персональных данных согласно приказу Минкомсвязи РФ от 05.10.2011 № 250 в реестре выданных АО «ТЕХНОСЕРТ» квалифицированных сертификатов, при этом признаю, что в соответствии с п. 3 ст. 15 ФЗ «Об электронной подписи» АО «ТЕХНОСЕРТ» обязан обеспечить любому лицу безвозмездный доступ к реестру квалифицированных сертификатов АО «ТЕХНОСЕРТ». Соглашаюсь с передачей своих персональных данных в Единую систему идентификации и аутентификации в целях обеспечения требования ч. 5 ст. 18 ФЗ «Об электронной подписи».");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Borders.Visible = false;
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
            cell = row.Cells[6];
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            // The signature line occupies columns 6 to 8, and only the bottom border is visible
            // there. The bold caption is written above that line.
            cell.MergeRight = 2;

            paragraph = cell.AddParagraph();
            paragraph.Format.Font.Bold = true;
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Подпись субъекта персональных данных");
           
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            


            cell = row.Cells[0];
            cell.Borders.Visible = false;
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
            cell = row.Cells[6];
            // The next two rows continue the caption in the same merged columns 6 to 8, with no
            // borders.
            cell.MergeRight = 2;
            cell.Borders.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("(лица, указываемого в квалифицированном");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;

            cell = row.Cells[0];
            cell.Borders.Visible = false;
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
            cell = row.Cells[6];
            cell.MergeRight = 2;
            cell.Borders.Visible = false;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("сертификате)");


            return table;
        }

        private Table GetOrgCertificateDataTable(Unit WIDTH, Dictionary<string, string> userDn, Ru.TorvaTro.MiraLix.Classes.ExternalSystemType systemType)
        {
            // The organisation table uses a 9-column grid. Every data row uses only the shaded
            // label in column 0 and one value cell merged across columns 1 to 8.
            var table = new Table();

            table.Borders.Visible = true;
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = (Unit)0.25;

            table.Rows.LeftIndent = 0;

            Unit width_label = (Unit)"5.0cm"; //одинаковой ширины с другой таблицей
            Unit width_organaization = (Unit)"5.0cm"; //одинаковой ширины с другой таблицей

            Unit width2 = (Unit)"1.0cm";
            Unit width3 = (Unit)"1.0cm";
            Unit width4 = (Unit)"1.3cm";
            Unit width5 = (Unit)"1.5cm";
            Unit width6 = (Unit)"2.2cm";
            Unit width7 = (Unit)"3.0cm";

            Unit width = WIDTH - width_label - width_organaization - width2 - width3 - width4 - width5 -
                         width6 - width7;

            var column = table.AddColumn(width_label);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width_organaization);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width2);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width3);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width4);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width5);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width6);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width7);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(width);
            column.Format.Alignment = ParagraphAlignment.Left;

            var color = Color.Parse("lightgray");
            var row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            var cell = row.Cells[0];

            cell.Shading.Color = color;
            // MergeRight = 8 spans all nine columns for the heading.
            cell.MergeRight = 8;
            var paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Сведения об организации");

            var u = UserUtils.GetUserInfo(user.UserName);


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("ОГРН");

            cell = row.Cells[1];
            cell.MergeRight = 7;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // CreatePage passes user.UserDn as userDn, so the key check and the read touch the
            // same dictionary.
            if (userDn.ContainsKey("OGRN")) {
                paragraph.AddText(user.UserDn["OGRN"]);
            }
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("ИНН");

            cell = row.Cells[1];
            cell.MergeRight = 7;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;


            // The legal-entity INN takes priority. The personal INN is used only when INNLE is
            // missing or empty.
            string innLg = userDn.ContainsKey("INNLE") ? userDn["INNLE"] : string.Empty;
            string inn = userDn.ContainsKey("INN") ? userDn["INN"] : string.Empty;

            if (innLg.IsNullOrEmpty()) {
                paragraph.AddText(inn);
            } else {
                paragraph.AddText(innLg);
            }

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Контактный телефон");

            cell = row.Cells[1];
            cell.MergeRight = 7;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // A null or empty phone number prints as empty text.
            paragraph.AddText(user.Phone.IsNullOrEmpty() ? "" : user.Phone);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            cell = row.Cells[0];
            cell.Shading.Color = color;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Адрес электронной почты");

            cell = row.Cells[1];
            cell.MergeRight = 7;
            paragraph = cell.AddParagraph();
            // The first paragraph in this cell stays empty, so the email address appears one line
            // lower than the other values.
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The email address is read from the DN's "E" key. It is left blank when the key is
            // missing.
            paragraph.AddText(userDn.ContainsKey("E") ? userDn["E"] : string.Empty);
            
            return table;
        }

        /// <summary>
        /// Only "F" and "M" are mapped. Any other value, including null, leaves the field blank.
        /// </summary>
        private string GetGender(string gender)
        {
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

        private Paragraph GetPersonalDataAgreementTable()
        {
            // Justified 8-point text that, like the declaration on the first page, continues a
            // sentence whose subject is the organisation.
            var paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Style = "TableSmall";
            string text = "просит указать при заполнении квалифицированного сертификата адрес места нахождения и наименование юридического  лица согласно данных выписки из государственных информационных ресурсов на дату создания квалифицированного сертификата.";
            paragraph.AddText(text);
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            return paragraph;
        }

        private Table GetBossSignatureTable(Unit WIDTH, string bossTitle, string bossName)
        {
            // The manager's signature block is a 10-column grid with hidden borders. Underlines
            // are drawn only where the bottom border is switched on, so they form the blanks for
            // the title, signature, name and date.
            var table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = (Unit)0.25;

            table.Rows.LeftIndent = 0;

            // The title column is 7.5cm wide. Together with the nine narrow columns it fills the
            // 17.5cm text width.
            Unit width1 = (Unit)"7.5cm";

            Unit width2 = (Unit)"1.5cm";
            Unit width3 = (Unit)"1.0cm";
            Unit width4 = (Unit)"0.6cm";
            Unit width5 = (Unit)"2.0cm";
            Unit width6 = (Unit)"0.5cm";
            Unit width7 = (Unit)"0.7cm";
            Unit width8 = (Unit)"1.0cm";
            Unit width10 = (Unit)"1.0cm";

            // The name column takes what remains: 17.5 − 7.5 − 1.5 − 1.0 − 0.6 − 2.0 − 0.5 − 0.7 −
            // 1.0 − 1.0 = 1.7cm.
            Unit width = WIDTH - width1 - width2 - width3 - width4 - width5 - width6 - width7 - width8 - width10;

            var column = table.AddColumn(width1);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width2);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width3);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width4);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width5);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width6);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width7);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width8);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(width10);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(width);
            column.Format.Alignment = ParagraphAlignment.Left;

            var row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;

            var cell = row.Cells[0];
            cell.Borders.Bottom.Visible = true;

            var paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!bossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossTitle) {
                    paragraph.AddText(user.CustomBossTitleImenitPadeg); //"доктор технических наук, профессор"
                } else {
                    paragraph.AddText(bossTitle);
                }
            }

            // The signature blank spans columns 2 to 4 (1.0 + 0.6 + 2.0 = 3.6cm). It is left empty
            // so it can be signed by hand.
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            // The name spans columns 6 to 9 (0.7 + 1.0 + 1.0 + 1.7 = 4.4cm). The paragraph added
            // next goes into this merged cell.
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;

            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!bossName.IsNullOrEmpty())
            {
                string bnFam, bnIm, bnOt;
                // GetSNM splits the full name into surname, given name and patronymic, and any of
                // them may come back empty.
                DeclensionBLL.GetSNM(bossName, out bnFam, out bnIm, out bnOt);
                // The name is reduced to surname plus initials. For example, "Иванов Иван
                // Петрович" becomes "Иванов И.П.". A missing part is simply dropped.
                string bossNameSNM = bnFam + " " + (bnIm.IsNullOrEmpty() ? string.Empty : bnIm.Substring(0, 1) + ".") +
                               (bnOt.IsNullOrEmpty() ? string.Empty : bnOt.Substring(0, 1) + ".");

                // The initials prepared in the user record replace the derived form only when
                // customPadeg asks for that.
                if (customPadeg != null && customPadeg.BossInitials) {
                    // The prepared initials are wrapped in slashes, the same way as the derived
                    // form.
                    paragraph.AddText("/" + user.CustomBossInitials + "/");
                } else {
                    paragraph.AddText("/" + bossNameSNM + "/");
                }
            }
           
            row = table.AddRow();
            // The caption row repeats the merges of the row above, so each caption sits centred
            // under its own blank.
            row.Style = "Table";
                             cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Должность руководителя (или уполномоченного сотрудника)");
            
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");
            
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Ф.И.О.");

            row = table.AddRow();

            // The stamp mark sits in the narrow 0.5cm column 5, between the signature blank and
            // the name, after a tab.
            cell = row.Cells[5];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddTab();
            paragraph.AddText("М.П.");

            // An empty row that adds space before the date line.
            row = table.AddRow();

            // The date line runs left to right: « in column 1, a 1.0cm day blank, », a 3.2cm month
            // blank across columns 4 to 6, the "20" prefix, a 1.0cm year blank and "г.".
            row = table.AddRow();

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddText("«");

            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("»");

            cell = row.Cells[4];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            cell = row.Cells[7];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // The year is printed as "20" followed by a blank cell, to be completed by hand.
            paragraph.AddText("20");

            cell = row.Cells[8];
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[9];
            paragraph = cell.AddParagraph();
            paragraph.AddText("г.");
            
            return table;
        }

        private void GetEpSignerStamp(Section section)
        {
            // The stamp is added only when a signature was supplied.
            if (certOwnderSign != null) {
                // section.AddTable places the stamp directly in the section, unlike the other
                // builders whose tables are added by CreatePage.
                var table = section.AddTable();
                table.Style = "Table";
                table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
                table.Borders.Width = 0.25;
                table.Borders.Visible = true;

                // The 0.5cm indent and the single 9cm column give a narrow framed box, not a
                // full-width table.
                table.Rows.LeftIndent = "0.5cm";

                var column = table.AddColumn("9.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;

                var row = table.AddRow();

                // FillSigner runs before the text is added, because it may shade this row. Passing
                // false compares the certificate name with user.UserName, not with the manager's
                // name.
                string s = FillSigner(certOwnderSign, row, false);

                // row[0] is the only cell. All stamp lines go into one paragraph, separated by the
                // newlines from the StringBuilder.
                var paragraph = row[0].AddParagraph(s);
                paragraph.Style = "Table";
                paragraph.Format.Alignment = ParagraphAlignment.Center;
            }
        }

        /// <summary>
        /// Builds the text of the signature stamp and shades the row pink when the signer's name or
        /// INN in the certificate disagrees with the user record. orgHeader picks which record name
        /// is compared: the manager's when true, the user's own when false.
        /// </summary>
        private string FillSigner(byte[] sign, Row row, bool orgHeader)
        {
            // match starts out true and is only ever cleared by the name check or the INN check
            // below.
            bool match = true;
            string title = null, title2 = null, inn = null;

            SignedCms pkcs7Sign = null;
            // On failure, verifyError holds a message for the stamp. On success it is null. When
            // the application content is empty, pkcs7Sign stays null.
            string verifyError = VerifySign(appContent, sign, ref pkcs7Sign);

            // An empty SignData replaces null. When appContent was empty, Name is then null and
            // will not equal a non-empty user name, so the row is shaded.
            var signData = GetSignerNameAndTitle(pkcs7Sign) ?? new SignData();

            // With orgHeader false, as in the one call in this file, the comparison uses the
            // applicant's user name.
            var userName = orgHeader ? user.BossName : user.UserName;

            //Сравниваем подписанное имя в сертификате и в справочнике пользователей
            if (!string.Equals(signData.Name, userName, StringComparison.OrdinalIgnoreCase))
                match = false;

            // The INN is checked only when the certificate carries one. Otherwise match depends on
            // the name alone, and no INN line is printed.
            if (!string.IsNullOrEmpty(signData.INN))
            {
                //Сравниваем подписанный инн в сертификате и в справочнике пользователей
                if (!string.Equals(signData.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals(signData.INN, "00" + user.OrgInn, StringComparison.OrdinalIgnoreCase) &&
                    !string.Equals("00" + signData.INN, user.OrgInn, StringComparison.OrdinalIgnoreCase)
                    )
                    match = false;

                //Нормализуем ИНН
                inn = user.OrgInn;
                // The two INNs may differ only by a leading "00". For example, a certificate value
                // of "001234567890" with an OrgInn of "1234567890" is shortened to "1234567890",
                // and the reverse case gains the prefix. Either way, the stamp shows the INN in
                // the same form as the organisation record.
                if (string.Equals(signData.INN, "00" + inn, StringComparison.OrdinalIgnoreCase))
                {
                    signData.INN = signData.INN.Remove(0, 2);
                }
                else if (string.Equals("00" + signData.INN, inn, StringComparison.OrdinalIgnoreCase))
                {
                    signData.INN = "00" + signData.INN;
                }
            }

            // The extra CRLF combines with AppendLine below to leave an empty line after the title
            // in the stamp.
            title = signData.Title + "\r\n";

            var stampContent = new StringBuilder
            {
            };
            // The stamp lines come in a fixed order: signer name, signing date, title, the INN
            // when present, certificate serial, then the verification result.
            stampContent.AppendLine(signData.Name);
            stampContent.AppendLine(signData.Date);
            stampContent.AppendLine(title);

            if (!string.IsNullOrEmpty(title2)) stampContent.AppendLine(title2);
            // inn is assigned only inside the INN branch above, so this line appears only when the
            // certificate supplied an INN.
            if (!string.IsNullOrEmpty(inn)) stampContent.AppendLine("ИНН: " + signData.INN);

            // GetSerialNumberString returns the serial as a hexadecimal string.
            stampContent.AppendLine(signData.CertificateNumber);
            // A null or empty verifyError means both decoding and the signature check passed.
            if (string.IsNullOrEmpty(verifyError))
                stampContent.AppendLine("Электронная подпись верна");
            else
                stampContent.AppendLine(verifyError);

            // A mismatch does not block the stamp. It is only flagged by the shading, while the
            // verification text is printed as usual.
            if (!match)
                row[0].Shading.Color = Colors.LightPink;

            return stampContent.ToString();
        }

        /// <summary>
        /// The signature is detached: the signed bytes are passed separately as data, and the
        /// SignedCms is built with detached set to true. CheckSignature(false) checks the signature
        /// value and also validates the signer certificate and its chain.
        /// </summary>
        private string VerifySign(byte[] data, byte[] signature, ref SignedCms pkcs7Sign)
        {
            // Empty content is reported before any decoding, so the caller gets a message and
            // pkcs7Sign is left untouched.
            if (data == null || data.Length == 0)
                 return "Получены пустые данные";
                

            // ContentInfo wraps the raw application bytes. Passing true makes SignedCms treat them
            // as the external content the detached signature must cover.
            var content = new ContentInfo(data);
            pkcs7Sign = new SignedCms(content, true);
            try
            {
                // Decode parses the signature bytes. Malformed input throws
                // CryptographicException, which is turned into a stamp message, not propagated.
                pkcs7Sign.Decode(signature);
            }
            catch (CryptographicException x)
            {
                return String.Format("Ошибка при декодировании подписи.\r\nError: {0}", x.Message);
            }

            try
            {
                // Only CryptographicException is caught here. Any other exception from the check
                // reaches the caller and stops the document from being built.
                pkcs7Sign.CheckSignature(false);
            }
            catch (CryptographicException pex)
            {
                return string.Format("Ошибка в момент проверки подписи.\r\nError: {0}", pex.Message);
            }
            // A null result is the success signal that FillSigner checks for.
            return null;
        }


        /// <summary>
        /// Reads the stamp fields from the first signer only; any further signers are ignored.
        /// Returns null when no SignedCms was produced. When there are no signers, it returns just
        /// a generic "signed" name.
        /// </summary>
        protected SignData GetSignerNameAndTitle(SignedCms pkcs7Sign)
        {
            string sCertSubject = String.Empty,
                   sTitle = String.Empty,
                   ogrn = String.Empty,
                   inn = String.Empty;
            string certSerial = String.Empty;
            string dateWhenSigned = String.Empty;
            // This null case happens when VerifySign returned early for empty content. The caller
            // then substitutes an empty SignData.
            if (pkcs7Sign == null)
                 return null;

            if (pkcs7Sign.SignerInfos == null || pkcs7Sign.SignerInfos.Count == 0)
                 return new SignData { Name = "Подписано ЭП" };

            // Name, date, title, INN and serial all come from this one signer's certificate.
            var signer = pkcs7Sign.SignerInfos[0];

            sCertSubject = this.GetUserNameFromCertificate(signer.Certificate);

            // Only the signing-time attribute is used, and the first one found wins. If it is
            // absent, Date stays empty.
            var enumerator = signer.SignedAttributes.GetEnumerator();
            while (enumerator.MoveNext())
            {
                var attribute = enumerator.Current;

                // A fresh Pkcs9SigningTime is created on each pass only to compare OIDs. Its value
                // is filled only when the OIDs match.
                var attbt = new Pkcs9SigningTime();

                if (String.Compare(attribute.Oid.Value, attbt.Oid.Value) == 0)
                {
                    // Only the first value of the attribute is decoded.
                    attbt.CopyFrom(attribute.Values[0]);
                    // The date is fixed to the dd.MM.yyyy format, independent of the current
                    // culture.
                    dateWhenSigned = attbt.SigningTime.ToString("dd.MM.yyyy");
                    break;
                }
            }

            // Each of these three lookups converts the certificate to BouncyCastle again and reads
            // one subject attribute.
            sTitle = GetUserTitle(signer.Certificate);
            ogrn = GetOgrn(signer.Certificate);
            inn = GetInn(signer.Certificate);

            certSerial = signer.Certificate.GetSerialNumberString();

            var signData = new SignData();
            signData.Name = sCertSubject;
            signData.Date = dateWhenSigned;
            signData.Title = sTitle;
            signData.Ogrn = ogrn;
            signData.INN = inn;
            signData.CertificateNumber = certSerial;

            return signData;
        }


        private string GetUserTitle(X509Certificate2 cert)
        {
            // X509Name.T is the subject's title attribute. The result is null when the certificate
            // carries no title.
            return this.GetFileldByIdentifier(cert, X509Name.T);
        }

        private string GetOgrn(X509Certificate2 cert)
        {
            // The subject attribute under this OID is stored in SignData.Ogrn. The stamp text does
            // not print it.
            return GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.100.1"));
        }

        /// <summary>
        /// The value under the second identifier is preferred. The first is used only when the
        /// second is absent or empty.
        /// </summary>
        private string GetInn(X509Certificate2 cert)
        {
            var innNomen = GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.3.131.1.1"));
            var inn = GetFileldByIdentifier(cert, new Org.BouncyCastle.Asn1.DerObjectIdentifier("1.2.643.100.4"));

            // For example, if both attributes are present, the value under "1.2.643.100.4" is
            // returned and the other is ignored.
            if (inn.IsNullOrEmpty()) return innNomen;
            else return inn;
        }

        /// <summary>
        /// The certificate is converted to BouncyCastle so subject attributes can be looked up by
        /// OID. Only the first value is returned, and null comes back when the attribute is
        /// missing.
        /// </summary>
        private string GetFileldByIdentifier(X509Certificate2 cert, Org.BouncyCastle.Asn1.DerObjectIdentifier objIden)
        {
            // The .NET certificate is converted to a BouncyCastle certificate so the subject name
            // can be searched by DerObjectIdentifier.
            var iCert = DotNetUtilities.FromX509Certificate(cert);
            var certStruct = iCert.CertificateStructure;
            var subject = certStruct.Subject;
            var values = subject.GetValueList(objIden);

            // `as string` gives null when the first value is not a string, which the callers treat
            // the same as a missing attribute.
            if (values.Count > 0) return values[0] as string;
            return null;
        }

        /// <summary>
        /// Returns "surname given-name-word1 given-name-word2". For example, a surname "Иванов"
        /// with a GivenName of "Иван Иванович" gives "Иванов Иван Иванович". A certificate without
        /// a Surname falls back to the simple subject name.
        /// </summary>
        private string GetUserNameFromCertificate(X509Certificate2 cert)
        {
            string surname = string.Empty;
            string givenName = string.Empty;
            string patronymic = string.Empty;
            
            var iCert = DotNetUtilities.FromX509Certificate(cert);
            var certStruct = iCert.CertificateStructure;
            var subject = certStruct.Subject;
            // A name built from separate surname and given-name attributes is preferred over the
            // simple subject name.
            var surnames = subject.GetValueList(X509Name.Surname);

            if (surnames.Count == 0)
            {
                // false asks for the subject's name, not the issuer's.
                return cert.GetNameInfo(X509NameType.SimpleName, false);
            }

            surname = surnames[0] as string;

            var names = subject.GetValueList(X509Name.GivenName);

            // The given name is split only when there is exactly one GivenName with at least two
            // words. Otherwise only the surname is kept, followed by two spaces.
            if (names.Count == 1)
            {
                string name = names[0] as string;

                if (!name.IsNullOrEmpty())
                {
                    // Splitting on a single space means a double space produces an empty entry.
                    // Only the first two entries are used, and any further words are dropped.
                    var arr = name.Split(" ".ToCharArray());
                    if (arr.Length >= 2)
                    {
                        givenName = arr[0];
                        patronymic = arr[1];
                    }
                }
            }

            // The three parts are joined with single spaces, so empty parts leave extra spaces.
            // The result is compared case-insensitively with the user name in FillSigner.
            return string.Format("{0} {1} {2}", surname, givenName, patronymic);
        }
    }

}
