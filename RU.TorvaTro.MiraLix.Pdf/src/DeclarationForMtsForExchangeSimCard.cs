/*
 * Builds, entirely inside the constructor, a one-section A4 MigraDoc document for a mobile
 * operator's form requesting service changes and SIM card replacement, filling the header, ICCID
 * and seller fields from a DeclarationToMtsForExchangeSimData object. The constructor first
 * creates the document and its named styles, and CreatePages then appends the blocks from top to
 * bottom: logo, subscriber header, service options, roaming internet, legal text, confirmation,
 * signature and seller block. Phone, ICCID and seller code values are drawn one character per
 * boxed cell by three grid helpers, each of which throws ArgumentException when a value has more
 * characters than cells. The phone grid helper also stores its width in a field that
 * GetMainServices reads later, so the header has to be built before the services block.
 */
using System;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;

namespace RU.TorvaTro.MiraLix.Pdf
{
	/// <summary>
	/// Produces only the MigraDoc object model. Once the constructor returns, the finished Document
	/// is in the document field.
	/// </summary>
	public class DeclarationForMtsForExchangeSimCard : AbstractRender
	{
		/// <summary>
		/// File paths passed to Paragraph.AddImage: the logo, a checked box, an unchecked box and a
		/// smaller unchecked box shown inline before option labels. Which box appears next to each
		/// option is set in code and is not taken from Data.
		/// </summary>
		private string PathToMtsImage { get; set; }
		private string pathToCheckedbox { get; set; }
		private string pathToUncheckedbox { get; set; }
		private string pathToSmallUncheckedbox { get; set; }
        /// <summary>
        /// Source of the header, ICCID and seller values. AddMainTable dereferences it first, so a
        /// null data argument makes the constructor throw NullReferenceException.
        /// </summary>
        private DeclarationToMtsForExchangeSimData Data { get; set; }

        /// <summary>
        /// Width of the last phone grid built by GetPhoneTable, starting at 0. GetRightTopTable
        /// sets it to 7.6 cm when the header phone number is present, and GetMainServices reuses it
        /// for the blank new-number grid so both grids line up. If the header phone is null, the
        /// field is still 0 when that blank grid is built.
        /// </summary>
        Unit phoneTableWidth = 0;

        /// <summary>
        /// The whole form is built here. CreateDocument must run first because it creates the
        /// Document and registers the named styles that every paragraph in CreatePages refers to by
        /// string. An ArgumentException from a grid helper escapes the constructor, so no instance
        /// is created for an over-long phone, ICCID or seller code.
        /// </summary>
        public DeclarationForMtsForExchangeSimCard(string pathToMtsImage, string pathToCheckedbox, string pathToUncheckedbox, string pathToSmallUncheckedbox, DeclarationToMtsForExchangeSimData data)
		{
			this.PathToMtsImage = pathToMtsImage;
			this.pathToCheckedbox = pathToCheckedbox;
			this.pathToUncheckedbox = pathToUncheckedbox;
			this.pathToSmallUncheckedbox = pathToSmallUncheckedbox;
			this.Data = data;

			CreateDocument();
			CreatePages();
		}

