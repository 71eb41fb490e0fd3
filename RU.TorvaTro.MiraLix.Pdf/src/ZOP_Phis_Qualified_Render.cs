/*
 * Builds an in-memory A4 MigraDoc document for an individual: a statement that the applicant joins
 * a certification centre's rules on qualified electronic-signature key certificates. The
 * constructor stores the user, contract and signer, then calls CreateDocument. CreateDocument
 * makes the document, defines named styles and calls CreatePage. CreatePage appends the blocks in
 * page order: the attachment header, the title, the applicant's name, the joining text with a
 * hyperlink, passport and SNILS details, the applicant's signature, a line for the centre, the
 * registration number and date, and the centre's signature. Most blocks are borderless tables, and
 * their underlines come from bottom borders set on single cells. The shared table field is
 * reassigned by each block method that uses it, so it only holds the latest table.
 */
using System;
//*************************************************************
using MigraDoc;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using MigraDocCore.DocumentObjectModel.Tables;
//*************************************************************
using Ru.TorvaTro.MiraLix.Classes;
//*************************************************************
using RU.TorvaTro.MiraLix.Pdf.Ex;
using PadegNet;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// ЗОП для физических лиц (для квалифицированного сертификата)
    /// </summary>
    public class ZOP_Phis_Qualified_Render : AbstractRender
    {
        /// <summary>
        /// Applicant whose UserName, passport fields and Snils fill the form; the layout methods
        /// read it during the constructor.
        /// </summary>
        private Ex.User user = null;
        /// <summary>
        /// Signer whose Name is printed between slashes under the centre's signature line; it is
        /// dereferenced while the constructor runs, so it must not be null.
        /// </summary>
        private readonly ActSigner actSigner;

        /// <summary>
        /// Supplies Number for the registration row and Date for both dated rows printed from
        /// contract data.
        /// </summary>
        private readonly Ru.TorvaTro.MiraLix.Classes.ContragentContract contract;
        private string tempFilePath;
        /// <summary>
        /// Holds the table built most recently. SetZENVENEXSignature, SetTextAndRegNumber,
        /// SetOrgPersonSignature, SetLongLineFromUdCenter and SetRekvizits each assign it before
        /// touching it, so none of them depends on a table left by another.
        /// </summary>
        private Table table = null;

        public ZOP_Phis_Qualified_Render(
            Ex.User user,
            ContragentContract contract, ActSigner actSigner,
            string tempFilePath)
        {
            // The fields are set before CreateDocument because the layout methods read user,
            // contract and actSigner while building, so the whole document exists once the
            // constructor returns.
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.actSigner = actSigner;
            this.contract = contract;

            SetFont();
            CreateDocument();
        }

        private void SetFont()
        {
        }

        /// <summary>
        /// Replaces the inherited document field with a new MigraDoc document, sets its info,
        /// defines the styles and lays out the page, in that order.
        /// </summary>
        private void CreateDocument()
        {
            // создаем новый документ
            this.document = new MigraDocCore.DocumentObjectModel.Document();

            this.document.Info.Title = "Contract";
            this.document.Info.Author = "";

            // инициализурем  стили  (кроме обычного "Normal")
            DefineStyles();

            // CreatePage must follow DefineStyles because paragraphs, rows and tables refer to
            // styles by name, such as TableSmall, Header and Link, which must already exist.
            CreatePage();
        }

        /// <summary>
        /// Adjusts Normal and adds the named styles used by the layout. Each added style is based
        /// on Normal but sets its own font name, size, weight and slant, so its font does not rely
        /// on what Normal holds.
        /// </summary>
        private void DefineStyles()
        {
            // получаем нормал - опору
            MigraDocCore.DocumentObjectModel.Style style = this.document.Styles["Normal"];
            // задем новые параметры
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            //-----------------------------------------------
            style = document.Styles.AddStyle("SmallHeader", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;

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

            // Link is applied to the hyperlink text in SetTextAndReglamentUrl, so the address
            // shows blue and underlined inside the justified paragraph.
            style = document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 11;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.Single;
            style.Font.Color = Color.Parse("Blue");

            style = document.Styles.AddStyle("Barcode", "Normal");
            style.Font.Name = "Free 3 of 9";
            style.Font.Size = 16;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Lays out a single section from top to bottom. Each Set call appends to the end of the
        /// section, so reordering the calls moves the blocks on the page.
        /// </summary>
        private void CreatePage()
        {
            // создаем раздел документа
            //-------------------------
            MigraDocCore.DocumentObjectModel.Section section = this.document.AddSection();
            //--------------------------------------------------------
            section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            //--------------------------------------------------------
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            SetDocHeader(section);

            //(для физических лиц)
            var paragraph = section.AddParagraph();
            paragraph.Style = "TableSmall";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
            paragraph.AddText("Для физических лиц");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();

            // Centered title in the Header style; the two line breaks after it separate it from
            // the name block.
            paragraph = section.AddParagraph();
            paragraph.Style = "Header";
            paragraph.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
            paragraph.AddText(
@"Заявление о присоединении к Регламенту Удостоверяющего центра
АО «RALVOVIK» по созданию и управлению квалифицированными
сертификатами ключей проверки электронной подписи"
                );
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            SetPhisInfo(section);
            SetTextAndReglamentUrl(section);
            SetRekvizits(section);
            SetOrgPersonSignature(section);
            // A paragraph holding only three line breaks adds vertical space between the
            // applicant's signature and the centre's line.
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            SetLongLineFromUdCenter(section);

            SetTextAndRegNumber(section);
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            SetZENVENEXSignature(section);

            paragraph.AddLineBreak();
            //-------------------------------------
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        /// <summary>
        /// Attachment note in a borderless two-column table: column 0 (2cm) stays empty and the
        /// text sits right-aligned in the 16cm column, for 18cm in total.
        /// </summary>
        private void SetDocHeader(Section section)
        {
            Table table = null;
            //---------------------------------------------------------
            //(Приложение №1):
            table = section.AddTable();
            table.Style = "SmallHeader";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            // Borders get a color and width but are hidden, so no grid is drawn; cells that need a
            // line turn on only their own bottom border.
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            //
            Column column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("16.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //-----------------------------------------------
            Row row = table.AddRow();
            row.Cells[1].Style = "SmallHeader";
            // MergeDown = 1 spans this cell into the following row, which is why an empty second
            // row is added at the end of the method.
            row.Cells[1].MergeDown = 1;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph(
@"Приложение №1
к Регламенту Удостоверяющего центра АО ""RALVOVIK""
по созданию и управлению квалифицированными сертификатами
ключей проверки электронной подписи
(Форма заявления о присоединении к Регламенту)"
    );
            row = table.AddRow();
        }

        /// <summary>
        /// Signature block for the centre's authorised person, in 11 columns totalling 18cm
        /// (6+2.5+0.7+1+0.6+2+0.5+0.7+1+1+2). Row 1 holds the caption, an empty underlined
        /// signature slot and the signer's name. Row 2 labels both slots, and row 3 holds the stamp
        /// mark and the contract date.
        /// </summary>
        private void SetZENVENEXSignature(Section section)
        {
            //------------------------------------------------
            //(подпи компетентного лица Удостоверяющего центра):
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            //
            Column column = table.AddColumn("6.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("2.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.6cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //-----------------------------------------------
            Row row = table.AddRow();
            // Bottom alignment keeps the short slot text level with the last line of the
            // three-line caption in cell 0.
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph(
@"Уполномоченное лицо
Удостоверяющего центра
АО «RALVOVIK»"
                );
            //
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            // MergeRight = 3 joins cells 2-5 (0.7+1+0.6+2 = 4.3cm) into one underlined blank for
            // the signature; cell 7 likewise spans 7-10 (0.7+1+1+2 = 4.7cm) for the name.
            row.Cells[2].MergeRight = 3;
            row.Cells[7].AddParagraph("/"+actSigner.Name+"/");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            //
            row = table.AddRow();
            // The TableSmall row style (8pt) makes the captions under the lines smaller than the
            // 11pt row above.
            row.Style = "TableSmall";
            row.Cells[2].AddParagraph("подпись");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].MergeRight = 3;
            row.Cells[7].AddParagraph("Фамилия И.О.");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("М.П.");
            //
            row.Cells[2].AddParagraph("«");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph(
                contract.Date.ToString("dd")
                );
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].AddParagraph("»");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[5].AddParagraph(
                MonthToString(contract.Date.Month)
                );
            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            // MergeRight = 2 spans cells 5-7 (2+0.5+0.7 = 3.2cm), the widest slot, which takes the
            // month text.
            row.Cells[5].MergeRight = 2;
            row.Cells[8].AddParagraph("20");
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph(
                contract.Date.ToString("yy")
                );
            row.Cells[9].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[10].AddParagraph("г.");
            row.Cells[10].Format.Alignment = ParagraphAlignment.Left;
        }

        /// <summary>
        /// Adds the justified registration sentence and a row showing the contract number and date.
        /// The ten columns total 16.5cm (4+4+1+0.4+1+0.4+3+1+0.7+1), so this row ends 1.5cm short
        /// of the text width.
        /// </summary>
        private void SetTextAndRegNumber(Section section)
        {
            Paragraph paragraph = null;
            //-------------------------------------------------------------
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText(
"Данное Заявление о присоединении к Регламенту Удостоверяющего центра "+
"АО «RALVOVIK» по созданию и управлению квалифицированными "+
"сертификатами ключей проверки электронной подписи зарегистрировано в "+
"реестре Удостоверяющего центра."
                );
            paragraph.AddLineBreak();
            //-------------------------------------------------------------
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            //
            Column column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.4cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.4cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("3.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //
            Row row = table.AddRow();
            row.Cells[0].AddParagraph("Регистрационный №");
            row.Cells[1].Borders.Bottom.Visible = true;
            // When the number fails the IsNullOrEmpty check, the underlined cell stays blank but
            // keeps its line.
            if (!contract.Number.IsNullOrEmpty() )
                row.Cells[1].AddParagraph(contract.Number);
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].AddParagraph("от");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            //
            row.Cells[3].AddParagraph("«");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[4].Borders.Bottom.Visible = true;
            // This uses the same date split as the centre's signature block, shifted by one
            // column: the day goes in 4, the month in 6, 20 in 7 and the year digits in 8.
            row.Cells[4].AddParagraph(
                contract.Date.ToString("dd")
                );
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("»");
            row.Cells[5].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].AddParagraph(
                MonthToString(contract.Date.Month)
                );
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[7].AddParagraph("20");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[8].AddParagraph(
                contract.Date.ToString("yy")
                );
            row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[9].AddParagraph("г.");
            row.Cells[9].Format.Alignment = ParagraphAlignment.Left;
        }

        /// <summary>
        /// (Вставка подписи физ. лица):
        /// </summary>
        /// <param name="section"></param>
        private void SetOrgPersonSignature(Section section)
        {
            //(Вставка подписи физ. лица):
            table = section.AddTable();
            // Applicant's signature block in ten columns totalling 17.8cm
            // (7.5+1.5+1+0.6+2+0.5+0.7+1+1+2). Row 1 holds the caption, an underlined signature
            // slot over cells 2-4 and the name over cells 6-9. Row 2 labels the two slots, and row
            // 3 has underlined day, month and year slots.
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            //
            Column column = table.AddColumn("7.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.6cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("0.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("2.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //
            Row row = table.AddRow();
            row.Style = "Table";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph(
@"Пользователь
Удостоверяющего центра
АО «RALVOVIK»"
                );
            // MergeRight = 2 joins cells 2-4 (1+0.6+2 = 3.6cm) for the signature; cell 6 with
            // MergeRight = 3 spans 6-9 (0.7+1+1+2 = 4.7cm) for the name.
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Borders.Bottom.Visible = true;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.VerticalAlignment = VerticalAlignment.Center;
            // The name is printed only when UserName passes the IsNullOrEmpty check; otherwise the
            // underline stays empty.
            if (!user.UserName.IsNullOrEmpty())
            {
                string lastname;
                string firstname;
                string secondname;
                // GetSNM from PadegNet takes the full name and returns three out strings, which
                // the next line reduces to the first one in full plus initials of the other two.
                PadegNet.DeclensionBLL.GetSNM(user.UserName,out lastname,out firstname,out secondname);
                // Substring(0, 1) runs only after the emptiness check, and a missing part adds
                // nothing. For example, outputs Ivanov, Ivan and Petrovich give "Ivanov I.P.",
                // while Ivanov, Ivan and an empty third give "Ivanov I.".
                string fio = string.Format("{0} {1}{2}", lastname,
                    firstname.IsNullOrEmpty() ? string.Empty : firstname.Substring(0, 1) + ".",
                    secondname.IsNullOrEmpty() ? string.Empty : secondname.Substring(0, 1) + ".");
                row.Cells[6].AddParagraph("/"+fio+"/");
            }
            //---------------------------
            //подпись
            row = table.AddRow();
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[2].AddParagraph("подпись");
            //
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[6].AddParagraph("Фамилия И.О.");
            //
            row = table.AddRow();
            row.Cells[1].AddParagraph("«");
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph("»");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[4].Borders.Bottom.Visible = true;
            // MergeRight = 2 makes cells 4-6 (2+0.5+0.7 = 3.2cm) one month slot.
            row.Cells[4].MergeRight = 2;
            row.Cells[7].AddParagraph("20");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph("г.");
        }

        /// <summary>
        /// Adds the justified joining paragraph, which ends in a hyperlink whose visible text is
        /// the same address in the Link style. A second justified paragraph of acknowledgment
        /// follows, with two line breaks of spacing.
        /// </summary>
        private void SetTextAndReglamentUrl(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Style = "Table";
            paragraph.AddLineBreak(); 
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("в соответствии со статьёй 428 ГК Российской Федерации полностью и безусловно присоединяюсь к Регламенту Удостоверяющего центра АО «RALVOVIK» по созданию и управлению квалифицированными сертификатами ключей проверки электронной подписи, условия которого определены АО «RALVOVIK» и опубликованы на сайте Удостоверяющего центра АО «RALVOVIK» по адресу ");
            // HyperlinkType.Url makes the link target an external address; the visible text inside
            // the link comes from the AddFormattedText call that follows.
            var link = paragraph.AddHyperlink("http://torvatro.example/reglaments/reglamen_qualified.pdf", HyperlinkType.Url);
            link.AddFormattedText("http://torvatro.example/reglaments/reglamen_qualified.pdf", "Link");
            // The period is added to the paragraph after the hyperlink, so it is not part of the
            // clickable text.
            paragraph.AddText(".");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("С Регламентом Удостоверяющего центра АО «RALVOVIK» по созданию и управлению квалифицированными сертификатами ключей проверки электронной подписи и приложениями к нему ознакомлен и обязуюсь соблюдать все положения указанного документа.");
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
        }

        /// <summary>
        /// Applicant name block: a table indented 1cm with seven columns totalling 17cm
        /// (0.5+2+7+3+1+3+0.5), so it still ends at the 18cm text edge. Rows 1 and 2 only add
        /// height. Row 3 puts "Я," right-aligned in cell 0 and the user name across cells 1-6 over
        /// an underline. Row 4 captions the name in TableSmall, and row 5 draws a full-width
        /// underline.
        /// </summary>
        private void SetPhisInfo(Section section)
        {
            var t = section.AddTable();
            t.Style = "Table";
            t.Borders.Color = Colors.Black;
            t.Borders.Width = 0.25;
            t.Borders.Visible = false;
            t.Rows.LeftIndent = "1.0cm";
            //
            var c = t.AddColumn("0.5cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("2.0cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("7.0cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("3.0cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("1.0cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("3.0cm");
            c.Format.Alignment = ParagraphAlignment.Left;
            //
            c = t.AddColumn("0.5cm");
            c.Format.Alignment = ParagraphAlignment.Left;

            //
            var r = t.AddRow();
            // MergeRight = 6 spans all seven columns; this row gets no text and only adds height.
            r.Cells[0].MergeRight = 6;
            r.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            r.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            //
            r = t.AddRow();
            //
            r = t.AddRow();
            r.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            r.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            r.Cells[0].AddParagraph("Я,");
            // MergeRight = 5 joins cells 1-6 (16.5cm), so a long full name has the whole remaining
            // width before it wraps.
            r.Cells[1].MergeRight = 5;
            r.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            r.Cells[1].Borders.Bottom.Visible = true;
            r.Cells[1].AddParagraph(user.UserName);
            r = t.AddRow();
            r.Style = "TableSmall";
            r.Cells[1].MergeRight = 5;
            r.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            r.Cells[1].AddParagraph("(фамилия, имя, отчество)");
            r = t.AddRow();
            r.Cells[0].MergeRight = 6;
            r.Cells[0].Borders.Bottom.Visible = true;
        }

        /// <summary>
        /// Draws a full-width 18cm blank line with a small caption beneath it. The line is the
        /// bottom border of an empty cell in a single-column table.
        /// </summary>
        private void SetLongLineFromUdCenter(Section section)
        {
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.Format.Alignment = ParagraphAlignment.Center;
            //
            Column column = table.AddColumn("18cm");
            column.Format.Alignment = ParagraphAlignment.Center;
            
            //-----------------------------------------------
            Row row = table.AddRow();
            row.Cells[0].Borders.Bottom.Visible = true;
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph(
@"(заполняется уполномоченным лицом Удостоверяющего центра)"
    );
        }

        /// <summary>
        /// Adds an italic heading and a three-column table (1+4+13 = 18cm) with the passport
        /// number, the passport issuer and date, and the SNILS. Column 0 stays empty and acts as an
        /// indent.
        /// </summary>
        private void SetRekvizits(Section section)
        {
            var paragraph = section.AddParagraph();
            paragraph.Style = "Italic";
            paragraph.AddText("Информация о заявителе:");
            //------------------------------------------
            table = section.AddTable();
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            table.Format.Alignment = ParagraphAlignment.Left;
            //
            Column column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            //
            column = table.AddColumn("13.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //-----------------------------------------------
            Row row = table.AddRow();
            row.Cells[1].AddParagraph("Серия и номер паспорта");
            // When a value fails the IsNullOrEmpty check, the cell gets an empty paragraph, so the
            // label row still appears with nothing beside it.
            if (user.UserPassportSn.IsNullOrEmpty())
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(user.UserPassportSn);

            row = table.AddRow();
            row.Cells[1].AddParagraph("Кем и когда выдан");
            if (user.UserPassportIssuerAndDate.IsNullOrEmpty())
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(user.UserPassportIssuerAndDate);

            row = table.AddRow();
            row.Cells[1].AddParagraph("СНИЛС");
            if (user.Snils.IsNullOrEmpty())
                row.Cells[2].AddParagraph();
            else
                row.Cells[2].AddParagraph(user.Snils);

            // A trailing paragraph with one line break separates the details table from the
            // applicant's signature block that CreatePage adds next.
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();
        }
    }
}
