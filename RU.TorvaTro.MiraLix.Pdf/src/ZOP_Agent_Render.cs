/*
 * Builds, from inside its constructor, a complete A4 MigraDoc document: an application form filled
 * from a Contragent, its ContragentContract and an ActSigner. CreateDocument defines the named
 * styles and then calls CreatePage. CreatePage lays the page out from top to bottom by calling one
 * builder per block in a fixed order. Each builder appends paragraphs or a table to the same
 * Section, so the order of the calls is the order on the page. Most builders reuse the shared
 * table field, and AddHeaderBarcode writes a temporary image file whose path it records in
 * tempFiles.
 */
using System;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using Ru.TorvaTro.MiraLix.Classes;
using Extensions = System.Extensions;

namespace RU.TorvaTro.MiraLix.Pdf
{
	///<summary>
	/// Заявление о присоединении к Регламенту Удостоверяющего центра с агентской схемой
	///</summary>
	public class ZOP_Agent_Render : AbstractRender
	{
		/// <summary>
		/// Source of the organisation name, boss title, boss name, power document and requisites.
		/// SetOrgInfo, SetRekvizits and SetOrgPersonSignature read it.
		/// </summary>
		private readonly Contragent contragent;
		/// <summary>
		/// Supplies Barcode for the header image, and Number and Date for the registration line and
		/// the signer's date row.
		/// </summary>
		private readonly ContragentContract contract;
		/// <summary>
		/// Supplies the name printed in the authorised-person signature row and the file path of
		/// the optional signature image.
		/// </summary>
		private readonly ActSigner actSigner;
		/// <summary>
		/// The false initializer is always replaced by the constructor argument. When the value is
		/// true, CreatePage inserts the signer's image just above the last signature table.
		/// </summary>
		private readonly bool addActSignerImage = false; // добавлять образ подписи внизу

		/// <summary>
		/// Directory in which AddHeaderBarcode writes its randomly named barcode image.
		/// </summary>
		private readonly string tempFilePath;

		///<summary>
		/// Заявление о присоединении к Регламенту Удостоверяющего центра с агентской схемой
		///</summary>
		public ZOP_Agent_Render(Contragent contragent, ContragentContract contract, 
			ActSigner actSigner, bool addActSignerImage, string tempFilePath)
		{
			// Every field is assigned before CreateDocument runs, because the whole page is built
			// inside the constructor and the builders read these fields. Assigning them after the
			// CreateDocument call would leave the builders reading unset values.
			this.contragent = contragent;
			this.contract = contract;
			this.actSigner = actSigner;
			this.addActSignerImage = addActSignerImage;
			this.tempFilePath = tempFilePath;
			SetFont();
			CreateDocument();
		}

		/// <summary>
		/// This field is shared and overwritten by each builder that adds a table. SetDocHeader and
		/// SetFinalTableZENVENEX use their own local variable instead.
		/// </summary>
		private Table table = null;

		private void SetFont() { }

		/// <summary>
		/// The document must exist before DefineStyles. DefineStyles must run before CreatePage,
		/// because paragraphs, rows and tables refer to styles only by name.
		/// </summary>
		private void CreateDocument()
		{
			// Create a new MigraDoc document
			document = new Document();
			document.Info.Title = "Contract";
			document.Info.Author = "";

			DefineStyles();
			CreatePage();
		}

