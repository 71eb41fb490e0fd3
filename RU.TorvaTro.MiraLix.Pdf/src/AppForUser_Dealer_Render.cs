/*
 * Builds, in memory, a three-page A4 MigraDoc document of a user's registration application from
 * the User object, warrant number and SIM ICCID given to the constructor. The constructor stores
 * those three inputs in fields and immediately calls CreateDocument. CreateDocument defines named
 * styles and then calls CreatePage, which adds one section and calls the page-building helpers in
 * printed order. Each helper appends tables or paragraphs to that same section and takes its data
 * from the stored fields, so the call order is the layout order. Page breaks split the section
 * into pages, and the signature block is repeated at the end of each page.
 */
using System;
using System.Linq;


using MigraDocCore.DocumentObjectModel;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Fields;


using RU.TorvaTro.MiraLix.Pdf.Ex;
using PadegNet;


namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// All content is built during construction; once the constructor returns, the inherited
    /// document field holds the finished document and no member of this class changes it again.
    /// </summary>
    public class AppForUser_Dealer_Render : AbstractRender
    {
        /// <summary>
        /// Read by the builders during construction; it must be non-null because nearly every block
        /// dereferences it.
        /// </summary>
        private User user = null;
        /// <summary>
        /// Printed in the warrant-number blank of the applicant block; null prints as an empty
        /// cell.
        /// </summary>
        private string warrantNumber = null;
        /// <summary>
        /// Printed as the SERIALNUMBER value of the authorization certificate table; null prints as
        /// an empty cell.
        /// </summary>
        private string simICCID = null;


        public AppForUser_Dealer_Render(User user, string warrantNumber, string simICCID)
        {
            this.user = user;
            this.warrantNumber = warrantNumber;
            this.simICCID = simICCID;
            // Called last so the builders see the assigned fields; any exception thrown while
            // building, such as from the Base64 decode, propagates out of the constructor.
            this.CreateDocument();
        }

        private void CreateDocument ()
        {
            // Replaces the inherited document field with a fresh instance that receives the styles
            // and the single section built below.
            this.document = new Document();
            document.Info.Title = "Aplication for registration";
            document.Info.Author = "";
           

            // Styles come first because later builders assign names such as Table, TableSmall,
            // Bold and MonoSpace to tables, rows and paragraphs.
            this.DefineStyles();

            this.CreatePage();

        }

        private void DefineStyles ()
        {
            // Normal is the base style; each style added below derives from it but still sets font
            // name, size, bold and italic explicitly, so changing those on Normal does not change
            // them in the derived styles.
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
            // TableSpaceRow uses a 4-point font, the smallest size defined here.
            style.Font.Size = 4;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("MonoSpace", "Normal");
            // A fixed-width font keeps every line of the Base64 request the same width: 76
            // characters at 10 pt with Courier New's 0.6 em advance take 456 pt, about 16.1 cm,
            // which fits the 17 cm text width set in CreatePage.
            style.Font.Name = "Courier New";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        private void CreatePage ()
        {
            Section section = document.AddSection();
            // A4 is 21 cm wide, so the 2.5 cm left and 1.5 cm right margins leave 17 cm of text
            // width, the total width of the header, applicant and signature tables (for example
            // 3.5 + 13.5 in SetDocHeader).
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "2.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // Page one: header, applicant details, requests 1 and 2 with the certificate table,
            // the storage consent and a signature block. Empty paragraphs holding a line break add
            // vertical space between blocks.
            this.SetDocHeader(section, false);

            this.SetOrgInfoTable(section);

            section.AddParagraph().AddLineBreak();

            this.SetTextAfterInfo(section);

            section.AddParagraph().AddLineBreak();

            this.CertificateTableAndAfterText(section);

            section.AddParagraph().AddLineBreak();

            this.SetTextAfterCertificate(section);

            section.AddParagraph().AddLineBreak();

            this.PrintSignatureTable(section);

            // The page break keeps the same section and page setup; page two repeats the header
            // with the continuation mark, then request 3, the authorization certificate table and
            // another signature block.
            section.AddPageBreak();

            this.SetDocHeader(section, true);

            this.SetTextAfterInfoContinue(section);

            section.AddParagraph().AddLineBreak(); //Форматирование

            this.AuthorizationCertificateTable(section);

            section.AddParagraph().AddLineBreak(); //Форматирование

            this.PrintSignatureTable(section);

            section.AddPageBreak();

            // Page three repeats the continuation header and carries the Base64 request and the
            // personal data consent before the last signature block; long request text can flow
            // onto further pages.
            this.SetDocHeader(section, true);

            section.AddParagraph().AddLineBreak(); //Форматирование

            this.PrintBase64Request(section);

            this.PrintPersonalDataAgreement(section);

            this.PrintSignatureTable(section);
        }

        /// <summary>
        /// Adds a borderless two-column table of three rows; isContinue only adds the right-aligned
        /// continuation mark in the second row, so page one passes false and the later pages pass
        /// true.
        /// </summary>
        private void SetDocHeader(Section section, bool isContinue)
        {
            //Шапка: Приложение №2
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("13.5cm").Format.Alignment = ParagraphAlignment.Left;

            //Row 1 - Приложение №2 к Регламенту взаимодействия Оператора предоставления услуг
            Row row = table.AddRow();

            // Column 0 of the first row stays empty, so the right-aligned caption sits in the 13.5
            // cm column against the right margin.
            row.Cells[1].Style = "SmallHeader";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            
            Paragraph paragraph = row.Cells[1].AddParagraph("Приложение №2 к Регламенту взаимодействия Оператора предоставления услуг\r\nУдостоверяющего центра АО «НИИАС» с Пользователями Удостоверяющего центра");

            //Row 2 - Продолжение...
            row = table.AddRow();
            // The left cell of this row gets a style and alignment but no text; when isContinue is
            // false the whole row is empty and only adds vertical space.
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

            //Row 3 - Для юридических лиц
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row[0].AddParagraph("Для юридических лиц");
        }

        /// <summary>
        /// Builds the applicant block as a six-column borderless table whose widths add up to 17
        /// cm. Fill-in lines come from turning on only the bottom border of a value cell, and each
        /// value row is followed by a small-font caption row naming the field.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.AddColumn("2.2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("6.3cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            //Row 1 - Заявление на регистрацию Пользователя
            Row row = table.AddRow();
            // MergeRight = 5 joins cell 0 with the five cells to its right, so the title spans all
            // six columns.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            
            Paragraph paragraph = row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя\r\nв Удостоверяющем центре АО «НИИАС» и на изготовление сертификата ключа\r\nподписи пользователя Удостоверяющего центра АО «НИИАС»\r\n(защищённое хранилище)");

            // Empty row that spaces the title from the data rows.
            row = table.AddRow();

            //Row 3 - Я, фамилия имя отчество, 
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Я,");
            // Cells 1 through 4 merge into one 14.3 cm underlined field (6.3 + 3.0 + 1.0 + 4.0)
            // between the label in column 0 and the comma in column 5.
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");
            
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");
            
            row = table.AddRow();
            // Passport data has no label, so cells 0 through 4 merge into a 16.5 cm line; the
            // caption row below is centered over columns 1 to 4 only.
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
            // The long label takes columns 0 and 1 (2.2 + 6.3 = 8.5 cm), leaving the 3.0 cm column
            // 2 for the number, column 3 for the connecting word and the 4.0 cm column 4 for the
            // date.
            row.Cells[0].AddParagraph("действующий на основании Доверенности №");
            row.Cells[0].MergeRight = 1;
            row.Cells[2].Borders.Bottom.Visible = true;
            // A null warrant number yields an empty underlined blank rather than an exception.
            row.Cells[2].AddParagraph(warrantNumber ?? "");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("от");
            row.Cells[4].Borders.Bottom.Visible = true;
            // The custom pattern gives a two-digit day and month and a four-digit year; the dots
            // are literal characters in .NET custom format strings, so the current culture does
            // not replace them.
            row.Cells[4].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));

            
        }

        /// <summary>
        /// Writes the request intro and items 1 and 2; paragraphs added without text act as blank
        /// lines, and the last one separates item 2 from the certificate table.
        /// </summary>
        private void SetTextAfterInfo(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("прошу:");

            paragraph = section.AddParagraph();

            paragraph = section.AddParagraph();
            // Only the first line is indented 1 cm; wrapped lines start at the left margin.
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("1. зарегистрировать меня в Реестре Удостоверяющего центра АО «НИИАС», наделить полномочиями Пользователя Удостоверяющего центра АО «НИИАС», установленными Регламентом Удостоверяющего центра АО «НИИАС»;");

            paragraph = section.AddParagraph();
            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("2. сформировать ключи подписи и изготовить сертификат ключа подписи в соответствии с указанными в настоящем заявлении идентификационными данными и областями использования ключа:");

            paragraph = section.AddParagraph();
        }

        private void SetTextAfterInfoContinue(Section section)
        {
            // Item 3 continues the numbering from page one, so it is placed right after the
            // continuation header on page two.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("3. сформировать авторизационные ключи подписи и изготовить авторизационный сертификат ключа подписи в соответствии с указанными в настоящем заявлении идентификационными данными:");
        }

        private void CertificateTableAndAfterText(Section section)
        {
            // Builds the bordered three-column certificate content table; it is shifted 0.5 cm
            // right and its columns total 15.5 cm, so it ends at 16 cm, inside the 17 cm text
            // width.
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "0.5cm";
            table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            //Row 1 - CommonName (CN)
            Row row = table.AddRow();
            // Each of these attribute rows is always printed: the key is looked up in user.UserDn,
            // a missing key gives an empty value, and MergeRight = 1 makes the value cell span
            // columns 1 and 2 (7.0 + 4.0 = 11 cm).
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);
            
            //Row 2 - E-Mail (E)
            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty);

            //Row 3 - Organization (O)
            row = table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);

            //Row 4 - OrganizationUnit (OU)
            row = table.AddRow();
            row[0].AddParagraph("OrganizationUnit (OU)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("OU") ? user.UserDn["OU"] : string.Empty);

            //Row 5 - Title (T)
            row = table.AddRow();
            row[0].AddParagraph("Title (T)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);

            //Row 6 - Locality (L)
            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);

            //Row 7 - State (S)
            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);

            //Row 8 - Country (C)
            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);

            //Row 9 - UnstructuredName (UN)
            if (user.UserDn.ContainsKey("UN"))
            {
                // Unlike the rows above, UN gets a row only when the key exists, so the table has
                // 8 or 9 attribute rows before the key usage row.
                row = table.AddRow();
                row[0].AddParagraph("UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }

            //Row 10 - Extended Key Usage
            string[] ekuNames = new string[] {
                                "Проверка подлинности клиента" ,
                                "Защищенная электронная почта",
                                "Пользователь Центра Регистрации"
                                };

            // One OID per line, in the same order as the ekuNames array, so each OID lines up with its
            // description in the neighbouring cell.
            string oidStr = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";

            // At most one branch runs, so the usage list has three entries, or four when the
            // system type matches one of the three tested values. Array.Resize allocates a
            // one-longer array and copies the entries, and the new last slot is then filled,
            // keeping names and OID lines in the same order.
            if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.Etran)
            {
                Array.Resize(ref ekuNames, ekuNames.Length + 1);
                ekuNames[ekuNames.Length - 1] = "Пользователь системы ЭТРАН";
                oidStr += "\r\n(1.2.643.3.37.2.1.1.1)";
            }
            else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.TPP)
            {
                Array.Resize(ref ekuNames, ekuNames.Length + 1);
                ekuNames[ekuNames.Length - 1] = "Пользователь электронной торгово-закупочной площадки";
                oidStr += "\r\n(1.2.643.3.37.2.1.2)";
            }
            else if (user.ExSystem == Ru.TorvaTro.MiraLix.Classes.ExternalSystemType.Merkurii)
            {
                Array.Resize(ref ekuNames, ekuNames.Length + 1);
                ekuNames[ekuNames.Length - 1] = "Пользователь ЭТП Меркурий";
                oidStr += "\r\n(1.2.643.3.37.2.2.1)";
            }



            row = table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            // This row is not merged: names go in column 1 and OIDs in column 2, both joined with
            // CR LF, so text line k of one cell sits beside line k of the other as long as no name
            // wraps inside the 7 cm column.
            row[1].AddParagraph(string.Join("\r\n", ekuNames));
            row[2].AddParagraph(oidStr);
        }

        private void SetTextAfterCertificate(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // The consent text carries underscore blanks for a document number and date that are
            // filled in by hand.
            paragraph.AddText("Согласен на хранение сформированного по данному Заявлению моего ключа подписи на программно-аппаратных средствах (защищенное хранилище) Удостоверяющего центра АО «НИИАС», а также использование моего ключа подписи в соответствии с п.10.8 Регламента Удостоверяющего центра АО «НИИАС»  №________________ от «____» __________2015г.");
        }

        /// <summary>
        /// Builds the authorization certificate table with the same geometry as the content table
        /// but fewer rows: CN, O, L, S and C, each empty when missing from user.UserDn, then the
        /// SIM ICCID as SERIALNUMBER. It has no e-mail, OU, title, UN or key usage rows.
        /// </summary>
        private void AuthorizationCertificateTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "0.5cm";
            table.AddColumn("4.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("7.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            //Row 1 - CommonName (CN)
            Row row = table.AddRow();
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);

            //Row 3 - Organization (O)
            row = table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);

            //Row 6 - Locality (L)
            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);

            //Row 7 - State (S)
            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);

            //Row 8 - Country (C)
            row = table.AddRow();
            row[0].AddParagraph("Contry (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);

            // Row 9 - SERIALNUMBER
            row = table.AddRow();
            row[0].AddParagraph("SERIALNUMBER (ICCID)");
            row[1].MergeRight = 1;
            // A null ICCID prints as an empty cell.
            row[1].AddParagraph(simICCID ?? string.Empty);
        }

        private void PrintBase64Request(Section section)
        {
            // Prints the stored certificate request between BEGIN and END marker lines in the
            // fixed-width MonoSpace style.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Bold";
            paragraph.AddText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");

            //вывод base64 запроса

            paragraph = section.AddParagraph();
            paragraph.Style = "MonoSpace";
            // The break before the marker line leaves a blank line between the bold caption and
            // the request text.
            paragraph.AddLineBreak();
            paragraph.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            paragraph.AddLineBreak();

            // Decoding and re-encoding rewraps the request: the decoder skips whitespace in the
            // stored string, and InsertLineBreaks emits CR LF after every 76 output characters. A
            // null string throws ArgumentNullException and malformed Base64 throws
            // FormatException, both leaving the constructor.
            string reqString = Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64), Base64FormattingOptions.InsertLineBreaks);
            paragraph.AddText(reqString);


            paragraph.AddLineBreak();
            paragraph.AddText("-----END NEW CERTIFICATE REQUEST-----");
            // The two trailing breaks leave space before the consent paragraphs that follow.
            paragraph.AddLineBreak(); //Форматирование
            paragraph.AddLineBreak(); //Форматирование
        }

        private void PrintPersonalDataAgreement(Section section)
        {
            // Writes the personal data consent in four paragraphs with a 1 cm first-line indent;
            // only the first is justified, and the trailing empty paragraph spaces the text from
            // the signature block.
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Normal";
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «НИИАС» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «НИИАС» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «НИИАС» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }


        private void PrintSignatureTable(Section section)
        {
            // Builds the signature block as a borderless nine-column table whose widths total 17
            // cm. Underlines come from bottom borders on merged cells, and the caption row reuses
            // the same merges so each caption sits under its line.
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.AddColumn("9.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("1.2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.8cm").Format.Alignment = ParagraphAlignment.Left;

            //Row 1 - Подпись
            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row[0].AddParagraph("Уполномоченный представитель организации,\r\nрегистрирующийся в Удостоверяющем центре");
            // Cells 1 to 3 form the 2.8 cm signature line (1.5 + 0.8 + 0.5) and cells 5 to 8 the
            // 4.4 cm name line (0.7 + 1.7 + 1.2 + 0.8); column 4 stays as a 0.8 cm gap between
            // them.
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;

            string fam = null, name = null, otch = null;
            // When UserName is null or empty no name is printed and the name line stays blank for
            // handwriting.
            if (!string.IsNullOrEmpty(user.UserName))
            {
                // GetSNM fills the surname, name and patronymic through out parameters; any part
                // it leaves null or empty is dropped, so the printed form becomes "Surname N.P.",
                // "Surname N." or just "Surname".
                DeclensionBLL.GetSNM(user.UserName, out fam, out name, out otch);
                // Substring(0, 1) is reached only for non-empty parts; the space after the surname
                // is always emitted, so with no name parts the slashes enclose the surname
                // followed by a space, and a null surname formats as empty text.
                string fio = string.Format("{0} {1}{2}", fam,
                    string.IsNullOrEmpty(name) ? string.Empty : name.Substring(0, 1) + ".",
                    string.IsNullOrEmpty(otch) ? string.Empty : otch.Substring(0, 1) + ".");
                row.Cells[5].AddParagraph("/" + fio + "/");
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");

            // Empty spacer row between the captions and the date line.
            row = table.AddRow();

            //Row 3 - Дата
            row = table.AddRow();
            // Date line: opening quote right-aligned in column 1, the 0.8 cm column 2 left open
            // for the day, closing quote in column 3, cells 4 to 6 merged into a 3.2 cm underlined
            // month field (0.8 + 0.7 + 1.7), column 7 empty for the year and the year abbreviation
            // in column 8.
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
