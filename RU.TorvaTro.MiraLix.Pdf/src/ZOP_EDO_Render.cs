/*
 * Builds in memory a one-page A4 MigraDoc document for an application to join a regulation. It
 * fills the page from a contragent, its contract and an act signer, all passed to the constructor.
 * The constructor stores every input and then calls CreateDocument, which defines named styles and
 * lays out one section. That section is put together top to bottom from the tables and paragraphs
 * the Get... methods return, so their order in CreatePage is their order on the page. Each table
 * builder takes the usable page width and gives its last column what the fixed columns leave, and
 * the only file written is the barcode image under tempFilePath, whose path goes into the
 * inherited tempFiles list.
 */
using System;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Fields;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using System.Resources;
using BarcodeLib;
using PadegNet;
using Ru.TorvaTro.MiraLix.Classes;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Рендерер заявления о присоединении к регламенту ЭДО
    /// </summary>
    public class ZOP_EDO_Render : AbstractRender
    {
        /// <summary>
        /// Source of the organization name, the boss's title, name and power document, and the
        /// OGRN, INN, KPP and legal address printed in the body.
        /// </summary>
        readonly Contragent contragent;
        /// <summary>
        /// Supplies the barcode number for the header, and the registration number and date used in
        /// both dated rows.
        /// </summary>
        readonly ContragentContract contract;
        /// <summary>
        /// Supplies the name printed in the operator signature block and the image path checked by
        /// AddSignatureImage.
        /// </summary>
        readonly ActSigner actSigner;

        /// <summary>
        /// When true, CreatePage adds the signer's signature image above the operator signature
        /// table; when false, the image path is never read.
        /// </summary>
        readonly bool addActSignerImage;

		/// <summary>
		/// Both strings are printed as given in the header, after "к Регламенту №" and "от", with
		/// no formatting or checks.
		/// </summary>
		readonly string ReglamentNumber;
		readonly string ReglamentDate;

		/// <summary>
		/// Directory where GetDocumentBarcode writes the barcode image; it must exist and be
		/// writable whenever the contract has a barcode, because the image is saved during
		/// construction.
		/// </summary>
		readonly string tempFilePath;

        public ZOP_EDO_Render(Contragent    contragent,
            ContragentContract  contract,
            ActSigner           actSigner,
            bool                addActSignerImage,
		    string              ReglamentNumber,
		    string              ReglamentDate,
            string              tempFilePath)
        {
            // Every field is assigned before CreateDocument runs at the end of the constructor,
            // because the layout methods read these fields; calling it earlier would leave them
            // null or false while the page is built.
            this.contragent = contragent;
            this.contract   = contract;
            this.actSigner      = actSigner;

            this.addActSignerImage  = addActSignerImage;

			this.ReglamentNumber    = ReglamentNumber;
	        this.ReglamentDate      = ReglamentDate;

            this.tempFilePath = tempFilePath;

            // The whole layout is built here, so a newly made object already holds the complete
            // document and any barcode file on disk.
            CreateDocument();
        }

        /// <summary>
        /// Создает документ заявления
        /// </summary>
        void CreateDocument()
        {
            // Create a new MigraDoc document
            this.document = new Document();
            // Title and author go into the document metadata, not onto the page.
            this.document.Info.Title = "ZOP EDO";
            this.document.Info.Author = "TorvaTro CA";

            // Styles must exist before CreatePage runs, because paragraphs and tables refer to
            // them by name ("Header", "Table", "TableSmall", "Italic", "Link"); renaming a style
            // here means renaming every string that uses it.
            DefineStyles();
            CreatePage();
        }

        /// <summary>
        /// Define styles
        /// </summary>
        void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = this.document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            // Plain 12 pt text is the base that every later style inherits for any property it
            // does not set.
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Header based on style Normal
            style = this.document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            // Used for the right-aligned header note, the title and the whole requisites table, so
            // all of those are 10 pt.
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Table based on style Normal
            style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;
            
            // Create a new style called TableSmall based on style Normal
            style = this.document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            // 8 pt is used for the small captions under the underlined fill-in lines, such as
            // "(должность)".
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Create a new style called Italic based on style Normal
            style = this.document.Styles.AddStyle("Italic", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            // Used only for the "Реквизиты организации:" heading line.
            style.Font.Italic = true;

            // Create a new style called Link based on style Normal
            style = this.document.Styles.AddStyle("Link", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;
            // Applied to the hyperlink text in the legal paragraph, so the links appear underlined
            // and blue.
            style.Font.Underline = Underline.Single;
            style.Font.Color = Colors.Blue;

            // Create a new style called Barcode based on style Normal
            style = this.document.Styles.AddStyle("Barcode", "Normal");
            // Text in this style shows as intended only if this font is available when the
            // document is rendered.
            style.Font.Name = "Free 3 of 9";
            style.Font.Size = 16;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Создает страницу заявления
        /// </summary>
        void CreatePage()
		{
            // One section holds the whole application; with these margins the usable A4 width is
            // 21 cm − 1.5 cm − 1.5 cm = 18 cm.
            Section section = this.document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin    = "1.5cm";
            section.PageSetup.TopMargin     = "1.0cm";
            section.PageSetup.RightMargin   = "1.5cm";
            section.PageSetup.BottomMargin  = "1.0cm";

            // Определяем реальную ширину документа
            Unit W, H;
            // The page size is read from the format, not hard-coded, so WIDTH follows the
            // PageFormat set above; every table builder gets this value and sizes its last column
            // from it.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out W, out H);
            Unit WIDTH = W - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // A null contract.Barcode leaves the barcode cell empty, but the right-hand header
            // text is still printed.
            section.Add(GetHeaderTable(WIDTH, contract.Barcode));
            section.Add(GetTitleParagraph());
            // This URL goes into the legal paragraph as both link target and visible text; the
            // second regulation link is fixed inside GetOrganizationInfoTable.
            section.Add(GetOrganizationInfoTable(WIDTH, "http://edo.ca-operator.example/reglaments/reglament_edo_sf.pdf"));
            
            // Заполняем реквизиты организации
            string kpp = contragent.LegalInfo != null ? contragent.LegalInfo.Kpp : null;
            // The address is null when there is no address list or no address of the juridical
            // type; the requisites table then prints the label with an empty value.
            string juridicalAddress = 
                contragent.Addresses != null ? 
                    (contragent.Addresses.GetAddressByType(AddressType.JuridicalAddress) != null ?
                     contragent.Addresses.GetAddressByType(AddressType.JuridicalAddress).Text : null
                    )
                : null;
            section.Add(GetOrganizationRequisitesTable(WIDTH, contragent.FullName, contragent.Ogrn, contragent.Inn, kpp, juridicalAddress));

            // Empty paragraphs serve as vertical spacing between blocks.
            section.AddParagraph();

            section.Add(GetOrganizationPersonSignatureTable(WIDTH, contragent.BossTitle, contragent.BossName));
            section.AddParagraph();

            // The registration number and the day, month and year shown here all come from the
            // contract.
            section.Add(GetTextAndRegNumberTable(WIDTH, contract.Number, contract.Date));
            
			// The image goes into the section right after the registration table, so with the two
			// empty paragraphs that follow it sits just above the operator signature block.
			if (this.addActSignerImage)
				AddSignatureImage(section);
            
			section.AddParagraph();
            section.AddParagraph();

            // The contract date is reused as the operator's signing date, so both dated rows show
            // the same day.
            section.Add(GetZenvenexSignatureTable(WIDTH, actSigner.Name, contract.Date));
        }

        /// <summary>
        /// Writes a barcode picture of the given number to a new file under tempFilePath and
        /// returns that file path, which MigraDoc loads later.
        /// </summary>
        private string GetDocumentBarcode(int barcode)
        {
            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                // The number is wrapped in asterisks, so 1234 becomes "*1234*", and that same
                // string is passed to Encode below.
                b.AlternateLabel = string.Format("*{0}*", barcode);
                TYPE t = TYPE.CODE39Extended;

                // A random file name keeps separate renders in the same directory from overwriting
                // each other's images.
                string path = Path.Combine(this.tempFilePath, Path.GetRandomFileName());
                // The path is recorded before the image is saved, so it is listed in tempFiles
                // even if saving throws.
                this.tempFiles.Add(path);

                // The picture is made at 205 by 30 and disposed right after it is saved; only the
                // file on disk is used after this.
                using (System.Drawing.Image img = b.Encode(t, b.AlternateLabel, 205, 30))
                {
                    img.Save(path);
                }

                // Disposing the encoder when the using block ends does not affect the returned
                // path, because the picture already lives in the file.
                return path;
            }
        }

        /// <summary>
        /// Возвращает таблицу заголовка со штрихкодом
        /// </summary>
        Table GetHeaderTable(Unit WIDTH, int? barcode)
		{
			// Two-column header: a 4 cm left cell for the barcode and its digits, and the rest of
			// the width for the form note.
			Table table = new Table();
			table.Borders.Visible = false;
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Rows.LeftIndent = 0;

			// On the 18 cm width, the text column gets 18 − 4 = 14 cm.
			Unit width = "4.0cm";
			Unit textWidth = WIDTH - width;

			Column column = table.AddColumn(width);
			column.Format.Alignment = ParagraphAlignment.Left;
			column = table.AddColumn(textWidth);
			column.Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();

            // With no barcode the left cell stays empty, but the row and both columns remain, so
            // the note keeps its place on the right.
            if (barcode.HasValue)
            {
                Cell cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;

                Paragraph paragraph = cell.AddParagraph();

                // The image file is created at this point, while the document is built, not when
                // it is rendered.
                string barcodePath = GetDocumentBarcode(barcode.Value);
                Image image = paragraph.AddImage(barcodePath);

                image.WrapFormat.Style = WrapStyle.None;

                // A second paragraph prints the plain number under the bars, without the asterisks
                // used in the encoded string.
                paragraph = cell.AddParagraph();
                paragraph.AddText(barcode.Value.ToString());
            }

			Cell cell2 = row.Cells[1];
            cell2.VerticalAlignment = VerticalAlignment.Top;

            // The note is right-aligned here, which overrides the left alignment set for its
            // column.
            Paragraph paragraph2 = cell2.AddParagraph();
            paragraph2.Format.Alignment = ParagraphAlignment.Right;
			paragraph2.Style = "Header";
            paragraph2.AddText("Форма приложения №1");
            paragraph2.AddLineBreak();
            paragraph2.AddText("к Регламенту № ");
			// The regulation number and date come straight from the constructor, giving "к
			// Регламенту № {number} от {date} года" with both parts as passed in.
			paragraph2.AddText(ReglamentNumber);
            paragraph2.AddText(" от ");
			paragraph2.AddText(ReglamentDate);
			paragraph2.AddText(" года");

			return table;
		}

        /// <summary>
        /// Возвращает параграф с заголовком заявления
        /// </summary>
        Paragraph GetTitleParagraph()
        {
            // A centred title in the 10 pt "Header" style; it is a standalone paragraph, not a
            // table.
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Header";
            paragraph.AddText("Заявление о присоединении к Регламенту ЭДО");
            paragraph.AddLineBreak();
            paragraph.AddText("АО «Альфа-Сервис»");
            // Two line breaks at the end leave blank space before the organization table.
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
           
            return paragraph;
        }

        /// <summary>
        /// Возвращает таблицу с информацией об организации
        /// </summary>
        Table GetOrganizationInfoTable(Unit WIDTH, string reglamentUrl)
        {
            // Builds the main statement: the organization name, the boss's title, name and power
            // document, each on an underlined line with a caption below, then the legal text with
            // two hyperlinks. Three columns of 2 cm, 4 cm and the rest (12 cm on A4) let each row
            // either span the full width or put a short label before an underlined value.
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit COL1_WIDTH = "2.0cm";
            Unit COL2_WIDTH = "4.0cm";
            Unit COL3_WIDTH = WIDTH - COL1_WIDTH - COL2_WIDTH;

            Column column1 = table.AddColumn(COL1_WIDTH);
            column1.Format.Alignment = ParagraphAlignment.Left;
            Column column2 = table.AddColumn(COL2_WIDTH);
            column2.Format.Alignment = ParagraphAlignment.Left;
            Column column3 = table.AddColumn(COL3_WIDTH);
            column3.Format.Alignment = ParagraphAlignment.Left;

            // Название организации с пометкой
            Row row0 = table.AddRow();
            Cell cell01 = row0.Cells[0];
            // MergeRight = 2 joins columns 0 to 2, so the name spans the whole width and its
            // bottom border acts as a single fill-in line.
            cell01.MergeRight = 2;
            cell01.VerticalAlignment = VerticalAlignment.Bottom;
            cell01.Borders.Bottom.Visible = true;

            Paragraph paragraph01 = cell01.AddParagraph();
            paragraph01.Format.Alignment = ParagraphAlignment.Center;
            // For a private person the name is built from PersonalInfo; if PersonalInfo is null
            // the line is left blank instead of failing.
            if (contragent.IsPersonal)
            {
                if (contragent.PersonalInfo != null)
                {
                    // For example, Family "Ivanov", Name "Ivan" and SecondName "Petrovich" give
                    // "Ivanov Ivan Petrovich", with "ИП " in front for an individual businessman;
                    // a missing part still leaves its separating space.
                    string personalName =
                        contragent.PersonalInfo.IndividualBusinessman ?
                            "ИП " + contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " +
                            contragent.PersonalInfo.SecondName
                            :
                            contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " +
                            contragent.PersonalInfo.SecondName;

                    paragraph01.AddText(personalName);
                }
            }
            else
            {
                // For an organization the short name is used, and a null name gives an empty line.
                paragraph01.AddText(contragent.ShortName ?? string.Empty);                
            }
            
            // Each value row is followed by an 8 pt caption row that says what was filled in above
            // it.
            Row row1 = table.AddRow();
            Cell cell10 = row1.Cells[0];
            cell10.MergeRight = 2;
            cell10.VerticalAlignment = VerticalAlignment.Top;
            
            Paragraph paragraph10 = cell10.AddParagraph();
            paragraph10.Format.Alignment = ParagraphAlignment.Center;
            paragraph10.Style = "TableSmall";
            paragraph10.AddText("(название организации, включая организационно-правовую форму)");
           
            // определяем фамилию директора:  ИП/Фамилия, имя, отчество  руководителя, должность 
            Row row2 = table.AddRow();
            // "в лице" sits alone in the 2 cm column, and the title spans columns 1 and 2 through
            // MergeRight = 1.
            Cell cell20 = row2.Cells[0];
            cell20.VerticalAlignment = VerticalAlignment.Bottom;
            Paragraph paragraph20 = cell20.AddParagraph();
            paragraph20.Format.Alignment = ParagraphAlignment.Left;
            paragraph20.Style = "Table";
            paragraph20.AddText("в лице");

            Cell cell21 = row2.Cells[1];
            cell21.MergeRight = 1;
            cell21.VerticalAlignment = VerticalAlignment.Bottom;
            cell21.Borders.Bottom.Visible = true;

            Paragraph paragraph21 = cell21.AddParagraph();
            paragraph21.Format.Alignment = ParagraphAlignment.Left;

            // The title is passed to DeclensionBLL with DeclensionCase.Rodit and the returned text
            // is printed; an empty title leaves the underlined cell blank.
            if (!contragent.BossTitle.IsNullOrEmpty())
                paragraph21.AddText(DeclensionBLL.GetAppointmentDeclension(contragent.BossTitle, DeclensionCase.Rodit));

            Row row3 = table.AddRow();
            Cell cell30 = row3.Cells[0];
            cell30.MergeRight = 2;
            cell30.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph30 = cell30.AddParagraph();
            paragraph30.Format.Alignment = ParagraphAlignment.Center;
            paragraph30.Style = "TableSmall";
            paragraph30.AddText("(должность)");

            Row row4 = table.AddRow();
            Cell cell40 = row4.Cells[0];
            cell40.MergeRight = 2;
            cell40.VerticalAlignment = VerticalAlignment.Bottom;
            cell40.Borders.Bottom.Visible = true;

            Paragraph paragraph40 = cell40.AddParagraph();
            paragraph40.Format.Alignment = ParagraphAlignment.Center;
            paragraph40.Style = "Table";

            // Same pattern for the full name through GetSNPDeclensionFSAS; here the full name is
            // printed, not the initials form.
            if (!contragent.BossName.IsNullOrEmpty())
                paragraph40.AddText(DeclensionBLL.GetSNPDeclensionFSAS(contragent.BossName, DeclensionCase.Rodit));

            Row row5 = table.AddRow();
            Cell cell50 = row5.Cells[0];
            cell50.MergeRight = 2;
            cell50.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph50 = cell50.AddParagraph();
            paragraph50.Format.Alignment = ParagraphAlignment.Center;

            paragraph50.Style = "TableSmall";

            paragraph50.AddText("(фамилия, имя, отчество)");

            Row row6 = table.AddRow();
            Cell cell60 = row6.Cells[0];
            // The label spans the first two columns (6 cm) so its longer text fits, and the power
            // document sits in the third column with its own underline.
            cell60.MergeRight = 1;
            cell60.VerticalAlignment = VerticalAlignment.Bottom;
            Paragraph paragraph60 = cell60.AddParagraph();
            paragraph60.Format.Alignment = ParagraphAlignment.Left;
            paragraph60.Style = "Table";
            paragraph60.AddText("действующего на основании");

            Cell cell62 = row6.Cells[2];
            cell62.Borders.Bottom.Visible = true;
            Paragraph paragraph62 = cell62.AddParagraph();
            paragraph62.Format.Alignment = ParagraphAlignment.Left;
            // The power-document text goes through GetOfficeDeclension in the same case before it
            // is printed.
            if (!contragent.BossPowerDoc.IsNullOrEmpty())
                paragraph62.AddText(DeclensionBLL.GetOfficeDeclension(contragent.BossPowerDoc, DeclensionCase.Rodit));

            // This row has no content and only adds vertical space before the legal text.
            Row row5A = table.AddRow();

            Row row7 = table.AddRow();
            Cell cell70 = row7.Cells[0];
            cell70.MergeRight = 2;
            Paragraph paragraph70 = cell70.AddParagraph();
            paragraph70.Style = "Table";
            // The legal text is justified and spans all three columns; it is one paragraph built
            // from text runs and hyperlinks in reading order.
            paragraph70.Format.Alignment = ParagraphAlignment.Justify;
            paragraph70.AddText("в соответствии со статьёй 428 ГК Российской Федерации полностью и безусловно присоединяется к Регламенту Оператора ЭДО АО «Альфа-Сервис», условия которого определены АО «Альфа-Сервис» и опубликованы на сайте Оператора ЭДО АО «Альфа-Сервис» по адресу ");
            // The URL is both the link target and its visible text, shown in the "Link" style.
            Hyperlink link = paragraph70.AddHyperlink(reglamentUrl, HyperlinkType.Web);
            link.AddFormattedText(reglamentUrl, "Link");
            paragraph70.AddText(", а также к Регламенту Удостоверяющего центра АО «Альфа-Сервис» по созданию и управлению квалифицированными сертификатами ключей проверки электронной подписи, условия которого определены АО «Альфа-Сервис» и опубликованы на сайте Удостоверяющего центра АО «Альфа-Сервис» по адресу ");
            // The second regulation link is fixed here, while the first comes in as reglamentUrl.
            link = paragraph70.AddHyperlink("http://ca-operator.example/reglaments/reglamen_qualified.pdf", HyperlinkType.Web);
            link.AddFormattedText("http://ca-operator.example/reglaments/reglamen_qualified.pdf", "Link");
            paragraph70.AddText(".");

            // The acknowledgment is a separate justified paragraph in the same merged cell, so it
            // starts on a new line directly after the legal text.
            Paragraph paragraph71 = cell70.AddParagraph();
            paragraph71.Format.Alignment = ParagraphAlignment.Justify;
            paragraph71.AddText("С Регламентом Оператора ЭДО АО «Альфа-Сервис» и Регламентом Удостоверяющего центра АО «Альфа-Сервис» по созданию и управлению квалифицированными сертификатами ключей проверки электронной подписи и приложениями к ним ознакомлен и обязуюсь соблюдать все положения указанных документов.");

            return table;
        }

        /// <summary>
        /// Возвращает таблицу с реквизитами организации
        /// </summary>
        Table GetOrganizationRequisitesTable(Unit WIDTH, string fullName, string ogrn, string inn, string kpp, string juridicalAddress)
        {
            // Lists the organization's requisites as label/value pairs in 10 pt. Column 0 (1 cm)
            // stays empty and indents the labels, column 1 (4 cm) holds the labels, and column 2
            // (13 cm on A4) holds the values.
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit COL1_WIDTH = "1.0cm";
            Unit COL2_WIDTH = "4.0cm";
            Unit COL3_WIDTH = WIDTH - COL1_WIDTH - COL2_WIDTH;

            Column column1 = table.AddColumn(COL1_WIDTH);
            column1.Format.Alignment = ParagraphAlignment.Left;
            Column column2 = table.AddColumn(COL2_WIDTH);
            column2.Format.Alignment = ParagraphAlignment.Left;
            Column column3 = table.AddColumn(COL3_WIDTH);
            column3.Format.Alignment = ParagraphAlignment.Left;

            Row row0 = table.AddRow();
            Cell cell0 = row0.Cells[0];
            // The heading spans all three columns, so it starts at the left margin and not at the
            // indent.
            cell0.MergeRight = 2;
            Paragraph paragraph0 = cell0.AddParagraph();
            paragraph0.Format.Alignment = ParagraphAlignment.Left;
            paragraph0.Style = "Italic";
            paragraph0.AddText("Реквизиты организации:");

            Row row1 = table.AddRow();
            Cell cell10 = row1.Cells[1];

            Paragraph paragraph10 = cell10.AddParagraph();
            paragraph10.AddText("Полное название");

            Cell cell11 = row1.Cells[2];

            Paragraph paragraph11 = cell11.AddParagraph();

            // A value is printed only when it is not empty; otherwise its label row still appears
            // with a blank value cell.
            if (!fullName.IsNullOrEmpty())
                paragraph11.AddText(fullName);

            Row row2 = table.AddRow();
            Cell cell20 = row2.Cells[1];

            Paragraph paragraph20 = cell20.AddParagraph();
            paragraph20.AddText("ОГРН/ОГРНИП");

            Cell cell21 = row2.Cells[2];

            Paragraph paragraph21 = cell21.AddParagraph();
            if (!ogrn.IsNullOrEmpty())
                paragraph21.AddText(ogrn);

            Row row3 = table.AddRow();
            Cell cell30 = row3.Cells[1];

            Paragraph paragraph30 = cell30.AddParagraph();
            paragraph30.AddText("ИНН");

            Cell cell31 = row3.Cells[2];

            Paragraph paragraph31 = cell31.AddParagraph();
            if (!inn.IsNullOrEmpty())
                paragraph31.AddText(inn);

            // KPP is the only row that is left out entirely when its value is null or empty, so
            // the list has four or five value rows.
            if (!kpp.IsNullOrEmpty())
            {
                Row row4 = table.AddRow();
                Cell cell40 = row4.Cells[1];

                Paragraph paragraph40 = cell40.AddParagraph();
                paragraph40.AddText("КПП");

                Cell cell41 = row4.Cells[2];

                Paragraph paragraph41 = cell41.AddParagraph();
                paragraph41.AddText(kpp);
            }

            Row row5 = table.AddRow();
            Cell cell50 = row5.Cells[1];

            Paragraph paragraph50 = cell50.AddParagraph();
            paragraph50.AddText("Юридический адрес");

            Cell cell51 = row5.Cells[2];

            Paragraph paragraph51 = cell51.AddParagraph();
            if (!juridicalAddress.IsNullOrEmpty())
            {
                paragraph51.AddText(juridicalAddress);
            }

            return table;
        }

        /// <summary>
        /// Возвращает таблицу с подписью лица от организации
        /// </summary>
        Table GetOrganizationPersonSignatureTable(Unit WIDTH, string bossTitle, string bossName)
        {
            // Builds the applicant's signature block: title, blank signature line and short name
            // in the first row, their captions below, a blank date line to fill in by hand, a
            // stamp mark, and a blank line with a caption under it.
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // The nine fixed columns add up to 15.8 cm, so on the 18 cm width column 9 gets 2.2
            // cm; the fixed widths must stay below WIDTH, or the last column has no room.
            Unit COL0_WIDTH = "7.5cm";
            Unit COL1_WIDTH = "1.5cm";
            Unit COL2_WIDTH = "1.0cm";
            Unit COL3_WIDTH = "0.6cm";
            Unit COL4_WIDTH = "2.0cm";
            Unit COL5_WIDTH = "0.5cm";
            Unit COL6_WIDTH = "0.7cm";
            Unit COL7_WIDTH = "1.0cm";
            Unit COL8_WIDTH = "1.0cm";
            Unit COL9_WIDTH = WIDTH  - COL0_WIDTH - COL1_WIDTH - COL2_WIDTH - 
                COL3_WIDTH - COL4_WIDTH - COL5_WIDTH - COL6_WIDTH - COL7_WIDTH - COL8_WIDTH;

            Column column;
            column = table.AddColumn(COL0_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL1_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL2_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL3_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL4_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL5_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL6_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL7_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL8_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL9_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;

            // Row 0 puts the title in column 0, leaves column 1 as a gap, joins columns 2–4 for
            // the signature and 6–9 for the name, and leaves column 5 as another gap.
            Row row0 = table.AddRow();
            Cell cell00 = row0.Cells[0];
            cell00.Borders.Bottom.Visible = true;

            Paragraph paragraph00 = cell00.AddParagraph();
            paragraph00.Format.Alignment = ParagraphAlignment.Center;
            if (!bossTitle.IsNullOrEmpty())
                paragraph00.AddText(bossTitle);

            // This cell has a bottom border but no paragraph, so it is the blank line for the
            // handwritten signature named in the caption below.
            Cell cell01 = row0.Cells[2];
            cell01.MergeRight = 2;
            cell01.Borders.Bottom.Visible = true;

            Cell cell04 = row0.Cells[6];
            cell04.MergeRight = 3;
            cell04.Borders.Bottom.Visible = true;

            Paragraph paragraph04 = cell04.AddParagraph();
            paragraph04.Format.Alignment = ParagraphAlignment.Center;
            if (!bossName.IsNullOrEmpty())
            {
                string surname, firstname, patronymic;
                // GetSNM splits the full name into three parts, which are then cut down to the
                // surname plus initials.
                DeclensionBLL.GetSNM(bossName, out surname, out firstname, out patronymic);
                // For example, "Ivanov", "Ivan" and "Petrovich" become "Ivanov I.P."; an empty
                // first name or patronymic drops its initial, while the space after the surname
                // stays.
                string name = string.Format("{0} {1}{2}", surname, 
                    firstname.IsNullOrEmpty() ? string.Empty : firstname.Substring(0, 1) + ".",
                    patronymic.IsNullOrEmpty() ? string.Empty : patronymic.Substring(0, 1) + ".");

                // The short name is put between slashes, giving "/Ivanov I.P./".
                paragraph04.AddText("/" + name + "/");
            }
            
            Row row1 = table.AddRow();
            // Setting the style on the row makes all its captions 8 pt without styling each
            // paragraph.
            row1.Style = "TableSmall";
            Cell cell10 = row1.Cells[0];
            cell10.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph10 = cell10.AddParagraph();
            paragraph10.Format.Alignment = ParagraphAlignment.Center;
            paragraph10.AddText("должность уполномоченного лица организации");

            Cell cell11 = row1.Cells[2];
            cell11.MergeRight = 2;
            cell11.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph11 = cell11.AddParagraph();
            paragraph11.Format.Alignment = ParagraphAlignment.Center;
            paragraph11.AddText("подпись");

            Cell cell14 = row1.Cells[6];
            cell14.MergeRight = 3;
            cell14.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph14 = cell14.AddParagraph();
            paragraph14.Format.Alignment = ParagraphAlignment.Center;
            paragraph14.AddText("Фамилия И.О.");

            // A date line to fill in by hand: « in column 1, blank day in 2, » in 3, blank month
            // across 4–6, fixed "20" in 7, blank two-digit year in 8 and "г." in 9; no contract
            // date is printed here.
            Row row2 = table.AddRow();

            Cell cell21 = row2.Cells[1];
            Paragraph paragraph21 = cell21.AddParagraph();
            paragraph21.Format.Alignment = ParagraphAlignment.Right;
            paragraph21.AddText("«");

            Cell cell22 = row2.Cells[2];
            cell22.Borders.Bottom.Visible = true;
            Paragraph paragraph22 = cell22.AddParagraph();
            paragraph22.Format.Alignment = ParagraphAlignment.Center;

            Cell cell23 = row2.Cells[3];
            Paragraph paragraph23 = cell23.AddParagraph();
            paragraph23.Format.Alignment = ParagraphAlignment.Left;
            paragraph23.AddText("»");

            Cell cell24 = row2.Cells[4];
            cell24.MergeRight = 2;
            cell24.Borders.Bottom.Visible = true;
            Paragraph paragraph24 = cell24.AddParagraph();
            paragraph24.Format.Alignment = ParagraphAlignment.Left;

            Cell cell27 = row2.Cells[7];
            Paragraph paragraph27 = cell27.AddParagraph();
            paragraph27.Format.Alignment = ParagraphAlignment.Center;
            paragraph27.AddText("20");

            Cell cell28 = row2.Cells[8];
            cell28.Borders.Bottom.Visible = true;

            Cell cell29 = row2.Cells[9];
            Paragraph paragraph29 = cell29.AddParagraph();
            paragraph29.AddText("г.");

            Row row3 = table.AddRow();
            Cell cell30 = row3.Cells[0];
            Paragraph paragraph30 = cell30.AddParagraph();
            paragraph30.Format.Alignment = ParagraphAlignment.Left;
            // The tab before "М.П." moves the stamp mark in from the left edge of the cell.
            paragraph30.AddTab();
            paragraph30.AddText("М.П.");

            // Rows 4 and 5 add spacing, and row 5's column 0 has a bottom border as a blank line
            // whose caption follows in row 6.
            Row row4 = table.AddRow();

            Row row5 = table.AddRow();

            Cell cell50 = row5.Cells[0];
            cell50.Borders.Bottom.Visible = true;

            Row row6 = table.AddRow();
            Cell cell60 = row6.Cells[0];
            // MergeRight = 9 spans all ten columns, so the caption is centred on the full width.
            cell60.MergeRight = 9;
            cell60.VerticalAlignment = VerticalAlignment.Top;
            Paragraph paragraph60 = cell60.AddParagraph();
            paragraph60.Format.Alignment = ParagraphAlignment.Center;
            paragraph60.Style = "TableSmall";
            paragraph60.AddText("(заполняется уполномоченным лицом Удостоверяющего центра)");            
            
            return table;
        }

        /// <summary>
        /// Возвращает таблицу с информацией об договоре и регистрационном номере
        /// </summary>
        Table GetTextAndRegNumberTable(Unit WIDTH, string contractNumber, DateTime contractDate)
        {
            // Prints the registration statement, then the registration number and date taken from
            // the contract.
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // The nine fixed columns add up to 15.5 cm, which leaves 2.5 cm for column 9 on an 18
            // cm width.
            Unit COL0_WIDTH = "4.0cm";
            Unit COL1_WIDTH = "4.0cm";
            Unit COL2_WIDTH = "1.0cm";
            Unit COL3_WIDTH = "0.4cm";
            Unit COL4_WIDTH = "1.0cm";
            Unit COL5_WIDTH = "0.4cm";
            Unit COL6_WIDTH = "3.0cm";
            Unit COL7_WIDTH = "1.0cm";
            Unit COL8_WIDTH = "0.7cm";
            Unit COL9_WIDTH = WIDTH  - COL0_WIDTH - COL1_WIDTH  - COL2_WIDTH - COL3_WIDTH - COL4_WIDTH - COL5_WIDTH - COL6_WIDTH - COL7_WIDTH - COL8_WIDTH;

            Column column;
            column = table.AddColumn(COL0_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL1_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL2_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL3_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL4_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL5_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL6_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL7_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL8_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL9_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row0 = table.AddRow();
            Cell cell00 = row0.Cells[0];
            // The statement spans all ten columns as one justified paragraph above the number row.
            cell00.MergeRight = 9;

            Paragraph paragraph00 = cell00.AddParagraph();
            paragraph00.Format.Alignment = ParagraphAlignment.Justify;

            paragraph00.AddText("Данное Заявление о присоединении к Регламенту Оператора ЭДО АО «Альфа-Сервис» зарегистрировано за номером:");

            Row row1 = table.AddRow();

            Cell cell10 = row1.Cells[0];
            Paragraph paragraph10 = cell10.AddParagraph();
            paragraph10.AddText("Регистрационный №");

            Cell cell11 = row1.Cells[1];
            cell11.Borders.Bottom.Visible = true;
            
            Paragraph paragraph11 = cell11.AddParagraph();
            paragraph11.Format.Alignment = ParagraphAlignment.Center;
            // An empty contract number leaves the underlined cell blank; the date parts below are
            // always printed, because contractDate is a value type.
            if (!contractNumber.IsNullOrEmpty())
                paragraph11.AddText(contractNumber);

            Cell cell12 = row1.Cells[2];
            Paragraph paragraph12 = cell12.AddParagraph();
            paragraph12.Format.Alignment = ParagraphAlignment.Center;
            paragraph12.AddText("от");

            Cell cell13 = row1.Cells[3];
            Paragraph paragraph13 = cell13.AddParagraph();
            paragraph13.Format.Alignment = ParagraphAlignment.Right;
            paragraph13.AddText("«");

            Cell cell14 = row1.Cells[4];
            cell14.Borders.Bottom.Visible = true;
            Paragraph paragraph14 = cell14.AddParagraph();
            paragraph14.Format.Alignment = ParagraphAlignment.Center;
            // "dd" always gives two digits, so day 5 prints "05".
            paragraph14.AddText(contractDate.ToString("dd"));

            Cell cell15 = row1.Cells[5];
            Paragraph paragraph15 = cell15.AddParagraph();
            paragraph15.Format.Alignment = ParagraphAlignment.Left;
            paragraph15.AddText("»");

            Cell cell16 = row1.Cells[6];
            cell16.Borders.Bottom.Visible = true;
            Paragraph paragraph16 = cell16.AddParagraph();
            paragraph16.Format.Alignment = ParagraphAlignment.Center;
            // MonthToString gets the month number 1–12, and its result is printed as returned.
            paragraph16.AddText(MonthToString(contractDate.Month));
                
            Cell cell17 = row1.Cells[7];
            Paragraph paragraph17 = cell17.AddParagraph();
            paragraph17.Format.Alignment = ParagraphAlignment.Center;
            // The century is fixed text and only the last two digits come from the date, so a year
            // ending in 07 prints "20" followed by "07".
            paragraph17.AddText("20");

            Cell cell18 = row1.Cells[8];
            cell18.Borders.Bottom.Visible = true;
            Paragraph paragraph18 = cell18.AddParagraph();
            paragraph18.Format.Alignment = ParagraphAlignment.Center;
            paragraph18.AddText(contractDate.ToString("yy"));
                                    
            Cell cell19 = row1.Cells[9];
            Paragraph paragraph19 = cell19.AddParagraph();
            paragraph19.Format.Alignment = ParagraphAlignment.Left;
            paragraph19.AddText("г.");
                                    
            return table;
        }

        /// <summary>
        /// Добавляет картинку с подписью руководителя оператора
        /// </summary>
        void AddSignatureImage(Section section)
        {
            // A missing file, or a null or empty path, makes File.Exists return false; then
            // nothing is added and no error is raised.
            if (File.Exists(actSigner.SignatureImage))
            {
                // The image is added to the section itself, not into a table, so its position
                // depends on where CreatePage calls this method.
                Image image = section.AddImage(actSigner.SignatureImage);
                image.WrapFormat.Style = WrapStyle.None;
                // The height is fixed at 4 cm, and with the aspect ratio locked the width follows
                // the picture's own proportions.
                image.Height = "4.0cm";
                image.LockAspectRatio = true;
            }
        }

        /// <summary>
        /// Возвращает таблицу с подписью руководителя оператора
        /// </summary>
        Table GetZenvenexSignatureTable(Unit WIDTH, string actSignerName, DateTime contractDate)
        {
            // Builds the operator's signature block: label, blank signature line and the signer's
            // name, then the stamp mark and the contract date split into day, month and year.
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // The ten fixed columns add up to 16 cm, so the last column gets 2 cm on an 18 cm
            // width.
            Unit COL0_WIDTH = "5.0cm";
            Unit COL1_WIDTH = "3.5cm";
            Unit COL2_WIDTH = "0.7cm";
            Unit COL3_WIDTH = "1.0cm";
            Unit COL4_WIDTH = "0.6cm";
            Unit COL5_WIDTH = "2.0cm";
            Unit COL6_WIDTH = "0.5cm";
            Unit COL7_WIDTH = "0.7cm";
            Unit COL8_WIDTH = "1.0cm";
            Unit COL9_WIDTH = "1.0cm";
            Unit COL10_WIDTH = WIDTH - COL0_WIDTH - COL1_WIDTH - COL2_WIDTH - 
                COL3_WIDTH - COL4_WIDTH - COL5_WIDTH - COL6_WIDTH - COL7_WIDTH - COL8_WIDTH - COL9_WIDTH;

            Column column;
            column = table.AddColumn(COL0_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL1_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL2_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL3_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL4_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL5_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL6_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL7_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL8_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL9_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(COL10_WIDTH);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row0 = table.AddRow();
            Cell cell00 = row0.Cells[0];
            cell00.VerticalAlignment = VerticalAlignment.Bottom;

            Paragraph paragraph00 = cell00.AddParagraph();
            paragraph00.AddText("Оператор ЭДО АО «Альфа-Сервис»");

            // Columns 2–5 form the blank signature line, and column 1 (3.5 cm) is a gap after the
            // label.
            Cell cell01 = row0.Cells[2];
            cell01.MergeRight = 3;
            cell01.Borders.Bottom.Visible = true;
            cell01.Format.Alignment = ParagraphAlignment.Center;

            Cell cell05 = row0.Cells[7];
            cell05.MergeRight = 3;
            cell05.Borders.Bottom.Visible = true;
            cell05.VerticalAlignment = VerticalAlignment.Bottom;
            Paragraph paragraph05 = cell05.AddParagraph();
            paragraph05.Format.Alignment = ParagraphAlignment.Center;
            // The signer's name is printed as passed, between slashes, without the cut to initials
            // used in the applicant block.
            paragraph05.AddText("/" + actSignerName + "/");

            Row row1 = table.AddRow();
            // As in the applicant block, the row style makes both captions 8 pt.
            row1.Style = "TableSmall"; 
                     
            Cell cell11 = row1.Cells[2];
            cell11.MergeRight = 3;
            Paragraph paragraph11 = cell11.AddParagraph();
            paragraph11.Format.Alignment = ParagraphAlignment.Center;
            paragraph11.AddText("подпись");

            Cell cell17 = row1.Cells[7];
            cell17.MergeRight = 3;
            Paragraph paragraph17 = cell17.AddParagraph();
            paragraph17.Format.Alignment = ParagraphAlignment.Center;
            paragraph17.AddText("Фамилия И.О.");

            Row row2 = table.AddRow();
            // Bottom alignment on the row lines up "М.П." with the date parts across all cells.
            row2.VerticalAlignment = VerticalAlignment.Bottom;

            Cell cell20 = row2.Cells[0];
            Paragraph paragraph20 = cell20.AddParagraph();
            paragraph20.AddText("М.П.");

            // Date layout: « in column 2, day in 3, » in 4, month across 5–7, "20" in 8, two-digit
            // year in 9 and "г." in 10, the same as the registration row but in different columns.
            Cell cell22 = row2.Cells[2];
            Paragraph paragraph22 = cell22.AddParagraph();
            paragraph22.Format.Alignment = ParagraphAlignment.Right;
            paragraph22.AddText("«");

            Cell cell23 = row2.Cells[3];
            cell23.Borders.Bottom.Visible = true;
            Paragraph paragraph23 = cell23.AddParagraph();
            paragraph23.Format.Alignment = ParagraphAlignment.Center;
            paragraph23.AddText(contractDate.ToString("dd"));

            Cell cell24 = row2.Cells[4];
            Paragraph paragraph24 = cell24.AddParagraph();
            paragraph24.Format.Alignment = ParagraphAlignment.Left;
            paragraph24.AddText("»");

            Cell cell25 = row2.Cells[5];
            cell25.MergeRight = 2;
            cell25.Borders.Bottom.Visible = true;
            Paragraph paragraph25 = cell25.AddParagraph();
            paragraph25.Format.Alignment = ParagraphAlignment.Center;
            paragraph25.AddText(MonthToString(contractDate.Month));

            Cell cell28 = row2.Cells[8];
            Paragraph paragraph28 = cell28.AddParagraph();
            paragraph28.Format.Alignment = ParagraphAlignment.Center;
            paragraph28.AddText("20");

            Cell cell29 = row2.Cells[9];
            cell29.Borders.Bottom.Visible = true;
            Paragraph paragraph29 = cell29.AddParagraph();
            paragraph29.Format.Alignment = ParagraphAlignment.Center;
            paragraph29.AddText(contractDate.ToString("yy"));

            // Column 10 takes whatever width is left and holds only the closing "г.".
            Cell cell210

 = row2.Cells[10];
            Paragraph paragraph210

 = cell210.AddParagraph();
            paragraph210.Format.Alignment = ParagraphAlignment.Left;
            paragraph210.AddText("г.");

            return table;
        }
	}
}
