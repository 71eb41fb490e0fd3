/*
 * Builds a one-page A4 MigraDoc document with a warrant form for a certification authority user,
 * filled from a User record. The constructor stores the user, the temp directory and the optional
 * declension overrides, checks for a custom certificate lifetime, and then lays out the whole
 * page, so the inherited document field is complete once construction returns. The page is two
 * borderless tables: organization and representative data, then validity date and signatures. An
 * extra first-page footer is added for the agent scheme. Names and titles are put into the needed
 * grammatical case by DeclensionBLL, or taken from preset strings on the user when the matching
 * CustomPadeg flag is set. The barcode helpers write images into the temp directory and record
 * each path in the inherited tempFiles list.
 */
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using PadegNet;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using System;
using System.Collections.Generic;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Renders the qualified warrant form. All layout runs inside the constructor, and the tables
    /// size their columns from the page body width.
    /// </summary>
    public class Warrant_Qualified_Render : AbstractRender
    {
        /// <summary>
        /// Directory for barcode images. Each image gets a name from Path.GetRandomFileName, so
        /// repeated calls do not overwrite each other.
        /// </summary>
        private readonly string tempFilePath;
        /// <summary>
        /// Optional override flags. When null, every name and title goes through DeclensionBLL;
        /// when set, each flag swaps one computed form for a preset string stored on the user.
        /// </summary>
        private readonly CustomPadeg customPadeg;

        /// <summary>
        /// Source of every printed value. Layout dereferences it throughout without null checks, so
        /// it must be non-null before CreateDocument runs.
        /// </summary>
        private User user = null;
        /// <summary>
        /// Computed once in the constructor. When true, the first numbered authority clause gets
        /// the warrant end date appended.
        /// </summary>
        private bool custom_cert_life = false;

        /// <summary>
        /// Field assignments must come before CreateDocument, because page layout reads user,
        /// customPadeg and custom_cert_life.
        /// </summary>
        public Warrant_Qualified_Render(User user, string tempFilePath, CustomPadeg customPadeg)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;


            // Must be evaluated before CreateDocument, since GetOrganizationInfoTable reads this
            // flag while building the clause list.
            custom_cert_life = CustomCertLife.IsCustom(user);

            CreateDocument();
        }

        /// <summary>
        /// Replaces any document held in the inherited field with a new one. Styles are defined
        /// before the page because tables and paragraphs refer to styles only by name.
        /// </summary>
        void CreateDocument()
        {
            this.document = new Document();
            this.document.Info.Title = "Warrant Qualified";
            this.document.Info.Author = "TorvaTro.ru CA";

            // CreatePage assigns "Table" and "TableSmall" by string, so these styles have to exist
            // first.
            DefineStyles();

            CreatePage();
        }

        /// <summary>
        /// Every style uses Times New Roman with no bold or italic. Normal is 11 pt, and the
        /// derived styles are Header 9 pt, Table 11 pt and TableSmall 8 pt. Because they are based
        /// on Normal, any property not set here is inherited from it.
        /// </summary>
        void DefineStyles()
        {
            Style style = this.document.Styles["Normal"];

            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // AddStyle takes the new style name and the base style name. The base must already
            // exist, and Normal is built into every document.
            style = this.document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Small style for the captions printed under underlined fields, such as the position
            // or full-name hints.
            style = this.document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }


        /// <summary>
        /// Lays out the single section: the organization table, a blank line, then the signature
        /// table, plus the agent footer when it applies.
        /// </summary>
        void CreatePage()
        {
            Section section = this.document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            Unit pageWidth, pageHeight;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out pageWidth, out pageHeight);
            // Body width is the page width minus both side margins. For A4 that is 21 cm − 1.5 cm
            // − 1.5 cm = 18 cm. Both tables size their last column from this value.
            Unit bodyWidth = pageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // Arguments are positional and mostly strings, so their order must match the
            // GetOrganizationInfoTable parameters. Swapping two of them still compiles but prints
            // the values in the wrong fields.
            section.Add(GetOrganizationInfoTable(bodyWidth, user.City, user.UserWarrantDateFrom,
                                                 user.OrgShortName, user.OrgFullName, user.BossTitle,
                                                 user.BossName, user.BossPower,
                                                 user.UserName, user.UserPassportSn, user.UserPassportIssuerAndDate));
            // Empty paragraph holding a line break, giving vertical space between the two tables.
            section.AddParagraph().AddLineBreak();
            section.Add(GetSignatureTable(bodyWidth, user.UserWarrantDateTo,
                                          user.UserName, user.BossTitle, user.BossName));

            // The footer is added only when the user is both on the agent scheme and qualified.
            // Setting DifferentFirstPageHeaderFooter makes the FirstPage footer apply to page one
            // only, so any later pages use the primary footer, which stays empty.
            if (user.IsAgentScheme && user.IsQualified)
            {
                section.PageSetup.DifferentFirstPageHeaderFooter = true;
                Table agentTable = GetAgentTable(bodyWidth);
                section.Footers.FirstPage.Add(agentTable);
            }
        }

        /// <summary>
        /// Adds a Code 39 Extended barcode of the user's order number directly to the section. It
        /// returns without adding anything when OrderNumber is null or empty. The value is wrapped
        /// in asterisks, so an order number 123 is encoded and labelled as "*123*".
        /// </summary>
        void AddHeaderBarcode(Section section)
        {
            if (string.IsNullOrEmpty(user.OrderNumber)) return;

            string number = string.Format("*{0}*", user.OrderNumber);

            string dir = this.tempFilePath;
            string file_name = System.IO.Path.Combine(dir, System.IO.Path.GetRandomFileName());
            // The path is recorded in tempFiles before the image is written, so it is listed even
            // if encoding or saving throws.
            tempFiles.Add(file_name);

            using (BarcodeLib.Barcode barcode = new BarcodeLib.Barcode())
            {
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;

                // The label is drawn under the bars in an 8 pt bold sans-serif font, and
                // AlternateLabel makes it show the wrapped value including the asterisks.
                barcode.IncludeLabel = true;
                barcode.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8f, System.Drawing.FontStyle.Bold);
                barcode.AlternateLabel = number;


                // The image is encoded at 205 by 30 pixels and disposed right after saving. Only
                // the file on disk is used afterwards.
                using (System.Drawing.Image img = barcode.Encode(type, number, 205, 30))
                {
                    img.Save(file_name);
                }
            }

            // MigraDoc loads the image from the saved path, so the file must stay on disk until
            // the document is rendered.
            Image img_barcode = section.AddImage(file_name);
            img_barcode.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Same encoding as AddHeaderBarcode but with no label settings and no section. It returns
        /// the saved file path for the caller to embed. For example, 42 is encoded as "*42*".
        /// </summary>
        string GetDocumentBarcode(int barcode)
        {
            string number = string.Format("*{0}*", barcode);

            string dir = this.tempFilePath;
            string file_name = System.IO.Path.Combine(dir, System.IO.Path.GetRandomFileName());
            tempFiles.Add(file_name);


            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;
                b.AlternateLabel = number;
                using (System.Drawing.Image img = b.Encode(type, number, 205, 30))
                {
                    img.Save(file_name);
                }
            }

            return file_name;
        }

        /// <summary>
        /// Two-column header table: 4 cm on the left, the rest of the width on the right, so an 18
        /// cm body gives 4 cm and 14 cm. The barcode image and its plain number go in the left cell
        /// only when barcode has a value. Otherwise that cell stays empty. The right cell holds the
        /// right-aligned four-line appendix caption, and a second row puts a small caption in the
        /// left column.
        /// </summary>
        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit column_width = "4.0cm";
            Unit column_width2 = WIDTH - column_width;

            Column column = table.AddColumn(column_width);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(column_width2);
            column.Format.Alignment = ParagraphAlignment.Left;


            Row row = table.AddRow();
            Cell cell;
            Paragraph paragraph;

            if (barcode.HasValue)
            {
                cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;

                paragraph = cell.AddParagraph();
                // The number under the image is printed without asterisks, unlike the encoded
                // value.
                string picture = GetDocumentBarcode(barcode.Value);
                Image img_barcode = paragraph.AddImage(picture);
                img_barcode.WrapFormat.Style = WrapStyle.None;

                paragraph = cell.AddParagraph();
                paragraph.AddText(barcode.Value.ToString());
            }

            cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddText("Приложение №4 к Регламенту Удостоверяющего центра АО «RALVOVIK»");
            paragraph.AddLineBreak();
            paragraph.AddText("по созданию и управлению квалифицированными");
            paragraph.AddLineBreak();
            paragraph.AddText("сертификатами ключей проверки электронной подписи");
            paragraph.AddLineBreak();
            paragraph.AddText("(Форма доверенности Пользователя Удостоверяющего центра)");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Для юридических лиц");

            return table;
        }

        /// <summary>
        /// Ten-column grid for the warrant body. The nine fixed widths add up to
        /// 1+1+1.5+1.5+1+2+2.5+1.5+5.5 = 17.5 cm, so with an 18 cm body the last column is 0.5 cm.
        /// Each row lines up labels and underlined fields on this grid through MergeRight, where
        /// MergeRight = n spans n + 1 columns, so 9 spans the full width.
        /// </summary>
        private Table GetOrganizationInfoTable(Unit WIDTH, string userCity, DateTime userWarrantDateFrom,
                                               string organizationShortName, string orgFullName,
                                               string bossTitle, string bossName, string bossPower,
                                               string userName, string userPassportSn, string userPassportIssuerAndDate)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit column_width_1 = "1.0cm";
            Unit column_width_2 = "1.0cm";
            Unit column_width_3 = "1.5cm";
            Unit column_width_4 = "1.5cm";
            Unit column_width_5 = "1.0cm";
            Unit column_width_6 = "2.0cm";
            Unit column_width_7 = "2.5cm";
            Unit column_width_8 = "1.5cm";
            Unit column_width_9 = "5.5cm";
            Unit column_width_10 = WIDTH - column_width_1 - column_width_2 - column_width_3 - column_width_4
                                         - column_width_5 - column_width_6 - column_width_7 - column_width_8
                                         - column_width_9;

            Column column1 = table.AddColumn(column_width_1);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_2);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_3);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_4);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_5);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_6);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_7);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_8);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_9);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_10);
            column1.Format.Alignment = ParagraphAlignment.Left;

            Row r1, r2, r3, r4, r5, r6, r7, r8, r9, r10;
            Cell c0;
            Paragraph p0;


            // Title row. The title spans columns 0–6 and is right-aligned. Column 7 gets only a
            // bottom border, an empty underline after the title, and columns 8–9 stay blank.
            r1 = table.AddRow();
            c0 = r1.Cells[0];
            c0.MergeRight = 6;
            c0.VerticalAlignment = VerticalAlignment.Bottom;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText("Доверенность");
            c0 = r1.Cells[7];
            c0.Borders.Bottom.Visible = true;



            // City and date row. The city spans columns 1–3, columns 4–7 are a gap, and the start
            // date (dd.MM.yyyy) in column 8 and the suffix in column 9 are both underlined so they
            // read as one line.
            r2 = table.AddRow();
            c0 = r2.Cells[0];
            c0.VerticalAlignment = VerticalAlignment.Bottom;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("г.");

            c0 = r2.Cells[1];
            c0.MergeRight = 2;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            // A null or empty city leaves just the underline with no text.
            if (!userCity.IsNullOrEmpty()) p0.AddText(userCity);

            c0 = r2.Cells[8];
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText(userWarrantDateFrom.ToString("dd.MM.yyyy"));

            c0 = r2.Cells[9];
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("г.");



            // Short organization name across the full width, with its caption on the next row.
            r3 = table.AddRow();
            c0 = r3.Cells[0];
            c0.MergeRight = 9;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText(organizationShortName);
            
            r4 = table.AddRow();
            c0 = r4.Cells[0];
            c0.MergeRight = 9;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Center;
            p0.AddText("(наименование организации, включая организационно-правовую форму)");



            // Position row. The label spans columns 0–1 and the field spans columns 2–9.
            r5 = table.AddRow();
            c0 = r5.Cells[0];
            c0.MergeRight = 1;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("в лице");
            
            c0 = r5.Cells[2];
            c0.MergeRight = 7;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            // The position is printed in the genitive case. The preset CustomBossTitlePoditPadeg
            // is used only when bossTitle itself is non-empty and the BossTitlePodit flag is set,
            // so an empty title leaves the field blank even if a preset exists.
            if (!bossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossTitlePodit)
                {
                    p0.AddText(user.CustomBossTitlePoditPadeg);
                }
                else
                {
                    p0.AddText(DeclensionBLL.GetAppointmentDeclension(bossTitle, DeclensionCase.Rodit));
                }
            }

            r6 = table.AddRow();
            c0 = r6.Cells[0];
            c0.MergeRight = 9;
            p0 = c0.AddParagraph();
            p0.Style = "TableSmall";
            p0.Format.Alignment = ParagraphAlignment.Center;
            p0.AddText("(должность)");



            // Head's full name in the genitive case, with the same override pattern controlled by
            // the BossName flag.
            r7 = table.AddRow();
            c0 = r7.Cells[0];
            c0.MergeRight = 9;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            if (!bossName.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossName)
                {
                    p0.AddText(user.CustomBossNamePadeg);
                }
                else
                {
                    p0.AddText(DeclensionBLL.GetSNPDeclensionFSAS(bossName, DeclensionCase.Rodit));
                }
            }

            r8 = table.AddRow();
            c0 = r8.Cells[0];
            c0.MergeRight = 9;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Center;
            p0.Style = "TableSmall";
            p0.AddText("(фамилия, имя, отчество)");



            // Basis-of-authority row. The label spans columns 0–4 and the field spans columns 5–9.
            // It is declined to the genitive case by GetOfficeDeclension, and this field has no
            // override.
            r9 = table.AddRow();
            c0 = r9.Cells[0];
            c0.MergeRight = 4;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("действующего на основании");

            c0 = r9.Cells[5];
            c0.MergeRight = 4;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            if (!bossPower.IsNullOrEmpty()) p0.AddText(DeclensionBLL.GetOfficeDeclension(bossPower, DeclensionCase.Rodit));



            // The authorized user's name is printed in the accusative case (Vinit). The preset
            // CustomUserNameVinit replaces it when the UserNameVinit flag is set.
            r10 = table.AddRow();
            c0 = r10.Cells[0];
            c0.MergeRight = 2;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("уполномочивает");

            c0 = r10.Cells[3];
            c0.MergeRight = 6;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            if (!userName.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.UserNameVinit)
                {
                    p0.AddText(user.CustomUserNameVinit);
                }
                else
                {
                    p0.AddText(DeclensionBLL.GetSNPDeclensionFSAS(userName, DeclensionCase.Vinit));
                }
            }



            // The small style is set on the row rather than the paragraph, and the paragraph
            // inherits it.
            Row row = table.AddRow();
            row.Style = "TableSmall";
            Cell cell = row.Cells[0];
            cell.MergeRight = 9;
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(фамилия, имя, отчество)");




            // Passport row. The label spans columns 0–1, the series and number span columns 2–4,
            // the "issued" word sits in column 5, and the issuer and date span columns 6–9. The
            // caption row below repeats the spans for columns 2–4 and 6–9 so each hint sits under
            // its field.
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("паспорт");

            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (!userPassportSn.IsNullOrEmpty()) paragraph.AddText(userPassportSn);

            cell = row.Cells[5];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("выдан");

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            if (!userPassportIssuerAndDate.IsNullOrEmpty()) paragraph.AddText(userPassportIssuerAndDate);



            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[2];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(серия и номер паспорта)");

            cell = row.Cells[6];
            cell.MergeRight = 3;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(кем и когда выдан)");


            // Full organization name spans columns 4–9 to the right of a label spanning columns
            // 0–3, and the next row's caption uses the same span.
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("действовать от имени");

            cell = row.Cells[4];
            cell.MergeRight = 5;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(orgFullName);


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[4];
            cell.MergeRight = 5;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(полное наименование организации)");


            // One merged cell across all ten columns holds the numbered authority clauses, each as
            // its own justified paragraph.
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 9;

            string userWarrant = "при использовании электронной подписи электронных документов, выступать в роли Пользователя Удостоверяющего центра АО «RALVOVIK» и осуществлять действия в рамках Порядка реализации функций Аккредитованного Удостоверяющего центра АО «RALVOVIK» и исполнения его обязанностей, установленные для Пользователя Удостоверяющего центра АО «RALVOVIK»";
            // With a custom certificate lifetime, the warrant end date is appended to the first
            // clause in dd.MM.yyyy format, before the closing full stop.
            if (custom_cert_life)
            {
                userWarrant += " на срок до " + user.UserWarrantDateTo.ToString("dd.MM.yyyy");
            }
            userWarrant += ".";

            // The first clause is always present. The invoice and joining clauses are added only
            // when ExSystem is not FederalElectronicDocumentWorkflowEdition, so the list holds
            // either one or three items.
            List<string> warrants = new List<string>();
            warrants.Add(userWarrant);

            string invoiceWarrant = "при подписании своей усиленной квалифицированной электронной подписью счетов-фактур, выступать в роли пользователя юридически значимого электронного документооборота счетов-фактур АО «RALVOVIK».";
            string joinWarrant = "при подписании своей усиленной квалифицированной электронной подписью заявления в электронном виде о присоединении к Оператору электронного документооборота счетов-фактур  АО «RALVOVIK».";

            if (user.ExSystem != Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.FederalElectronicDocumentWorkflowEdition)
            {
                warrants.Add(invoiceWarrant);
                warrants.Add(joinWarrant);
            }

            // ContinuePreviousList is false for the first paragraph, so numbering starts at 1, and
            // true after that, so the next clauses are numbered 2 and 3. Without it, every clause
            // would start a new list numbered 1.
            for (int i = 0; i < warrants.Count; i++)
            {
                ListInfo info = new ListInfo();
                info.ContinuePreviousList = i > 0;
                info.ListType = ListType.NumberList1;

                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Justify;
                paragraph.Format.ListInfo = info;
                paragraph.AddText(warrants[i]);
            }

            return table;
        }

        /// <summary>
        /// Eleven-column grid for validity and signatures. The ten fixed widths add up to
        /// 8+0.5+2+1+0.5+0.5+0.5+2.5+0.5+1 = 17 cm, leaving 1 cm for the last column on an 18 cm
        /// body. Columns 2–10 form a date layout reused by the filled validity row and the blank
        /// date row near the end.
        /// </summary>
        private Table GetSignatureTable(Unit WIDTH, DateTime userWarrantDateTo, string userName,
                                        string bossTitle, string bossName)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit column_width_1 = "8.0cm";
            Unit column_width_2 = "0.5cm";
            Unit column_width_3 = "2.0cm";
            Unit column_width_4 = "1.0cm";
            Unit column_width_5 = "0.5cm";
            Unit column_width_6 = "0.5cm";
            Unit column_width_7 = "0.5cm";
            Unit column_width_8 = "2.5cm";
            Unit column_width_9 = "0.5cm";
            Unit column_width_10 = "1.0cm";
            Unit column_width_11 = WIDTH - column_width_1 - column_width_2 - column_width_3 - column_width_4
                                         - column_width_5 - column_width_6 - column_width_7 - column_width_8 
                                         - column_width_9 - column_width_10;

            Column column1 = table.AddColumn(column_width_1);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_2);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_3);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_4);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_5);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_6);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_7);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_8);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_9);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_10);
            column1.Format.Alignment = ParagraphAlignment.Left;
            column1 = table.AddColumn(column_width_11);
            column1.Format.Alignment = ParagraphAlignment.Left;

            Row r1, r2;
            Cell c0;
            Paragraph p0;



            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Bottom;
            c0 = r1.Cells[0];
            p0 = c0.AddParagraph();
            p0.AddText("Настоящая доверенность действительна по");
            

            // The end date is split across cells. The two-digit day goes between quotes, the month
            // word comes from MonthToString over columns 5–7, and the two-digit year ("yy")
            // follows a literal "20" century, so the printed year reads in full only for years
            // 2000–2099.
            c0 = r1.Cells[2];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText("«");

            c0 = r1.Cells[3];
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.AddText(userWarrantDateTo.ToString("dd"));
            

            c0 = r1.Cells[4];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("»");


            c0 = r1.Cells[5];
            c0.MergeRight = 2;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.AddText(MonthToString(userWarrantDateTo.Month));


            c0 = r1.Cells[8];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText("20");

            c0 = r1.Cells[9];
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            p0.AddText(userWarrantDateTo.ToString("yy"));


            c0 = r1.Cells[10];
            p0 = c0.AddParagraph();
            p0.AddText("г.");
            

            // Spacer row between the validity line and the signatures. Its style is referenced by
            // name only.
            r2 = table.AddRow();
            r2.Style = "TableSpaceRow";


            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Bottom;
            c0 = r1.Cells[0];
            p0 = c0.AddParagraph();
            p0.AddText("Подпись уполномоченного представителя");

            c0 = r1.Cells[2];
            c0.MergeRight = 3;
            c0.Borders.Bottom.Visible = true;

            // Builds "Lastname F.M." from the parts returned by GetSNM. Each initial and its dot
            // appear only when that part is non-empty, so a name with no middle part gives
            // "Lastname F.". The result is wrapped in slashes. With the UserInitials flag, the
            // preset CustomUserInitials is used instead, also between slashes.
            p0 = c0.AddParagraph();
            string lastname = string.Empty;
            string firstname = string.Empty;
            string middlename = string.Empty;
            if (!userName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(userName, out lastname, out firstname, out middlename);
                string _userName = string.Format("{0} {1}{2}", lastname,
                                                           (firstname.IsNullOrEmpty() ? string.Empty : firstname.Substring(0, 1) + "."),
                                                           (middlename.IsNullOrEmpty() ? string.Empty : middlename.Substring(0, 1) + "."));


                if (customPadeg != null && customPadeg.UserInitials)
                {
                    p0.AddText("/" + user.CustomUserInitials + "/");
                }
                else
                {
                    p0.AddText("/" + _userName + "/");
                }

            }

            // Empty underlined cell spanning columns 7–9 for the representative's handwritten
            // signature. In this block the name is in columns 2–5 and the signature in columns
            // 7–9.
            c0 = r1.Cells[7];
            c0.MergeRight = 2;
            c0.Borders.Bottom.Visible = true;


            // Caption row placed under the name and signature fields. The row-level centering
            // applies to each paragraph in it.
            r1 = table.AddRow();
            r1.Style = "TableSmall";
            r1.VerticalAlignment = VerticalAlignment.Top;
            r1.Format.Alignment = ParagraphAlignment.Center;

            c0 = r1.Cells[2];
            c0.MergeRight = 3;
            p0 = c0.AddParagraph();
            p0.AddText("Фамилия И.О.");

            c0 = r1.Cells[7];
            c0.MergeRight = 2;
            p0 = c0.AddParagraph();
            p0.AddText("подпись");



            // Confirmation word on its own row in column 0, before the head's signature block.
            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Bottom;
            c0 = r1.Cells[0];
            p0 = c0.AddParagraph();
            p0.AddText("подтверждаю.");



            // The head's position in the nominative case. It is taken as given, or from
            // CustomBossTitleImenitPadeg when the BossTitle flag is set, and left blank when
            // bossTitle is empty.
            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Bottom;
            c0 = r1.Cells[0];
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            if (!bossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null && customPadeg.BossTitle)
                {
                    p0.AddText(user.CustomBossTitleImenitPadeg);
                }
                else
                {
                    p0.AddText(bossTitle);
                }
            }

            // In the head's row the order is reversed compared with the representative's: the
            // blank signature line spans columns 2–5 and the name spans columns 7–9, and the
            // captions below follow the same order.
            c0 = r1.Cells[2];
            c0.MergeRight = 3;
            c0.Borders.Bottom.Visible = true;

            c0 = r1.Cells[7];
            c0.MergeRight = 2;
            c0.Borders.Bottom.Visible = true;
            p0 = c0.AddParagraph();
            // The head's initials are built the same way as the representative's, or replaced by
            // CustomBossInitials between slashes when the BossInitials flag is set.
            if (!bossName.IsNullOrEmpty())
            {
                string lastname2 = string.Empty;
                string firstname2 = string.Empty;
                string middlename2 = string.Empty;
                DeclensionBLL.GetSNM(bossName, out lastname2, out firstname2, out middlename2);
                string _userName2 = string.Format("{0} {1}{2}", lastname2,
                                                                (firstname2.IsNullOrEmpty() ? string.Empty : firstname2.Substring(0, 1) + "."),
                                                                (middlename2.IsNullOrEmpty() ? string.Empty : middlename2.Substring(0, 1) + "."));

                if (customPadeg != null && customPadeg.BossInitials)
                {
                    p0.AddText("/" + user.CustomBossInitials + "/");
                }
                else
                {
                    p0.AddText("/" + _userName2 + "/");
                }
            }




            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Top;
            r1.Format.Alignment = ParagraphAlignment.Center;
            r1.Style = "TableSmall";
            c0 = r1.Cells[0];
            p0 = c0.AddParagraph();
            p0.AddText("должность уполномоченного руководителя организации");

            c0 = r1.Cells[2];
            c0.MergeRight = 3;
            p0 = c0.AddParagraph();
            p0.AddText("подпись");


            c0 = r1.Cells[7];
            c0.MergeRight = 2;
            p0 = c0.AddParagraph();
            p0.AddText("Фамилия И.О.");







            // Blank date row in the same column layout as the validity line: the day, month and
            // year cells are underlined but left unfilled.
            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Top;

            c0 = r1.Cells[2];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText("«");

            c0 = r1.Cells[3];
            c0.Borders.Bottom.Visible = true;

            c0 = r1.Cells[4];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Left;
            p0.AddText("»");

            c0 = r1.Cells[5];
            c0.MergeRight = 2;
            c0.Borders.Bottom.Visible = true;


            c0 = r1.Cells[8];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Right;
            p0.AddText("20");

            c0 = r1.Cells[9];
            c0.Borders.Bottom.Visible = true;

            c0 = r1.Cells[10];
            p0 = c0.AddParagraph();
            p0.AddText("г.");


            // Seal-place mark, centered in the wide first column.
            r1 = table.AddRow();
            r1.VerticalAlignment = VerticalAlignment.Top;
            c0 = r1.Cells[0];
            p0 = c0.AddParagraph();
            p0.Format.Alignment = ParagraphAlignment.Center;
            p0.AddText("М.П.");
            

            return table;
        }
    }
}
