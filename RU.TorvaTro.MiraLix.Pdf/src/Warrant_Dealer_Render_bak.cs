/*
 * Builds a one-page A4 MigraDoc power-of-attorney form for a legal entity from a single user
 * record, filling blanks with the organisation, its head, the authorised representative and the
 * validity dates. The constructor stores the user and at once runs CreateDocument, which must
 * define the named styles before CreatePage lays out the section, because tables and rows below
 * refer to those styles by name. CreatePage calls the header, organisation, numbered-text and
 * signature builders in page order, separating them with line-break paragraphs. Each builder reads
 * the shared user field and the document field of AbstractRender. Most blanks are cells whose only
 * visible border is the bottom one, with a small-print caption row underneath.
 */
using System;
using MigraDocCore.Rendering;
using PadegNet;

namespace RU.TorvaTro.MiraLix.Pdf
{
	/// <summary>Доверенность от третьего лица.</summary>
	public class Warrant_Dealer_Render_bak : AbstractRender
	{
		/// <summary>
		/// Source of every value printed on the form; set once in the constructor and then read by
		/// each builder.
		/// </summary>
		private Ex.User user = null;

		/// <summary>Создаёт доверенность указанного пользователя.</summary>
		public Warrant_Dealer_Render_bak(Ex.User user)
		{
			this.user = user;
			// The document is complete as soon as construction ends; user must not be null, since
			// the builders dereference it without a check.
			CreateDocument();
		}

		/// <summary>Создаёт доверенность.</summary>
		private void CreateDocument()
		{
			// Assigns a fresh document to the base class field, so each call starts from empty
			// styles and sections.
			document = new MigraDocCore.DocumentObjectModel.Document();
			document.Info.Title = "Warrant";
			document.Info.Author = "";
			// Styles must exist before CreatePage runs, because tables and rows below assign them
			// by name.
			DefineStyles();
			CreatePage();
		}

