using BarcodeLib;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using PadegNet;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using System;
using System.Collections.Generic;
using System.IO;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Заявление об участии в ЭДО счетов-фактур либо о внесении изменений в учетные данные участника
    /// </summary>
    public class EdoSf_StatementOfParticipation : AbstractRender
    {
        private EdoSf_StatementOfParticipationData Data { get; set; }

        private readonly string tempFilePath;

        private readonly CustomPadeg customPadeg;

        /// <summary>
        /// Data must be non-null: CreateDocument runs in the constructor and reads Data throughout.
        /// The whole document is built before the constructor returns.
        /// </summary>
        public EdoSf_StatementOfParticipation(EdoSf_StatementOfParticipationData data, string tempFilePath, CustomPadeg customPadeg)
        {
            Data = data;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;
            CreateDocument();
        }

        private void CreateDocument()
        {
            this.document = new Document();

            this.document.Info.Title = "Aplication for registration user and create qualified certificate";
            this.document.Info.Author = "";

            DefineStyles();
            CreatePage();
        }

        private void DefineStyles()
        {
            Style style = this.document.Styles["Normal"];
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            // Every style derives from Normal, and each one sets its font explicitly so it does
            // not depend on the values inherited from Normal.
            style = this.document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Title", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 12;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;

            style = this.document.Styles.AddStyle("MonoSpace", "Normal");
            style.Font.Name = "Courier New";
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;
        }

        private void CreatePage()
        {
            Section section = this.document.AddSection();
            Unit A4Height;
            Unit A4Width;
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            section.PageSetup.LeftMargin = "2.0cm";
            section.PageSetup.TopMargin = "3.5cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";
            // WIDTH is the usable width between the margins: 21.0cm - 2.0cm - 1.5cm = 17.5cm. Every
            // table below sizes its last column from WIDTH, so a change to the margins flows into
            // all of them.
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out A4Width, out A4Height);
            Unit WIDTH = A4Width - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // The first page and the following pages get different headers. Only the primary
            // header carries the "(продолжение)" line.
            section.PageSetup.DifferentFirstPageHeaderFooter = true;
            section.PageSetup.HeaderDistance = "2cm";

            // No barcode number is passed, so the left header cell stays empty and no barcode
            // image is generated.
            section.Headers.FirstPage.Add(GetDocumentHeaderTable(WIDTH, null, false));
            section.Headers.Primary.Add(GetDocumentHeaderTable(WIDTH, null, true));

            section.Add(GetTitleParagraph());
            section.AddParagraph().AddLineBreak();

            section.Add(GetOrganizationInfoTable(
                WIDTH,  
                Data.OrganizationFullName, 
                Data.PersonRepresentingOrganizationPosition, 
                Data.PersonRepresentingOrganizationFio, 
                Data.PersonRepresentingOrganizationPowerDoc));

            section.Add(GetListTable(
                WIDTH, 
                Data.OrganizationFullName, 
                Data.OrganizationAddress, 
                Data.OrganizationInn, 
                Data.FioWithQualifiedCertificateDictionary, 
                Data.OrganizationContactInfo, 
                Data.OrganizationTaxAuthority, 
                Data.RoamingAgreement));


            section.AddParagraph().AddLineBreak();


            // A one-column, border-less, zero-padding wrapper table. KeepTogether makes the boss
            // signature, the registration block and the operator signature move to the next page
            // as one unit, so they never split across pages.
            Table signatureBlockTable = section.AddTable();
            signatureBlockTable.KeepTogether = true;
            signatureBlockTable.Borders.Width = 0;
            signatureBlockTable.LeftPadding = 0;
            signatureBlockTable.TopPadding = 0;
            signatureBlockTable.RightPadding = 0;
            signatureBlockTable.BottomPadding = 0;
            signatureBlockTable.AddColumn();

            // Order matters: the applicant's signature comes first, then the registration number
            // block, then the operator signature. The empty paragraphs between them are the only
            // vertical spacing.
            Cell signatureBlockCell = signatureBlockTable.AddRow().Cells[0];
            signatureBlockCell.Elements.Add(GetBossSignatureTable(WIDTH, Data.PersonRepresentingOrganizationPosition, Data.PersonRepresentingOrganizationFio));
            signatureBlockCell.AddParagraph();
            signatureBlockCell.Elements.Add(GetZenvenexRegistrationNumberAndDateTable(WIDTH));
            signatureBlockCell.AddParagraph();
            signatureBlockCell.Elements.Add(GetOperatorSignatureTable(WIDTH, null));
        }

        /// <summary>
        /// Renders the number as a Code 39 Extended image and returns the path of the image file.
        /// The asterisks are the Code 39 start and stop characters, and the same text is used as
        /// the printed label.
        /// </summary>
        private string GetDocumentBarcode(int barcode)
        {
            string text = $"*{barcode}*";
            string workPath = tempFilePath;

            // Path.GetRandomFileName gives each call its own file name in tempFilePath. The path
            // is added to tempFiles before anything is written, so it is listed even if encoding
            // or saving fails.
            string fileName = Path.Combine(workPath, Path.GetRandomFileName());
            tempFiles.Add(fileName);

            using (BarcodeLib.Barcode codeContainer = new BarcodeLib.Barcode())
            {
                TYPE codeType = TYPE.CODE39Extended;
                codeContainer.AlternateLabel = text;
                // The image is 205 by 30 pixels. Both the Barcode object and the Image are
                // disposed once the file has been saved.
                using (System.Drawing.Image image = codeContainer.Encode(codeType, text, 205, 30))
                {
                    image.Save(fileName);
                }
            }

            return fileName;
        }

        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode, bool isContinue)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Style = "Header";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // Header layout: a 4.0cm barcode cell on the left, and the remainder on the right for
            // the appendix caption (17.5cm - 4.0cm = 13.5cm).
            Unit W1 = "4.0cm";
            Unit W2 = WIDTH - W1;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            if (barcode != null)
            {
                cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Center;
                paragraph = cell.AddParagraph();

                string img = GetDocumentBarcode(barcode.Value);
                Image image = paragraph.AddImage(img);
                image.WrapFormat.Style = WrapStyle.None;

                paragraph = cell.AddParagraph();
                paragraph.AddText(barcode.Value.ToString());
            }

            cell = row.Cells[1];
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;

            // The caption wording depends on whether this is a change-of-data application or a
            // joining application. All the other IsApplicChangeData checks switch the text in the
            // same way.
            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("Приложение");
            }
            else
            {
                paragraph.AddText("Приложение №2 ");
            }
            
            paragraph.AddLineBreak();
            paragraph.AddText("к Регламенту присоединения к Оператору электронного документооборота");

            // This adds a second right-aligned paragraph to the same right cell, not a new row.
            if (isContinue)
            {
                cell = row.Cells[1];
                cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Right;

                paragraph.AddText("(продолжение)");
            }

            return table;
        }

        private Paragraph GetTitleParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";

            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("Заявление о внесении изменений в учетные данные участника электронного документооборота");
                paragraph.AddLineBreak();
                paragraph.AddText("счетов-фактур в электронном виде по телекоммуникационным каналам связи");
            }
            else
            {
                paragraph.AddText("Заявление об участии в электронном документообороте счетов-фактур");
                paragraph.AddLineBreak();
                paragraph.AddText("в электронном виде по телекоммуникационным каналам связи");
            }

            paragraph.AddLineBreak();

            return paragraph;
        }

        private Table GetOrganizationInfoTable(
            Unit WIDTH, 
            string organizationFullName, 
            string position, 
            string fio, 
            string powerDoc)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // Three columns: "в лице" in 2.0cm, then 3.0cm, then the rest (17.5cm - 5.0cm =
            // 12.5cm). Most rows merge all three with MergeRight = 2, and the label rows use a
            // narrower split.
            Unit W1 = "2.0cm";
            Unit W2 = "3.0cm";
            Unit W3 = WIDTH - W1 - W2;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W3);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            // MergeRight = 2 joins this cell with the two to its right, so the underlined value
            // spans the full width.
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(organizationFullName);

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            // Each filled line is followed by a small-font caption row describing what goes on the
            // line, the usual layout of a paper form.
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(полное наименование организации, включая организационно-правовую форму)");

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("далее - Организация,");

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("в лице");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();

            // An empty position leaves the underlined cell blank instead of passing an empty
            // string to the declension routine.
            if (!String.IsNullOrEmpty(position))
            {
                // When customPadeg asks for it, the position is taken as supplied in Data instead
                // of being declined automatically into the genitive. A null customPadeg always
                // falls back to DeclensionBLL.
                if (customPadeg != null && customPadeg.BossTitlePodit)
                {
                    paragraph.AddText(Data.PersonRepresentingOrganizationPositionCustomPadeg);
                }
                else
                {
                    paragraph.AddText(DeclensionBLL.GetAppointmentDeclension(position, DeclensionCase.Rodit));
                }
            }
            
            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(должность)");

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            if (!String.IsNullOrEmpty(fio))
            {
                // The same override rule applies to the representative's full name. A null
                // customPadeg, or a cleared BossName flag, uses automatic genitive declension.
                if (customPadeg != null && customPadeg.BossName)
                {
                    paragraph.AddText(Data.PersonRepresentingOrganizationFioCustomPadeg);
                }
                else
                {
                    paragraph.AddText(DeclensionBLL.GetSNPDeclensionFSAS(fio, DeclensionCase.Rodit));
                }
            }
            
            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(фамилия, имя, отчество)");

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("действующего на основании");
            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The basis document is always declined automatically into the genitive, with no
            // customPadeg override. An empty value leaves the underlined cell blank.
            if (!String.IsNullOrEmpty(powerDoc)) paragraph.AddText(DeclensionBLL.GetOfficeDeclension(powerDoc, DeclensionCase.Rodit));

            // The first AddRow only adds an empty spacer row before the legal-basis paragraph.
            row = table.AddRow();
            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            
            // The change application cites clause 2.2, and the joining application cites clause
            // 2.1.
            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("в соответствии с п. 2.2 Приложения к приказу Министерства финансов Российской Федерации от 05.02.2021 г. № 14н:");
            }
            else
            {
                paragraph.AddText("в соответствии с п. 2.1 Приложения к приказу Министерства финансов Российской Федерации от 05.02.2021 г. № 14н:");
            }
            

            return table;
        }

        /// <summary>
        /// Builds the numbered request items and the bordered data grid. The table has borders on
        /// by default, and the list-item rows turn them off per cell so that only the data rows are
        /// boxed.
        /// </summary>
        private Table GetListTable(
            Unit WIDTH,
            string organizationFullName,
            string organizationAddress,
            string inn,
            Dictionary<string, Dictionary<string, string>> qualifiedCertificates,
            string contactData,
            string taxAuthority,
            bool roamingAgreement)
        {
            Table table = new Table();

            table.Borders.Visible = true;
            table.Style = "Table";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            // The label column is 7.0cm wide, and the value column is 17.5cm - 7.0cm = 10.5cm.
            Unit W1 = "7.0cm";
            Unit W2 = WIDTH - W1;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // ContinuePreviousList = false starts the numbering at 1. Every later item sets
            // ContinuePreviousList = true, so the six items are numbered 1 to 6 in order, even
            // across the bordered rows in between.
            paragraph.Format.ListInfo =
                new ListInfo
                {
                    ContinuePreviousList = false,
                    ListType = ListType.NumberList1
                };

            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("Просит Оператора ЭДО внести изменения в учетные данные участника электронного документооборота.");
            }
            else
            {
                paragraph.AddText("Просит Оператора ЭДО подключить Организацию к обмену счетами-фактурами " +
                    "в электронном виде по телекоммуникационным каналам связи.");
            }
            

            row = table.AddRow();
            row.Borders.Visible = false;
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.ListInfo =
                new ListInfo
                {
                    ContinuePreviousList = true,
                    ListType = ListType.NumberList1
                };
            paragraph.AddText("Организация сообщает следующие сведения, которые будут переданы Оператором ЭДО в налоговый орган " +
                "по месту нахождения Организации:");

            row = table.AddRow();

            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Полное наименование Организации (фамилия, имя, отчество индивидуального предпринимателя)");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            // Null values print as empty cells, so the row still appears on the form.
            paragraph.AddText(organizationFullName ?? string.Empty);

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Место нахождения Организации (место жительства индивидуального предпринимателя)");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.AddText(organizationAddress ?? string.Empty);

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("ИНН Организации (индивидуального предпринимателя)");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.AddText(inn ?? string.Empty);

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Сведения о владельцах полученных квалифицированных сертификатов ключа проверки электронной " +
                "подписи и реквизиты квалифицированного сертификата ключа проверки электронной подписи:");

            if (qualifiedCertificates == null || qualifiedCertificates.Count == 0)
            {
                row = table.AddRow();
                cell = row.Cells[0];
                paragraph = cell.AddParagraph();
                paragraph.AddText("Сведения о владельцах полученных квалифицированных сертификатов ключа проверки электронной " +
                    "подписи и реквизиты квалифицированного сертификата ключа проверки электронной подписи:");
            }
            else
            {
                int number = 0;
                // Each certificate owner gets two rows, numbered N.1 and N.2 in dictionary
                // enumeration order. The dictionary key is the owner's name, and the inner
                // dictionary holds the certificate's attributes.
                foreach (KeyValuePair<string, Dictionary<string, string>> qualifiedCertificate in qualifiedCertificates)
                {
                    number++;

                    row = table.AddRow();
                    // KeepWith = 1 keeps the owner row on the same page as the attribute row that
                    // follows it.
                    row.KeepWith = 1;
                    cell = row.Cells[0];
                    // The inner border between the two rows of one certificate is hidden, so each
                    // certificate reads as a single box.
                    cell.Borders.Bottom.Visible = false;
                    paragraph = cell.AddParagraph();
                    paragraph.AddText($"{number}.1 Фамилия, имя, отчество владельца {number} квалифицированного сертификата");

                    cell = row.Cells[1];
                    cell.Borders.Visible = true;
                    cell.Borders.Bottom.Visible = false;
                    paragraph = cell.AddParagraph();
                    paragraph.AddText(qualifiedCertificate.Key ?? string.Empty);

                    row = table.AddRow();
                    cell = row.Cells[0];
                    cell.Borders.Top.Visible = false;
                    paragraph = cell.AddParagraph();
                    paragraph.AddText($"{number}.2 Реквизиты квалифицированного сертификата {number}");

                    cell = row.Cells[1];
                    cell.Borders.Visible = true;
                    cell.Borders.Top.Visible = false;
                    paragraph = cell.AddParagraph();

                    // Prints each attribute as "key:value" on its own line. The counter stops a
                    // trailing line break after the last attribute, and an empty inner dictionary
                    // leaves the cell blank.
                    int i = 0;
                    foreach (KeyValuePair<string, string> property in qualifiedCertificate.Value)
                    {
                        i++;
                        paragraph.AddText($"{property.Key}:{property.Value}");
                        if(i != qualifiedCertificate.Value.Count) paragraph.AddLineBreak();
                    }
                }
            }

            

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Контактные данные Организации (индивидуального предпринимателя)");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.AddText(contactData ?? string.Empty);

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Сведения о налоговом органе, в котором состоит на учете Организация (индивидуальный предприниматель)");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.AddText(taxAuthority ?? string.Empty);

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Сведения о согласии на предоставление сведений другому оператору документооборота");

            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            // The roaming consent is a bool, so the cell always shows one of the two fixed
            // phrases.
            paragraph.AddText(roamingAgreement ? "Согласен" : "Не согласен");

            // This zero-height row, sized Exactly and without borders, closes the bordered data
            // block before the numbered items resume.
            row = table.AddRow();
            row.Height = 0;
            row.HeightRule = MigraDocCore.DocumentObjectModel.Tables.RowHeightRule.Exactly;
            row.Borders.Visible = false;

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.ListInfo =
                new ListInfo
                {
                    ContinuePreviousList = true,
                    ListType = ListType.NumberList1
                };
            paragraph.AddText("Подписывая настоящее заявление, Организация подтверждает, что с Приказом Министерства финансов РФ " +
                "от 05.02.2021 г. № 14н ознакомлена и обязуется соблюдать все его положения.");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.ListInfo =
                new ListInfo
                {
                    ContinuePreviousList = true,
                    ListType = ListType.NumberList1
                };


            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("Организация является стороной обмена счетами-фактурами в электронном виде по " +
                "телекоммуникационным каналам связи через Оператора ЭДО.");
            }
            else
            {
                paragraph.AddText("Организация является стороной обмена счетами-фактурами в электронном виде по " +
                "телекоммуникационным каналам связи через Оператора ЭДО с даты подписания настоящего заявления.");
            }
            

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 1;
            cell.Borders.Visible = false;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.ListInfo =
                new ListInfo
                {
                    ContinuePreviousList = true,
                    ListType = ListType.NumberList1
                };
            paragraph.AddText("Настоящее заявление может быть оформлено на бумажном носителе либо в электронном виде в соответствии с " +
                "ФЗ № 63 от 6 апреля 2011 г. «Об электронной подписи».");

            return table;
        }

        /// <summary>
        /// The registration block is left blank to be filled in by hand. The fixed columns total
        /// 4.0 + 4.0 + 0.5 + 0.5 + 1.0 + 0.5 + 3.0 + 0.5 + 0.5 = 14.5cm, so the last column gets
        /// 17.5cm - 14.5cm = 3.0cm.
        /// </summary>
        private Table GetZenvenexRegistrationNumberAndDateTable(Unit WIDTH)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit W1 = "4.0cm";
            Unit W2 = "4.0cm";
            Unit W3 = "0.5cm";
            Unit W4 = "0.5cm";
            Unit W5 = "1.0cm";
            Unit W6 = "0.5cm";
            Unit W7 = "3.0cm";
            Unit W8 = "0.5cm";
            Unit W9 = "0.5cm";
            Unit W10 = WIDTH - W1 - W2 - W3 - W4 - W5 - W6 - W7 - W8 - W9;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;


            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W3);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W4);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W5);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W6);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W7);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W8);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W9);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W10);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            // MergeRight = 9 spans all ten columns, giving a full-width underline.
            cell.MergeRight = 9;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 9;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(заполняется уполномоченным лицом Удостоверяющего центра)");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 9;
            paragraph = cell.AddParagraph();
            if (Data.IsApplicChangeData)
            {
                paragraph.AddText("Данное Заявление о внесении изменений в учетные данные участника электронного документооборота счетов-фактур " +
                    "в электронной форме по телекоммуникационным каналам связи зарегистрировано за номером:");
            }
            else
            {
                paragraph.AddText("Данное Заявление об участии в электронном документообороте счетов-фактур " +
                    "в электронной форме по телекоммуникационным каналам связи зарегистрировано за номером:");
            }
            
            // The date line reads: "Регистрационный №" ___ от «__» ______ 20__ г. Each underlined
            // cell is a blank, and the literal characters sit in their own narrow columns.
            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("Регистрационный №");

            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[2];
            paragraph = cell.AddParagraph();
            paragraph.AddText("от");

            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddText("«");

            cell = row.Cells[4];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            cell = row.Cells[5];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("»");

            cell = row.Cells[6];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            cell = row.Cells[7];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("20");

            cell = row.Cells[8];
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[9];
            paragraph = cell.AddParagraph();
            paragraph.AddText("г.");

            return table;
        }

        /// <summary>
        /// The fixed columns total 7.5 + 1.5 + 1.0 + 0.6 + 2.0 + 0.5 + 0.7 + 1.0 + 1.0 = 15.8cm,
        /// leaving 17.5cm - 15.8cm = 1.7cm for the last column. Cells 2-4 are the signature line,
        /// and cells 6-9 hold the name.
        /// </summary>
        private Table GetOperatorSignatureTable(Unit WIDTH, string userName)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit W1 = "7.5cm";
            Unit W2 = "1.5cm";
            Unit W3 = "1.0cm";
            Unit W4 = "0.6cm";
            Unit W5 = "2.0cm";
            Unit W6 = "0.5cm";
            Unit W7 = "0.7cm";
            Unit W8 = "1.0cm";
            Unit W9 = "1.0cm";
            Unit W10 = WIDTH - W1 - W2 - W3 - W4 - W5 - W6 - W7 - W8 - W9;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;


            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W3);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W4);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W5);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W6);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W7);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W8);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W9);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W10);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Оператор ЭДО");
            paragraph.AddLineBreak();
            paragraph.AddText("АО «RALVOVIK»");

            // Cell 2 merged with the two cells to its right makes the signature blank. Its column
            // boundaries are shared with the date row below.
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            if (!String.IsNullOrEmpty(userName))
            {
                string surname;
                string givenName;
                string patronymic;

                DeclensionBLL.GetSNM(userName, out surname, out givenName, out patronymic);
                // Same "Surname I.O." shortening as in the boss signature, but there is no
                // custom-initials override. Each initial is taken only when its part is non-empty.
                string UserName = $"{surname} {(String.IsNullOrEmpty(givenName) ? string.Empty : givenName.Substring(0, 1) + ".")}{(String.IsNullOrEmpty(patronymic) ? string.Empty : patronymic.Substring(0, 1) + ".")}";

                paragraph.AddText($"/{UserName}/");
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Фамилия И.О.");

            // The date row reuses the same grid: «, day, », month over cells 4-6, "20", year,
            // "г.". Cell 0 stays empty.
            row = table.AddRow();
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddText("«");

            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("»");

            cell = row.Cells[4];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            cell = row.Cells[7];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("20");

            cell = row.Cells[8];
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[9];
            paragraph = cell.AddParagraph();
            paragraph.AddText("г.");

            return table;
        }

        /// <summary>
        /// Uses the same column grid as the operator signature, so the two signature blocks line up
        /// vertically.
        /// </summary>
        private Table GetBossSignatureTable(Unit WIDTH, string bossTitle, string bossName)
        {
            Table table = new Table();

            table.Borders.Visible = false;
            table.Style = "Table";

            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit W1 = "7.5cm";
            Unit W2 = "1.5cm";
            Unit W3 = "1.0cm";
            Unit W4 = "0.6cm";
            Unit W5 = "2.0cm";
            Unit W6 = "0.5cm";
            Unit W7 = "0.7cm";
            Unit W8 = "1.0cm";
            Unit W9 = "1.0cm";
            Unit W10 = WIDTH - W1 - W2 - W3 - W4 - W5 - W6 - W7 - W8 - W9;

            Column column = table.AddColumn(W1);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W2);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W3);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W4);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W5);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W6);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W7);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W8);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W9);
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn(W10);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row;
            Cell cell;
            Paragraph paragraph;

            row = table.AddRow();
            row.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The position is printed exactly as given here. Only the representative paragraph
            // above declines it.
            if (!String.IsNullOrEmpty(bossTitle)) paragraph.AddText(bossTitle);

            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            if (!String.IsNullOrEmpty(bossName))
            {
                string surname;
                string givenName;
                string patronymic;

                DeclensionBLL.GetSNM(bossName, out surname, out givenName, out patronymic);

                string UserName;

                // With BossInitials set, the pre-formatted initials from Data replace the ones
                // built from the split name. In that case the GetSNM results are computed but not
                // used.
                if (customPadeg != null && customPadeg.BossInitials)
                {
                    UserName = Data.PersonRepresentingOrganizationInitialsCustomPadeg;
                }
                else
                {
                    // Builds "Surname I.O." from the split parts. Substring(0, 1) only runs after
                    // an IsNullOrEmpty check, so a missing first name or patronymic drops that
                    // initial instead of throwing. For example, parts "Ivanov", "Petr" and an
                    // empty third give "Ivanov P.".
                    UserName = $"{surname} {(String.IsNullOrEmpty(givenName) ? string.Empty : givenName.Substring(0, 1) + ".")}{(String.IsNullOrEmpty(patronymic) ? string.Empty : patronymic.Substring(0, 1) + ".")}";
                }

                paragraph.AddText($"/{UserName}/");
            }

            row = table.AddRow();
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("должность уполномоченного лица организации");

            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");

            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = MigraDocCore.DocumentObjectModel.Tables.VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("Фамилия И.О.");

            row = table.AddRow();
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Right;
            paragraph.AddText("«");

            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("»");

            cell = row.Cells[4];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            cell = row.Cells[7];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("20");

            cell = row.Cells[8];
            cell.Borders.Bottom.Visible = true;

            cell = row.Cells[9];
            paragraph = cell.AddParagraph();
            paragraph.AddText("г.");

            // The stamp-place mark is indented by a tab in the first column.
            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddTab();
            paragraph.AddText("М.П.");

            return table;
        }
    }
}
