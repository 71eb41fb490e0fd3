/*
 * Builds a MigraDoc document for an act of completed services from one Order: a barcode, the act
 * title, the parties, a priced table of services with VAT and total, a signature block and, for
 * most owners, a boxed form for staff. The constructor stores its inputs and at once calls
 * CreateDocument, which defines the styles and then lays out one A4 section from top to bottom in
 * CreatePage. SetDocHeader must run before SetServiceCostTable, because it chooses the VAT rate
 * (nds and snds) from the act date. The priced rows come from three summing methods that split an
 * order's service lines by product Id and by whether ingredient component 8 is present. Barcode
 * images are saved as files under tempFilePath and their paths are added to the tempFiles list
 * kept by the base class.
 */
using System;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using BarcodeLib;
using Ru.TorvaTro.MiraLix.Classes;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Fills the document field declared in AbstractRender, so a new instance already holds the
    /// finished layout. Nothing is built lazily after construction.
    /// </summary>
    public class Akt_Render : AbstractRender
    {
        /// <summary>
        /// Supplies the title and name in the signature block and, when addActSignerImage is set,
        /// the path of a signature image.
        /// </summary>
        private readonly ActSigner actSigner;
        /// <summary>
        /// When true, CreatePage places the signer's image just above the signature table, but only
        /// if that file exists.
        /// </summary>
        private readonly bool addActSignerImage;
        /// <summary>
        /// Read only in the non-Id-2, non-isOurQulaik branch of SetOrgInfoTable, for its Prefix and
        /// optional CreateDate.
        /// </summary>
        private readonly Reglament reglament;
        /// <summary>
        /// Printed on the contract-number row of the final staff table, so it is used only when
        /// that table is drawn.
        /// </summary>
        private readonly string signer;
        /// <summary>
        /// Folder for the barcode image files. Each call to AddHeaderBarcode writes one new
        /// randomly named file here.
        /// </summary>
        private readonly string tempFilePath;
        /// <summary>
        /// Chooses between two texts in the non-Id-2 branch of SetOrgInfoTable. It has no effect
        /// when the owner Id is 2.
        /// </summary>
        private readonly bool isOurQulaik;

        /// <summary>
        /// Every layout method reads this. Act, Contragent and a first entry in Bills are used
        /// without null checks, so the order must carry them.
        /// </summary>
        private readonly Order order = null;

        /// <summary>
        /// VAT rate used as a factor on each net sum. The default 0.18 stays in force unless
        /// SetDocHeader finds an act date on or after its threshold, in which case it becomes 0.20.
        /// </summary>
        private double nds = 0.18;
        /// <summary>
        /// Percentage text shown in the VAT row. It is changed together with nds so that the label
        /// and the factor always agree.
        /// </summary>
        private string snds = "18";

        /// <summary>
        /// All arguments must be ready before this call, because CreateDocument runs here and reads
        /// every field.
        /// </summary>
        public Akt_Render(Order order, ActSigner actSigner, Reglament reglament, bool addActSignerImage, string signer, string tempFilePath, bool isOurQulaik)
        {
            this.order = order;
            this.actSigner = actSigner;
            this.addActSignerImage = addActSignerImage;            
            this.reglament = reglament;
            this.signer = signer;
            this.tempFilePath = tempFilePath;
            this.isOurQulaik = isOurQulaik;
            CreateDocument();
        }
                
        /// <summary>
        /// Sets up the document and styles first, because the later layout code refers to the
        /// styles "Header", "Table" and "TableSmall" by name.
        /// </summary>
        private void CreateDocument()
        {
            document = new Document();
            document.Info.Title = "Annex13";
            document.Info.Author = "";
            DefineStyles();
            CreatePage();
        }

        /// <summary>
        /// Normal is 10 pt. The derived styles are Header at 9 pt, Table at 12 pt and TableSmall at
        /// 8 pt, where TableSmall is used for the small captions under the fill-in lines.
        /// </summary>
        private void DefineStyles()
        {
            Style normal = document.Styles["Normal"];
            normal.Font.Name = "Times New Roman";
            normal.Font.Size = 10;
            normal.Font.Bold = false;
            normal.Font.Italic = false;

            Style header = document.Styles.AddStyle("Header", "Normal");
            header.Font.Name = "Times New Roman";
            header.Font.Size = 9;
            header.Font.Bold = false;
            header.Font.Italic = false;
            
            Style table = document.Styles.AddStyle("Table", "Normal");
            table.Font.Name = "Times New Roman";
            table.Font.Size = 12;
            table.Font.Bold = false;
            table.Font.Italic = false;

            Style tableSmall = document.Styles.AddStyle("TableSmall", "Normal");
            tableSmall.Font.Name = "Times New Roman";
            tableSmall.Font.Size = 8;
            tableSmall.Font.Bold = false;
            tableSmall.Font.Italic = false;
        }

        /// <summary>
        /// A4 portrait with 1.5 cm side margins, which leaves 18 cm of width. The widest tables
        /// here add up to exactly that: 3 + 15 and 4 + 10 + 4.
        /// </summary>
        private void CreatePage()
        {
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            // Returns without adding anything when the act barcode is 0, so an act without a
            // barcode gets no image here or at the end.
            AddHeaderBarcode(section);
            
            // Has to come before SetServiceCostTable, because it sets nds and snds from the act
            // date.
            SetDocHeader(section);
            section.AddParagraph().AddLineBreak();
            SetOrgInfoTable(section);
            section.AddParagraph().AddLineBreak();
            // Its VAT row and total depend on the rate that SetDocHeader has already chosen.
            SetServiceCostTable(section);
            
            section.AddParagraph().AddLineBreak();
            SetNoAbuseParagraph(section);
            section.AddParagraph().AddLineBreak();

            // The image is added as a separate paragraph-level shape with no text wrap, so it sits
            // before the signature table in the flow.
            if(addActSignerImage) 
            AddSignatureImage(section);
            
            SetSignatureTable(section);
            
            // Eight empty line breaks push the staff table and the closing barcode further down
            // the page.
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();
            section.AddParagraph().AddLineBreak();

            // The final staff-only table appears for every owner except Id 2, including orders
            // with no owner. This matches the Zenvenex branch in SetOrgInfoTable and in the
            // signature block.
            if (order.BillAndPaymentOwner == null || order.BillAndPaymentOwner.Id != 2)
            {
                SetFinalTableZENVENEX(section);
                section.AddParagraph().AddLineBreak();
            }
           
            // A second barcode is drawn at the end of the page. It writes its own temp file, so an
            // act with a barcode leaves two entries in tempFiles.
            AddHeaderBarcode(section);
        }

        /// <summary>
        /// Draws a five-column grid with a light-gray title row. Per-cell left, right, top and
        /// bottom borders make the outer frame and the fill-in underlines, because the table's own
        /// borders are hidden. The 0.5 cm columns act as spacers and end caps.
        /// </summary>
        private void SetFinalTableZENVENEX(Section section)
        {
            Table table = null;
            table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0.5cm";            
            
            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("6.5cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("6.5cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Center;

            Row row = table.AddRow();
            // MergeRight 4 makes the title cell span all five columns (3.5 + 6.5 + 0.5 + 6.5 + 0.5
            // = 17.5 cm). Its right edge is still drawn through Cells[4].
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].Shading.Color = Colors.LightGray;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «Вектор»");

            // An empty row that only carries the frame's left and right sides, as vertical spacing
            // inside the box.
            row = table.AddRow();
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            // Column 1 holds the contract number and column 3 holds the signer string, each on a
            // bottom-border underline. The spacer column 2 stays blank.
            row = table.AddRow();
            row.Cells[0].AddParagraph("№ Договора");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].Borders.Bottom.Visible = true;
            // Needs order.Contract to be present. The number is printed as it is stored.
            row.Cells[1].AddParagraph(order.Contract.Number);
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph(signer);
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = false;

            // Captions in the small style sit under the two underlines above and are top-aligned,
            // so that they hug those lines.
            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].Borders.Left.Visible = true;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(\"Заявление о присоединении\")");       
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("(Подпись МП, Расшифровка, Дата)");
            row.Cells[3].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = false;

            row = table.AddRow();
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            row = table.AddRow();                        

            row.Cells[0].AddParagraph("№ КЗ: ");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].Borders.Bottom.Visible = true;
            // Uses the first bill's KZK, the same value that appears in the act title in
            // SetDocHeader.
            row.Cells[1].AddParagraph(order.Bills[0].KZK);
            row.Cells[2].Borders.Bottom.Visible = false;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph("Петров П.П.");            
            row.Cells[4].Borders.Right.Visible = true;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[1].Borders.Left.Visible = true;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].AddParagraph("(\"Заявление на регистрацию Пользователя\", \"Заявление на поставку программно-аппаратных средств\")");
            row.Cells[3].AddParagraph("(Подпись руководителя МП, Дата)");
            row.Cells[3].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].Borders.Right.Visible = true;
            
            // The closing row turns on every bottom border, which draws the lower edge of the
            // frame across all five columns.
            row = table.AddRow();
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[2].Borders.Bottom.Visible = true;            
            row.Cells[3].Borders.Bottom.Visible = true;            
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[1].Borders.Bottom.Visible = true;

        }

        /// <summary>
        /// Encodes the act barcode wrapped in asterisks as a CODE39Extended image of 205 by 40
        /// pixels, with a bold 8 pt label showing that same starred text. The image is saved to a
        /// fresh file and added to the section.
        /// </summary>
        private void AddHeaderBarcode(Section section)
        {
            if (order.Act.Barcode == 0) return;

            //Barcode
            string barCode = string.Format("*{0}*", order.Act.Barcode);
            // For example, act barcode 12345 becomes "*12345*", which is both the encoded data and
            // the label text.
            string tempPath = tempFilePath;
            // GetRandomFileName gives a distinct name on each call, so the top and bottom barcodes
            // never overwrite each other's file.
            string tempBarcodeFileName = Path.Combine(tempPath, Path.GetRandomFileName());
            // The path is recorded before the file is written, so it is already listed even if
            // encoding or saving then throws.
            tempFiles.Add(tempBarcodeFileName);
            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                BarcodeLib.TYPE type = BarcodeLib.TYPE.CODE39Extended;            
                b.IncludeLabel = true;
                b.LabelFont = new System.Drawing.Font(System.Drawing.FontFamily.GenericSansSerif, 8, System.Drawing.FontStyle.Bold);
                b.AlternateLabel = barCode;
                // Both the image and the Barcode encoder are disposed once the file is on disk.
                // MigraDoc later reads the image from the saved path.
                using (System.Drawing.Image img = b.Encode(type, barCode, 205, 40))
                {
                    img.Save(tempBarcodeFileName);
                }
            }
            // WrapStyle.None keeps the image from making room for text, so it does not push the
            // following content aside.
            Image imageBarcode = section.AddImage(tempBarcodeFileName);
            imageBarcode.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Draws a three-column 4/10/4 cm table in which only the middle cell holds the underlined,
        /// centered title "АКТ № KZK от date". Beyond layout, it also sets the VAT rate as a side
        /// effect.
        /// </summary>
        private void SetDocHeader(Section section)
        {               
            Table table = null;
            table = section.AddTable();
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("10.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("4.0cm").Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.Cells[1].Style = "Table";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[1].Format.Font.Underline = Underline.Single;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // Act.Date takes priority. When it is null, the record's CreateDate is used for both
            // the title and the VAT choice.
            DateTime actDate = order.Act.Date ?? order.Act.CreateDate;

            // On or after the threshold date the rate becomes 20%, and before it the 18% default
            // stays. For example, a net sum of 1000 gives a VAT of 180 or of 200.
            if (actDate >= new DateTime(2019, 1, 1))
            {
                nds = 0.20;
                snds = "20";
            }

            // ToShortDateString follows the current culture, so the printed date format depends on
            // the thread's culture settings.
            string date = actDate.ToShortDateString();                       
            // Reads Bills[0], so an order with an empty Bills list throws here, before any priced
            // table is drawn.
            row.Cells[1].AddParagraph(string.Format("АКТ № {0} от {1}", order.Bills[0].KZK, date));
        }

        /// <summary>
        /// Writes the subtitle and the customer's full name, then intro paragraphs that depend on
        /// the owner and on isOurQulaik, then a second underlined name line and the lead-in to the
        /// services table.
        /// </summary>
        private void SetOrgInfoTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("15.0cm").Format.Alignment = ParagraphAlignment.Left;
            // An empty first row serves as top spacing. The second row holds the subtitle merged
            // across both columns.
            Row row = table.AddRow();
                        
            row = table.AddRow();
            row.Style = "Table";
            // MergeRight 1 spans the 3 cm and 15 cm columns, so the centered subtitle lies across
            // the full 18 cm.
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("О выполнении услуг");
            row = table.AddRow();

            row = table.AddRow();
            
            
            row.Cells[0].AddParagraph("По заявлению");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[1].Borders.Bottom.Visible = true;
            // The customer name sits on an underline in the 15 cm column, with its caption in the
            // small style on the row below.
            row.Cells[1].AddParagraph(order.Contragent.FullName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(полное наименование организации, включая организационно-правовую форму)");

            // The owner with Id 2 (marked Telvevan) gets operator wording. All other owners,
            // including a null owner, get the wording marked Zenvenex.
            if (order.BillAndPaymentOwner != null && order.BillAndPaymentOwner.Id == 2)
            {//Telvevan:
                section.AddParagraph("в соответствии").Format.Font.Size = 12;
                section.AddParagraph("с Регламентом ООО \"Меридиан\", являющегося Оператором Удостоверяющего центра АО \"Вектор\" №205 от 01.03.2016г.").Format.Font.Size = 12;
                section.AddParagraph().AddLineBreak();
                var shPar = section.AddParagraph("Оператор Удостоверяющего центра выполнил, а ");
                shPar.Format.Font.Size = 12;
            }
            else
            {//Zenvenex:
                section.AddParagraph("по регистрации Пользователя в Удостоверяющем центре АО \"Вектор\"").Format.Font.Size = 12;
                section.AddParagraph().AddLineBreak();
                // isOurQulaik selects a fixed text. Otherwise the reglament reference is built
                // from reglament data.
                if (isOurQulaik)
                {
                    section.AddParagraph("cогласно порядка реализации функций Аккредитованного Удостоверяющего центра АО «Вектор» и исполнения его обязанностей № 63 от 29.06.2021 г.").Format.Font.Size = 12;
                }
                else
                {
                    // The date part is optional: with CreateDate it reads "№prefix от date г.",
                    // and without it only "№prefix г." with a double space.
                    section.AddParagraph(string.Format("к Регламенту Удостоверяющего центра АО \"Вектор\" №{0} {1}г.", reglament.Prefix, (reglament.CreateDate.HasValue ? "от " + reglament.CreateDate.Value.ToShortDateString() : ""))).Format.Font.Size = 12;
                }

                section.AddParagraph().AddLineBreak();
                var shPar = section.AddParagraph("Удостоверяющий центр выполнил, а ");
                shPar.Format.Font.Size = 12;
            }

            // A separate single-column 18 cm table takes the customer name again, underlined after
            // the intro paragraph, so that the sentence continues "…выполнил, а <name> приняло…".
            table = section.AddTable();            
            table.AddColumn("18.0cm").Format.Alignment = ParagraphAlignment.Left;
            row = table.AddRow();
            row.Style = "Table";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].AddParagraph(order.Contragent.FullName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(полное наименование организации, включая организационно-правовую форму)");
            // Ends the sentence that the services table right after it completes.
            section.AddParagraph("приняло следующие услуги:").Format.Font.Size = 12;
        }

        /// <summary>
        /// Adds one numbered row for each non-empty category: regular services, express services
        /// without component 8, and express services with it. A VAT row and a total row follow. Row
        /// numbers count only the rows shown, so they stay consecutive.
        /// </summary>
        private void SetServiceCostTable(Section section)
        {
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = true;
            table.Rows.LeftIndent = "0.5cm";
            
            table.AddColumn("1.0cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("12.0cm").Format.Alignment = ParagraphAlignment.Center;
            table.AddColumn("3.0cm").Format.Alignment = ParagraphAlignment.Center;
            Row row = table.AddRow();
            row[0].AddParagraph("№");
            row[1].AddParagraph("Наименование услуг");
            row[2].AddParagraph("Стоимость, руб");

            int count = 0;
            int countExpressES = 0;
            int countExpressESWithDelivery = 0;
            // Each sum method also returns its line count through out. The count decides whether a
            // row appears and feeds the number written in words.
            decimal serviceSumm = ServiceSumm(order,out count);
            decimal expressESSumm = ExpressESSumm(order, out countExpressES);
            decimal expressESSummWithDelivery = ExpressESSummWithDelivery(order, out countExpressESWithDelivery);
            // Collects VAT for each category as net sum times nds. It passes through double, so
            // results are rounded to 2 places only when printed.
            decimal vatTotal = default(decimal);
            int i = 0;

            // For example, 3 regular lines at 500 each give the row "Изготовление трех подписи…"
            // with 1500.00 and add 300 VAT at 20%.
            if (count > 0)
            {
                i++;
                row = table.AddRow();
                row[0].AddParagraph(i.ToString());
                row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                row[1].AddParagraph(string.Format("Изготовление {0} подписи \r\n Пользователя УЦ при плановой смене ключей", UsersNumToStr(count)));
                row[1].AddParagraph().AddLineBreak();
                row[2].AddParagraph(Decimal.Round(serviceSumm,2).ToString());
                // Rows use Decimal.Round to 2 places with default ToString, so a whole sum prints
                // without a fraction, like "1500", while the VAT row always has two decimals.
                vatTotal += (decimal)((double)serviceSumm * nds);
            }

            if (countExpressES > 0)
            {
                i++;
                row = table.AddRow();
                row[0].AddParagraph(i.ToString());
                row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                row[1].AddParagraph(string.Format("Оказание {0} подписи Экспресс ЭП", UsersNumToStrExpressES(countExpressES)));
                row[1].AddParagraph().AddLineBreak();
                row[2].AddParagraph(Decimal.Round(expressESSumm, 2).ToString());
                vatTotal += (decimal)((double)expressESSumm * nds);
            }

            // This row depends on the sum being positive, while the two rows above depend on their
            // counts. Lines that are present but cost zero therefore do not show here.
            if (expressESSummWithDelivery > 0)
            {
                i++;
                row = table.AddRow();
                row[0].AddParagraph(i.ToString());
                row.Cells[1].Format.Alignment = ParagraphAlignment.Left;
                row[1].AddParagraph(string.Format("Оказание {0} подписи Экспресс ЭП с доставкой", UsersNumToStrExpressES(countExpressESWithDelivery)));                
                row[1].AddParagraph().AddLineBreak();
                row[2].AddParagraph(Decimal.Round(expressESSummWithDelivery, 2).ToString());
                vatTotal += (decimal)((double)expressESSummWithDelivery * nds);
            }

            // Label cells are merged across the first two columns and right-aligned, so the amount
            // lines up under the price column.
            row = table.AddRow();
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("НДС - "+snds+"%");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            // The format "#.00#" prints 2 or 3 decimals with no forced leading digit. For example,
            // 300 prints as "300.00" and a zero VAT as ".00".
            row[2].AddParagraph(Decimal.Round(vatTotal,2).ToString("#.00#"));

            row = table.AddRow();
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("Итого:");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            // The total is the three net sums plus the unrounded VAT, rounded once. For example,
            // 1500 + 0 + 0 + 300 prints as 1800.
            decimal summ = serviceSumm + expressESSumm + expressESSummWithDelivery + vatTotal;
            row[2].AddParagraph(Decimal.Round(summ, 2).ToString());
        }

        

        /// <summary>
        /// Adds a fixed paragraph in the Normal style (10 pt), since no style is set here.
        /// </summary>
        private void SetNoAbuseParagraph(Section section)
        {                     
            section.AddParagraph("Услуги выполнены в полном объеме. Подписавшие Стороны претензий друг к другу по стоимости, количеству, качеству и срокам выполнения услуг не имеют.");
        }

        /// <summary>
        /// Two signer blocks of 7 cm each (two merged 3.5 cm columns) sit on either side of a 2 cm
        /// gap. Our side shows the organisation, the signer's title and the name between slashes.
        /// The customer side has blank signature and name fields and seal marks.
        /// </summary>
        private void SetSignatureTable(Section section)
        { 
            Table table = section.AddTable();
            table.Style = "Table";            
            table.Rows.LeftIndent = "0.5cm";

            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2.0cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("3.5cm").Format.Alignment = ParagraphAlignment.Left;

            // Uses the same owner test as CreatePage and SetOrgInfoTable, so the heading, the
            // intro text and the signature org name always come from the same branch.
            string orgName = (order.BillAndPaymentOwner != null && order.BillAndPaymentOwner.Id == 2)
                ? Environment.NewLine + "ООО \"Меридиан\""
                : "Удостоверяющего центра" + Environment.NewLine + " АО \"Вектор\"";

            Row row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].MergeRight = 1;
            // Environment.NewLine inside one paragraph breaks the text into lines within the
            // merged cell.
            row.Cells[0].AddParagraph("От " + orgName + Environment.NewLine + actSigner.Title);
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].MergeRight = 1;
            row.Cells[3].AddParagraph("От " + order.Contragent.FullName);

            row = table.AddRow();
            row.Style = "TableSmall";
            row.Cells[3].MergeRight = 1;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[3].AddParagraph("(полное наименование организации)");
            
            // The first added row is left empty as spacing before the signature lines.
            row = table.AddRow();
            row = table.AddRow();
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].MergeRight = 1;
            // Our signer's name is printed between slashes and right-aligned on the underline. The
            // customer's two cells only get slashes for handwritten entries.
            row.Cells[0].AddParagraph("/"+actSigner.Name+"/");
            row.Cells[3].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].AddParagraph("/");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].AddParagraph("/");
            row = table.AddRow();
            row.Cells[0].AddParagraph("М.П.");
            row.Cells[3].AddParagraph("М.П.");
        }

        /// <summary>
        /// Adds the image only when the path exists on disk, and otherwise does nothing. The 4 cm
        /// height with locked aspect ratio scales its width to match.
        /// </summary>
        private void AddSignatureImage(Section section)
        {            
            if (File.Exists(actSigner.ActSignatureImage))
            {
                Image image = section.AddImage(actSigner.ActSignatureImage);
                image.WrapFormat.Style = WrapStyle.None;
                image.Height = "4.0cm";
                image.LockAspectRatio = true;
            }            
        }

        /// <summary>
        /// Writes a count as Russian words in the genitive for "сертификатов ключей". Each pass of
        /// the loop handles one magnitude and strips it from num until nothing is left.
        /// </summary>
        private string UsersNumToStr(int count)
        {
            string res = "";

            string units = "сертификатов ключей";
            string hundreds = "";
            string tens = "";
            string onesAndTeens = "";
            // Trace for 123: the first pass sets hundreds and leaves 23, the next sets "двадцати"
            // and leaves 3, and the last sets "трех" and ends. The result is "ста двадцати трех
            // сертификатов ключей".
            int num = count;
            do
            {
                // Only 100–199 set the hundreds word. A number from 200 up loses its hundreds on
                // the strip step without any word being added.
                if (num >= 100 && num < 200) hundreds = "ста";
                if (num >= 90 && num < 100) tens = "девяносто";
                if (num >= 80 && num < 90) tens = "восьмидесяти";
                if (num >= 70 && num < 80) tens = "семидесяти";
                if (num >= 60 && num < 70) tens = "шестидесяти";
                if (num >= 50 && num < 60) tens = "пятидесяти";
                if (num >= 40 && num < 50) tens = "сорока";
                if (num >= 30 && num < 40) tens = "тридцати";
                if (num >= 20 && num < 30) tens = "двадцати";
                // Only exact values 1–19 match, so this runs after tens and hundreds have been
                // removed, or directly for a count under 20.
                switch (num)
                {
                    case 19: onesAndTeens = "девятнадцати"; break;
                    case 18: onesAndTeens = "восемнадцати"; break;
                    case 17: onesAndTeens = "семнадцати"; break;
                    case 16: onesAndTeens = "шестнадцати"; break;
                    case 15: onesAndTeens = "пятнадцати"; break;
                    case 14: onesAndTeens = "четырнадцати"; break;
                    case 13: onesAndTeens = "тринадцати"; break;
                    case 12: onesAndTeens = "двенадцати"; break;
                    case 11: onesAndTeens = "одинадцати"; break;
                    case 10: onesAndTeens = "десяти"; break;
                    case 9: onesAndTeens = "девяти"; break;
                    case 8: onesAndTeens = "восьми"; break;
                    case 7: onesAndTeens = "семи"; break;
                    case 6: onesAndTeens = "шести"; break;
                    case 5: onesAndTeens = "пяти"; break;
                    case 4: onesAndTeens = "четырех"; break;
                    case 3: onesAndTeens = "трех"; break;
                    case 2: onesAndTeens = "двух"; break;
                    // Only a remainder of exactly 1 switches the unit to the singular, so 1 and 21
                    // both end in "сертификата ключа".
                    case 1: onesAndTeens = "одного"; units = "сертификата ключа"; break;
                }

                // Once 1–19 has been named there is nothing left to process, so num is zeroed to
                // end the loop.
                if (num < 20)
                {
                    num = 0;
                }
                // Below 100 this strips the tens. For example, 47 becomes 7 and 30 becomes 0.
                if (num < 100) num = num - ((num / 10) * 10);
                // At 100 or more this strips the hundreds. For example, 123 becomes 23 for the
                // next pass.
                if (!(num < 100)) num -= ((num / 100) * 100);
            } while (num > 0);

            // Words are joined with single spaces. A count of 0 leaves every part empty and yields
            // only " сертификатов ключей" with a leading space.
            if (hundreds.Length > 0) res = hundreds + " ";
            if (tens.Length > 0) res = res + tens + " ";
            if (onesAndTeens.Length > 0) res += onesAndTeens;
            // The unit is always appended after one space, whether or not any number word came
            // before it.
            res = res +  " "+ units;

            return res;
        }

        /// <summary>
        /// Same algorithm as UsersNumToStr but for "комплексных услуг". The feminine "одной" pairs
        /// with the singular unit for a remainder of 1.
        /// </summary>
        private string UsersNumToStrExpressES(int count)
        {
            string res = "";

            string units = "комплексных услуг";
            string hundreds = "";
            string tens = "";
            string onesAndTeens = "";
            int num = count;
            do
            {
                if (num >= 100 && num < 200) hundreds = "ста";
                if (num >= 90 && num < 100) tens = "девяносто";
                if (num >= 80 && num < 90) tens = "восьмидесяти";
                if (num >= 70 && num < 80) tens = "семидесяти";
                if (num >= 60 && num < 70) tens = "шестидесяти";
                if (num >= 50 && num < 60) tens = "пятидесяти";
                if (num >= 40 && num < 50) tens = "сорока";
                if (num >= 30 && num < 40) tens = "тридцати";
                if (num >= 20 && num < 30) tens = "двадцати";
                switch (num)
                {
                    case 19: onesAndTeens = "девятнадцати"; break;
                    case 18: onesAndTeens = "восемнадцати"; break;
                    case 17: onesAndTeens = "семнадцати"; break;
                    case 16: onesAndTeens = "шестнадцати"; break;
                    case 15: onesAndTeens = "пятнадцати"; break;
                    case 14: onesAndTeens = "четырнадцати"; break;
                    case 13: onesAndTeens = "тринадцати"; break;
                    case 12: onesAndTeens = "двенадцати"; break;
                    case 11: onesAndTeens = "одинадцати"; break;
                    case 10: onesAndTeens = "десяти"; break;
                    case 9: onesAndTeens = "девяти"; break;
                    case 8: onesAndTeens = "восьми"; break;
                    case 7: onesAndTeens = "семи"; break;
                    case 6: onesAndTeens = "шести"; break;
                    case 5: onesAndTeens = "пяти"; break;
                    case 4: onesAndTeens = "четырех"; break;
                    case 3: onesAndTeens = "трех"; break;
                    case 2: onesAndTeens = "двух"; break;
                    // For example, 1 becomes "одной комплексной услуги" and 5 becomes "пяти
                    // комплексных услуг".
                    case 1: onesAndTeens = "одной"; units = "комплексной услуги"; break;
                }

                if (num < 20)
                {
                    num = 0;
                }
                if (num < 100) num = num - ((num / 10) * 10);
                if (!(num < 100)) num -= ((num / 100) * 100);
            } while (num > 0);

            if (hundreds.Length > 0) res = hundreds + " ";
            if (tens.Length > 0) res = res + tens + " ";
            if (onesAndTeens.Length > 0) res += onesAndTeens;
            res = res + " " + units;

            return res;
        }
        
        /// <summary>
        /// Counts and sums CostWithoutVat over the service lines that have a non-deleted user.
        /// Product Ids 210–213 are skipped, and those same Ids are exactly what the two Express
        /// methods count, so no line is counted twice.
        /// </summary>
        private decimal ServiceSumm(Order order, out int count)
        {
            count = 0;
            decimal result = default(decimal);

            foreach (OrderProduct prod in order.ProductsOrServices)
            {
                // Goods lines, lines without a user and lines with a deleted user are left out of
                // all three sums by the same three checks.
                if (!prod.Product.IsService) continue;
                if (prod.User == null) continue;
                if (prod.User != null && prod.User.Deleted) continue;
                if (prod.Product.Id == 210 || prod.Product.Id == 211 || prod.Product.Id == 212 || prod.Product.Id == 213 ) continue;//исключаем из выборки комплексные услуги Экспресс ЭП, тк они имеют другую стоимость
                
                count += 1;
                // Each qualifying line adds its product's unit net cost once. No quantity field is
                // read, so the line count and the sum grow together.
                result += prod.Product.CostWithoutVat;                
            }
            return result;
        }

        /// <summary>
        /// Counts Ids 210–213 only when the product has no ingredient with component 8. It is the
        /// complement of ExpressESSummWithDelivery over the same Ids.
        /// </summary>
        private decimal ExpressESSumm(Order order, out int count)
        {
            count = 0;
            decimal result = default(decimal);

            foreach (OrderProduct prod in order.ProductsOrServices)
            {
                if (!prod.Product.IsService) continue;
                if (prod.User == null) continue;
                if (prod.User != null && prod.User.Deleted) continue;
                // GetProductIngredientByComponentId(8) returning non-null sends the line to the
                // with-delivery sum instead.
                if (prod.Product.Ingredients.GetProductIngredientByComponentId(8) != null) continue;
                if (prod.Product.Id >= 210 && prod.Product.Id <= 213)
                {
                    count += 1;
                    result += prod.Product.CostWithoutVat;
                }                
            }
            return result;
        }

        /// <summary>
        /// Mirrors ExpressESSumm with the component 8 test inverted, so each express line falls
        /// into exactly one of the two sums.
        /// </summary>
        private decimal ExpressESSummWithDelivery(Order order, out int count)
        {
            count = 0;
            decimal result = default(decimal);

            foreach (OrderProduct prod in order.ProductsOrServices)
            {
                if (!prod.Product.IsService) continue;
                if (prod.User == null) continue;
                if (prod.User != null && prod.User.Deleted) continue;
                if (prod.Product.Ingredients.GetProductIngredientByComponentId(8) == null) continue;
                if (prod.Product.Id >= 210 && prod.Product.Id <= 213)
                {
                    count += 1;
                    result += prod.Product.CostWithoutVat;
                }
            }
            return result;
        }

    }
}