		/// <summary>Создание стиля.</summary>
		private void DefineStyles()
		{
			MigraDocCore.DocumentObjectModel.Style style;
			// Normal is edited in place; the four added styles derive from it and restate the same
			// font, differing only in size: Header 9, SmallHeader 10, Table 12, TableSmall 8.
			style = document.Styles["Normal"];
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("Header", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 9;
			style.Font.Bold = false;
			style.Font.Italic = false;
			
			style = document.Styles.AddStyle("SmallHeader", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 10;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("Table", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;

			// TableSmall is the 8-point style used for the captions printed under each underlined
			// blank.
			style = document.Styles.AddStyle("TableSmall", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 8;
			style.Font.Bold = false;
			style.Font.Italic = false;

		}

		/// <summary>Создание страницы.</summary>
		private void CreatePage()
		{
			MigraDocCore.DocumentObjectModel.Section section = document.AddSection();
			// A4 is 21 cm wide, so the 2.5 cm left and 1.5 cm right margins leave 17 cm of text
			// width, which equals the summed column widths of the header table (3.5 + 13.5) and of
			// the organisation table.
			section.PageSetup.PageFormat = MigraDocCore.DocumentObjectModel.PageFormat.A4;
			section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
			section.PageSetup.LeftMargin = "2.5cm";
			section.PageSetup.TopMargin = "1.0cm";
			section.PageSetup.RightMargin = "1.5cm";
			section.PageSetup.BottomMargin = "1.0cm";

			SetDocHeader(section);
			
			// Each empty paragraph holding one line break adds vertical space between blocks.
			section.AddParagraph().AddLineBreak();

			SetOrgInfoTable(section);
			
			section.AddParagraph().AddLineBreak();

			SetTextAfterInfo(section);
			
			section.AddParagraph().AddLineBreak();

			NewSignatureTable(section);

			section.AddParagraph().AddLineBreak();
		}

		/// <summary>Заголовок документа.</summary>
		private void SetDocHeader(MigraDocCore.DocumentObjectModel.Section section)
		{
			MigraDocCore.DocumentObjectModel.Tables.Table table = null;

			table = section.AddTable();
			// All borders start hidden; colour and width matter only where a single border is
			// later turned back on.
			table.Style = "Header";
			table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;
			table.AddColumn("3.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("13.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			// Only the wide right-hand column gets content: a right-aligned appendix note in
			// 10-point SmallHeader, overriding the table's 9-point Header style.
			MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
				row.Cells[1].Style = "SmallHeader";
				row.Cells[1].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
				row.Cells[1].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
				MigraDocCore.DocumentObjectModel.Paragraph par = row.Cells[1].AddParagraph();
				par.AddText("Приложение №4 к Регламенту взаимодействия Оператора предоставления услуг Удостоверяющего центра АО «RALVOVIK» с Пользователями Удостоверяющего центра (Форма доверенности на осуществление регистрации Пользователя в Удостоверяющем центре)");
				// Seven tabs and a 10-point space push the legal-entity remark further along the
				// same paragraph, after the appendix text.
				par.AddTab();
				par.AddTab();
				par.AddTab();
				par.AddTab();
				par.AddTab();
				par.AddTab();
				par.AddTab();
				par.AddSpace(10);
				par.AddText("(для юридических лиц)");
			row = table.AddRow();
				row.Cells[0].Style = "TableSmall";
				row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
				row.Cells[0].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
		}

		/// <summary>Общие сведения об Организации.</summary>
		private void SetOrgInfoTable(MigraDocCore.DocumentObjectModel.Section section)
		{
			MigraDocCore.DocumentObjectModel.Tables.Table table = null;
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;
			// Ten columns totalling 17 cm form a grid; each row shapes its own layout with
			// MergeRight, which counts the extra columns joined, so MergeRight = 6 on cell 0 spans
			// columns 0 to 6.
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("2.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("2.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("4.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			
			MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
			row.Style = "Table";
			// The title spans columns 0–6 (10.5 cm), right-aligned, so it ends just before the
			// underlined 1.5 cm blank in column 7.
			row.Cells[0].MergeRight = 6;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			row.Cells[0].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
			MigraDocCore.DocumentObjectModel.Paragraph par = row.Cells[0].AddParagraph();
			par.AddFormattedText("Доверенность");
			row.Cells[7].Borders.Bottom.Visible = true;
			// Rows added without content act as spacer lines between filled rows throughout the
			// table.
			table.AddRow();
			
			row = table.AddRow();
			row.Style = "Table";
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[0].VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
			// City row: "г." in column 0, the city in merged columns 1–3 (4 cm), then the issue
			// date in column 8 (4 cm) and "г." in column 9, all but the first underlined.
			row.Cells[0].AddParagraph("г.");
			row.Cells[1].MergeRight = 2;
			row.Cells[1].Borders.Bottom.Visible = true;
			// When the city is empty the underlined cell gets no paragraph, so only the line
			// prints.
			if(!user.City.IsNullOrEmpty()) row.Cells[1].AddParagraph(user.City);
			row.Cells[8].Borders.Bottom.Visible = true;
			row.Cells[8].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			// The warrant start date is printed as two-digit day, two-digit month and four-digit
			// year separated by dots.
			row.Cells[8].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));
			row.Cells[9].Borders.Bottom.Visible = true;
			row.Cells[9].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[9].AddParagraph("г.");
			table.AddRow();

			row = table.AddRow();
			// MergeRight = 9 joins all ten columns, giving a full-width 17 cm blank for the short
			// organisation name.
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Borders.Bottom.Visible = true;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[0].AddParagraph(user.OrgShortName);

			// Caption row pattern used below every blank: TableSmall style, full width, centred
			// text naming what the line above holds.
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(наименование организации, включая организационно-правовую форму)");
			table.AddRow();
			
			row = table.AddRow();
			// "в лице" takes columns 0–1 (2 cm) and the head's title fills the underlined columns
			// 2–9 (15 cm).
			row.Cells[0].MergeRight = 1;
			row.Cells[0].AddParagraph("в лице");
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[2].MergeRight = 7;
			row.Cells[2].Borders.Bottom.Visible = true;
			// The title is run through DeclensionBLL.GetAppointmentDeclension with
			// DeclensionCase.Rodit so it reads on from "в лице"; an empty title leaves an empty
			// paragraph, so the underline is left for handwriting.
			if (user.BossTitle.IsNullOrEmpty())
				row.Cells[2].AddParagraph();
			else
				row.Cells[2].AddParagraph(DeclensionBLL.GetAppointmentDeclension(user.BossTitle, DeclensionCase.Rodit));
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(должность)");
			table.AddRow();
			
			row = table.AddRow();
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Borders.Bottom.Visible = true;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			// The head's full name goes through GetSNPDeclensionFSAS with the same
			// DeclensionCase.Rodit as the title, so name and position take the same form.
			if (user.BossName.IsNullOrEmpty())
				row.Cells[0].AddParagraph();
			else
				row.Cells[0].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.BossName, DeclensionCase.Rodit));
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
			table.AddRow();

			row = table.AddRow();
			// Columns 0–4 (6 cm) hold the fixed phrase and columns 5–9 (11 cm) the basis of
			// authority, declined by GetOfficeDeclension with DeclensionCase.Rodit.
			row.Cells[0].MergeRight = 4;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[0].AddParagraph("действующего на основании");
			row.Cells[5].MergeRight = 4;
			row.Cells[5].Borders.Bottom.Visible = true;
			row.Cells[5].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			if (user.BossPower.IsNullOrEmpty())
				row.Cells[5].AddParagraph();
			else
				row.Cells[5].AddParagraph(DeclensionBLL.GetOfficeDeclension(user.BossPower, DeclensionCase.Rodit));
			table.AddRow();

			row = table.AddRow();
			row.Cells[0].MergeRight = 2;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[0].AddParagraph("уполномочивает");
			// The representative's name uses DeclensionCase.Vinit rather than Rodit, matching the
			// verb "уполномочивает" in columns 0–2 before it; the name fills columns 3–9 (13.5
			// cm).
			row.Cells[3].MergeRight = 6;
			row.Cells[3].Borders.Bottom.Visible = true;
			row.Cells[3].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			if (user.UserName.IsNullOrEmpty())
				row.Cells[3].AddParagraph();
			else
				row.Cells[3].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, DeclensionCase.Vinit));
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
			table.AddRow();

			row = table.AddRow();
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row.Cells[0].Borders.Bottom.Visible = true;
			// Passport series and number and the issuer-and-date text share one paragraph; two
			// spaces follow the series only when it is present, so an issuer alone starts at the
			// left edge and both empty leave just the underline.
			par = row.Cells[0].AddParagraph();
			if (!user.UserPassportSn.IsNullOrEmpty())
			{
				par.AddText(user.UserPassportSn);
				par.AddSpace(2);
			}
			if (!user.UserPassportIssuerAndDate.IsNullOrEmpty())
				par.AddText(user.UserPassportIssuerAndDate);
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 9;
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(серия и номер паспорта, кем и когда выдан)");
		}

		/// <summary>Текст после таблицы с информацией об организации.</summary>
		private void SetTextAfterInfo(MigraDocCore.DocumentObjectModel.Section section)
		{
			MigraDocCore.DocumentObjectModel.Paragraph par = null;
			// Numbered clauses are justified paragraphs in which a tab separates the number from
			// the clause text.
			par = section.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
			par.AddText("1.");
			par.AddTab();
			par.AddText("Предоставить Оператору УЦ АО «RALVOVIK» необходимые документы, определённые Регламентом взаимодействия Оператора предоставления услуг Удостоверяющего центра АО «RALVOVIK» с Пользователями Удостоверяющего центра, для регистрации своего полномочного представителя - Пользователя Удостоверяющего центра АО «RALVOVIK».");
			
			// A one-column 17 cm table underlines the representative's name, declined with
			// DeclensionCase.Vinit as in the organisation table, and adds a caption row below it.
			MigraDocCore.DocumentObjectModel.Tables.Table table = section.AddTable();
			table.Borders.Visible = false;
			table.AddColumn("17cm");
			MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
			row.Borders.Bottom.Visible = true;
			if (user.UserName.IsNullOrEmpty())
				row.Cells[0].AddParagraph();
			else
				row.Cells[0].AddParagraph(DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, DeclensionCase.Vinit));
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row.Cells[0].AddParagraph("(фамилия, имя, отчество Пользователя УЦ)");
			
			// Each pair of AddParagraph calls leaves the first paragraph empty as a blank line;
			// only the second receives alignment and text.
			par = section.AddParagraph();
			par = section.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
			par.AddText("2.");
			par.AddTab();
			par.AddText("Получить сертификат ключа подписи уполномоченного лица Удостоверяющего центра АО «RALVOVIK», сформированные ключи подписи и сертификат ключа подписи Пользователя Удостоверяющего центра и иные документы, определённые Ругламентом Удостоверяющего центра АО «RALVOVIK».");
			
			par = section.AddParagraph();
			par = section.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
			par.AddText("3.");
			par.AddTab();
			par.AddText("Получить необходимые данные для доступа к УАП и иные документы, определённые Регламентом взаимодействия Оператора предоставления услуг Удостоверяющего центра АО «RALVOVIK» с Пользователями Удостоверяющего центра.");
			
			par = section.AddParagraph();
			par = section.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Justify;
			// The closing sentence has no number and no tab, only justified text.
			par.AddText("Представитель наделяется правом расписываться в соответствующих документах для исполнения поручений, определённых настоящей доверенностью.");
		}