		/// <summary>
		/// Each added style is based on Normal but sets its own font name, size, bold and italic,
		/// so editing Normal alone does not change them. The sizes are 12 for Normal, Table and
		/// Italic, 10 for Header and 8 for TableSmall, which is used for the captions under blanks.
		/// </summary>
		private void DefineStyles()
		{
			Style style = document.Styles["Normal"];
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("Header", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 10;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("Table", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("TableSmall", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 8;
			style.Font.Bold = false;
			style.Font.Italic = false;

			style = document.Styles.AddStyle("Italic", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = true;

			// Applied to the visible hyperlink text in SetTextAndReglamentUrl, which makes it blue
			// and underlined.
			style = document.Styles.AddStyle("Link", "Normal");
			style.Font.Name = "Times New Roman";
			style.Font.Size = 12;
			style.Font.Bold = false;
			style.Font.Italic = false;
			style.Font.Underline = Underline.Single;
			style.Font.Color = Colors.Blue;

			style = document.Styles.AddStyle("Barcode", "Normal");
			style.Font.Name = "Free 3 of 9";
			style.Font.Size = 16;
			style.Font.Bold = false;
			style.Font.Italic = false;
		}

		/// <summary>
		/// A4 portrait is 21 cm wide, so margins of 1.5 cm on each side leave 18 cm of printable
		/// width. Most of the tables below use columns that add up to exactly this width.
		/// </summary>
		private void CreatePage()
		{
			Section section = document.AddSection();
			section.PageSetup.PageFormat = PageFormat.A4;
			section.PageSetup.Orientation = Orientation.Portrait;
			section.PageSetup.LeftMargin = (Unit)"1.5cm";
			section.PageSetup.TopMargin = (Unit)"1.0cm";
			section.PageSetup.RightMargin = (Unit)"1.5cm";
			section.PageSetup.BottomMargin = (Unit)"1.0cm";


			// The barcode image is added with WrapStyle.None, so it takes no space in the text
			// flow. The header table that follows therefore starts at the same vertical position
			// rather than below the image.
			AddHeaderBarcode(section);
			SetDocHeader(section);			

			Paragraph paragraph = section.AddParagraph();
			paragraph.Style = "TableSmall";
			paragraph.Format.Alignment = ParagraphAlignment.Left;
			paragraph.AddText("Для юридических лиц");
			paragraph.AddLineBreak();
			paragraph.AddLineBreak();

			paragraph = section.AddParagraph();
			paragraph.Style = "Header";
			paragraph.Format.Alignment = ParagraphAlignment.Center;
			paragraph.AddText(
				"Заявление о присоединении к Регламенту Удостоверяющего центра (агентская схема)\r\n" +
				"АО \"ЦентрСерт\"");
			paragraph.AddLineBreak();
			paragraph.AddLineBreak();

			SetOrgInfo(section);

			SetTextAndReglamentUrl(section);

			SetRekvizits(section);

			SetOrgPersonSignature(section);

			// Stamp mark placed under the organisation's signature table, followed by blank lines
			// before the certification-centre part.
			paragraph = section.AddParagraph();
			paragraph.AddLineBreak();
			paragraph.AddText("М.П.");
			paragraph.AddLineBreak();
			paragraph.AddLineBreak();

			SetLongLineFromUdCenter(section);

			SetTextAndRegNumber(section);

			// The optional signer image goes between the registration line and the signature
			// table. AddSignatureImage adds it only if its file exists.
			if (addActSignerImage)
			{
				AddSignatureImage(section);
			}

			// This empty paragraph is added to the section before SetZENVENEXSignature appends its
			// table. The line break added afterwards therefore lands in this paragraph, above the
			// table, not below it.
			paragraph = section.AddParagraph();
			SetZENVENEXSignature(section);
			paragraph.AddLineBreak();

			// Trailing blank lines end the page content.
			paragraph = section.AddParagraph();
			paragraph.AddLineBreak();
			paragraph.AddLineBreak();
		}

		/// <summary>
		/// Builds the top header from two columns (4 + 14 = 18 cm). The right cell of the first
		/// row, merged down over both rows, holds the right-aligned attachment note in the 10-point
		/// Header style. A local Table is used here, so the shared table field is not changed.
		/// </summary>
		private void SetDocHeader(Section section)
		{
			Table table = null;

			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;

			table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("14.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();

			row.Cells[1].Style = "Header";
			// MergeDown = 1 makes the cell span this row and the next one. This covers cell 1 of
			// the second row, so only cell 0 is configured there.
			row.Cells[1].MergeDown = 1;
			row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
			row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
			row.Cells[1].AddParagraph(
				"Приложение №1\r\n" +
				"к Регламенту Удостоверяющего центра (агентская схема)\r\n" +
				"АО \"ЦентрСерт\"");

			row = table.AddRow();

			// Cell 0 of the second row receives a style and alignment but no paragraph, so it
			// prints blank.
			row.Cells[0].Style = "TableSmall";
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
		}

		/// <summary>
		/// Builds a boxed block of five rows: a title across all columns, then labelled blanks for
		/// the contract number and the "№ КЗ" number, each followed by a small caption row. The
		/// outer box is drawn piece by piece, with left borders on cell 0, right borders on cell 4,
		/// and top and bottom borders on the first and last rows. It uses a local Table, so the
		/// shared field is left untouched.
		/// </summary>
		private void SetFinalTableZENVENEX(Section section)
		{
			Table table = null;

			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			// A plain number converts to a Unit in points, so the block is indented 40 pt (about
			// 1.4 cm) from the left margin. Its columns total 14.9 cm.
			table.Rows.LeftIndent = 40;

			table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("4.7cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("7.2cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();
			// MergeRight = 4 makes cell 0 cover columns 0 through 4. The right edge of the box is
			// set on cell 4, the last column the merge covers.
			row.Cells[0].MergeRight = 4;
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].Borders.Left.Visible = true;
			row.Cells[0].Borders.Top.Visible = true;
			row.Cells[0].Borders.Bottom.Visible = true;
			row.Cells[4].Borders.Right.Visible = true;
			row.Cells[0].AddParagraph("Заполняет представитель компании АО \"ЦентрСерт\".");

			row = table.AddRow();
			// Cells 0–1 hold the label. Cells 2 and 4 get only bottom borders, which leaves two
			// underlines for handwriting, and the 0.5 cm column 3 stays an unlined gap between
			// them.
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
			// Cell 1 spans columns 1–2 to form the underline after the "№ КЗ" label, while column
			// 3 again stays an unlined gap.
			row.Cells[1].MergeRight = 1;
			row.Cells[1].Borders.Bottom.Visible = true;
			row.Cells[3].Borders.Bottom.Visible = false;
			row.Cells[4].Borders.Bottom.Visible = true;
			row.Cells[4].Borders.Right.Visible = true;

			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 2;
			// This last row closes the box. Bottom borders run along merged cells 0–2, the gap
			// cell 3 and cell 4.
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
		/// Adds the image only when SignatureImage names an existing file; File.Exists returns
		/// false for a null or missing path. In that case nothing is added and the layout is the
		/// same as without the option. The height is fixed at 4 cm and the width follows the aspect
		/// ratio.
		/// </summary>
		private void AddSignatureImage(Section section)
		{
			if(File.Exists(actSigner.SignatureImage))
			{
				Image image = section.AddImage(actSigner.SignatureImage);
				image.WrapFormat.Style = WrapStyle.None;
				
				image.Height = "4.0cm";
				image.LockAspectRatio = true;
			}
		}

		/// <summary>
		/// Renders contract.Barcode as a Code 39 Extended image and places it at the top of the
		/// section. When Barcode is null, the method returns without adding anything or creating a
		/// file. The value is wrapped in asterisks, the Code 39 start and stop character, so a
		/// Barcode of 12345 is encoded as *12345*. AlternateLabel prints that same string under the
		/// bars.
		/// </summary>
		private void AddHeaderBarcode(Section section)
		{
			if (contract.Barcode == null)
				return;
			
			const string fmt = "*{0}*";
			string barcodeFilePath = tempFilePath;
			// GetRandomFileName gives each render its own file name in the shared directory. The
			// path is recorded in tempFiles before the file is written.
			string barcodeFile = Path.Combine(barcodeFilePath, Path.GetRandomFileName());
			tempFiles.Add(barcodeFile);

			using (BarcodeLib.Barcode barcodeLib = new BarcodeLib.Barcode())
			{
				BarcodeLib.TYPE t = BarcodeLib.TYPE.CODE39Extended;

				string keyCode = string.Format(fmt, contract.Barcode);

				barcodeLib.IncludeLabel = true;
				barcodeLib.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8, System.Drawing.FontStyle.Bold);
				barcodeLib.AlternateLabel = keyCode;

				// Encode draws a 205×30 pixel image, which is saved and then disposed. MigraDoc
				// receives only the file path, so the file must stay on disk until the document is
				// rendered.
				using (System.Drawing.Image barcodeImage = barcodeLib.Encode(t, keyCode, 205, 30))
				{
					barcodeImage.Save(barcodeFile);
				}
			}

			Image image = section.AddImage(barcodeFile);
			image.WrapFormat.Style = WrapStyle.None;
		}

		/// <summary>
		/// Builds the certification-centre signature block in the shared table field, using 11
		/// columns that total 18 cm. The first row holds the role label, an underlined signature
		/// blank and the signer's name between slashes. A caption row follows under both blanks,
		/// then a date row filled from contract.Date.
		/// </summary>
		private void SetZENVENEXSignature(Section section)
		{
			// Create the item table
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;

			// Before you can add a row, you must define the columns
			table.AddColumn("6.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("2.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.6cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;

			table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();
			row.VerticalAlignment = VerticalAlignment.Bottom;

			row.Cells[0].AddParagraph("Уполномоченное лицо Удостоверяющего центра АО \"ЦентрСерт\"");
			// Cells 2–5 are merged into one underlined blank for the handwritten signature. Cells
			// 7–10 are merged for the name, and column 6 separates the two.
			row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[2].Borders.Bottom.Visible = true;
			row.Cells[2].MergeRight = 3;
			row.Cells[7].AddParagraph("/" + actSigner.Name + "/");
			row.Cells[7].MergeRight = 3;
			row.Cells[7].Borders.Bottom.Visible = true;
			row.Cells[7].Format.Alignment = ParagraphAlignment.Center;

			row = table.AddRow();
			row.Style = "TableSmall";

			row.Cells[2].AddParagraph("подпись");
			row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[2].MergeRight = 3;
			row.Cells[7].AddParagraph("Фамилия И.О.");
			row.Cells[7].MergeRight = 3;
			row.Cells[7].Format.Alignment = ParagraphAlignment.Center;

			// Date row: cell 3 gets the two-digit day, merged cells 5–7 the month text, and cell 9
			// the two-digit year after a fixed "20". For day 5 of month 3 in a year ending in 07,
			// it reads « 05 », then whatever MonthToString returns for 3, then 20 07 г.
			row = table.AddRow();
			row.VerticalAlignment = VerticalAlignment.Bottom;

			row.Cells[0].AddParagraph("М.П.");
			row.Cells[2].AddParagraph("«");
			row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
			row.Cells[3].Borders.Bottom.Visible = true;
			row.Cells[3].AddParagraph(contract.Date.ToString("dd"));
			row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[4].AddParagraph("»");
			row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[5].Borders.Bottom.Visible = true;
			row.Cells[5].AddParagraph(MonthToString(contract.Date.Month));
			row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[5].MergeRight = 2;
			// The century is a literal, so only the last two digits of the year come from the
			// data.
			row.Cells[8].AddParagraph("20");
			row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[9].Borders.Bottom.Visible = true;
			row.Cells[9].AddParagraph(contract.Date.ToString("yy"));
			row.Cells[9].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[10].AddParagraph("г.");
			row.Cells[10].Format.Alignment = ParagraphAlignment.Left;
		}

		/// <summary>
		/// Prints the registration sentence, then a one-row table of ten columns totalling 16.5 cm.
		/// The row holds the contract number and the contract date in the same « dd » month 20yy
		/// layout as the signature block.
		/// </summary>
		private void SetTextAndRegNumber(Section section)
		{
			Paragraph paragraph = section.AddParagraph();
			paragraph.AddLineBreak();
			paragraph.Format.Alignment = ParagraphAlignment.Justify;
			paragraph.AddText("Данное Заявление о присоединении к Регламенту Удостоверяющего центра АО \"ЦентрСерт\" зарегистрировано в реестре Удостоверяющего центра");
			paragraph.AddLineBreak();

			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;

			table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.4cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.4cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();
			row.Cells[0].AddParagraph("Регистрационный №");
			row.Cells[1].Borders.Bottom.Visible = true;
			// A null or empty Number leaves the underlined cell empty, to be filled in by hand.
			if(!Extensions.IsNullOrEmpty(contract.Number))
				row.Cells[1].AddParagraph(contract.Number);
			row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[2].AddParagraph("от");
			row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[3].AddParagraph("«");
			row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
			row.Cells[4].Borders.Bottom.Visible = true;
			row.Cells[4].AddParagraph(contract.Date.ToString("dd"));
			row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[5].AddParagraph("»");
			row.Cells[5].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[6].Borders.Bottom.Visible = true;
			row.Cells[6].AddParagraph(MonthToString(contract.Date.Month));
			row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[7].AddParagraph("20");
			row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[8].Borders.Bottom.Visible = true;
			row.Cells[8].AddParagraph(contract.Date.ToString("yy"));
			row.Cells[8].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[9].AddParagraph("г.");
			row.Cells[9].Format.Alignment = ParagraphAlignment.Left;
		}

		/// <summary>
		/// Builds the organisation's signature block in the shared table field, using ten columns
		/// that total 17.8 cm. It has a row with the boss title, a signature blank and the boss's
		/// surname with initials, then a caption row, then a date row.
		/// </summary>
		private void SetOrgPersonSignature(Section section)
		{
			// Create the item table
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;

			// Before you can add a row, you must define the columns
			table.AddColumn("7.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.5cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.6cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

			table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();

			// Without a title, the cell gets an empty paragraph, so the underline still appears as
			// a blank.
			if (Extensions.IsNullOrEmpty(contragent.BossTitle))
				row.Cells[0].AddParagraph();
			else
				row.Cells[0].AddParagraph(contragent.BossTitle);

			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].Borders.Bottom.Visible = true;

			row.Cells[2].MergeRight = 2;
			row.Cells[2].Borders.Bottom.Visible = true;

			row.Cells[6].MergeRight = 3;
			row.Cells[6].Borders.Bottom.Visible = true;
			row.Cells[6].Format.Alignment = ParagraphAlignment.Center;

			// GetSNM splits the full name into surname, first name and patronymic. The printed
			// form is the surname, then the first letter of each remaining part with a dot and no
			// space between initials: parts A, B and C give "/A B.C./". An empty part is dropped,
			// so a surname alone gives "/A /".
			if (!Extensions.IsNullOrEmpty(contragent.BossName))
			{
				string lastName;
				string firsrName;
				string middleName;
				PadegNet.DeclensionBLL.GetSNM(contragent.BossName, out lastName, out firsrName, out middleName);
				string str = string.Format("{0} {1}{2}", lastName, Extensions.IsNullOrEmpty(firsrName) ? string.Empty : firsrName.Substring(0, 1) + ".",
													   Extensions.IsNullOrEmpty(middleName) ? string.Empty : middleName.Substring(0, 1) + ".");
				row.Cells[6].AddParagraph("/" + str + "/");
			}

			row = table.AddRow();
			row.Style = "TableSmall";

			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
			row.Cells[0].AddParagraph("должность уполномоченного лица организации");

			row.Cells[2].MergeRight = 2;
			row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[2].VerticalAlignment = VerticalAlignment.Top;
			row.Cells[2].AddParagraph("подпись");

			row.Cells[6].MergeRight = 3;
			row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[6].VerticalAlignment = VerticalAlignment.Top;
			row.Cells[6].AddParagraph("Фамилия И.О.");

			// Date row for the organisation: the day, month and year cells are underlined but
			// empty, for handwriting. Only the guillemets, the century "20" and "г." are printed.
			row = table.AddRow();
			row.Cells[1].AddParagraph("«");
			row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
			row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[2].Borders.Bottom.Visible = true;
			row.Cells[3].AddParagraph("»");
			row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[4].Borders.Bottom.Visible = true;
			row.Cells[4].MergeRight = 2;
			row.Cells[7].AddParagraph("20");
			row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[8].Borders.Bottom.Visible = true;
			row.Cells[9].AddParagraph("г.");
		}

		/// <summary>
		/// Writes the accession paragraph, which ends in a clickable link to the published
		/// regulation, then the acknowledgement paragraph. The same URL serves as the link target
		/// and as its visible text, which is formatted with the Link style.
		/// </summary>
		private void SetTextAndReglamentUrl(Section section)
		{
			Paragraph paragraph = section.AddParagraph();
			paragraph.Style = "Table";
			paragraph.AddLineBreak();
			paragraph.Format.Alignment = ParagraphAlignment.Justify;
			paragraph.AddText(
				"в соответствии со статьёй 428 ГК Российской Федерации полностью и безусловно присоединяется\r\n" +
				"                            к Регламенту Удостоверяющего центра АО \"ЦентрСерт\", условия которого определены АО \"ЦентрСерт\" и опубликованы на сайте Удостоверяющего центра АО \"ЦентрСерт\" по адресу ");

			Hyperlink hyperlink = paragraph.AddHyperlink("http://torvatro.example/ca/reglaments/reglament_agency_zenvenex.pdf", HyperlinkType.Url);
			hyperlink.AddFormattedText("http://torvatro.example/ca/reglaments/reglament_agency_zenvenex.pdf", "Link");
			paragraph.AddText(".");

			paragraph = section.AddParagraph();
			paragraph.Format.Alignment = ParagraphAlignment.Justify;
			paragraph.AddText(
				"С регламентом Удостоверяющего центра АО \"ЦентрСерт\" и приложениями к нему ознакомлен и обязуюсь соблюдать все положения указанного документа.");
			paragraph.AddLineBreak();
			paragraph.AddLineBreak();
		}

		/// <summary>
		/// Builds the organisation identity table in the shared table field (2 + 4 + 12 = 18 cm).
		/// It holds the name, then "в лице" with the boss title, the boss's full name, and
		/// "действующего на основании" with the power document. Each value row is followed by a
		/// TableSmall caption row.
		/// </summary>
		private void SetOrgInfo(Section section)
		{
			// Create the item table
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;

			// Before you can add a row, you must define the columns
			table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("12.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();
			row.Style = "Table";
			row.Borders.Bottom.Visible = true;
			row.Cells[0].MergeRight = 2;
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
			// For a personal contragent, the name is built from PersonalInfo as Family, Name and
			// SecondName joined by spaces. It gets an "ИП " prefix when IndividualBusinessman is
			// set, and if PersonalInfo is null the cell stays empty. Otherwise ShortName is
			// printed.
			if (contragent.IsPersonal)
			{
				string fullName = null;
				if (contragent.PersonalInfo != null)
				{
					if (contragent.PersonalInfo.IndividualBusinessman)
						fullName = "ИП " + contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " + contragent.PersonalInfo.SecondName;
					else
						fullName = contragent.PersonalInfo.Family + " " + contragent.PersonalInfo.Name + " " + contragent.PersonalInfo.SecondName;
				}
				if (fullName == null)
					row.Cells[0].AddParagraph();
				else
					row.Cells[0].AddParagraph(fullName);
			}
			else
			{
				row.Cells[0].AddParagraph(contragent.ShortName);
			}

			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 2;
			row.Cells[0].AddParagraph("(название организации, включая организационно-правовую форму)");
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

			row = table.AddRow();
			row.Style = "Table";
			row.Cells[0].AddParagraph("в лице");
			row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
			row.Cells[1].Borders.Bottom.Visible = true;
			// The title, boss name and power document each pass through a PadegNet declension call
			// with DeclensionCase.Rodit before printing. When a value is empty, the underlined
			// cell is left empty instead.
			if (Extensions.IsNullOrEmpty(contragent.BossTitle))
				row.Cells[1].AddParagraph();
			else
				row.Cells[1].AddParagraph(PadegNet.DeclensionBLL.GetAppointmentDeclension(contragent.BossTitle, PadegNet.DeclensionCase.Rodit));
			row.Cells[1].MergeRight = 1;
			row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[1].VerticalAlignment = VerticalAlignment.Bottom;

			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 2;
			row.Cells[0].AddParagraph("(должность)");
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

			row = table.AddRow();
			row.Style = "Table";
			row.Borders.Bottom.Visible = true;
			row.Cells[0].MergeRight = 2;
			if (Extensions.IsNullOrEmpty(contragent.BossName))
				row.Cells[0].AddParagraph();
			else
				row.Cells[0].AddParagraph(PadegNet.DeclensionBLL.GetSNPDeclensionFSAS(contragent.BossName, PadegNet.DeclensionCase.Rodit));
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;

			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].MergeRight = 2;
			row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

			row = table.AddRow();
			row.Style = "Table";
			row.Cells[0].AddParagraph("действующего на основании");
			row.Cells[0].MergeRight = 1;
			row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
			row.Cells[2].Borders.Bottom.Visible = true;
			if (Extensions.IsNullOrEmpty(contragent.BossPowerDoc))
				row.Cells[2].AddParagraph();
			else
				row.Cells[2].AddParagraph(PadegNet.DeclensionBLL.GetOfficeDeclension(contragent.BossPowerDoc, PadegNet.DeclensionCase.Rodit));
			row.Cells[2].Format.Alignment = ParagraphAlignment.Left;
		}

		/// <summary>
		/// Draws an 18 cm underline across the full printable width, with a caption under it. The
		/// line is cell 0's bottom border on an otherwise empty row.
		/// </summary>
		private void SetLongLineFromUdCenter(Section section)
		{
			// Create the item table
			table = section.AddTable();
			table.Style = "Table";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;
			table.Format.Alignment = ParagraphAlignment.Center;

			// Before you can add a row, you must define the columns
			table.AddColumn("18cm").Format.Alignment = ParagraphAlignment.Center;

			Row row = table.AddRow();
			row.Cells[0].Borders.Bottom.Visible = true;

			row = table.AddRow();
			row.Style = "TableSmall";
			row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
			row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
			row.Cells[0].AddParagraph("(заполняется уполномоченным лицом Удостоверяющего центра)");
		}

		/// <summary>
		/// Writes an italic heading, then a requisites table in the 10-point Header style. The
		/// table lists the full name, INN, an optional KPP row and the juridical address, with
		/// labels in column 1 and values in column 2.
		/// </summary>
		private void SetRekvizits(Section section)
		{
			Paragraph paragraph = section.AddParagraph();
			paragraph.Style = "Italic";
			paragraph.AddText("Реквизиты организации:");

			// Create the item table
			table = section.AddTable();
			table.Style = "Header";
			table.Borders.Color = Colors.Black;
			table.Borders.Width = 0.25;
			table.Borders.Visible = false;
			table.Rows.LeftIndent = 0;
			table.Format.Alignment = ParagraphAlignment.Left;

			// Before you can add a row, you must define the columns
			table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
			table.AddColumn("13.0cm").Format.Alignment = ParagraphAlignment.Left;

			Row row = table.AddRow();

			row.Cells[1].AddParagraph("Полное название");
			if (Extensions.IsNullOrEmpty(contragent.FullName))
				row.Cells[2].AddParagraph();
			else
				row.Cells[2].AddParagraph(contragent.FullName);

			row = table.AddRow();
			row.Cells[1].AddParagraph("ИНН");
			if (Extensions.IsNullOrEmpty(contragent.Inn))
				row.Cells[2].AddParagraph();
			else
				row.Cells[2].AddParagraph(contragent.Inn);

			// The KPP row is added only when LegalInfo exists and has a non-empty Kpp, so the
			// table has three or four rows.
			if(contragent.LegalInfo != null)
			{
				if(!Extensions.IsNullOrEmpty(contragent.LegalInfo.Kpp))
				{
					row = table.AddRow();
					row.Cells[1].AddParagraph("КПП");
					row.Cells[2].AddParagraph(contragent.LegalInfo.Kpp);
				}
			}

			// The address row is always present. Its value stays empty when Addresses is null or
			// GetAddressByType finds no Juridical address.
			row = table.AddRow();
			row.Cells[1].AddParagraph("Юридический адрес");
			if(contragent.Addresses != null)
			{
				Address address = contragent.Addresses.GetAddressByType(AddressType.Juridical);
				if (address != null)
					row.Cells[2].AddParagraph(address.Text);
			}

			// A blank line separates the requisites from the signature block that CreatePage adds
			// next.
			paragraph = section.AddParagraph();
			paragraph.AddLineBreak();
		}
	}
}