		/// <summary>
		/// Adds seven styles on top of Normal. The builder methods match these names by string, so
		/// renaming a style here means changing each pa.Style assignment that uses it.
		/// </summary>
		protected void DefineStyles()
		{
			// Get the predefined style Normal.
			Style style = document.Styles["Normal"];
			// Because all styles are derived from Normal, the next line changes the 
			// font of the whole document. Or, more exactly, it changes the font of
			// all styles and paragraphs that do not redefine the font.
			style.Font.Name = "Arial";
            style.Font.Size = 8;

			style.Font.Bold = false;

			style = document.Styles.AddStyle("SmallItalic", "Normal");
			// 5 pt italic, used for the small hint captions under each field of the subscriber
			// header.
			style.Font.Size = 5;
			style.Font.Bold = false;
			style.Font.Italic = true;
			style.Font.Underline = Underline.None;

			// 6 pt plain, used for the legal paragraphs and for the captions under the seller
			// lines.
			style = document.Styles.AddStyle("Small", "Normal");
            style.Font.Size = 6;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;

			style = document.Styles.AddStyle("Big", "Normal");
			style.Font.Size = 12;
			style.Font.Bold = true;

			// Head (8 pt bold) labels the header fields. MiddleHead (9 pt bold) is used for
			// section titles and for every character in the phone, ICCID and code grids.
			// MiddleNormal is its non-bold 9 pt counterpart, used for option labels.
			style = document.Styles.AddStyle("Head", "Normal");
			style.Font.Size = 8;
			style.Font.Bold = true;

			style = document.Styles.AddStyle("MiddleHead", "Normal");
			style.Font.Size = 9;
			style.Font.Bold = true;

			style = document.Styles.AddStyle("MiddleNormal", "Normal");
			style.Font.Size = 9;
			style.Font.Bold = false;

			// Size, weight, italic and underline are all set explicitly here, so SignText stays 8
			// pt plain even if Normal is later changed.
			style = document.Styles.AddStyle("SignText", "Normal");
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;
            style.Font.Underline = Underline.None;
		}
        private void CreateDocument()
        {
            // A new Document replaces any earlier one, and DefineStyles then registers its styles
            // on this fresh style collection. Author is left as an empty string.
            document = new Document();
            document.Info.Title = "Declaration";
            document.Info.Author = "";
            DefineStyles();
        }
        protected void CreatePages()
        {
            // A single section holds the whole form, so the blocks flow down the page in the order
            // they are added. Top and bottom margins are only 0.5 cm.
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "2cm";
            section.PageSetup.TopMargin = "0.5cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "0.5cm";

            // AddMainTable must come before GetMainServices, because building the header's phone
            // grid is what sets phoneTableWidth, which the services block reads.
            AddMainTable(section);

            // The empty paragraph with a line break adds vertical space between the header and the
            // services title.
            section.AddParagraph().AddLineBreak();
            GetMainServices(section);

            
            GetInternet(section);
            GetManySmallText(section);
            GetConfirmText(section);
            GetSignatureBlock(section);
            GetSellerComfirm(section);
        }
        private void AddMainTable(Section section)
        {
            // A4 is 21 cm wide, so WIDTH = 21 − 2 − 1.5 = 17.5 cm of usable line. The logo row
            // height is set to 0.8 cm.
            Unit pageWidth;
            Unit pageHeight;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out pageWidth, out pageHeight);
            Unit WIDTH = pageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;
            Unit LOGO_HEIGHT = (Unit)"0.8cm";
            section.Add(GetLogoTable(WIDTH, LOGO_HEIGHT));
            section.Add(GetRightTopTable(WIDTH, Data.AbonentName, Data.ContactPerson, Data.PhoneNumnerForChange,
                Data.DocConfirmAbonent, Data.BirthDate, Data.ContactPhone, Data.Registration, Data.Email));
        }
        /// <summary>
        /// Builds a borderless one-row table. The logo sits in the 6.2 cm first cell, and the
        /// addressee line sits in a cell merged over the second and third columns (WIDTH − 1.2 cm
        /// and 10 cm), bottom-aligned so it lines up with the foot of the logo.
        /// </summary>
        private Table GetLogoTable(Unit WIDTH, Unit LOGO_HEIGHT)
        {
            Table tab = new Table();
            tab.Borders.Visible = false;
            tab.AddColumn("6.2cm");
            tab.AddColumn(WIDTH - (Unit)"1.2cm");
            tab.AddColumn((Unit)"10cm");

            Row row = tab.AddRow();

            Cell cell = row.Cells[0];
            Paragraph pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            MigraDocCore.DocumentObjectModel.Shapes.Image img = pa.AddImage(PathToMtsImage);
            // The logo keeps a 2.7:1 aspect ratio: with LOGO_HEIGHT at 0.8 cm it is drawn 2.16 cm
            // wide.
            img.Width = 2.7 * LOGO_HEIGHT;
            img.Height = LOGO_HEIGHT;

            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            pa.Style = "Head";
            pa.AddText("В ПАО МТС");

            return tab;
        }
        /// <summary>
        /// Builds the subscriber header as an eleven-column grid whose widths add up to 18 cm. The
        /// 7.5 cm first column is never filled, which pushes every field to the right-hand side.
        /// Each field has a bold label starting at index 1 and a bottom-bordered cell merged as far
        /// as column 10 as its fill-in line, usually followed by a tiny italic caption row. Null
        /// strings and a null birth date leave the line blank.
        /// </summary>
        private Table GetRightTopTable(Unit WIDTH, string fioOrOrgName, string authorizedPerson, string phoneForChange, string confirmDoc, DateTime? birthDay, string contactPhone, string registration, string email)
        {
            Table tab = new Table();
            // Colour and width are set for the table's borders, but the borders are hidden.
            // Individual cells turn on only their bottom border to draw the fill-in lines.
            tab.Borders.Color = Colors.Black;
            tab.Borders.Width = Unit.FromMillimeter(0.25);
            tab.Borders.Visible = false;
            


            // ROW_HEIGHT is used for label rows. COLUMN_FIRST_WIDTH (0.2 cm) is never added as a
            // column; it only serves as the height of caption rows.
            Unit ROW_HEIGHT = Unit.FromCentimeter(0.6);
            Unit ROW_SMALL_HEIGHT = Unit.FromCentimeter(0.3);

            Unit COLUMN_FIRST_WIDTH = Unit.FromCentimeter(0.2);
            Unit COLUMN_SECOND_WIDTH = (Unit)"7.5cm";
            Unit COLUMN_THIRD_WIDTH = (Unit)"0.8cm";
            Unit COLUMN_FOURD_WIDTH = (Unit)"0.5cm";
            Unit COLUMN_FIFTH_WIDTH = (Unit)"0.9cm";
            Unit COLUMN_SIXTH_WIDTH = (Unit)"0.3cm";
            Unit COLUMN_SEVENTH_WIDTH = (Unit)"0.3cm";
            Unit COLUMN_EIGHT_WIDTH = (Unit)"0.5cm";
            Unit COLUMN_NINE_WIDTH = (Unit)"0.9cm";
            Unit COLUMN_TEN_WIDTH = (Unit)"3.4cm";
            Unit COLUMN_11_WIDTH = (Unit)"0.4cm";
            Unit COLUMN_12_WIDTH = (Unit)"2.5cm";

            // Column indexes run from 0 (7.5 cm) to 10 (2.5 cm). The names are one step off from
            // the indexes, so COLUMN_THIRD_WIDTH is column 1, and the Cells indexes and MergeRight
            // counts below refer to these indexes.
            tab.AddColumn(COLUMN_SECOND_WIDTH);
            tab.AddColumn(COLUMN_THIRD_WIDTH);
            tab.AddColumn(COLUMN_FOURD_WIDTH);
            tab.AddColumn(COLUMN_FIFTH_WIDTH);
            tab.AddColumn(COLUMN_SIXTH_WIDTH);
            tab.AddColumn(COLUMN_SEVENTH_WIDTH);
            tab.AddColumn(COLUMN_EIGHT_WIDTH);
            tab.AddColumn(COLUMN_NINE_WIDTH);
            tab.AddColumn(COLUMN_TEN_WIDTH);
            tab.AddColumn(COLUMN_11_WIDTH);
            tab.AddColumn(COLUMN_12_WIDTH);

            #region От кого
            Row row = tab.AddRow();
            row.Height = ROW_HEIGHT;

            Cell cell = row.Cells[1];
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            Paragraph pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("От");

            cell = row.Cells[2];
            // MergeRight = 8 spans columns 2 to 10 (9.7 cm), directly after the 0.8 cm label
            // column.
            cell.MergeRight = 8;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            // A null name leaves the paragraph empty, but the bottom border is still drawn, so a
            // blank line appears for handwriting.
            if (fioOrOrgName != null)
            {
                pa.AddText(fioOrOrgName);
            }

            row = tab.AddRow();
            row.Height = COLUMN_FIRST_WIDTH;
            // The caption row merges exactly the same cells as the line above, so the centred hint
            // sits under that line.
            cell = row.Cells[2];
            cell.MergeRight = 8;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "SmallItalic";
            pa.AddText("(ФИО - для физ. лица, наименование организации - для юр. лица или ИП)");
            #endregion

            #region Представитель
            row = tab.AddRow();
            row.Height = ROW_HEIGHT;

            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Представитель");

            // The value line starts at column 5 because the label occupies columns 1 to 4 (2.5
            // cm).
            cell = row.Cells[5];
            cell.MergeRight = 5;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            if (authorizedPerson != null)
            {
                pa.AddText(authorizedPerson);
            }

            row = tab.AddRow();
            row.Height = COLUMN_FIRST_WIDTH;

            cell = row.Cells[5];
            cell.MergeRight = 5;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "SmallItalic";
            pa.AddText("(ФИО доверенного лица Абонента)");
            #endregion

            #region Телефон
            row = tab.AddRow();
            row.Height = ROW_HEIGHT;

            // The label and its italic hint are two paragraphs in one cell, so this field has no
            // separate caption row.
            cell = row.Cells[1];
            cell.MergeRight = 4;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Номер телефона");
            pa = cell.AddParagraph();
            pa.Style = "SmallItalic";
            pa.AddText("(для изменения услуг)");

            // The value cell has no bottom border because the phone is shown as a boxed grid.
            // Columns 6 to 10 give 7.7 cm. The grid is given the named widths SIXTH to 12 (8.3 cm)
            // minus 0.7 cm = 7.6 cm, so it fits with 0.1 cm to spare and each of its 11 cells is
            // about 0.69 cm wide.
            cell = row.Cells[6];
            cell.MergeRight = 4;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            // When the phone is null, no grid is built, the cell stays empty, and phoneTableWidth
            // keeps its earlier value.
            if (phoneForChange != null)
            {
                cell.Elements.Add(GetPhoneTable(COLUMN_SIXTH_WIDTH + COLUMN_SEVENTH_WIDTH + COLUMN_EIGHT_WIDTH + COLUMN_NINE_WIDTH + COLUMN_TEN_WIDTH + COLUMN_11_WIDTH + COLUMN_12_WIDTH - Unit.FromCentimeter(0.7), phoneForChange));
            }
             
            #endregion

            #region Документ
            row = tab.AddRow();
            row.Height = ROW_HEIGHT;

            cell = row.Cells[1];
            cell.MergeRight = 6;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Документ, удостоверяющий личность");

            // The document number gets columns 8 to 10 (6.3 cm). Its caption below is merged from
            // column 4 (8.3 cm) so the long hint has room, which puts it partly under the label's
            // columns.
            cell = row.Cells[8];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            if (confirmDoc != null)
            {
                pa.AddText(confirmDoc);
            }

            row = tab.AddRow();
            // Only 0.1 cm is requested for this caption row. The row is not set to Exactly, so it
            // can still grow to fit the 5 pt text.
            row.Height = Unit.FromCentimeter(0.1);
            cell = row.Cells[4];
            cell.MergeRight = 6;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "SmallItalic";
            pa.AddText("(серия и номер документа - для физического лица, номер ИНН / КПП - для юридического лица)");

            #endregion

            #region Фио или орг

            // An empty spacer row. HeightRule Exactly keeps it at 0.1 cm, whereas for the other
            // rows Height is only a minimum.
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.1);
            row.HeightRule = RowHeightRule.Exactly;

