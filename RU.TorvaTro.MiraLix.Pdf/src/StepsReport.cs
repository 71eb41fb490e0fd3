/*
 * Renders a landscape A4 report of per-operator step counts for a period, splitting the step
 * columns across pages when there are too many. The constructor creates the document and styles,
 * then CreatePages adds a section with a centered page-number footer, the period heading and the
 * tables. GetGeneralInfoTable picks how many step columns a page holds, and CreateTable recurses,
 * emitting one table per chunk of steps with page breaks in between. Each chunk's table repeats
 * the operator column, and the workflow column when present, so each page can be read on its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Ru.TorvaTro.MiraLix.Classes.Reports;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class StepsReport : AbstractRender
    {
        private StepsReportData Data { get; set; }

        /// <summary>
        /// Exposes the built document so a caller can render it; it is complete once the
        /// constructor returns.
        /// </summary>
        public Document Document
        {
            get
            {
                return document;
            }
        }

        public StepsReport(StepsReportData data)
        {
            Data = data;
            CreateDocument();
            CreatePages();            
        }
        /// <summary>
        /// Defines the styles used in the document.
        /// </summary>
        protected void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Small is derived from Normal at 9pt and is used for every header and data cell in
            // the tables.
            style = document.Styles.AddStyle("Small", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        /// <summary>
        /// Creates the dynamic parts of the document
        /// </summary>
        private void CreateDocument()
        {
            // Create a new MigraDoc document
            document = new Document();
            document.Info.Title = "Declaration";
            document.Info.Author = "";
            DefineStyles();
        }

        /// <summary>
        /// Create document pages.
        /// </summary>
        protected void CreatePages()
        {
            Section section = document.AddSection();
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = Orientation.Landscape;
            
            var footer = new Paragraph();
            footer.Format.Alignment = ParagraphAlignment.Center;
            // The page field prints the current page number, and the primary footer shows it on
            // every page of the section.
            footer.AddPageField();
            section.Footers.Primary.Add(footer);

            section.PageSetup.LeftMargin = "1.0cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.0cm";
            section.PageSetup.BottomMargin = "2.0cm";
            
            AddMainTable(section);
        }
        
        private void AddMainTable(Section section)
        {
            Unit width, height;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out width, out height);
            // The heading is added before the tables because these calls add content in page
            // order.
            Header(section, Data.From, Data.To);
            GetGeneralInfoTable(section, Data.StatisticRows, Data.Steps);
        }
        private void Header(Section section, DateTime from, DateTime to)
        {
            Paragraph paragraph;
            paragraph = section.AddParagraph();
            paragraph.Style = "Normal";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText(string.Format("Статистика движения заявок по статусам. Период с {0} по {1}", from.ToShortDateString(), to.ToShortDateString()));
            section.AddParagraph();
        }

        /// <summary>
        /// Builds the table for the steps from index up to, but not including, thresholder × round.
        /// It adds that table to section and recurses for the next chunk until the last step is
        /// covered. For example, 10 steps with threshold 8 give round 1 with steps 0–7, then a page
        /// break and round 2 with steps 8–9. Each value's StepStatistics must have at least
        /// steps.Count entries, because it is indexed by the same step index as steps.
        /// </summary>
        private void CreateTable(Section section, int index, List<StatisticStatusesRow> values, List<string> steps, bool isWfSeparate, int thresholder, int round)
        {
            var table = new Table();
            table.Format.Alignment = ParagraphAlignment.Center;
            table.Borders.Visible = true;
            Unit zeroCm = "0";
            table.LeftPadding = "0.1cm";
            table.TopPadding = zeroCm;
            table.RightPadding = zeroCm;
            table.BottomPadding = zeroCm;
            
            Unit fixedColumnWidth = "3cm";
            

            // Operator
            table.AddColumn(fixedColumnWidth);

            // Workflow
            if (isWfSeparate)
            {
                table.AddColumn("4cm");
            }
                        
            int i = 0;
            // When the loop ends, i is either thresholder × round, where the break skipped that
            // step, or steps.Count − 1, where the loop ran out after adding it.
            for (int j = index; j < steps.Count; j++)
            {
                i = j;
                if (j == thresholder * round) break;
                table.AddColumn(fixedColumnWidth);
            }
            
            Row row = null;
            row = table.AddRow();
            // HeadingFormat repeats this row at the top of each page when one chunk's rows spill
            // onto several pages.
            row.HeadingFormat = true;
            
            row.Borders.Bottom.Visible = true;
            
            int cellId = 0;
            Cell cell = row.Cells[cellId];
            cell.Borders.Visible = true;
            cell.Shading.Color = Colors.BurlyWood;
            row.Borders.Bottom.Visible = true;
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Style = "Small";
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Оператор");
            if (isWfSeparate)
            {
                cell = row.Cells[++cellId];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                paragraph.Style = "Small";
                paragraph.Format.Alignment = ParagraphAlignment.Center;
                paragraph.AddText("Бизнес-процесс");
            }
            
            
            // Turns the last index into an exclusive end when this chunk reaches the last step. A
            // chunk boundary landing exactly on the last step is already an exclusive end.
            if (i == steps.Count - 1 && i != thresholder * round) i++;
            
            for (int j = index; j < i; j++)
            {
                cell = row.Cells[++cellId];
                cell.Borders.Visible = true;
                cell.Shading.Color = Colors.BurlyWood;
                row.Borders.Bottom.Visible = true;
                paragraph = cell.AddParagraph();
                paragraph.Style = "Small";
                paragraph.Format.Alignment = ParagraphAlignment.Center;
                paragraph.AddText(steps[j]);                
            }
            
            // Adds one row per operator in the same column order as the header; only the name cell
            // is shaded.
            foreach( StatisticStatusesRow value in values )
            {
                row = table.AddRow();
                int column = 0;
                AddTextToCell( row, column, value.Fio, true );
                if(isWfSeparate)
                    AddTextToCell( row, ++column, value.WorkflowName );

                for ( int j = index; j < i; j++ )
                {
                    AddTextToCell( row, ++column, value.StepStatistics[j].Count.ToString() );
                }
            }
            
            // With an empty step list, i stays 0, which equals steps.Count, so one table with only
            // the operator columns is added. Otherwise i is the first step of the next chunk and
            // becomes its start index, and round grows so the next boundary lies thresholder
            // further on.
            if (i == steps.Count)
            {
                section.Add( table );
            }
            else
            {
                round++;
                section.Add(table);
                section.AddPageBreak();
                CreateTable(section, i, values, steps, isWfSeparate, thresholder, round);
            }
        }

        /// <summary>
        /// True when (countSteps − 1) % treshold == 0: for 9 steps at 8 per page, 8 % 8 = 0. A
        /// one-step list also matches, since 0 % treshold is 0, while an empty list gives −1 in C#
        /// and does not.
        /// </summary>
        private bool IsDangerousCountStepsAndThreshold(int countSteps, int treshold)
        {
            int diff = (countSteps - 1) % treshold;
            return diff == 0;
        }

        /// <summary>
        /// Chooses the number of steps per page: 8, or 6 when a workflow column takes space, then
        /// one fewer in the case matched above. So 9 steps at 8 per page become pages of 7 and 2
        /// steps instead of 8 and 1. With no rows, no table is added at all.
        /// </summary>
        private void GetGeneralInfoTable(Section section, List<StatisticStatusesRow> values, List<string> steps)
        {
            int treshold = 8;

            if ( values.Count == 0 ) return;
            
            // Whether the workflow column appears is decided from the first row only, then applied
            // to every row.
            bool isWfSeparate = !string.IsNullOrEmpty(values.First().WorkflowName);            
            if(isWfSeparate) treshold -= 2;

            bool isDangerousCase = IsDangerousCountStepsAndThreshold(steps.Count, treshold);
            if(isDangerousCase) treshold--;

            CreateTable(section, 0, values, steps, isWfSeparate, treshold, 1);
        }

        /// <summary>
        /// Fills the cell at index with one left-aligned Small paragraph and a visible border;
        /// colored adds the Bisque shading used for operator names.
        /// </summary>
        public static void AddTextToCell( Row row, int index, string value, bool colored )
        {
            Cell cell = row.Cells[index];
            var paragraph = cell.AddParagraph();
            cell.Borders.Visible = true;
            if(colored)
                cell.Shading.Color = Colors.Bisque;

            paragraph.Style = "Small";
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText( value );
        }

        public static void AddTextToCell( Row row, int index, string value )
        {
            AddTextToCell(row, index, value, false);
        }

    }
}