		/// <summary>Подпись.</summary>
		private void NewSignatureTable(MigraDocCore.DocumentObjectModel.Section section)
		{
			MigraDocCore.DocumentObjectModel.Tables.Table table = null;
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = "0cm";
			// Fourteen narrow columns let the date row put the quote marks, day, month, century
			// prefix, two-digit year and "г." in separate cells; wider blanks are formed by
			// merging.
			table.AddColumn("4.0cm");
			table.AddColumn("0.5cm");
			table.AddColumn("4.0cm");
			table.AddColumn("0.5cm");
			table.AddColumn("1.5cm");
			table.AddColumn("0.5cm");
			table.AddColumn("1.0cm");
			table.AddColumn("0.5cm");
			table.AddColumn("0.5cm");
			table.AddColumn("0.5cm");
			table.AddColumn("2.0cm");
			table.AddColumn("0.75cm");
			table.AddColumn("0.75cm");
			table.AddColumn("0.5cm");

			MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
			MigraDocCore.DocumentObjectModel.Tables.Cell cell = row.Cells[0];
			// The validity phrase spans columns 0–2 (4 + 0.5 + 4 = 8.5 cm).
			cell.MergeRight = 2;
			MigraDocCore.DocumentObjectModel.Paragraph par = cell.AddParagraph();
			par.AddText("Настоящая доверенность действительна по");
			
			cell = row.Cells[5];
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			par.AddText("«");
			cell = row.Cells[6];
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			// The expiry day is printed with two digits in the underlined cell between the quote
			// cells 5 and 7.
			par.AddText(user.UserWarrantDateTo.ToString("dd"));
			cell = row.Cells[7];
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			par.AddText("»");
			cell = row.Cells[8];
			cell.MergeRight = 2;
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			// The month text is whatever MonthToString returns for the expiry month number, placed
			// in merged columns 8–10.
			par.AddText(MonthToString(user.UserWarrantDateTo.Month));
			
			cell = row.Cells[11];
			par = cell.AddParagraph();
			// The year is split into the fixed text "20" and the two-digit year from
			// ToString("yy"), so only the last two digits come from UserWarrantDateTo.
			par.AddText("20");
			cell = row.Cells[12];
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			par.AddText(user.UserWarrantDateTo.ToString("yy"));
			cell = row.Cells[13];
			par = cell.AddParagraph();
			par.AddText("г.");
			
			table.AddRow();
			// Specimen row: column 0 is an underlined space for the representative's signature,
			// column 2 shows their initials, and merged columns 3–13 hold the confirming word.
			row = table.AddRow();
			cell = row.Cells[0];
			cell.Borders.Bottom.Visible = true;
			cell = row.Cells[2];
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			string lastName = null, firstName = null, middleName = null, userInitials;
			if (!user.UserName.IsNullOrEmpty())
			{
				// GetSNM splits the full name into parts; the result is the last name, a space,
				// then the first letter and a dot of each non-empty first and middle name, e.g.
				// parts Abc, Def, Ghi give "Abc D.G.", and an empty middle name gives "Abc D.".
				DeclensionBLL.GetSNM(user.UserName, out lastName, out firstName, out middleName);
				userInitials = string.Format("{0} {1}{2}", lastName, firstName.IsNullOrEmpty() ? string.Empty : firstName.Substring(0, 1) + ".",
					middleName.IsNullOrEmpty() ? string.Empty : middleName.Substring(0, 1) + ".");
			}
			else
			{
				// With no user name the slashes still print, as "//", leaving the cell visibly
				// blank.
				userInitials = "";
			}
			// Initials are wrapped in slashes, so "Abc D.G." prints as "/Abc D.G./".
			par.AddText("/" + userInitials + "/");
			cell = row.Cells[3];
			cell.MergeRight = 10;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			par.AddText("подтверждаю.");
			
			table.AddRow();
			row = table.AddRow();
			cell = row.Cells[0];
			cell.MergeRight = 2;
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			// Unlike the organisation table, the head's title here is printed as stored, not
			// declined; it fills merged columns 0–2.
			if (!user.BossTitle.IsNullOrEmpty()) par.AddText(user.BossTitle);
			// Columns 4–8 (4 cm) form the underlined signature space and receive no paragraph.
			cell = row.Cells[4];
			cell.MergeRight = 4;
			cell.Borders.Bottom.Visible = true;
			cell = row.Cells[10];
			cell.MergeRight = 3;
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			string bossLastName = null, bossFirstName = null, bossMiddleName = null, bossInitials;
			if (!user.BossName.IsNullOrEmpty())
			{
				// The head's initials are built exactly like the representative's, giving "/Abc
				// D.G./", or "//" when BossName is empty.
				DeclensionBLL.GetSNM(user.BossName, out bossLastName, out bossFirstName, out bossMiddleName);
				bossInitials = string.Format("{0} {1}{2}", bossLastName, 
					bossFirstName.IsNullOrEmpty() ? string.Empty : bossFirstName.Substring(0, 1) + ".",
					bossMiddleName.IsNullOrEmpty() ? string.Empty : bossMiddleName.Substring(0, 1) + ".");
			}
			else
			{
				bossInitials = "";
			}
			par.AddText("/"+bossInitials+"/");

			// Captions line up with the three blanks above by repeating the same merges: columns
			// 0–2, 4–8 and 10–13.
			row = table.AddRow();
			row.Style = "TableSmall";
			cell = row.Cells[0];
			cell.MergeRight = 2;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			par.AddText("(Должность руководителя организации)");
			cell = row.Cells[4];
			cell.MergeRight = 4;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			par.AddText("(подпись)");
			cell = row.Cells[10];
			cell.MergeRight = 3;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			par.AddText("(фамилия, инициалы)");
			
			table.AddRow();
			// Second date row copies the validity-date layout but leaves day, month and year empty
			// for handwriting; only the fixed "«", "»", "20" and "г." print.
			row = table.AddRow();
			cell = row.Cells[5];
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			par.AddText("«");
			cell = row.Cells[6];
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			cell = row.Cells[7];
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			par.AddText("»");
			cell = row.Cells[8];
			cell.MergeRight = 2;
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			cell = row.Cells[11];
			par = cell.AddParagraph();
			par.AddText("20");
			cell = row.Cells[12];
			cell.Borders.Bottom.Visible = true;
			par = cell.AddParagraph();
			cell = row.Cells[13];
			par = cell.AddParagraph();
			par.AddText("г.");
			
			// The seal mark "М.П." sits on its own row, right-aligned in column 2.
			row = table.AddRow();
			cell = row.Cells[2];
			par = cell.AddParagraph();
			par.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			par.AddText("М.П.");
		}

