/*
 * Builds a one-section A4 MigraDoc sheet, filled from a User, that records what the certificate
 * owner has read, with a place to sign. The constructor stores the user and temporary file path
 * and runs the whole build, so the document is complete when construction returns. CreateDocument
 * sets the metadata and the Normal style before CreatePage adds any content, so every paragraph
 * inherits the 14pt Times New Roman font. CreatePage stacks a centered heading, a name table,
 * three list paragraphs and a signature table. It passes the printable width to the tables so
 * their columns line up with the margins.
 */
using System;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using System.Security.Cryptography.X509Certificates;
using RU.TorvaTro.MiraLix.Pdf.Ex;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class SheetReview : AbstractRender
    {
        /// <summary>
        /// Source of every variable value on the sheet: name, gender, certificate data, order
        /// number and the two agent flags.
        /// </summary>
        private User user = null;
        /// <summary>
        /// Passed unchanged to AddHeaderBarcode when the signature table is built.
        /// </summary>
        private string tempFilePath = null;

        public SheetReview(User user, string tempFilePath)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            // Builds everything here, so user must be non-null, because CreatePage and the table
            // builders dereference it without checks.
            CreateDocument();
        }

        private void CreateDocument()
        {
            // Create a new MigraDoc document
            document = new Document();
            document.Info.Title = "Sheet of review with certificate values";
            document.Info.Author = "";
            DefineStyles();
            CreatePage();
        }

        /// <summary>
        /// Defines the styles used in the document.
        /// </summary>
        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            // Size is in points, and it reaches every paragraph because none of the builders below
            // sets its own font.
            style.Font.Size = 14;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Creates one page  
        /// </summary>
        private void CreatePage()
        {
            // Each MigraDoc document needs at least one section.
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Portrait;
            section.PageSetup.LeftMargin = "2.0cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            Unit width, height;
            // w is the printable width: A4 is 21cm wide, so 21 − 2.0 − 1.5 = 17.5cm, which
            // GetTableFio and GetTableSign split into columns.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out width, out height);
            Unit w = width - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            section.Add(GetHeader());
            
            // Empty paragraphs act as vertical spacers of one Normal line each, and their count
            // sets the gaps between blocks.
            section.AddParagraph();

            section.Add(GetTableFio(w));
            section.AddParagraph();
            section.AddParagraph();

            section.Add(GetCertInfo());
            section.AddParagraph();
            
            section.Add(GetSecuritysParagraph());
            section.AddParagraph();

            section.Add(GetRulesParagraph());
            section.AddParagraph();
            section.AddParagraph();
            section.AddParagraph();

            section.AddParagraph();

            section.Add(GetTableSign(w));
            
            // The footer is added only when both flags hold. DifferentFirstPageHeaderFooter makes
            // page one use the FirstPage footer that holds the agent table instead of the primary
            // footer.
            if (user.IsAgentScheme && user.IsQualified)
            {
                section.PageSetup.DifferentFirstPageHeaderFooter = true;
                Table tableAgent = GetAgentTable(w);
                section.Footers.FirstPage.Add(tableAgent);
            }
        }
        private Paragraph GetHeader()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("ЛИСТ ОЗНАКОМЛЕНИЯ");
            return paragraph;
        }
        /// <summary>
        /// Lays out the opening sentence as a borderless two-column table: a 1.0cm label column and
        /// the remaining width for the name, which is 16.5cm with the 17.5cm from CreatePage. Only
        /// the name cell turns its bottom border on, which draws a line under the user's name.
        /// </summary>
        private Table GetTableFio(Unit WIDTH)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit w1 = "1.0cm";
            Unit w2 = WIDTH - w1;

            Column column = table.AddColumn(w1);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(w2);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            Cell cell = row.Cells[0];

            Paragraph p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("Я,");

            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;

            p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(user.UserName);

            row = table.AddRow();
            // MergeRight = 1 spans this cell over both columns, so the long text wraps across the
            // full width.
            cell = row.Cells[0]; cell.MergeRight = 1;

            p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("при получении квалифицированного сертификата ключа проверки электронной подписи");

            row = table.AddRow();
            cell = row.Cells[0]; cell.MergeRight = 1;

            p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            // Only a Gender of exactly "M" takes the bare colon; any other value, including null,
            // puts "а" before it.
            p.AddText(string.Format("в УЦ АО «ТЕХНОСЕРТ» ознакомлен{0}", user.Gender == "M" ? ":" : "а:"));
            return table;
        }
        private Paragraph GetCertInfo()
        {
            string serialNumber = string.Empty;
            string dateFrom = string.Empty;
            

            // Reads the certificate from the user's base64 data. SerialNumber is the hex serial
            // string, and NotBefore is formatted as a short date in the current culture. If the
            // data is null, is not valid base64 or is not a certificate, the exception is
            // swallowed and both values stay empty, so the line is still printed with a blank
            // number and date.
            try
            {
                byte[] rawCertRequest = Convert.FromBase64String(user.CertificateRequestB64);
                X509Certificate2 cert = new X509Certificate2(rawCertRequest);
                serialNumber = cert.SerialNumber;
                dateFrom = cert.NotBefore.ToShortDateString();
                
            }
            catch
            {
                
            }
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(string.Format("- с информацией, внесенной/включённой в мой квалифицированный сертификат №{0}, выданный {1};", serialNumber, dateFrom));
            return paragraph;
        }
        private Paragraph GetSecuritysParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("- с Руководством по обеспечению безопасности использования квалифицированной электронной подписи и средств квалифицированной электронной подписи;");
            return paragraph;
        }
        private Paragraph GetRulesParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("- с Правилами использования электронной подписи и средств электронной подписи;");
            return paragraph;
        }
        /// <summary>
        /// Builds a borderless four-column signature block. The first three columns are 9.0, 0.5
        /// and 8.0cm wide, and w4 takes the rest, which for the 17.5cm width from CreatePage is
        /// 17.5 − 9.0 − 0.5 − 8.0 = 0cm.
        /// </summary>
        private Table GetTableSign(Unit WIDTH)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;
          
            Unit w1 = "9.0cm";
            Unit w2 = "0.5cm";
            Unit w3 = "8.0cm";
            Unit w4 = WIDTH - w1 - w2 - w3;

            Column column = table.AddColumn(w1);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(w2);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(w3);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(w4);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            Cell cell = row.Cells[0]; 
            cell.Borders.Visible = false; 
            Paragraph p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("Владелец квалифицированного сертификата"); 
            cell = row.Cells[1]; 
            cell.Borders.Visible = false; 
            // The third column's bottom border is the only visible line in this row and forms the
            // signature line beside the label.
            cell = row.Cells[2]; 
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[3]; 
            cell.Borders.Visible = false;

            row = table.AddRow();
            cell = row.Cells[0]; cell.Borders.Visible = false;
            cell = row.Cells[1]; cell.Borders.Visible = false;
            cell = row.Cells[2]; cell.Borders.Visible = false;
            // The first two empty paragraphs push the date template two lines below the signature
            // line; only the third paragraph gets text.
            p = cell.AddParagraph();
            p = cell.AddParagraph();
            p = cell.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("«______» _____________20___г.");
            cell = row.Cells[3]; cell.Borders.Visible = false;

            row = table.AddRow();
            cell = row.Cells[0]; cell.Borders.Visible = false;
            // The barcode for the order number sits in the bottom row under the label column.
            cell.Add(AddHeaderBarcode(user.OrderNumber, tempFilePath));
            cell = row.Cells[1]; cell.Borders.Visible = false;
            cell = row.Cells[2]; cell.Borders.Visible = false;
            cell = row.Cells[3]; cell.Borders.Visible = false;
            return table;
        }
    }
}
