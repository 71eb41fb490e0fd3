/*
 * Builds a one-page, Russian-language A4 application form for a legal entity requesting a service
 * signing-key certificate, filled from a User object. The constructor stores the user, a temp
 * directory and optional declension overrides, then builds the whole document at once: styles
 * first, then a single section. The section's content is added in a fixed order: barcode, header
 * table, organisation table, two fixed paragraphs, signature table. MigraDoc lays content out in
 * the order it is added, so reordering the calls in CreatePage reorders the printed form. Names
 * and titles go through DeclensionBLL into the case the sentence needs, unless a CustomPadeg flag
 * selects a pre-declined value stored on the user.
 */
using System;
using System.IO;
using System.Drawing;
using BarcodeLib;

using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

using PadegNet;
using RU.TorvaTro.MiraLix.Pdf.Ex;
    
namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Fills the document field it inherits, since the field is assigned here but not declared. All
    /// building happens in the constructor, so a new instance already holds the finished form.
    /// </summary>
    public class AppForServiceCert_Render : AbstractRender
    {
        /// <summary>
        /// Optional per-field overrides. When this is null, or a given flag is false, that field
        /// falls back to automatic declension through DeclensionBLL.
        /// </summary>
        private readonly CustomPadeg customPadeg;
        /// <summary>
        /// Supplies every variable value on the form. The constructor dereferences it at once while
        /// building, so it must not be null.
        /// </summary>
        private User user = null;
        /// <summary>
        /// Directory where the barcode image file is written, under a random file name.
        /// </summary>
        private string tempFilePath = null;

        /// <summary>
        /// The fields are assigned before CreateDocument runs because building the page reads all
        /// three of them.
        /// </summary>
        public AppForServiceCert_Render(User user, string tempFilePath, CustomPadeg customPadeg)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;
            this.CreateDocument();
        }

        /// <summary>
        /// Creates a new Document and puts it in the inherited field, then adds the styles and then
        /// the single page.
        /// </summary>
        private void CreateDocument()
        {
            document = new Document();
            // Set some document properties for all that Acrobat thingy.
            document.Info.Title = "Annex13";
            document.Info.Author = "";

            this.DefineStyles();

            this.CreatePage();
        }

        /// <summary>
        /// Sets Normal to 10 pt Times New Roman and adds three styles that inherit from it: Header
        /// at 9 pt, Table at 10 pt and TableSmall at 8 pt. Tables and rows later refer to these
        /// styles by name.
        /// </summary>
        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal,
            // the next line changes the font of the whole document.
            // Or, more exactly, it changes the font of all styles
            // and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // AddStyle takes the new style's name and the name of its base style, so Header
            // inherits everything from Normal that it does not set here.
            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // TableSmall (8 pt) is used for the caption rows under each underlined field and for
            // the small header notes.
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;


        }

        /// <summary>
        /// A4 is 21 cm wide, so 1.5 cm margins on each side leave 18 cm of text width. The header
        /// table's 4 + 14 cm and the signature table's eleven columns both add up to exactly that.
        /// </summary>
        private void CreatePage()
        {
            //Устанавливаем параметры страницы    
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";
            // Each builder below appends to the same section, so the call order here is the
            // top-to-bottom order of the page.
            this.AddHeaderBarcode(section);
            this.SetDocHeader(section);

            this.SetOrgInfoTable(section);
            this.SetTextAfterInfo(section);
            this.SignatureTable(section);

            // Adds a final empty paragraph holding a line break after the signature table.
            section.AddParagraph().AddLineBreak();

        }

        //установка штрих кода
        private void AddHeaderBarcode(Section section)
        {
            // Without an order number no barcode is drawn and no temp file is created, so the
            // header table becomes the first content.
            if (string.IsNullOrEmpty(user.OrderNumber)) return;
            // The order number is wrapped in asterisks, and this same string is both encoded and
            // printed as the label. For example, order "A12" gives "*A12*".
            string barCodeRaw = string.Format("*{0}*", user.OrderNumber);

            var tempDir = tempFilePath;
            // GetRandomFileName gives a fresh name for each render, so two forms built into the
            // same directory do not overwrite each other's image.
            string ImageName = System.IO.Path.Combine(tempDir, System.IO.Path.GetRandomFileName());
            // The path is recorded before the image is written, so it is already in tempFiles if
            // encoding or saving throws.
            tempFiles.Add(ImageName);

            MigraDocCore.DocumentObjectModel.Shapes.Image imageTop;
            using (BarcodeLib.Barcode barcode = new BarcodeLib.Barcode())
            {
                // The extended Code 39 variant is chosen so that characters outside basic Code 39
                // in the order number can still be encoded.
                BarcodeLib.TYPE barCodeType = TYPE.CODE39Extended;
                barcode.IncludeLabel = true;
                barcode.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8F, FontStyle.Bold);
                barcode.AlternateLabel = barCodeRaw;
                // Encodes a 205 × 30 image. The bitmap is disposed right after saving, so from
                // then on the file on disk is the only copy.
                using (System.Drawing.Image img = barcode.Encode(barCodeType, barCodeRaw, 205, 30))
                { img.Save(ImageName); }
                
            }
            // MigraDoc keeps the file path and reads the image when the document is rendered, so
            // the temp file must still exist at that time.
            imageTop = section.AddImage(ImageName);
            imageTop.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Borderless two-column table, 4 + 14 cm wide, covering the full text width. The left
        /// column stays empty and the right column holds the right-aligned annex note, split over
        /// two rows.
        /// </summary>
        private void SetDocHeader(Section section)
        {
            //шапка
            Table table = null;
            table = section.AddTable();
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[1].Style = "TableSmall";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("Приложение №13\r\n");

            row = table.AddRow();
            // The left cell of the second row is formatted but gets no text.
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].Style = "TableSmall";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("к Регламенту Удостоверяющего центра АО «Меридиан»");
        }



        /// <summary>
        /// Ten-column grid used as a form layout. A row either merges all ten cells for one
        /// full-width line, or splits into a label cell and an underlined value cell. Each
        /// underlined value row is followed by a TableSmall caption row that names the field.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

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



            Row row = table.AddRow();
            row.Style = "TableSmall";
            // MergeRight = 9 joins cell 0 with the next nine cells, so the text spans all ten
            // columns.
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Для юридических лиц");

            // The first of these two AddRow calls leaves an empty row that acts as vertical
            // spacing. The same double call appears before the organisation-name row.
            row = table.AddRow();
            row = table.AddRow();
            row.Style = "Table";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Заявление на получение служебного сертификата ключа подписи Удостоверяющего центра АО «Меридиан»");


            row = table.AddRow();
            row = table.AddRow();
            row.Cells[0].MergeRight = 9;
            // The bottom border alone draws the fill-in line. When the short name is empty, an
            // empty paragraph is added instead, which leaves a blank underlined line.
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            if(string.IsNullOrEmpty(user.OrgShortName))
                row.Cells[0].AddParagraph();
            else
                row.Cells[0].AddParagraph(user.OrgShortName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(наименование организации, включая организационно-правовую форму)");

            row = table.AddRow();
            // "в лице" takes columns 0–1 (2 cm), and the position value spans columns 2 through 9
            // (2 + 7 merged).
            row.Cells[0].MergeRight = 1;
            row.Cells[0].AddParagraph("в лице");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[2].MergeRight = 7;
            row.Cells[2].Borders.Bottom.Visible = true;
            // Three outcomes: an empty title gives a blank line; the BossTitlePodit override gives
            // CustomBossTitlePoditPadeg as stored; otherwise the title is put into the genitive
            // case (Rodit) by DeclensionBLL. The null check on customPadeg must come before
            // reading the flag.
            if (string.IsNullOrEmpty(user.BossTitle))
                row.Cells[2].AddParagraph();
            else if (this.customPadeg != null && this.customPadeg.BossTitlePodit)
            {
                row.Cells[2].AddParagraph(user.CustomBossTitlePoditPadeg);
            }
            else
                row.Cells[2].AddParagraph(DeclensionBLL.GetAppointmentDeclension(user.BossTitle, DeclensionCase.Rodit));

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(должность)");

            row = table.AddRow();
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            // The head's full name is also put into the genitive case, or replaced by
            // CustomBossNamePadeg when the BossName flag is set.
            if (string.IsNullOrEmpty(user.BossName))
                row.Cells[0].AddParagraph();
            else if (this.customPadeg != null && this.customPadeg.BossName)
            {
                row.Cells[0].AddParagraph(user.CustomBossNamePadeg);
            }
            else
                row.Cells[0].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.BossName, DeclensionCase.Rodit));

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");


            row = table.AddRow();
            // The label spans columns 0–4 (1 + 1 + 1.5 + 1.5 + 1 = 6 cm), and the underlined basis
            // value spans columns 5–9.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("действующего на основании");
            row.Cells[5].MergeRight = 4;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[5].Format.Alignment = ParagraphAlignment.Left;
            // BossPower has no override flag, so whenever it is non-empty it is always declined
            // into the genitive case.
            if (string.IsNullOrEmpty(user.BossPower))
                row.Cells[5].AddParagraph();
            else
                row.Cells[5].AddParagraph(DeclensionBLL.GetOfficeDeclension(user.BossPower, DeclensionCase.Rodit));


            row = table.AddRow();
            row.Cells[0].MergeRight = 9;
            row.Cells[0].AddParagraph("просит предоставить уполномоченному представителю служебный сертификат ключа подписи Удостоверяющего центра АО «Меридиан»");


            row = table.AddRow();
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            // The representative's name is put into the dative case (Datel) because it is the
            // object of "предоставить". The UserNameDatel flag substitutes CustomUserNameDatel
            // instead.
            if (string.IsNullOrEmpty(user.UserName))
                row.Cells[0].AddParagraph();
            else if (this.customPadeg != null && this.customPadeg.UserNameDatel)
                row.Cells[0].AddParagraph(user.CustomUserNameDatel);
            else
                row.Cells[0].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, DeclensionCase.Datel));

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");


            row = table.AddRow();
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("паспорт");
            // The passport row is divided as: label in columns 0–1, series and number across 2–4,
            // "выдан" in column 5, and issuer and date across 6–9.
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            if (string.IsNullOrEmpty(user.UserPassportSn))
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(user.UserPassportSn);


            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("выдан");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].Borders.Bottom.Visible = true;
            if (string.IsNullOrEmpty(user.UserPassportIssuerAndDate))
                row.Cells[6].AddParagraph();
            else
                row.Cells[6].AddParagraph(user.UserPassportIssuerAndDate);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(серия и номер паспорта, кем и когда выдан)");


        }


        /// <summary>
        /// Two justified paragraphs of fixed text with a 1 cm first-line indent. No user data
        /// appears in them.
        /// </summary>
        private void SetTextAfterInfo(Section section)
        {
            Paragraph par = section.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Justify;
            par.Format.FirstLineIndent = "1.0cm";
            par.AddText("Служебный сертификат ключа подписи предоставленный Удостоверяющим центром АО «Меридиан» будет использоваться только при обмене электронными документами между Пользователем УЦ и Удостоверяющим центром.");



            par = section.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Justify;
            par.Format.FirstLineIndent = "1.0cm";
            par.AddText("Информация в электронной форме, подписанная электронной подписью, сформированной с использованием действующего служебного сертификата ключа подписи, признается электронным документом, равнозначным документу на бумажном носителе, подписанному собственноручной подписью.");

        }


        /// <summary>
        /// Eleven columns totalling 18 cm. Column 0 holds a description, merged cells 2–5 form the
        /// signature line and merged cells 7–10 form the name line. Each underlined row is followed
        /// by a TableSmall caption row, and the table ends with a date line and a stamp mark.
        /// </summary>
        private void SignatureTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0cm";

            table.AddColumn("8.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;



            // The first row stays empty and serves as spacing above the signatures.
            Row row = table.AddRow();
            row.Style = "TableSpaceRow";
            row = table.AddRow();
            row[0].AddParagraph("Уполномоченный представитель организации, регистрирующийся в Удостоверяющем центре");
            row[2].MergeRight = 3;
            row[2].Borders.Bottom.Visible = true;
            row[7].MergeRight = 3;
            row[7].Borders.Bottom.Visible = true;

            string LastName = null, FirstName = null, SecondName = null;
            // The slot stays blank when UserName is empty. Otherwise GetSNM splits the name into
            // last, first and middle parts, and the short form is built as "Last F.M.".
            if (!string.IsNullOrEmpty(user.UserName))
            {
                DeclensionBLL.GetSNM(user.UserName, out LastName, out FirstName, out SecondName);
                // For example, the parts "Xxx", "Yyy" and "Zzz" give "Xxx Y.Z."; without a middle
                // name this becomes "Xxx Y.". The default string is built even when the override
                // is used afterwards.
                string initials = string.Format("{0} {1}{2}", LastName,
                                            string.IsNullOrEmpty(FirstName) ? string.Empty : FirstName.Substring(0, 1) + ".",
                                            string.IsNullOrEmpty(SecondName) ? string.Empty : SecondName.Substring(0, 1) + ".");
                
                if (this.customPadeg != null && this.customPadeg.UserInitials)
                {
                    // The override text is placed between slashes as stored, for example "/Xxx
                    // Y.Z./".
                    row.Cells[7].AddParagraph(string.Concat("/",user.CustomUserInitials, "/"));                   
                }
                else
                {
                    row.Cells[7].AddParagraph(string.Concat("/", initials, "/"));
                }

                // Bottom alignment keeps the name on the underline. It is set only when a name was
                // written.
                row.Cells[7].VerticalAlignment = VerticalAlignment.Bottom;
            }   
            
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[2].MergeRight = 3;
            row[2].AddParagraph("подпись");
            row[7].MergeRight = 3;
            row[7].AddParagraph("Фамилия И.О.");

            row = table.AddRow();
            // The head's position is printed in the nominative case here. The BossTitle flag
            // selects CustomBossTitleImenitPadeg; otherwise the raw BossTitle is printed without
            // declension.
            if (Extensions.IsNullOrEmpty(user.BossTitle))
                row.Cells[0].AddParagraph();
            else if (this.customPadeg != null && this.customPadeg.BossTitle)
            {
                row.Cells[0].AddParagraph(user.CustomBossTitleImenitPadeg);
            }
            else
                row.Cells[0].AddParagraph(user.BossTitle);
            row[0].Borders.Bottom.Visible = true;
            row[2].MergeRight = 3;
            row[2].Borders.Bottom.Visible = true;
            row[7].MergeRight = 3;
            row[7].Borders.Bottom.Visible = true;

            string Last = null, First = null, Second = null;
            // Uses the same short-name rule as the representative row, with BossInitials and
            // CustomBossInitials as the override. No vertical alignment is set for this cell.
            if (!string.IsNullOrEmpty(user.BossName))
            {
                DeclensionBLL.GetSNM(user.BossName, out Last, out First, out Second);
                string initials = string.Format("{0} {1}{2}", Last,
                                            string.IsNullOrEmpty(First) ? string.Empty : First.Substring(0, 1) + ".",
                                            string.IsNullOrEmpty(Second) ? string.Empty : Second.Substring(0, 1) + ".");
                
                if (this.customPadeg != null && this.customPadeg.BossInitials)
                {
                    row.Cells[7].AddParagraph(string.Concat("/", user.CustomBossInitials, "/"));
                }
                else
                    row.Cells[7].AddParagraph(string.Concat("/", initials, "/"));
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[0].AddParagraph("должность уполномоченного руководителя организации");
            row[2].MergeRight = 3;
            row[2].AddParagraph("подпись");
            row[7].MergeRight = 3;
            row[7].AddParagraph("Фамилия И.О.");

            // Date line laid out as «__» ______ 20__. The day is underlined in column 3 between
            // the quote marks in columns 2 and 4, the month across 5–8, and the year digits in
            // column 10 after "20" in column 9.
            row = table.AddRow();
            row[2].Format.Alignment = ParagraphAlignment.Right;
            row[2].AddParagraph("«");
            row[3].Borders.Bottom.Visible = true;
            row[4].Format.Alignment = ParagraphAlignment.Left;
            row[4].AddParagraph("»");
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;
            row[9].AddParagraph("20");
            row[9].Format.Alignment = ParagraphAlignment.Right;
            row[10].Borders.Bottom.Visible = true;


            // The stamp mark is centred in column 0 under the position line.
            row = table.AddRow();
            row[0].Format.Alignment = ParagraphAlignment.Center;
            row[0].AddParagraph("М.П.");

        }

        /// <summary>
        /// Five-column boxed block (1.5 + 1 + 4.7 + 0.5 + 7.2 = 14.9 cm), indented 40 points from
        /// the left. The frame is drawn piece by piece: left borders on cell 0 of each row, right
        /// borders on cell 4, a top border on the first row and bottom borders on the last row.
        /// </summary>
        private void SetFinalTableZENVENEX(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 40;

            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.2cm").Format.Alignment = ParagraphAlignment.Left;
            Row row = table.AddRow();
            // The first row merges all five cells for the centred title, with top, left and bottom
            // borders making up its box.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «Меридиан»");

            // The contract number is written on the underlined cell 2, and the signature for it
            // goes on underlined cell 4. The captions for both are in the next row.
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

            // The number label sits in column 0, and its underlined value spans columns 1–2. Cell
            // 3's bottom border is switched off here and switched on again in the next row, which
            // closes the frame's base.
            row = table.AddRow();
            row.Cells[0].AddParagraph("№ КЗ: ");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].MergeRight = 1;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[3].Borders.Bottom.Visible = false;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            // The last row carries the captions and the frame's bottom edge across every cell.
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


    }
}
