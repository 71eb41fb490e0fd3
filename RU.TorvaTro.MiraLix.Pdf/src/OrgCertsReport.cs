/*
 * Builds a landscape A4 MigraDoc document that lists an organisation's certificate orders. The
 * constructor stores the data and then calls CreateDocument and CreatePages in that order.
 * CreateDocument creates the inherited document and defines its styles before anything refers to
 * "Small". CreatePages adds one section with margins and a page-number footer. It then writes a
 * centered heading with the INN and, only for a non-empty list, a six-column table with one
 * heading row and one row per ReportCertOrder. Callers read the finished result through Document.
 */
using MigraDocCore.DocumentObjectModel.Tables;
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes.Reports;
using MigraDocCore.DocumentObjectModel;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Input for the report: Inn goes into the heading text and each StatisticRows entry becomes
    /// one table row. StatisticRows must not be null, because its Count is read before the table is
    /// built.
    /// </summary>
    public class OrgCertsReportData
    {
        public string Inn { get; set; }
        public List<ReportCertOrder> StatisticRows { get; set; }
    }

    public class OrgCertsReport : AbstractRender
    {
        /// <summary>
        /// Set only by the constructor.
        /// </summary>
        private OrgCertsReportData Data { get; set; }

        /// <summary>
        /// Already complete when a caller can read it, because the constructor builds the whole
        /// document before returning.
        /// </summary>
        public Document Document
        {
            get { return document; }
        }

        /// <summary>
        /// CreateDocument must run first, since CreatePages adds its section to the document it
        /// creates. A null data argument fails later with a NullReferenceException, when
        /// AddMainTable reads Data.Inn.
        /// </summary>
        public OrgCertsReport(OrgCertsReportData data)
        {
            Data = data;
            CreateDocument();
            CreatePages();
        }

        /// <summary>
        /// "Normal" is changed in place. "Small" is based on it, so it inherits every setting not
        /// overridden here. All table cells use "Small".
        /// </summary>
        protected void DefineStyles()
        {
            var style = document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;
            
            style = document.Styles.AddStyle("Small", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        private void CreateDocument()
        {
            document = new Document();
            document.Info.Title = "Declaration";
            document.Info.Author = "";
            DefineStyles();
        }

        protected void CreatePages()
        {
            // Everything goes into this one section, and the table breaks onto further pages as
            // needed.
            Section section1 = document.AddSection();
            section1.PageSetup.PageFormat = PageFormat.A4;
            section1.PageSetup.Orientation = Orientation.Landscape;

            var f = new Paragraph();
            f.Format.Alignment = ParagraphAlignment.Center;
            // The page field prints the current page number at the bottom of each page.
            f.AddPageField();
            section1.Footers.Primary.Add(f);
            
            section1.PageSetup.LeftMargin = Unit.Parse("1.0cm");
            section1.PageSetup.TopMargin = Unit.Parse("1.0cm");
            section1.PageSetup.RightMargin = Unit.Parse("1.0cm");
            section1.PageSetup.BottomMargin = Unit.Parse("2.0cm");

            AddMainTable(section1);
        }

        private void AddMainTable(Section section)
        {
            Unit width, height;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out width, out height);
            // The heading comes before the table, so the table appears under the INN line.
            Header(section, Data.Inn);
            GetGeneralInfoTable(section, Data.StatisticRows);
        }

        private void Header(Section section, string inn)
        {
            var paragraph = section.AddParagraph();
            paragraph.Style = "Normal";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            // string.Format turns a null INN into an empty string instead of throwing.
            paragraph.AddText(string.Format("Сертификаты организации с ИНН {0}", inn));

            // The empty paragraph is a blank spacer line between the heading and the table.
            section.AddParagraph();
        }

        /// <summary>
        /// The six columns are 3 cm plus five of 5 cm each, 28 cm in total. Header texts and data
        /// values are written in the same column order, so changing one means changing the other.
        /// </summary>
        private void CreateTable(Section section, List<ReportCertOrder> values)
        {
            var reportTable = new Table();
            {
                reportTable.Format.Alignment = ParagraphAlignment.Center;

                reportTable.Borders.Visible = true;

                // Only the left padding is non-zero (0.1 cm), so cell text sits against the top,
                // right and bottom borders.
                var unit = Unit.Parse("0");
                reportTable.LeftPadding = Unit.Parse("0.1cm");
                reportTable.TopPadding = unit;
                reportTable.RightPadding = unit;
                reportTable.BottomPadding = unit;

                Unit width = Unit.Parse("3cm");
                reportTable.AddColumn(width);

                width = Unit.Parse("5cm");
                for (int i = 0; i < 5; i++)
                {
                    reportTable.AddColumn(width);
                }

                Row row = null;
                
                row = reportTable.AddRow();
                // HeadingFormat repeats this row at the top of every page the table spans.
                row.HeadingFormat = true;
                row.Borders.Bottom.Visible = true;
                // Each heading cell gets a border and BurlyWood shading, with centered "Small"
                // text.
                var cell = row.Cells[0];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                var paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("Номер заявки");
                }
                cell = row.Cells[1];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("ФИО пользователя");
                }
                cell = row.Cells[2];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("Дата начала действия ключа подписи");
                }
                cell = row.Cells[3];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("Дата окончания действия ключа подписи");
                }
                cell = row.Cells[4];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("Дата окончания действия сертификата");
                }
                cell = row.Cells[5];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                {
                    paragraph.Style = "Small";
                    paragraph.Format.Alignment = ParagraphAlignment.Center;
                    paragraph.AddText("Тип сертификата");
                }

                // The index starts at 0 and is pre-incremented, so the six values land in columns
                // 0 to 5 under their headings. Only the order-number cell is shaded. The date
                // values are turned to text with ToString and no format string.
                foreach (var statistic in values)
                {
                    row = reportTable.AddRow();
                    int index = 0;
                    AddTextToCell(row, index, statistic.OrderId.ToString(), true);
                    AddTextToCell(row, ++index, statistic.UserName);
                    AddTextToCell(row, ++index, statistic.KeyFrom.ToString());
                    AddTextToCell(row, ++index, statistic.KeyUntil.ToString());
                    AddTextToCell(row, ++index, statistic.CertificateUntil.ToString());
                    AddTextToCell(row, ++index, statistic.CertType);
                }
            }

            // The table is added only after all its rows are built.
            section.Add(reportTable);
        }

        /// <summary>
        /// An empty list leaves the page with just the heading, and no table or header row is
        /// added. A null list throws here.
        /// </summary>
        private void GetGeneralInfoTable(Section section, List<ReportCertOrder> values)
        {
            if (values.Count == 0) return;

            CreateTable(section, values);
        }
        
        /// <summary>
        /// Public helper that fills one cell. The index must be one of the row's column positions.
        /// Data text is left-aligned, unlike the centered headings. Bisque shading is applied only
        /// when colored is true.
        /// </summary>
        public static void AddTextToCell(Row row, int index, string value, bool colored)
        {
            var cell = row.Cells[index];
            var paragraph = cell.AddParagraph();
            cell.Borders.Visible = true;
            if (colored) cell.Shading.Color = Colors.Bisque;
            paragraph.Style = "Small";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(value);
        }

        /// <summary>
        /// Shorthand for an unshaded cell.
        /// </summary>
        public static void AddTextToCell(Row row, int index, string value)
        {
            AddTextToCell(row, index, value, false);
        }
    }

}