            #endregion

            #region Дата рождения
            row = tab.AddRow();
            row.Height = ROW_SMALL_HEIGHT;

            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Дата рождения");

            cell = row.Cells[5];
            cell.MergeRight = 5;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            // ToShortDateString follows the current thread culture, so the order of day, month and
            // year and the separators in the printed date depend on that culture.
            if (birthDay.HasValue)
            {
                pa.AddText(birthDay.Value.ToShortDateString());
            }

            row = tab.AddRow();
            row.Height = COLUMN_FIRST_WIDTH;

            cell = row.Cells[5];
            cell.MergeRight = 5;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "SmallItalic";
            pa.AddText("(для физ лица: число/месяц/год)");
            #endregion

            #region Регистрация
            row = tab.AddRow();
            // Registration has no caption row. Its line spans columns 4 to 10 (8.3 cm).
            row.Height = ROW_SMALL_HEIGHT;
            cell = row.Cells[1];
            cell.MergeRight = 2;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Регистрация");

            cell = row.Cells[4];
            cell.MergeRight = 6;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            if (registration != null)
            {
                pa.AddText(registration);
            }
            #endregion

            #region Контактный телефон
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.7);
            cell = row.Cells[1];
            cell.MergeRight = 5;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("Контактный телефон");

            // The contact phone is plain text on a line, unlike the boxed grid above, and its
            // length is not checked.
            cell = row.Cells[7];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            if (contactPhone != null)
            {
                pa.AddText(contactPhone);
            }

            row = tab.AddRow();
            row.Height = Unit.FromMillimeter(0.5);
            cell = row.Cells[7];
            cell.MergeRight = 3;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "SmallItalic";
            pa.AddText("(домашний, рабочий, мобильный)");
            #endregion

            #region Email
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.2);
            row.BottomPadding = 0;
            row.TopPadding = 0;

            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Style = "Head";
            pa.AddText("e-mail");

            cell = row.Cells[3];
            cell.MergeRight = 5;
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Right;
            if (email != null)
            {
                int atIndex = email.IndexOf('@');
                pa.AddText(atIndex >= 0 ? email.Substring(0, atIndex) : email);
            }
            // The style applies to the whole paragraph, so setting it after AddText has the same
            // effect as setting it before.
            pa.Style = "SignText";

            cell = row.Cells[9];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Center;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            // The '@' is printed even when email is null, so the form shows the separator between
            // two blank lines.
            pa.AddText("@");
            pa.Style = "SignText";


            cell = row.Cells[10];
            cell.Borders.Bottom.Visible = true;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph();
            // atIndex is declared inside the earlier if-block, so the first '@' is looked up again
            // here. Both lookups find the same position.
            if (email != null && email.IndexOf('@') >= 0)
            {
                pa.AddText(email.Substring(email.IndexOf('@') + 1));
            }
            pa.Style = "SignText";
            
            #endregion

            return tab;
        }

        /// <summary>
        /// Draws a boxed grid of digits that starts with "+7". A null number is treated as empty,
        /// and more than 10 characters throws.
        /// </summary>
        private Table GetPhoneTable(Unit TABLE_WIDTH, string number)
        {
            // Eleven cells: cell 0 holds the "+7" prefix, and cells 1 to 10 take the number's
            // characters in order.
            int SYMBOLS_COUNT = 11;
            if (number == null)
                number = string.Empty;
            // The check counts only the 10 digit cells after the prefix cell, which is as many
            // characters as the loop below can place.
            if (SYMBOLS_COUNT - 1 < number.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");
            // The field is assigned only after the length check passes, so a rejected number
            // leaves the previous width in place.
            phoneTableWidth = TABLE_WIDTH;

            Table tab = new Table();
            tab.Borders.Color = Colors.Black;
            // Unlike the header lines, this grid shows every cell border (0.25 pt, dash-dot).
            // Padding is zero so the characters use the full cell.
            tab.Borders.Width = 0.25;
            tab.Borders.Style = BorderStyle.DashDot;
            tab.Borders.Visible = true;
            tab.LeftPadding = 0;
            tab.TopPadding = 0;
            tab.RightPadding = 0;
            tab.BottomPadding = 0;

            // Each cell gets an equal share of the width: with the 7.6 cm header width that is
            // about 0.69 cm, and a width of 0 gives zero-width columns.
            double WIDTH = TABLE_WIDTH / SYMBOLS_COUNT;
            for (int i = 0; i < SYMBOLS_COUNT; i++)
                tab.AddColumn(WIDTH);

            Row row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.6);
            row.Format.Alignment = ParagraphAlignment.Center;

            Paragraph pa = row.Cells[0].AddParagraph();
            pa.Style = "MiddleHead";
            pa.AddText("+7");
            pa.Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            // Characters go into cell i + 1, so "9001234567" fills cells 1 to 10. A shorter value
            // leaves the trailing cells empty, and an empty string leaves all ten blank after
            // "+7".
            for (int i = 0; i < number.Length; i++)
            {
                if (tab.Columns.Count - 1 < i + 1)
                    break;
                pa = row.Cells[i + 1].AddParagraph();
                pa.Style = "MiddleHead";
                pa.AddChar(number[i]);
                pa.Format.Alignment = ParagraphAlignment.Center;
                row.Cells[i + 1].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            }
            // The first three cells after the prefix are shaded light grey whether or not they
            // hold characters.
            row.Cells[1].Shading.Color = Colors.LightGray;
            row.Cells[1].Shading.Visible = true;
            row.Cells[2].Shading.Color = Colors.LightGray;
            row.Cells[2].Shading.Visible = true;
            row.Cells[3].Shading.Color = Colors.LightGray;
            row.Cells[3].Shading.Visible = true;
            return tab;
        }

        /// <summary>
        /// Builds the services request under a centred title as one 11-column table (17.9 cm in
        /// total) whose 0.6 cm first column holds the checkbox images. Each option has a box in
        /// column 0, a 9 pt label merged to the right, and, where needed, a bottom-bordered blank
        /// or a boxed grid. The first two options show a checked box and all later ones an
        /// unchecked box. Apart from the ICCID, no option takes a value from Data.
        /// </summary>
        private void GetMainServices(Section section)
        {
            Paragraph pa = section.AddParagraph("ЗАЯВЛЕНИЕ НА ДОБАВЛЕНИЕ / ОТМЕНУ УСЛУГ");
            pa.Style = "MiddleHead";
            pa.Format.Alignment = ParagraphAlignment.Center;

            pa = section.AddParagraph("Прошу:");
            pa.Style = "MiddleHead";

            Table tab = section.AddTable();

            Unit COLUMN_FIRST_WIDTH = (Unit)"0.6cm";
            Unit COLUMN_SEC_WIDTH = (Unit)"4.3cm";
            Unit COLUMN_THIRD_WIDTH = (Unit)"0.5cm";
            Unit COLUMN_FOURTH_WIDTH = (Unit)"1.5cm";
            Unit COLUMN_5_WIDTH = (Unit)"1.1cm";
            Unit COLUMN_6_WIDTH = (Unit)"2.4cm";
            Unit COLUMN_7_WIDTH = (Unit)"1.3cm";
            Unit COLUMN_8_WIDTH = (Unit)"0.5cm";
            Unit COLUMN_9_WIDTH = (Unit)"2.1cm";
            Unit COLUMN_10_WIDTH = (Unit)"0.4cm";
            Unit COLUMN_11_WIDTH = (Unit)"3.2cm";
            tab.AddColumn(COLUMN_FIRST_WIDTH);
            tab.AddColumn(COLUMN_SEC_WIDTH);
            tab.AddColumn(COLUMN_THIRD_WIDTH);
            tab.AddColumn(COLUMN_FOURTH_WIDTH);
            tab.AddColumn(COLUMN_5_WIDTH);
            tab.AddColumn(COLUMN_6_WIDTH);
            tab.AddColumn(COLUMN_7_WIDTH);
            tab.AddColumn(COLUMN_8_WIDTH);
            tab.AddColumn(COLUMN_9_WIDTH);
            tab.AddColumn(COLUMN_10_WIDTH);
            tab.AddColumn(COLUMN_11_WIDTH);

            #region Добавить || Отменить

            Row row = tab.AddRow();

            Cell cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            // The checked image is chosen in code regardless of Data, so this option prints as
            // selected.
            MigraDocCore.DocumentObjectModel.Shapes.Image img = pa.AddImage(pathToCheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 2;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Добавить / отменить / продлить услугу:");
            pa.Style = "MiddleNormal";

            cell = row.Cells[4];
            cell.MergeRight = 6;
            cell.Borders.Bottom.Visible = true;
            // The service name does not fit on one line, so it continues in the next row, which is
            // merged across all 11 columns and underlined and holds the closing quote.
            pa = cell.AddParagraph("«Электронная подпись в системе железнодорожных грузоперевозок по");

            row = tab.AddRow();

            cell = row.Cells[0];
            cell.MergeRight = 10;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph("защищенным каналам связи МТС. Ежемесячная плата»");

            row = tab.AddRow();

            row.Height = Unit.FromCentimeter(0.5);
            cell = row.Cells[0];
            cell.MergeRight = 10;
            pa = cell.AddParagraph("(нужное подчеркнуть)");
            #endregion

            #region Замена карты
            // The SIM replacement option also prints with a checked box regardless of Data.
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToCheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 9;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Заменить SIM-карту взамен утраченной (ICCID новой SIM-карты; заполняется при необходимости):");
            pa.Style = "MiddleNormal";

            // This 1.1 cm row is reserved for the ICCID grid and keeps that height when Data.ICCID
            // is null and no grid is added.
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(1.1);
            cell = row.Cells[1];
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            cell.MergeRight = 9;
            if (Data.ICCID != null)
            {
                // The width sum leaves out COLUMN_9_WIDTH, so the grid is 15.2 cm wide inside a
                // merged cell of 17.3 cm (columns 1 to 10). With 21 cells that is about 0.72 cm
                // per character.
                cell.Elements.Add(GetICCIDTable(COLUMN_SEC_WIDTH + COLUMN_THIRD_WIDTH + COLUMN_FOURTH_WIDTH + COLUMN_5_WIDTH + COLUMN_6_WIDTH + COLUMN_7_WIDTH + COLUMN_8_WIDTH + COLUMN_10_WIDTH + COLUMN_11_WIDTH, Data.ICCID));
            }

            #endregion

            #region Изменить TP
            // Tariff change: an unchecked box, a label over columns 1 and 2, and an underlined
            // cell over columns 3 to 10 that stays empty for handwriting.
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Изменить Тарифный план на ");
            pa.Style = "MiddleNormal";

            cell = row.Cells[3];
            cell.MergeRight = 7;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();

            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.5);
            cell = row.Cells[3];
            cell.MergeRight = 7;
            pa = cell.AddParagraph("(укажите новый Тарифный план; заполняется при необходимости)");
            #endregion

            #region Изменить телефон
            // Three number-type choices share one row, each shown as a small unchecked box inline
            // before its label. The first choice is appended to the label's own paragraph, so it
            // has no cell of its own.
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            pa = cell.AddParagraph("Изменить номер телефона на: ");
            pa.Style = "MiddleNormal";
            img = pa.AddImage(pathToSmallUncheckedbox);
            pa.Format.Alignment = ParagraphAlignment.Left;
            pa.AddText(" Обычный");

            cell = row.Cells[5];
            cell.MergeRight = 1;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            pa = cell.AddParagraph();
            pa.Style = "MiddleNormal";
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToSmallUncheckedbox);
            pa.AddText(" Индивидуальный");

            cell = row.Cells[7];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            pa = cell.AddParagraph();
            pa.Style = "MiddleNormal";
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToSmallUncheckedbox);
            pa.AddText(" Золотой");

            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.4);
            cell = row.Cells[2];
            cell.MergeRight = 8;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Новый номер телефона (заполняется при необходимости):");
            pa.Format.Alignment = ParagraphAlignment.Left;

            row = tab.AddRow();
            cell = row.Cells[2];
            cell.MergeRight = 8;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            // The new-number grid is built from an empty string, so it shows only "+7" and ten
            // blank boxes. Its width comes from phoneTableWidth, set while the header was built,
            // which keeps the two phone grids the same size.
            cell.Elements.Add(GetPhoneTable(phoneTableWidth, string.Empty));
            #endregion

            #region Внести изменения
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 7;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Внести следующие изменения в данные об Абоненте (заполняется при необходимости): ");
            pa.Style = "MiddleNormal";
            cell = row.Cells[9];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            

            row = tab.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 10;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();

            // No cells are filled in this row; it acts as a blank spacer before the code-word
            // option.
            row = tab.AddRow();
            #endregion

            #region Код слово
            // Code-word option: the label spans columns 1 to 5 and the underlined blank spans
            // columns 6 to 10. Both the box and the blank are left unfilled.
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 4;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Добавить «Кодовое слово» (заполняется при необходимости): ");
            pa.Style = "MiddleNormal";
            cell = row.Cells[6];
            cell.MergeRight = 4;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();


            // Section heading rows reuse the same table and merge all 11 columns so the text is
            // centred across the full width.
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.6);
            cell = row.Cells[0];
            cell.MergeRight = 10;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Международные вызовы и международный роуминг:");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";

            row = tab.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 10;
            pa = cell.AddParagraph("(нужное отметить)");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleNormal";


            // The permanent or limited-term choice sits to the right: "На постоянной основе" in
            // columns 8 to 10 of this row, and "На срок до:" in columns 8 and 9 of the next row,
            // with a blank line in column 10.
            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.3);
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 5;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Добавить услугу «Международный и национальный роуминг» и услугу «Международный доступ»");
            pa.Style = "MiddleNormal";
            cell = row.Cells[8];
            cell.MergeRight = 2;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            pa = cell.AddParagraph();
            img = pa.AddImage(pathToUncheckedbox);
            pa.AddText(" На постоянной основе");

            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.3);
            cell = row.Cells[8];
            cell.MergeRight = 1;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            pa = cell.AddParagraph();
            img = pa.AddImage(pathToUncheckedbox);
            pa.AddText(" На срок до: ");

            cell = row.Cells[10];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();


            // The end date for this service is an underlined blank over columns 5 and 6 (3.7 cm).
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Добавить услугу «Ноль без границ» на срок до: ");
            pa.Style = "MiddleNormal";

            cell = row.Cells[5];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();

            row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.6);
            cell = row.Cells[0];
            cell.MergeRight = 10;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Интернет в роуминге:");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";

            row = tab.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 10;
            pa = cell.AddParagraph("(нужное отметить)");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleNormal";

            // The last option's label spans columns 1 to 10, and no value line follows it.
            row = tab.AddRow();
            cell = row.Cells[0];
            pa = cell.AddParagraph();
            pa.Format.Alignment = ParagraphAlignment.Left;
            img = pa.AddImage(pathToUncheckedbox);
            cell = row.Cells[1];
            cell.MergeRight = 9;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Добавить услугу «Интернет в роуминге. Доступ только к бесплатным сайтам МТС»");
            pa.Style = "MiddleNormal";
            #endregion

        }

        /// <summary>
        /// Adds a separate one-row table of three alternative roaming internet options, each an
        /// unchecked box and label in its own column. The empty 0.6 cm first column lines up with
        /// the checkbox column of the services table above. The columns total 17.2 cm.
        /// </summary>
        private void GetInternet(Section section)
        {
            Table tab = section.AddTable();


            Unit COLUMN_FIRST_WIDTH = (Unit)"0.6cm";
            Unit COLUMN_SEC_WIDTH = (Unit)"6.8cm";
            Unit COLUMN_THIRD_WIDTH = (Unit)"5.3cm";
            Unit COLUMN_FOURTH_WIDTH = (Unit)"4.5cm";
            tab.AddColumn(COLUMN_FIRST_WIDTH);
            tab.AddColumn(COLUMN_SEC_WIDTH);
            tab.AddColumn(COLUMN_THIRD_WIDTH);
            tab.AddColumn(COLUMN_FOURTH_WIDTH);
            // Padding is given in points: 2 above and 7 below, which leaves extra space before the
            // legal text.
            tab.TopPadding = 2;
            tab.BottomPadding = 7;
            //Bits
            Row row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.5);
            Cell cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Center;
            // The first option is appended after the "Добавить услугу:" text in the same
            // paragraph, while the other two start their own paragraphs in columns 2 and 3.
            Paragraph pa = cell.AddParagraph("Добавить услугу: ");
            MigraDocCore.DocumentObjectModel.Shapes.Image img = pa.AddImage(pathToUncheckedbox);
            pa.AddText(" «Бит за границей» или");
            pa.Style = "MiddleNormal";
            cell = row.Cells[2];
            cell.VerticalAlignment = VerticalAlignment.Center;
            pa = cell.AddParagraph();
            img = pa.AddImage(pathToUncheckedbox);
            pa.AddText(" «Макси Бит за границей» или");
            pa.Style = "MiddleNormal";
            cell = row.Cells[3];
            cell.VerticalAlignment = VerticalAlignment.Center;
            pa = cell.AddParagraph();
            img = pa.AddImage(pathToUncheckedbox);
            pa.AddText(" «Супер Бит за границей»");
            pa.Style = "MiddleNormal";

        }

        private Table GetICCIDTable(Unit TABLE_WIDTH, string iccid)
        {
            // 21 cells with no prefix: characters fill the grid from cell 0 onward.
            int SYMBOLS_COUNT = 21;
            if (iccid == null)
                iccid = string.Empty;
            // A value without any '-' gets one inserted before its last character, so the
            // 20-character "12345678901234567890" becomes "1234567890123456789-0" and fills all 21
            // cells. A value that already contains '-' anywhere, or has fewer than two characters,
            // is left as it is.
            if (!iccid.Contains('-') && iccid.Length > 1)
                iccid = iccid.Insert(iccid.Length - 1, "-");
            // The check runs after the insertion, so a dash-free value of 21 characters becomes 22
            // and throws. The longest dash-free input accepted is 20 characters.
            if (SYMBOLS_COUNT < iccid.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");

            Table tab = new Table();
            tab.Borders.Color = Colors.Black;
            tab.Borders.Width = 0.25;
            tab.Borders.Style = BorderStyle.DashDot;
            tab.Borders.Visible = true;
            tab.LeftPadding = 0;
            tab.TopPadding = 0;
            tab.RightPadding = 0;
            tab.BottomPadding = 0;
            // Each of the 21 columns gets an equal share of TABLE_WIDTH: 15.2 cm / 21 ≈ 0.72 cm
            // from GetMainServices.
            double WIDTH = TABLE_WIDTH / SYMBOLS_COUNT;
            for (int i = 0; i < SYMBOLS_COUNT; i++)
                tab.AddColumn(WIDTH);

            Row row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.6);
            row.Format.Alignment = ParagraphAlignment.Center;

            for (int i = 0; i < iccid.Length; i++)
            {
                Paragraph pa = row.Cells[i].AddParagraph();
                pa.Style = "MiddleHead";
                pa.AddChar(iccid[i]);
                pa.Format.Alignment = ParagraphAlignment.Center;
                row.Cells[i].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            }
            // Cells 0 to 4 are shaded light grey even when the value is shorter than five
            // characters.
            row.Cells[0].Shading.Color = Colors.LightGray;
            row.Cells[0].Shading.Visible = true;
            row.Cells[1].Shading.Color = Colors.LightGray;
            row.Cells[1].Shading.Visible = true;
            row.Cells[2].Shading.Color = Colors.LightGray;
            row.Cells[2].Shading.Visible = true;
            row.Cells[3].Shading.Color = Colors.LightGray;
            row.Cells[3].Shading.Visible = true;
            row.Cells[4].Shading.Color = Colors.LightGray;
            row.Cells[4].Shading.Visible = true;
            return tab;
        }

        /// <summary>
        /// Adds two justified paragraphs of text set in code, in the 6 pt Small style. The runs of
        /// underscores are blanks for handwriting; nothing from Data is inserted into them.
        /// </summary>
        private void GetManySmallText(Section section)
        {
            Paragraph pa = section.AddParagraph("Персональные данные, содержащиеся в настоящем заявлении, и полученные непосредственно от субъекта персональных данных (Абонента), обрабатываются ПАО «МТС», расположенным по адресу: г. Москва, ул. Марксистская, дом 4, и Коммерческим представителем ПАО «МТС» __________________________________________________ (наименование), расположенным по адресу: ___________________________________________________________ с целью исполнения Договора об оказании услуг подвижной связи. Обработка персональных данных осуществляется смешанным путем с использованием ввода, хранения, уточнения (обновления, изменения), поиска по различным атрибутам, использования при расчетах за услуги связи, передачи по внутренним каналам связи оператора, блокировки, уничтожения. Срок или условие прекращения обработки персональных данных: ликвидация юридического лица, а в отношении Коммерческого представителя – исполнение цели обработки персональных данных.");
            pa.Format.Alignment = ParagraphAlignment.Justify;
            pa.Style = "Small";
            pa = section.AddParagraph("Настоящее заявление является неотъемлемой частью Договора об оказании услуг подвижной связи № ______________________, заключенного между мной и ПАО «МТС».");
            pa.Format.Alignment = ParagraphAlignment.Justify;
            pa.Style = "Small";
        }

        private void GetConfirmText(Section section)
        {
            // A one-column 17 cm table puts 5 pt of padding above and below the confirmation
            // sentence, which is set in code and takes nothing from Data.
            Table tab = section.AddTable();
            tab.TopPadding = 5;
            tab.BottomPadding = 5;
            Unit COLUMN_FIRST_WIDTH = (Unit)"17cm";
            tab.AddColumn(COLUMN_FIRST_WIDTH);

            Row row = tab.AddRow();
            Cell cell = row.Cells[0];
            Paragraph pa = cell.AddParagraph("Я подтверждаю, что ознакомлен со всеми условиями и стоимостью услуг и до подачи настоящего заявления получил всю необходимую информацию по правилам пользования выбранными мною услугами.");
            pa.Style = "MiddleNormal";
            pa.Format.Alignment = ParagraphAlignment.Justify;
        }

        /// <summary>
        /// Adds a bold caption and then one 11-column row (18 cm) that reads "(Представитель) ____
        /// Дата «__» ______ 20__ г.". Column 1 is the signature line, and columns 5, 7 and 9 are
        /// the underlined day, month and year blanks; all of them stay empty.
        /// </summary>
        private void GetSignatureBlock(Section section)
        {
            Paragraph pa = section.AddParagraph("Подпись Абонента");
            pa.Style = "MiddleHead";


            Table tab = section.AddTable();
            tab.BottomPadding = 7;
            Unit COLUMN_FIRST_WIDTH = (Unit)"3.2cm";
            Unit COLUMN_SEC_WIDTH = (Unit)"6.5cm";
            Unit COLUMN_THIRD_WIDTH = (Unit)"1.1cm";
            Unit COLUMN_FOURTH_WIDTH = (Unit)"0.2cm";
            Unit COLUMN_FIFTH_WIDTH = (Unit)"0.2cm";
            Unit COLUMN_SIXTH_WIDTH = (Unit)"1.0cm";
            Unit COLUMN_SEVENTH_WIDTH = (Unit)"0.6cm";
            Unit COLUMN_EIGHT_WIDTH = (Unit)"2.6cm";
            Unit COLUMN_9_WIDTH = (Unit)"0.7cm";
            Unit COLUMN_10_WIDTH = (Unit)"1.3cm";
            Unit COLUMN_11_WIDTH = (Unit)"0.6cm";
            tab.AddColumn(COLUMN_FIRST_WIDTH);
            tab.AddColumn(COLUMN_SEC_WIDTH);
            tab.AddColumn(COLUMN_THIRD_WIDTH);
            tab.AddColumn(COLUMN_FOURTH_WIDTH);
            tab.AddColumn(COLUMN_FIFTH_WIDTH);
            tab.AddColumn(COLUMN_SIXTH_WIDTH);
            tab.AddColumn(COLUMN_SEVENTH_WIDTH);
            tab.AddColumn(COLUMN_EIGHT_WIDTH);
            tab.AddColumn(COLUMN_9_WIDTH);
            tab.AddColumn(COLUMN_10_WIDTH);
            tab.AddColumn(COLUMN_11_WIDTH);

            Row row = tab.AddRow();

            Cell cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("(Представитель)");
            pa.Style = "SignText";
            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            cell = row.Cells[2];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Дата");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";
            cell = row.Cells[3];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("«");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";
            // Column 4 is an empty 0.2 cm gap between the opening quote and the day blank.
            cell = row.Cells[4];
            pa = cell.AddParagraph();
            cell = row.Cells[5];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            cell = row.Cells[6];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("»");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";
            cell = row.Cells[7];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            cell = row.Cells[8];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("20");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";
            cell = row.Cells[9];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            cell = row.Cells[10];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("г.");
            pa.Format.Alignment = ParagraphAlignment.Center;
            pa.Style = "MiddleHead";

            // A second, two-column table puts "М.П." in its second cell, so it is indented by the
            // width of the empty 0.7 cm first column.
            Table tab2 = section.AddTable();
            Unit COLUMN_FIRST_WIDTH_2 = (Unit)"0.7cm";
            Unit COLUMN_SEC_WIDTH_2 = (Unit)"0.7cm";
            tab2.AddColumn(COLUMN_FIRST_WIDTH_2);
            tab2.AddColumn(COLUMN_SEC_WIDTH_2);

            row = tab2.AddRow();

            cell = row.Cells[1];
            pa = cell.AddParagraph("М.П.");
            pa.Style = "SignText";
        }

        private void GetSellerComfirm(Section section)
        {
            // Builds the seller block as several stacked tables. First comes an "Я, ___,
            // подтверждаю" sentence whose blank holds Data.SellerName. Then a boxed 9-cell grid
            // for Data.SellerCode, a name and signature line with "М.П.", and the commercial
            // representative line filled from Data.SellerOrg.
            Table tab = section.AddTable();
            tab.TopPadding = 5;
            Unit COLUMN_FIRST_WIDTH = (Unit)"0.5cm";
            Unit COLUMN_SEC_WIDTH = (Unit)"9.5cm";
            Unit COLUMN_THIRD_WIDTH = (Unit)"7.5cm";
            tab.AddColumn(COLUMN_FIRST_WIDTH);
            tab.AddColumn(COLUMN_SEC_WIDTH);
            tab.AddColumn(COLUMN_THIRD_WIDTH);

            Row row = tab.AddRow();

            Cell cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            Paragraph pa = cell.AddParagraph("Я,");
            pa.Style = "SignText";
            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            // SellerName is optional; the line stays blank when it is missing, as in the header
            // block.
            if (Data.SellerName != null)
                pa.AddText(Data.SellerName);
            cell = row.Cells[2];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            // The sentence continues in a plain section paragraph after this table, so it reads
            // across the table row and then the paragraph that follows.
            pa = cell.AddParagraph(", подтверждаю, что указанные в настоящем заявлении");
            pa.Style = "SignText";

            row = tab.AddRow();

            cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Top;
            pa = cell.AddParagraph("(Ф.И.О. Продавца Торговой точки)");
            pa.Style = "Small";
            pa.Format.Alignment = ParagraphAlignment.Center;

            pa = section.AddParagraph("персональные данные Абонента, а также его подпись совпадают с данными из документа, удостоверяющего личность Абонента.");
            pa.Style = "SignText";

            Table sellersCode = section.AddTable();
            sellersCode.TopPadding = 5;
            Unit COLUMN_FIRST_WIDTH_CODE = (Unit)"3.2cm";
            Unit COLUMN_SEC_WIDTH_CODE = (Unit)"6.5cm";
            sellersCode.AddColumn(COLUMN_FIRST_WIDTH_CODE);
            sellersCode.AddColumn(COLUMN_SEC_WIDTH_CODE);

            row = sellersCode.AddRow();

            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Код Торговой точки");
            pa.Style = "SignText";
            cell = row.Cells[1];
            // GetCodeTable gets the full 6.5 cm column, about 0.72 cm per cell. A SellerCode
            // longer than 9 characters throws out of the constructor, and a null one leaves all
            // nine boxes empty.
            cell.Elements.Add(GetCodeTable(COLUMN_SEC_WIDTH_CODE, Data.SellerCode));

            section.AddParagraph().AddLineBreak();

            Table commercial = section.AddTable();
            Unit COLUMN_FIRST_WIDTH_COMMERCIAL = (Unit)"4.0cm";
            Unit COLUMN_SEC_WIDTH_COMMERCIAL = (Unit)"5.0cm";
            Unit COLUMN_THIRD_WIDTH_COMMERCIAL = (Unit)"0.2cm";
            Unit COLUMN_FOURTH_WIDTH_COMMERCIAL = (Unit)"6.2cm";
            Unit COLUMN_FIFTH_WIDTH_COMMERCIAL = (Unit)"1.7cm";
            commercial.AddColumn(COLUMN_FIRST_WIDTH_COMMERCIAL);
            commercial.AddColumn(COLUMN_SEC_WIDTH_COMMERCIAL);
            commercial.AddColumn(COLUMN_THIRD_WIDTH_COMMERCIAL);
            commercial.AddColumn(COLUMN_FOURTH_WIDTH_COMMERCIAL);
            commercial.AddColumn(COLUMN_FIFTH_WIDTH_COMMERCIAL);

            row = commercial.AddRow();

            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Продавец Торговой точки");
            pa.Style = "SignText";
            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            // SellerName is printed again on the seller's name line, and the signature cell next
            // to it stays blank.
            if (Data.SellerName != null)
                pa.AddText(Data.SellerName);
            cell = row.Cells[2];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("/");
            pa.Style = "SignText";
            pa.Format.Alignment = ParagraphAlignment.Center;
            cell = row.Cells[3];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();

            row = commercial.AddRow();

            cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("(Ф.И.О.)");
            pa.Style = "Small";
            pa.Format.Alignment = ParagraphAlignment.Center;
            cell = row.Cells[3];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("(ПОДПИСЬ)");
            pa.Style = "Small";
            pa.Format.Alignment = ParagraphAlignment.Center;

            // The third row fills only column 4 (1.7 cm), which puts "М.П." at the right edge.
            row = commercial.AddRow();

            cell = row.Cells[4];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("М.П.");
            pa.Style = "SignText";
            pa.Format.Alignment = ParagraphAlignment.Center;

            //Коммерческий представитель

            Table commercialPr = section.AddTable();
            // Commercial representative: a 4.2 cm label and an 11.5 cm line holding
            // Data.SellerOrg, left blank when it is null, with a "(НАИМЕНОВАНИЕ)" caption below.
            Unit COLUMN_FIRST_WIDTH_COM = (Unit)"4.2cm";
            Unit COLUMN_SEC_WIDTH_COM = (Unit)"11.5cm";
            commercialPr.AddColumn(COLUMN_FIRST_WIDTH_COM);
            commercialPr.AddColumn(COLUMN_SEC_WIDTH_COM);
            row = commercialPr.AddRow();

            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("Коммерческий представитель");
            pa.Style = "SignText";
            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            pa = cell.AddParagraph();
            if (Data.SellerOrg != null)
                pa.AddText(Data.SellerOrg);

            row = commercialPr.AddRow();

            cell = row.Cells[1];
            cell.VerticalAlignment = VerticalAlignment.Bottom;
            pa = cell.AddParagraph("(НАИМЕНОВАНИЕ)");
            pa.Style = "Small";
            pa.Format.Alignment = ParagraphAlignment.Center;
        }
        // Таблица генерации цифр
        private Table GetCodeTable(double TABLE_WIDTH, string code)
        {
            // Nine cells, filled from cell 0 with no prefix and no shading. Unlike the phone and
            // ICCID grids, this one uses solid borders of width 1.0.
            int SYMBOLS_COUNT = 9;
            if (code == null)
                code = string.Empty;
            if (SYMBOLS_COUNT < code.Length)
                throw new ArgumentException("Число символов числа больше числа ячеек!");

            Table tab = new Table();
            tab.Borders.Color = Colors.Black;
            tab.Borders.Width = 1.0;
            tab.Borders.Style = BorderStyle.Single;
            tab.Borders.Visible = true;
            tab.LeftPadding = 0;
            tab.TopPadding = 0;
            tab.RightPadding = 0;
            tab.BottomPadding = 0;

            // TABLE_WIDTH is a double, so the Unit passed in is converted implicitly to a number,
            // and the one-ninth share goes back to AddColumn the same way.
            double WIDTH = TABLE_WIDTH / SYMBOLS_COUNT;
            for (int i = 0; i < SYMBOLS_COUNT; i++)
                tab.AddColumn(WIDTH);

            Row row = tab.AddRow();
            row.Height = Unit.FromCentimeter(0.6);
            row.Format.Alignment = ParagraphAlignment.Center;

            // A shorter code leaves the trailing boxes empty: "12345" fills cells 0 to 4 and
            // leaves cells 5 to 8 blank.
            for (int i = 0; i < code.Length; i++)
            {
                Paragraph pa = row.Cells[i].AddParagraph();
                pa.Style = "MiddleHead";
                pa.AddChar(code[i]);
                pa.Format.Alignment = ParagraphAlignment.Center;
                row.Cells[i].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
            }
            return tab;
        }
    }
}
