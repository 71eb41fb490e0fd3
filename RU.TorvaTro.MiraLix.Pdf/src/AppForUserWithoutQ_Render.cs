/*
 * Builds a two-page A4 MigraDoc document, a user registration application, from one Ex.User. The
 * constructor stores the user and at once builds the whole document into the document field that
 * comes from AbstractRender, so every error surfaces before the constructor returns. DefineStyles
 * registers named styles first. CreatePage then appends every block to a single section in reading
 * order: header, applicant table, request text, certificate table and signature table on page one,
 * and after a page break a continued header, the Base64 request and the consent text. Each block's
 * method only appends to the section it is given, so the call order in CreatePage is the order on
 * paper.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Fields;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using Ru.TorvaTro.MiraLix.Classes;
using PadegNet;

namespace RU.TorvaTro.MiraLix.Pdf
{
	/// <summary>
	/// Renders the registration application for one user. The finished document is left in the
	/// document field it does not declare itself, which it reaches through AbstractRender.
	/// </summary>
	public class AppForUserWithoutQ_Render : AbstractRender
	{
		/// <summary>
		/// Sole data source for every table and text block. It is read during construction by
		/// SetOrgInfoTable, CertificateTableAndAfterText, PrintSignatureTable and
		/// PrintBase64Request, so it must be set before CreateDocument runs.
		/// </summary>
		Ex.User user = null;
		/// <summary>
		/// Конструктор класса визуализации регламента
		/// </summary>
		public AppForUserWithoutQ_Render(Ex.User user)
		{
			// Assigned before CreateDocument because the page-building methods dereference this
			// field. Exceptions raised while rendering, such as a missing organization name or a
			// malformed Base64 request, therefore propagate out of this constructor.
			this.user = user;
			// Создаем документ
			this.CreateDocument();
		}

		/// <summary>
		/// Создание Документа для печати
		/// </summary>
		private void CreateDocument()
		{
			// документ
			document = new Document();
			// Only document metadata is set here; nothing on the printed pages depends on these
			// values.
			document.Info.Title = "Aplication for registration";
			document.Info.Author = "";
            
			// определяем стили
			DefineStyles();

			// создаем страницу в документе
			CreatePage();
		}

		/// <summary>
		/// Определяет стили
		/// </summary>
		void DefineStyles()
		{
			// Получение стиля по умолчанию
			Style style = document.Styles["Normal"];
			// шрифт по умолчанию
			style.Font.Name = "Times New Roman";
			// Every later style is created with AddStyle(name, "Normal"), so it starts from these
			// values. Each block still restates font, size, bold and italic explicitly.
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;
			// Header (10pt) is used for the right-aligned annex caption in SetDocHeader and
			// SetDocHeaderContinue. The style names are matched by string elsewhere, so renaming
			// one here means updating every table.Style, row.Style and p.Style that uses it.
			style = document.Styles.AddStyle("Header", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 10;
			style.Font.Bold = false;
			style.Font.Italic = false;
			// таблица
			style = document.Styles.AddStyle("Table", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;
			// таблица
			style = document.Styles.AddStyle("TableSmall", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 8;
			style.Font.Bold = false;
			style.Font.Italic = false;
			// Курсив
			style = document.Styles.AddStyle("Italic", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = true;
			// Полужирный 
			style = document.Styles.AddStyle("Bold", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = true;
			style.Font.Italic = false;
			// ссылка
			style = document.Styles.AddStyle("Link", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;
			style.Font.Underline = Underline.Single;
			style.Font.Color = Colors.Blue;
			// таблица пробел между строк
			style = document.Styles.AddStyle("TableSpaceRow", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 4;
			style.Font.Bold = false;
			style.Font.Italic = false;
            // Создаем
            style = document.Styles.AddStyle("MonoSpace", "Normal");
            // шрифт по умолчанию
            style.Font.Name = "Courier New";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
		}

        /// <summary>
        /// Создание страницы документа
        /// </summary>
        void CreatePage()
		{
            // Создаем секцию в документе
			Section section = document.AddSection();
			// Каждый объект Section содержит настройки страницы
			// Размер бумаги
			section.PageSetup.PageFormat = PageFormat.A4;
			// Ориентация страницы
			section.PageSetup.Orientation = Orientation.Portrait;
			// Левый отступ
			section.PageSetup.LeftMargin = "1.5cm";
			// Верхний отступ
			section.PageSetup.TopMargin = "1.0cm";
			// Правый отступ
			section.PageSetup.RightMargin = "1.5cm";
			// Нижний отступ
			section.PageSetup.BottomMargin = "1.0cm";

			// Заголовок
			this.SetDocHeader(section);
			
            // таблица организации
            this.SetOrgInfoTable(section);

            // текст
            Paragraph paragraph = section.AddParagraph();
            // An empty paragraph holding a line break acts as vertical spacing between blocks; the
            // same pattern is repeated before each following block.
            paragraph.AddLineBreak();

            // после таблица организации
            this.SetTextAfterInfo(section);

            // строка
            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();

            // После таблица сертификата
            this.CertificateTableAndAfterText(section);

            // подпись
            paragraph = section.AddParagraph();
            // Two line breaks give extra room above the signature table so there is space to sign
            // by hand.
            paragraph.AddLineBreak();
            paragraph.AddLineBreak();
            this.PrintSignatureTable(section);

            // Перевод на стрницу листа приложения
            section.AddPageBreak();
            section.AddParagraph().AddLineBreak();
            this.SetDocHeaderContinue(section);
            this.PrintBase64Request(section);
            this.PrintPersonalDataAgreement(section);
         }

        #region "Fix"

        /// <summary>
        /// Раздел многократных подписей
        /// </summary>
        private void SectionManySignatures(Section section)
        {
            // Uses the same six-column grid as SetOrgInfoTable: 2.5+7.0+3.0+1.0+3.0+0.5 = 17cm,
            // plus the 1.0cm left indent gives 18cm, the full text width.
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "1.0cm";
            Column column;
            column = table.AddColumn("2.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("7.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("3.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("3.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.5cm"); column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Style = "TableSmall";
            // MergeRight = 3 spans cells 1 to 4, giving the caption 7.0+3.0+1.0+3.0 = 14cm centred
            // under the same span used by the value rows.
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(заполняется в случае использования специализированных )");            
        }
        
        /// <summary>
        /// Колонтитул документа
        /// </summary>
        /// <param name="section"></param>
        void SetDocHeader(Section section)
        {
            // Two columns of 4cm and 14cm with no indent fill exactly the 18cm text width; only
            // the wide right column holds the annex caption.
            Table table = null;
            // таблица
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column;
            column = table.AddColumn("4.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("14.0cm"); column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            // Наименование регламента
            row = table.AddRow();
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // The caption is two lines joined by CRLF, placed right-aligned at the top of the 14cm
            // cell.
            row.Cells[1].AddParagraph("Приложение №2\r\nк Регламенту Удостоверяющего центра АО \"RALVOVIK\"");
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row = table.AddRow();
            row.Cells[0].Style = "TableSmall";
            // row[0] is the same cell as row.Cells[0]; the note goes into the narrow left column
            // under the TableSmall style.
            row[0].AddParagraph("Для юридических лиц");

         }
        #endregion


        /// <summary>
        /// Builds the "Я, ... паспорт № ... выдан ... сотрудник ..." block. Each value row puts a
        /// label in cell 0, the value in cells 1 to 4 merged with only a bottom border visible so
        /// it prints as an underlined field, and a comma in the 0.5cm cell 5. The next row is an
        /// 8pt caption centred under the same merged span.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            // таблица
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "1.0cm";
            Column column;
            column = table.AddColumn("2.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("7.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("3.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("3.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            Row row = table.AddRow();
            // MergeRight = 5 makes the title span all six columns, the full 17cm width of the
            // table.
            row.Cells[0].MergeRight = 5;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Заявление на регистрацию Пользователя\r\nв Удостоверяющем центре АО «RALVOVIK»\r\n(регистрация при личном прибытии пользователя, проходящего процедуру регистрации, в офис Удостоверяющего центра)");
            row = table.AddRow();
            // The first of these two AddRow calls leaves an empty row as spacing between the title
            // and the first field.
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("Я,");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            // UserName goes in as given; nothing here splits or checks it, unlike
            // PrintSignatureTable.
            row.Cells[1].AddParagraph(user.UserName);
            row.Cells[5].AddParagraph(",");
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(фамилия, имя, отчество)");
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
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
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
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
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("сотрудник");
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Borders.Bottom.Visible = true;
            // The organization name is the one value this table requires. When it is null or
            // empty, rendering stops with an exception whose message asks the user to contact the
            // certification centre, so no document is produced.
            if (!user.OrgShortName.IsNullOrEmpty()) 
            {
                row.Cells[1].AddParagraph(user.OrgShortName);
            }
            else throw new System.Exception("Не задано значение \"Короткое наименование организации\". Обратитесь в УЦ RALVOVIK.");
            row.Cells[5].AddParagraph(",");
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[1].MergeRight = 3;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(наименование организации, включая организационно-правовую форму)");
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Center;
            row.Cells[0].AddParagraph("действующий на основании Доверенности №");
            // Merging cells 0 and 1 gives the long label 2.5+7.0 = 9.5cm. Cell 2 (3cm) is an
            // underlined field that gets no text. Cell 3 holds "от" and cell 4 holds the date.
            row.Cells[0].MergeRight = 1;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("от");
            row.Cells[4].Borders.Bottom.Visible = true;
            // The custom format gives a two-digit day, two-digit month and four-digit year
            // separated by dots.
            row.Cells[4].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));
        }


        /// <summary>
        /// Adds the justified request paragraph that ends with a colon and leads into the
        /// certificate table. The trailing empty paragraph adds spacing before the next block.
        /// </summary>
        private void SetTextAfterInfo(Section section)
        {
            // после таблица информации о заявителя
            Paragraph p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.AddText("прошу зарегистрировать меня в Реестре Удостоверяющего центра АО «RALVOVIK», наделить полномочиями Пользователя Удостоверяющего центра АО «RALVOVIK», установленными Регламентом Удостоверяющего центра АО «RALVOVIK» и сформировать ключи подписи и изготовить сертификат ключа подписи в соответствии с указанными в настоящем заявлении идентификационными данными и областями использования ключа:");

            p = section.AddParagraph();

        }

        /// <summary>
        /// Таблица сертификата и текст после
        /// </summary>
        /// <param name="section"></param>
        private void CertificateTableAndAfterText(Section section)
        {
            // таблица
            Table table = section.AddTable();
            // Unlike the other tables, this one has all borders visible, so it prints as a full
            // grid. Widths 4.5+7.0+4.0 = 15.5cm plus the 1.5cm indent come to 17cm.
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "1.5cm";
            Column column;
            column = table.AddColumn("4.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("7.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("4.0cm"); column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            row = table.AddRow();
            // Each DN row prints the field label in column 0 and the value across columns 1 and 2
            // merged (11cm). A key absent from UserDn yields an empty cell, so these eight rows
            // are always printed in this fixed order.
            row[0].AddParagraph("CommonName (CN)");
            row[1].MergeRight = 1;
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

            // так как наличие поля UN опциональное то при его наличии добавляем в таблицу
            if (user.UserDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row[0].AddParagraph("UnstructuredName (UN)");
                row[1].MergeRight = 1;
                row[1].AddParagraph(user.UserDn["UN"]);
            }

            // Each name line in ekuNames matches the identifier on the same line of ekuOids;
            // both strings must get the same number of lines, in the same order, or the two
            // columns no longer line up.
            string ekuNames = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            string ekuOids = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";

            // At most one extra usage is appended, chosen by ExSystem. Any other value keeps the
            // three base lines. Example: for ETRAN each string grows from 3 to 4 CRLF-separated
            // lines, and the names and identifiers stay paired line by line.
            if (user.ExSystem == ExternalSystemType.ETRAN)
            {
                ekuNames += "\r\nПользователь системы ЭТРАН";
                ekuOids += "\r\n(1.2.643.3.37.2.1.1.1)";
            }
            else if (user.ExSystem == ExternalSystemType.ETP)
            {
                ekuNames += "\r\nПользователь электронной торгово-закупочной площадки";
                ekuOids += "\r\n(1.2.643.3.37.2.1.2)";
            }
            else if (user.ExSystem == ExternalSystemType.ETP_MERCUR)
            {
                ekuNames += "\r\nПользователь ЭТП Меркурий";
                ekuOids += "\r\n(1.2.643.3.37.2.2.1)";
            }
            
            // The usage row is not merged: names go in the 7cm column and identifiers in the 4cm
            // column, so lines with the same index sit side by side.
            row = table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            row[1].AddParagraph(ekuNames);
            row[2].AddParagraph(ekuOids);
        }

        /// <summary>
        /// Таблица RALVOVIK
        /// </summary>
        /// <param name="section"></param>
        private void SetTableZENVENEX(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            // A bare number is taken as points, so 40 here is about 1.41cm; the five columns add
            // up to 1.5+1.0+4.7+0.5+7.2 = 14.9cm.
            table.Rows.LeftIndent = 40;
            Column column;
            column = table.AddColumn("1.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("4.7cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("7.2cm"); column.Format.Alignment = ParagraphAlignment.Left;
            Row row;
            // Заполняет
            row = table.AddRow();
            // MergeRight = 4 makes the heading span all five columns; its top and bottom borders
            // form the top of the box.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «RALVOVIK»");
            // номер договора
            row = table.AddRow();
            // Cells 0 and 1 merged hold the label. Cell 2 (4.7cm) is the underlined blank for the
            // number and cell 4 (7.2cm) the underlined blank for the signature, with the 0.5cm
            // cell 3 as a gap between them.
            row.Cells[0].MergeRight = 1;
            row.Cells[0].AddParagraph("№ Договора");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row = table.AddRow();
            row.Style = "TableSmall";
            // This caption merges cells 0 to 2 so it sits centred under the number blank above it,
            // while cell 4 carries the caption for the signature blank.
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
            // Here the label takes only cell 0 and the blank spans cells 1 and 2. Cell 3 has its
            // bottom border switched off explicitly, keeping the gap between the two blanks open.
            row.Cells[3].Borders.Bottom.Visible = false;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 2;
            // The last row turns on bottom borders across cells 0 to 4, closing the bottom edge of
            // the box.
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

        /// <summary>
        /// Продолжение заголовка на следующей страице приложения
        /// </summary>
        /// <param name="section"></param>
        private void SetDocHeaderContinue(Section section)
        {
            Table table = null;
            // таблица
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;
            Column column;
            column = table.AddColumn("4.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("14.0cm"); column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            // Наименование регламента
            row = table.AddRow();
            // The same Header style and right alignment as on page one keep the two annex captions
            // visually identical.
            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("Приложение №2\r\nк Регламенту Удостоверяющего центра АО \"RALVOVIK\"");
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


        /// <summary>
        /// Печать запроса на сертификат в формате Base64
        /// </summary>
        /// <param name="section"></param>
        private void PrintBase64Request(Section section)
        {
            // Prints the certificate request between BEGIN and END marker lines in the monospaced
            // style, preceded by a bold heading line.
            string text = string.Empty;
            Paragraph p;
            // подпись
            p = section.AddParagraph();            
            p.Style = "Bold";
            p.AddText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:");
            // запрос
            p = section.AddParagraph();
            p.Style = "MonoSpace";
            p.AddLineBreak();
            p.AddText("-----BEGIN NEW CERTIFICATE REQUEST-----");
            p.AddLineBreak();
            // Decoding and re-encoding discards any line breaks already in the stored string and
            // rewraps the data at 76 characters per line. Example: 1000 Base64 characters come out
            // as 13 lines of 76 (988 characters) and a last line of 12. A null value throws
            // ArgumentNullException and malformed Base64 throws FormatException, aborting the
            // whole render.
            text = System.Convert.ToBase64String(Convert.FromBase64String(user.CertificateRequestB64),
                Base64FormattingOptions.InsertLineBreaks);
            p.AddText(text);
            p.AddLineBreak();
            p.AddText("-----END NEW CERTIFICATE REQUEST-----");
            // Three line breaks after the END marker separate the request block from the consent
            // text that follows.
            p.AddLineBreak();
            p.AddLineBreak();
            p.AddLineBreak();

        }


        /// <summary>
        /// Согласие на обработку ПД
        /// </summary>
        /// <param name="section"></param>
        private void PrintPersonalDataAgreement(Section section)
        {
            // таблица
            Paragraph p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = "1.0cm";
            p.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = "1.0cm";
            p.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «RALVOVIK» на бумажном и электронном носителях с использованием автоматизированных систем.");        
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = "1.0cm";
            p.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «RALVOVIK» сведений о его отзыве.");
            p = section.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.Format.FirstLineIndent = "1.0cm";
            p.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «RALVOVIK» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            // A trailing empty paragraph adds spacing after the last consent paragraph.
            p = section.AddParagraph();
        }

        /// <summary>
        /// Печать таблицы подписей
        /// </summary>
        /// <param name="section"></param>
        private void PrintSignatureTable(Section section)
        {
            // Nine columns total 17.2cm plus the 0.5cm indent. Row one has the label in the 9cm
            // column, cells 1 to 3 merged as an underlined 3.0cm signature blank, and cells 5 to 8
            // merged as a 4.4cm underlined name field. Cell 4 is left as a gap.
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = "0.25pt";
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";
            Column column;
            column = table.AddColumn("9.0cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.7cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.8cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.5cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.8cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.7cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.7cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("1.2cm"); column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn("0.8cm"); column.Format.Alignment = ParagraphAlignment.Left;
            
            Row row;
            // Уполномоченный представитель организации,
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Center;
            row[0].AddParagraph("Уполномоченный представитель организации,\r\nрегистрирующийся в Удостоверяющем центре");
            row[1].MergeRight = 2;
            row[1].Borders.Bottom.Visible = true;
            row[5].MergeRight = 3;
            row[5].Borders.Bottom.Visible = true;
            // РАЗБОР ФИО
            string familia = null; string imya = null; string otchestvo = null;
            // When UserName is null or empty, the merged name field stays blank and only its
            // underline is printed.
            if (!user.UserName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.UserName, out familia, out imya, out otchestvo);
                // Example: parts "Ivanov", "Ivan", "Petrovich" give "Ivanov I.P.", printed as
                // "/Ivanov I.P./". If imya is empty the result keeps a trailing space after the
                // first part, e.g. "Ivanov ".
                string namestr = string.Format("{0} {1}{2}", familia,
                    imya.IsNullOrEmpty() ? string.Empty : imya.Substring(0, 1) + ".",
                    otchestvo.IsNullOrEmpty() ? string.Empty : otchestvo.Substring(0, 1) + ".");
                row.Cells[5].AddParagraph("/" + namestr + "/");
            }
            // подпись
            row = table.AddRow();
            // The 8pt captions are merged the same way as the two fields above them, so each
            // caption sits centred under its own underline.
            row.Style = "TableSmall";
            row.Format.Alignment = ParagraphAlignment.Center;
            row[1].MergeRight = 2;
            row[1].AddParagraph("подпись");
            row[5].MergeRight = 3;
            row[5].AddParagraph("Фамилия И.О.");
            // пустая строка
            row = table.AddRow();
            // дата
            row = table.AddRow();
            // Date line: the guillemets in cells 1 and 3 enclose cell 2 (0.8cm), which has no
            // border or text. Cells 4 to 6 merged give a 3.2cm underlined blank, cell 7 (1.2cm) is
            // right-aligned with no text, and cell 8 holds "г.".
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