		/// <summary>Таблица подписей.</summary>
		private void SignatureTable(MigraDocCore.DocumentObjectModel.Section section)
		{
			MigraDocCore.DocumentObjectModel.Tables.Table table = null;

			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
			table.Borders.Width = 0.25;
			// Unlike the other tables, borders here stay visible, so every cell is outlined.
			table.Borders.Visible = true;
			table.Rows.LeftIndent = "0cm";
			// Eleven columns: the validity date uses column 3 for the day, merged columns 5–8 for
			// the month, column 9 for "20" and column 10 for the two-digit year.
			table.AddColumn("8.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("0.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("0.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("0.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;

			// row[n] is the Row indexer and returns the same cell as row.Cells[n].
			MigraDocCore.DocumentObjectModel.Tables.Row row = table.AddRow();
			row[0].AddParagraph("Настоящая доверенность действительна по");
			row[2].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			row[2].AddParagraph("«");
			row[3].Borders.Bottom.Visible = true;
			row[3].AddParagraph(user.UserWarrantDateTo.ToString("dd"));
			row[4].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row[4].AddParagraph("»");
			row[5].MergeRight = 3;
			row[5].Borders.Bottom.Visible = true;
			row[5].AddParagraph(MonthToString(user.UserWarrantDateTo.Month));
			row[9].AddParagraph("20");
			row[9].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			row[10].Borders.Bottom.Visible = true;
			row[10].AddParagraph(user.UserWarrantDateTo.ToString("yy"));
			row = table.AddRow();
			row.Style = "TableSpaceRow";
			row = table.AddRow();
			row[0].AddParagraph("Подпись уполномоченного представителя");
			row[2].MergeRight = 3;
			row[2].Borders.Bottom.Visible = true;
			// The representative's initials, built as in NewSignatureTable, go into merged columns
			// 2–5 only when UserName is present; otherwise that cell gets no paragraph.
			if (!user.UserName.IsNullOrEmpty())
			{
				string userLastName = null, userFirstName = null, userMiddleName = null;
				DeclensionBLL.GetSNM(user.UserName, out userLastName, out userFirstName, out userMiddleName);
				string userInitials = string.Format("{0} {1}{2}", userLastName, userFirstName.IsNullOrEmpty() 
					? string.Empty : userFirstName.Substring(0, 1) + ".",userMiddleName.IsNullOrEmpty() 
					? string.Empty : userMiddleName.Substring(0, 1) + ".");
					row.Cells[2].AddParagraph("/" + userInitials + "/");
			}
			row[7].MergeRight = 3;
			row[7].Borders.Bottom.Visible = true;
			// Alignment is set on the whole caption row, so both captions are centred under their
			// merged blanks.
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row[2].MergeRight = 3;
			row[2].AddParagraph("Фамилия И.О.");
			row[7].MergeRight = 3;
			row[7].AddParagraph("подпись");
			row = table.AddRow();
			row[0].AddParagraph("подтверждаю.");
			row = table.AddRow();
			// The head's title prints undeclined in column 0; on this row the signature blank is
			// columns 2–5 and the initials columns 7–10, the reverse of the representative's row,
			// and the captions below follow that order.
			if (user.BossTitle.IsNullOrEmpty())
				row.Cells[0].AddParagraph();
			else
				row.Cells[0].AddParagraph(user.BossTitle);
			row[0].Borders.Bottom.Visible = true;
			row[2].MergeRight = 3;
			row[2].Borders.Bottom.Visible = true;
			row[7].MergeRight = 3;
			row[7].Borders.Bottom.Visible = true;
			if (!user.BossName.IsNullOrEmpty())
			{	
				string bossLastName = null, bossFirstName = null, bossMiddleName = null;
				DeclensionBLL.GetSNM(user.BossName, out bossLastName, out bossFirstName, out bossMiddleName);
				string bossInitials = string.Format("{0} {1}{2}", bossLastName, 
					bossFirstName.IsNullOrEmpty() ? string.Empty : bossFirstName.Substring(0, 1) + ".",
					bossMiddleName.IsNullOrEmpty() ? string.Empty : bossMiddleName.Substring(0, 1) + ".");
					row.Cells[7].AddParagraph("/" + bossInitials + "/");
			}
			row = table.AddRow();
			row.Style = "TableSmall";
			row.Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row[0].AddParagraph("должность уполномоченного руководителя организации");
			row[2].MergeRight = 3;
			row[2].AddParagraph("подпись");
			row[7].MergeRight = 3;
			row[7].AddParagraph("Фамилия И.О.");
			// Blank date row with only the fixed quotes and "20", left for handwriting; the day
			// and year cells are just underlined.
			row = table.AddRow();
			row[2].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			row[2].AddParagraph("«");
			row[3].Borders.Bottom.Visible = true;
			row[4].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Left;
			row[4].AddParagraph("»");
			row[5].MergeRight = 3;
			row[5].Borders.Bottom.Visible = true;
			row[9].AddParagraph("20");
			row[9].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Right;
			row[10].Borders.Bottom.Visible = true;
			row = table.AddRow();
			// Here the seal mark is centred in column 0, on the last row of the table.
			row[0].Format.Alignment = MigraDocCore.DocumentObjectModel.ParagraphAlignment.Center;
			row[0].AddParagraph("М.П.");
		}
	}
}
