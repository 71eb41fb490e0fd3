using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using Ru.TorvaTro.MiraLix.Classes;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using System.Collections.Generic;
using BarcodeLib;
using System.Drawing;
using PadegNet;
using System.IO;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Заявление на создание квалифицированного сертификата
    /// ключа проверки электронной подписи
    /// 
    /// приложение №3
    /// к Регламенту УЦ
    /// </summary>
    public class AppForUser_Qualified_Render : AbstractRender
    {
        private readonly string tempFilePath;
        private readonly CustomPadeg customPadeg;
        private Ex.User user = null;
        private bool custom_cert_life = false;

        public AppForUser_Qualified_Render(Ex.User user, string tempFilePath, CustomPadeg customPadeg)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;
            // This is computed once at construction. It decides whether the request sentence in
            // the organisation table ends with the warrant end date.
            custom_cert_life = CustomCertLife.IsCustom(user);
            // The whole document is built eagerly in the constructor, so every field above must be
            // assigned before this call.
            CreateDocument();
        }

        private void CreateDocument()
        {
            // Create a new MigraDoc document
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
            section.PageSetup.PageFormat = PageFormat.A4;
            section.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;
            section.PageSetup.LeftMargin = "2.0cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            Unit pageWidth;
            Unit pageHeight;
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out pageWidth, out pageHeight);
            // The usable width is the A4 width minus the 2.0 cm left and 1.5 cm right margins:
            // 21.0 − 2.0 − 1.5 = 17.5 cm. Every table takes this value and sizes its last column
            // from it.
            Unit tableWidth = pageWidth - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            // шапка документа, используемая отдельно
            AddHeaderBarcode(section);

            section.Add(this.GetDocumentHeaderTable(tableWidth, null, false));
            section.Add(this.GetTitleParagraph());
            section.Add(this.GetOrganizationInfoTable(tableWidth,
                user.OrgFullName,
                user.BossTitle,
                user.BossName,
                user.BossPower,
                user.UserName,
                user.UserPassportSn,
                user.UserPassportIssuerAndDate
                ));
            section.Add(this.GetCertificateDataTable(tableWidth, user.UserDn, user.ExSystem));
            section.Add(this.GetPersonalDataAgreementTable(tableWidth,
                user.UserName,
                user.UserPassportSn,
                user.UserPassportIssuerAndDate));

            section.Add(this.GetUserSignatureTable(tableWidth, user.UserName));
            section.AddParagraph().AddLineBreak();
            section.Add(this.GetBossSignatureTable(tableWidth, user.BossTitle, user.BossName));
            // Page 1 ends here. The request text and the consents always start on a new page under
            // a header marked as a continuation.
            section.AddPageBreak();

            // продолжение аащвления
            section.Add(this.GetDocumentHeaderTable(tableWidth, null, true));
            section.AddParagraph().AddLineBreak();
            // печать запроса в base64
            section.Add(this.GetPrintBase64RequestParagraph(tableWidth, user.CertificateRequestB64));

            // add certificate life consent
            if (user.RequestLiveUntil.HasValue)
            {
                section.AddParagraph().AddLineBreak();
                // The order matters: the consent sentence comes first, then the date table it ends
                // with, then the parenthetical source reference.
                this.PrintConsentValidityKeyText(section);
                this.PrintConsentValidityKey(section);
                this.PrintGTAIText(section);
            }
            section.AddParagraph().AddLineBreak();
            GetPersonalDataExtendedAgreementParagraph(section);
            section.AddParagraph().AddLineBreak();
            // The user signs the second page a second time, under the extended personal-data
            // consent.
            section.Add(this.GetUserSignatureTable(tableWidth, user.UserName));
            section.AddParagraph().AddLineBreak();
        }

        private void AddHeaderBarcode(Section section)
        {
            // Without an order number the page starts directly with the header table and no
            // barcode image is added.
            if (string.IsNullOrEmpty(user.OrderNumber)) return;

            // Code 39 uses '*' as the start and stop character, so the order number is wrapped in
            // asterisks. With CODE39Extended, lowercase letters and other ASCII characters can be
            // encoded too.
            string code = $"*{user.OrderNumber}*";
            string tmpPath = tempFilePath;
            // Each barcode gets a unique random file name inside tempFilePath. The path is
            // recorded in tempFiles because MigraDoc loads the image from disk later, at render
            // time, so the file has to outlive this method.
            string path = Path.Combine(tmpPath, Path.GetRandomFileName());
            tempFiles.Add(path);

            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                TYPE type = TYPE.CODE39Extended;
                b.IncludeLabel = true;
                b.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8.0f, FontStyle.Bold);
                b.AlternateLabel = code;

                // The image is encoded at 205×30 pixels and saved in the default format Image.Save
                // uses when no format is given.
                using (System.Drawing.Image img = b.Encode(type, code, 205, 30))
                {
                    img.Save(path);
                }
            }

            var image = section.AddImage(path);
            image.WrapFormat.Style = WrapStyle.TopBottom;
        }

        private string GetDocumentBarcode(int barcode)
        {
            // Same Code 39 framing as the header barcode, but with no label font set, so the label
            // uses the library default.
            string code = $"*{barcode}*";
            string tmpPath = tempFilePath;
            string path = Path.Combine(tmpPath, Path.GetRandomFileName());
            tempFiles.Add(path);

            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                TYPE type = TYPE.CODE39Extended;
                b.AlternateLabel = code;

                using (System.Drawing.Image img = b.Encode(type, code, 205, 30))
                {
                    img.Save(path);
                }
            }

            return path;
        }

        /// <summary>
        /// Creates the table with the document's header
        /// </summary>
        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode, bool isContinue)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Header";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "4.0cm";
            Unit c2Width = WIDTH - c1Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            // c1
            if (barcode != null)
            {
                Cell cell = row.Cells[0];
                cell.Format.Alignment = ParagraphAlignment.Center;
                cell.VerticalAlignment = VerticalAlignment.Center;
                Paragraph p = cell.AddParagraph();

                // This branch runs only when a barcode number is passed. Both calls in CreatePage
                // pass null, so the left header cell stays empty there.
                string path = GetDocumentBarcode(barcode.Value);
                var image = p.AddImage(path);
                image.WrapFormat.Style = WrapStyle.TopBottom;

                p = cell.AddParagraph();
                p.AddText(barcode.Value.ToString());
            }

            // c2
            Cell cell2 = row.Cells[1];
            cell2.VerticalAlignment = VerticalAlignment.Top;
            Paragraph p2 = cell2.AddParagraph();
            p2.Format.Alignment = ParagraphAlignment.Right;
            p2.AddText("Приложение №3 к Регламенту Удостоверяющего центра АО «Вектор»");
            p2.AddLineBreak();
            p2.AddText("по созданию и управлению квалифицированными");
            p2.AddLineBreak();
            p2.AddText("сертификатами ключей проверки электронной подписи");
            p2.AddLineBreak();
            p2.AddText("(Форма заявления на создание квалифицированного сертификата ключа проверки электронной подписи)");

            // line 2
            row = table.AddRow();
            row.Style = "TableSmall";
            cell2 = row.Cells[0];
            cell2.VerticalAlignment = VerticalAlignment.Top;
            p2 = cell2.AddParagraph();
            p2.Format.Alignment = ParagraphAlignment.Left;
            p2.AddText("Для юридических лиц");

            if (isContinue)
            {
                cell2 = row.Cells[1];
                cell2.VerticalAlignment = VerticalAlignment.Top;
                p2 = cell2.AddParagraph();
                p2.Format.Alignment = ParagraphAlignment.Right;
                p2.AddText("(продолжение)");
            }

            return table;
        }

        /// <summary>
        /// Creates the document's title paragraph
        /// </summary>
        private Paragraph GetTitleParagraph()
        {
            Paragraph paragraph = new Paragraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.Style = "Title";
            paragraph.AddText("Заявление на создание квалифицированного сертификата");
            paragraph.AddLineBreak();
            paragraph.AddText("ключа проверки электронной подписи");
            paragraph.AddLineBreak();
            paragraph.AddText("(регистрация на основании файла запроса на сертификат)");
            paragraph.AddLineBreak();

            return paragraph;
        }

        private Table GetOrganizationInfoTable(Unit WIDTH,
            string organizationFullName,
            string bossTitle,
            string bossName,
            string bossPower,
            string userName,
            string userPassportSn,
            string userPassportIssuerAndDate)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "2.0cm";
            Unit c2Width = "3.0cm";
            Unit c3Width = WIDTH - c1Width - c2Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(organizationFullName);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(полное наименование организации, включая организационно-правовую форму)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("в лице");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            if (!String.IsNullOrEmpty(bossTitle))
            {
                if (customPadeg != null && customPadeg.BossTitlePodit)
                {
                    // When this override is set, the pre-declined genitive title is printed as
                    // stored. Otherwise the title is declined automatically into the genitive case
                    // ("в лице" + genitive).
                    paragraph.AddText(user.CustomBossTitlePoditPadeg);
                }
                else
                {
                    paragraph.AddText(DeclensionBLL.GetAppointmentDeclension(bossTitle, DeclensionCase.Rodit));
                }
            }


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(должность)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!String.IsNullOrEmpty(bossName))
            {
                if (customPadeg != null && customPadeg.BossName)
                {
                    paragraph.AddText(user.CustomBossNamePadeg);
                }
                else {
                    // The boss's full name is declined into the genitive case to follow "в лице".
                    paragraph.AddText(DeclensionBLL.GetSNPDeclensionFSAS(bossName, DeclensionCase.Rodit));
                }
            }


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(фамилия, имя, отчество)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("действующего на основании");
            cell = row.Cells[2];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!String.IsNullOrEmpty(bossPower))
                paragraph.AddText(DeclensionBLL.GetOfficeDeclension(bossPower, DeclensionCase.Rodit));

            // This row is intentionally left empty. It adds vertical space between the authority
            // line and the request text.
            row = table.AddRow(); // пустая строка

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // а в случае произвольного срока - текст другой.
            string text1 = "просит сформировать ключи электронной подписи и создать сертификат ключа проверки электронной подписи на предоставленный ключевой носитель";
            if (custom_cert_life)
            {
                // The custom-term wording appends the warrant end date formatted as dd.MM.yyyy,
                // for example "до 31.12.2025". The period is added after this branch, so it closes
                // the sentence in both cases.
                text1 += " со сроком действия до " + user.UserWarrantDateTo.ToString("dd.MM.yyyy");
            }
            paragraph.AddText(text1 + ".");

            paragraph = cell.AddParagraph();
            paragraph.AddText("В качестве владельца сертификата ключа проверки электронной подписи наряду с указанием в сертификате наименования нашей организации прошу указать следующего полномочного представителя, действующего от имени нашей организации - Пользователя Удостоверяющего центра");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!String.IsNullOrEmpty(userName))
            {
                if (customPadeg != null && customPadeg.UserNameVinit)
                {
                    paragraph.AddText(user.CustomUserNameVinit);
                }
                else {
                    // The representative's name is in the accusative case because it is the object
                    // of "прошу указать".
                    paragraph.AddText(DeclensionBLL.GetSNPDeclensionFSAS(userName, DeclensionCase.Vinit));
                }
            }


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(фамилия, имя, отчество полномочного представителя)");

            return table;
        }

        private Table GetCertificateDataTable(Unit WIDTH, Dictionary<string, string> userDn, ExternalSystemType systemType)
        {
            Table table = new Table();
            table.Borders.Visible = true;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "5.0cm";
            Unit c2Width = "8.5cm";
            Unit c3Width = WIDTH - c1Width - c2Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            cell.MergeRight = 2;
            cell.Borders.Visible = false;
            cell.Borders.Bottom.Visible = true;
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("В сертификат ключа проверки электронной подписи прошу занести следующие идентификационные данные:");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("CommonName (CN)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // Missing DN keys print as an empty cell, so the row is always present. The lookup
            // reads user.UserDn, while the check uses the userDn parameter, and the caller passes
            // the same dictionary.
            paragraph.AddText(userDn.ContainsKey("CN") ? user.UserDn["CN"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            Paragraph paragraph1 = cell.AddParagraph();
            paragraph1.Format.Alignment = ParagraphAlignment.Left;
            cell = row.Cells[1];
            cell.MergeRight = 1;
            Paragraph paragraph2 = cell.AddParagraph();
            paragraph2.Format.Alignment = ParagraphAlignment.Left;
            // OGRN takes precedence over OGRNIP. With neither key present, a combined label is
            // printed and the value is left blank.
            if (userDn.ContainsKey("OGRN"))
            {
                paragraph1.AddText("OGRN");
                paragraph2.AddText(user.UserDn["OGRN"]);
            }
            else if (userDn.ContainsKey("OGRNIP"))
            {
                paragraph1.AddText("OGRNIP");
                paragraph2.AddText(user.UserDn["OGRNIP"]);
            }
            else
            {
                paragraph1.AddText("OGRN/OGRNIP");
                paragraph2.AddText(String.Empty);
            }

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("INN");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("INN") ? userDn["INN"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("CountryName (C)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("C") ? userDn["C"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("State (S)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("S") ? userDn["S"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Locality (L)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("L") ? userDn["L"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("StreetAddress (STREET)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("STREET") ? userDn["STREET"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("OrganizationName (O)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("O") ? userDn["O"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("OrganizationUnitName (OU)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("OU") ? userDn["OU"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Title (T)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("T") ? userDn["T"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Surname (SN)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("SN") ? userDn["SN"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("GivenName (GN)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The GivenName row is looked up under the key "G", not "GN".
            paragraph.AddText(userDn.ContainsKey("G") ? userDn["G"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("SNILS");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("SNILS") ? userDn["SNILS"] : String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("E-mail (E)");
            cell = row.Cells[1];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userDn.ContainsKey("E") ? userDn["E"] : String.Empty);

            // The UnstructuredName row appears only when the key is present. Every other DN row is
            // always printed.
            if (userDn.ContainsKey("UN"))
            {
                // 'UN'
                row = table.AddRow();
                row.VerticalAlignment = VerticalAlignment.Bottom;
                cell = row.Cells[0];
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddText("UnstructuredName (UN)");
                cell = row.Cells[1];
                cell.MergeRight = 1;
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddText(userDn["UN"]);
            }

            row = table.AddRow();
            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("ExtendedKeyUsage");

            Dictionary<string, string> items = new Dictionary<string, string>() {
                { "Проверка подлинности клиента", "(1.3.6.1.5.5.7.3.2)" },
                { "Защищенная электронная почта", "(1.3.6.1.5.5.7.3.4)" },
                { "Пользователь Центра Регистрации", "(1.2.643.2.2.34.6)" }
            };

            // This OID is added only for the ETRAN external system. Dictionary insertion order is
            // kept when the items are enumerated, so it is printed last.
            if (user.ExSystem == ExternalSystemType.ASOUP_ETrans)
            {
                items.Add("Пользователь системы ЭТРАН", "(1.2.643.3.37.2.1.1.1)");
            }

            // All usage entries stack as paragraphs inside the same row: names in column 1, OIDs
            // in column 2. The label cell in column 0 spans the whole block.
            foreach (var kvp in items)
            {
                cell = row.Cells[1];
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Right;
                paragraph.AddText(kvp.Key);

                cell = row.Cells[2];
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddText(kvp.Value);
            }

            // класс средств УЦ
            Dictionary<string, string> classes = new Dictionary<string, string>() {
                { "Класс средств УЦ КС1", "(1.2.643.100.114.1)" },
                { "Класс средств УЦ КС2", "(1.2.643.100.114.2)" },
                { "Класс средств ЭП КС1", "(1.2.643.100.113.1)" },
                { "Класс средств ЭП КС2", "(1.2.643.100.113.2)" }
            };

            // The class OIDs are appended to the same row after the usage OIDs. They are not
            // placed in a separate row.
            foreach (var kvp in classes)
            {
                cell = row.Cells[1];
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Right;
                paragraph.AddText(kvp.Key);

                cell = row.Cells[2];
                paragraph = cell.AddParagraph();
                paragraph.Format.Alignment = ParagraphAlignment.Left;
                paragraph.AddText(kvp.Value);
            }

            return table;
        }

        private Table GetPersonalDataAgreementTable(Unit WIDTH,
            string userName,
            string userPassportSn,
            string userPassportIssuerAndDate)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "2.1cm";
            Unit c2Width = "3.5cm";
            Unit c3Width = "1.5cm";
            Unit c4Width = WIDTH - c1Width - c2Width - c3Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c4Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            Paragraph paragraph = cell.AddParagraph();
            paragraph.AddText("Настоящим");
            cell = row.Cells[1];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userName ?? String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[1];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(фамилия, имя, отчесто полномочного представителя)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.AddText("паспорт");
            cell = row.Cells[1];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userPassportSn ?? String.Empty);
            cell = row.Cells[2];
            paragraph = cell.AddParagraph();
            paragraph.AddText("выдан");
            cell = row.Cells[3];
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText(userPassportIssuerAndDate ?? String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[1];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(серия и номер паспорта)");
            cell = row.Cells[3];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(кем и когда выдан)");

            row = table.AddRow();
            cell = row.Cells[0];
            cell.MergeRight = 3;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("соглашается с обработкой своих персональных данных АО «Вектор» и признает, что персональные данные, заносимые в сертификаты ключей проверки электронной подписи, относятся к общедоступным персональным данным.");

            return table;
        }

        private Table GetUserSignatureTable(Unit WIDTH, string userName)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "7.5cm";
            Unit c2Width = "1.5cm";
            Unit c3Width = "1.0cm";
            Unit c4Width = "0.6cm";
            Unit c5Width = "2.0cm";
            Unit c6Width = "0.5cm";
            Unit c7Width = "0.7cm";
            Unit c8Width = "1.0cm";
            Unit c9Width = "1.0cm";
            // The ten columns must add up to WIDTH. The nine fixed columns take 14.8 cm, so on the
            // 17.5 cm page the last column gets 2.7 cm.
            Unit c10Width = WIDTH - c1Width - c2Width - c3Width - c4Width - c5Width - c6Width - c7Width - c8Width - c9Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c4Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c5Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c6Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c7Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c8Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c9Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c10Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Пользователь Удостоверяющего центра");
            paragraph.AddLineBreak();
            paragraph.AddText("АО «Вектор»");
            // Columns 2–4 are merged to form the signature line, and columns 6–9 are merged for
            // the printed name. The "«dd» month 20yy г." row below reuses the narrow columns 1–9.
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            string userSurname, userName1, userPatronymic;
            if (!String.IsNullOrEmpty(userName))
            {
                // GetSNM splits the full name into surname, given name and patronymic. Any of the
                // three may come back null or empty, and the lines below handle that.
                DeclensionBLL.GetSNM(userName, out userSurname, out userName1, out userPatronymic);
                string user_sn = userSurname ?? String.Empty;
                // The given-name initial is the first character followed by a dot, and empty parts
                // collapse to nothing. For example, surname "Ivanov", name "Petr", patronymic
                // "Sergeevich" gives "Ivanov P.S.". When only the surname is known, the result is
                // "Ivanov " with a trailing space.
                string user_gn = (String.IsNullOrEmpty(userName1) ? String.Empty : (userName1.Substring(0, 1) + ".") ?? String.Empty);
                string user_pn = (String.IsNullOrEmpty(userPatronymic) ? String.Empty : (userPatronymic.Substring(0, 1) + ".") ?? String.Empty);
                string result = $"{user_sn} {user_gn}{user_pn}";

                // When the CustomPadeg flag is set, the stored initials replace the computed ones.
                // The slashes are added here either way, so the stored value must not include
                // them.
                if (customPadeg != null && customPadeg.UserInitials)
                {
                    paragraph.AddText("/" + user.CustomUserInitials + "/");
                }
                else {
                    paragraph.AddText("/" + result + "/");
                }
            }


            row = table.AddRow();
            row.Style = "TableSmall";
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = VerticalAlignment.Top;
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

            return table;
        }

        private Table GetBossSignatureTable(Unit WIDTH, string bossTitle, string bossName)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "7.5cm";
            Unit c2Width = "1.5cm";
            Unit c3Width = "1.0cm";
            Unit c4Width = "0.6cm";
            Unit c5Width = "2.0cm";
            Unit c6Width = "0.5cm";
            Unit c7Width = "0.7cm";
            Unit c8Width = "1.0cm";
            Unit c9Width = "1.0cm";
            Unit c10Width = WIDTH - c1Width - c2Width - c3Width - c4Width - c5Width - c6Width - c7Width - c8Width - c9Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c4Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c5Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c6Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c7Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c8Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c9Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c10Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            cell.Borders.Bottom.Visible = true;
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            if (!String.IsNullOrEmpty(bossTitle))
            {
                if (customPadeg != null && customPadeg.BossTitle)
                {
                    paragraph.AddText(user.CustomBossTitleImenitPadeg);
                }
                else {
                    // The imenitive (nominative) case is used under the signature. The stored
                    // custom form replaces it only when its own flag is set, which is a different
                    // flag from the genitive one used in the organisation table.
                    paragraph.AddText(bossTitle);
                }
            }

            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;

            string bossSurname, bossName1, bossPatronymic;
            if (!String.IsNullOrEmpty(bossName))
            {
                DeclensionBLL.GetSNM(bossName, out bossSurname, out bossName1, out bossPatronymic);
                string boss_sn = bossSurname ?? String.Empty;
                // Same initials rule as for the user: "Surname N.P.", with missing parts dropped.
                string boss_gn = (String.IsNullOrEmpty(bossName1) ? String.Empty : (bossName1.Substring(0, 1) + ".") ?? String.Empty);
                string boss_pn = (String.IsNullOrEmpty(bossPatronymic) ? String.Empty : (bossPatronymic.Substring(0, 1) + ".") ?? String.Empty);
                string result = $"{boss_sn} {boss_gn}{boss_pn}";

                // When the override flag is set, the stored boss initials are printed inside the
                // slashes in place of the computed ones.
                if (customPadeg != null && customPadeg.BossInitials)
                {
                    paragraph.AddText("/" + user.CustomBossInitials + "/");
                }
                else {
                    paragraph.AddText("/" + result + "/");
                }
            }


            row = table.AddRow();
            row.Style = "TableSmall";
            cell = row.Cells[0];
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("должность уполномоченного лица организации");
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = VerticalAlignment.Top;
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

            row = table.AddRow();
            cell = row.Cells[0];
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            // The tab shifts "М.П." in from the left edge of the first cell.
            paragraph.AddTab();
            paragraph.AddText("М.П.");

            return table;
        }

        private Paragraph GetPrintBase64RequestParagraph(Unit WIDTH, string certificateRequestInBase64)
        {
            Paragraph p = new Paragraph();
            p.AddFormattedText("Текст запроса на сертификат ключа подписи формата PKCS#10 в кодировке Base64:", TextFormat.Bold);
            p.AddLineBreak();
            p.AddFormattedText("-----BEGIN NEW CERTIFICATE REQUEST-----", "MonoSpace");
            p.AddLineBreak();
            // The request is decoded and re-encoded only to normalise its layout: InsertLineBreaks
            // wraps the Base64 at 76 characters so the monospace block fits the page width. A
            // string that is not valid Base64 throws FormatException here, and a null request
            // throws ArgumentNullException, so the whole document fails to build.
            string reqFormattet = Convert.ToBase64String(Convert.FromBase64String(certificateRequestInBase64), Base64FormattingOptions.InsertLineBreaks);
            p.AddFormattedText(reqFormattet, "MonoSpace");
            p.AddLineBreak();
            p.AddFormattedText("-----END NEW CERTIFICATE REQUEST-----", "MonoSpace");
            p.AddLineBreak();

            return p;
        }

        private void PrintConsentValidityKeyText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            // When the user has a lifetime date, the wording states only the end date. Otherwise
            // it states a one-year term ending no later than the printed date.
            if (user.IsCertLifeDateExists)
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи истекает не позднее");
            }
            else
            {
                paragraph.AddText("Согласен с тем, что срок действия моего ключа квалифицированной электронной подписи составляет один год со сроком окончания его действия не позднее");
            }
            // The trailing empty paragraph ends the sentence block. The date table that follows
            // then completes the sentence on the next line.
            paragraph = section.AddParagraph();
        }

        private void PrintGTAIText(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("(в соответствии с «ЖТЯИ.00088-01 95 01. КриптоПро CSP. Правила пользования»).");
            paragraph = section.AddParagraph();
        }

        private void PrintConsentValidityKey(Section section)
        {
            // Create the item table
            Table table = section.AddTable();
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            // This table is indented 0.5 cm so the date lines up under the indented consent text.
            // The seven columns together take 5.2 cm.
            table.Rows.LeftIndent = "0.5cm";

            // Before you can add a row, you must define the columns
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("2cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.7cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;
            table.AddColumn("0.5cm").Format.Alignment = ParagraphAlignment.Left;

            // date row
            var row = table.AddRow();
            // The caller only adds this table when RequestLiveUntil has a value, so .Value does
            // not throw while that guard in CreatePage stays in place.
            var date = user.RequestLiveUntil.Value;

            row[0].Format.Alignment = ParagraphAlignment.Right;
            row[0].AddParagraph("«");
            row[1].Borders.Bottom.Visible = true;
            row[1].AddParagraph(date.Day.ToString());
            row[2].Format.Alignment = ParagraphAlignment.Left;
            row[2].AddParagraph("»");
            // The month is written as a word by MonthToString and goes into the 2 cm column.
            row[3].AddParagraph(this.MonthToString(date.Month));
            row[3].Borders.Bottom.Visible = true;
            row[3].Format.Alignment = ParagraphAlignment.Center;
            row[4].Format.Alignment = ParagraphAlignment.Right;
            row[4].AddParagraph("20");
            row[5].Borders.Bottom.Visible = true;
            row[5].Format.Alignment = ParagraphAlignment.Left;
            // Only the last two digits of the year are printed, because the form already shows the
            // fixed "20" prefix in the previous cell. For example, 2027 prints "27". A year
            // outside 1000–9999 would produce a different number of digits.
            row[5].AddParagraph(date.Year.ToString().Substring(2));
            row[6].Format.Alignment = ParagraphAlignment.Center;
            row[6].AddParagraph("г.");
        }

        private void GetPersonalDataExtendedAgreementParagraph(Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("В соответствии с Федеральным законом от 27.07.2006 № 152-ФЗ «О персональных данных» я признаю, что персональные данные, заносимые в сертификаты ключей подписей, владельцем которых являюсь, относятся к общедоступным персональным данным и выражаю Согласие на осуществление со всеми персональными данными, указанными мною в настоящем Заявлении, а также в предоставленных мной документах, следующих действий: сбор, систематизацию, накопление, хранение, уточнение (обновление, изменение), использование, распространение, обезличивание, блокирование, уничтожение (далее – обработка), а также их обработку путем осуществления со мной прямых контактов с помощью средств связи, на весь срок действия настоящего согласия.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Обработка персональных данных осуществляется  Удостоверяющим центром АО «Вектор» на бумажном и электронном носителях с использованием автоматизированных систем.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Настоящее согласие действует до полного исполнения взаимных обязательств по Договору, заключенному путем присоединения в порядке, предусмотренном ст. 428 Гражданского кодекса РФ, а также последующие 5 (пять) лет. По истечении указанного срока действие согласия считается продленным на каждые следующие 5 (пять) лет, при условии отсутствия в  Удостоверяющем центре АО «Вектор» сведений о его отзыве.");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("По истечении срока действия настоящего согласия или в случае его отзыва уполномочиваю Удостоверяющий центр АО «Вектор» уничтожить только те персональные данные, дальнейшая обработка которых не предусмотрена законодательством Российской Федерации.");

            paragraph = section.AddParagraph();
        }

        private Table GetCftoConfirmTable(Unit WIDTH, string organizationName, string userName)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "5.0cm";
            Unit c2Width = "1.5cm";
            Unit c3Width = "2.5cm";
            Unit c4Width = "2.5cm";
            Unit c5Width = WIDTH - c1Width - c2Width - c3Width - c4Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c4Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c5Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            Paragraph paragraph = cell.AddParagraph();
            paragraph.AddText("Настоящим подтверждаю, что");
            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            // A null organisation name prints as an empty underlined field.
            paragraph = cell.AddParagraph(organizationName ?? String.Empty);

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[1];
            cell.MergeRight = 3;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(наименование организации)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 1;
            paragraph = cell.AddParagraph();
            // Columns 0–1 hold the text, and the merged columns 2–3 hold the representative's
            // initials. Column 4 continues the sentence.
            paragraph.AddText("является участником системы ЭТРАН, а");
            cell = row.Cells[2];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();

            string userSurname, userName1, userPatronymic;
            if (!String.IsNullOrEmpty(userName))
            {
                DeclensionBLL.GetSNM(userName, out userSurname, out userName1, out userPatronymic);
                string user_sn = userSurname ?? String.Empty;
                // Same initials rule as in the signature tables. Here the result is printed
                // without the surrounding slashes.
                string user_gn = (String.IsNullOrEmpty(userName1) ? String.Empty : (userName1.Substring(0, 1) + ".") ?? String.Empty);
                string user_pn = (String.IsNullOrEmpty(userPatronymic) ? String.Empty : (userPatronymic.Substring(0, 1) + ".") ?? String.Empty);
                string result = $"{user_sn} {user_gn}{user_pn}";
                if (customPadeg != null && customPadeg.UserInitials)
                {
                    paragraph.AddText(user.CustomUserInitials);
                }
                else {
                    paragraph.AddText(result);
                }
            }

            cell = row.Cells[4];
            paragraph = cell.AddParagraph();
            paragraph.AddText("является его");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[2];
            cell.MergeRight = 1;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(Ф.И.О. заявителя/пользователя)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 2;
            paragraph = cell.AddParagraph();
            paragraph.AddText("уполномоченным представителем. Личность заявителя");
            cell = row.Cells[3];
            cell.MergeRight = 1;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();

            string user_sn1, user_gn1, user_pn1;
            if (!String.IsNullOrEmpty(userName))
            {
                // The initials are computed a second time for the identity line. Unlike the line
                // above, this one never uses the custom override.
                DeclensionBLL.GetSNM(userName, out user_sn1, out user_gn1, out user_pn1);
                string user_sn = user_sn1 ?? String.Empty;
                string user_gn = (String.IsNullOrEmpty(user_gn1) ? String.Empty : (user_gn1.Substring(0, 1) + ".") ?? String.Empty);
                string user_pn = (String.IsNullOrEmpty(user_pn1) ? String.Empty : (user_pn1.Substring(0, 1) + ".") ?? String.Empty);
                string result = $"{user_sn} {user_gn}{user_pn}";
                paragraph.AddText(result);
            }


            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            cell = row.Cells[3];
            cell.MergeRight = 1;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("(Ф.И.О. заявителя/пользователя)");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            cell = row.Cells[0];
            cell.MergeRight = 4;
            paragraph = cell.AddParagraph();
            paragraph.AddText("установлена и соответствует паспортным данным указанным в настоящем заявлении.");

            return table;
        }

        private Table GetCftoSignatureTable(Unit WIDTH)
        {
            Table table = new Table();
            table.Borders.Visible = false;
            table.Style = "Table";
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit c1Width = "7.5cm";
            Unit c2Width = "1.5cm";
            Unit c3Width = "1.0cm";
            Unit c4Width = "0.6cm";
            Unit c5Width = "2.0cm";
            Unit c6Width = "0.5cm";
            Unit c7Width = "0.7cm";
            Unit c8Width = "1.0cm";
            Unit c9Width = "1.0cm";
            Unit c10Width = WIDTH - c1Width - c2Width - c3Width - c4Width - c5Width - c6Width - c7Width - c8Width - c9Width;

            Column column = table.AddColumn(c1Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c2Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c3Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c4Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c5Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c6Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c7Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c8Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c9Width);
            column.Format.Alignment = ParagraphAlignment.Left;
            column = table.AddColumn(c10Width);
            column.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            Cell cell = row.Cells[0];
            Paragraph paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Left;
            paragraph.AddText("Уполномоченное лицо");
            paragraph.AddLineBreak();
            paragraph.AddText("ЦФТО (ТЦФТО) ОАО «Магистраль»");
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.Borders.Bottom.Visible = true;
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.Borders.Bottom.Visible = true;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;

            row = table.AddRow();
            row.Style = "TableSmall";
            cell = row.Cells[2];
            cell.MergeRight = 2;
            cell.VerticalAlignment = VerticalAlignment.Top;
            paragraph = cell.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Center;
            paragraph.AddText("подпись");
            cell = row.Cells[6];
            cell.MergeRight = 3;
            cell.VerticalAlignment = VerticalAlignment.Top;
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
