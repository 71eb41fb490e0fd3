using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.IO;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.DocumentObjectModel.Shapes;
using MigraDocCore.Rendering;
using BarcodeLib;
using PadegNet;
using Ru.TorvaTro.MiraLix.Classes;
using RU.TorvaTro.MiraLix.Pdf.Ex;
using Image = MigraDocCore.DocumentObjectModel.Shapes.Image;

namespace RU.TorvaTro.MiraLix.Pdf
{
    /// <summary>
    /// Renders a one-page A4 power of attorney for a qualified signature certificate; the whole
    /// document is built in the constructor, so every value read from the user must already be set
    /// before construction.
    /// </summary>
    public class Warrant_Qualified2_Render: AbstractRender
    {
        private readonly string tempFilePath;
        private readonly CustomPadeg customPadeg;
        private Ex.User user = null;
        private bool custom_cert_life = false;

        public Warrant_Qualified2_Render(Ex.User user, string tempFilePath, CustomPadeg customPadeg)
        {
            this.user = user;
            this.tempFilePath = tempFilePath;
            this.customPadeg = customPadeg;

            // Decides once whether the warrant's end date is appended to the authority paragraph;
            // see GetOrganizationInfoTable.
            custom_cert_life = CustomCertLife.IsCustom(user);

            // Must run last, because CreatePage reads user, tempFilePath, customPadeg and
            // custom_cert_life.
            CreateDocument();
        }

        /// <summary>
        /// Создание документа
        /// </summary>
        private void CreateDocument()
        {
            //Инициализация документа
            document = new Document();
            document.Info.Title = "Warrant Qualified2";
            document.Info.Author = "TorvaTro.ru CA";

            //определение стилей
            DefineStyles();

            //Создание страницы
            CreatePage();
        }

        /// <summary>
        /// Определение стилей
        /// </summary>
        private void DefineStyles()
        {
            //стиль по умолчанию
            Style normalStyle = document.Styles["Normal"];
            normalStyle.Font.Name = "Times New Roman";
            normalStyle.Font.Size = 11;
            normalStyle.Font.Bold = false;
            normalStyle.Font.Italic = false;

            //стиль заголовка
            Style headerStyle = document.Styles.AddStyle("Header", "Normal");
            headerStyle.Font.Name = "Times New Roman";
            headerStyle.Font.Size = 9;
            headerStyle.Font.Bold = false;
            headerStyle.Font.Italic = false;

            //стиль для таблиц
            Style tableStyle = document.Styles.AddStyle("Table", "Normal");
            tableStyle.Font.Name = "Times New Roman";
            tableStyle.Font.Size = 11;
            tableStyle.Font.Bold = false;
            tableStyle.Font.Italic = false;

            //стиль для таблиц
            Style smallTableStyle = document.Styles.AddStyle("TableSmall", "Normal");
            smallTableStyle.Font.Name = "Times New Roman";
            smallTableStyle.Font.Size = 8;
            smallTableStyle.Font.Bold = false;
            smallTableStyle.Font.Italic = false;
        }

        /// <summary>
        /// Создание страницы
        /// </summary>
        private void CreatePage()
        {
            var section = document.AddSection();
            //Устанавливаем формат страницы
            section.PageSetup.PageFormat = PageFormat.A4;
            //Устанавливаем ориентацию страницы
            section.PageSetup.Orientation = Orientation.Portrait;
            //Устанавливаем отступы страницы
            section.PageSetup.LeftMargin = "1.5cm";
            section.PageSetup.TopMargin = "1.0cm";
            section.PageSetup.RightMargin = "1.5cm";
            section.PageSetup.BottomMargin = "1.0cm";

            //вычисление ширины таблиц
            PageSetup.GetPageSize(section.PageSetup.PageFormat, out Unit WIDTH, out _);
            //ReSharper disable once PossibleNullReferenceException
            Unit CONTENT_WIDTH = WIDTH - section.PageSetup.LeftMargin - section.PageSetup.RightMargin;

            //шапка документа
            AddHeaderBarcode(section);
            // Passing null leaves the header's barcode column empty; only the order-number barcode
            // above is printed.
            section.Add(GetDocumentHeaderTable(CONTENT_WIDTH, null));

            //пустая строка
            section.AddParagraph().AddLineBreak();

            //основная часть
            section.Add(GetOrganizationInfoTable(
                CONTENT_WIDTH,
                user.City,
                user.UserWarrantDateFrom,
                user.OrgShortName,
                user.BossTitle,
                user.BossName,
                user.BossPower,
                user.UserName,
                user.UserPassportSn,
                user.UserPassportIssuerAndDate));
            section.Add(GetCertificateDataTable(CONTENT_WIDTH, user.UserDn, user.ExSystem));

            //пустая строка
            section.AddParagraph().AddLineBreak();

            //подписи
            section.Add(GetSignatureTable(
                CONTENT_WIDTH,
                user.UserWarrantDateTo,
                user.UserName,
                user.BossTitle,
                user.BossName));
        }

        /// <summary>
        /// Writes a Code 39 barcode of the order number to a random file under tempFilePath and
        /// registers that file in tempFiles, because MigraDoc loads the image from disk only when
        /// the page is rendered.
        /// </summary>
        private void AddHeaderBarcode(Section section)
        {
            if (string.IsNullOrEmpty(user.OrderNumber))
                return;

            // The asterisks are the Code 39 start and stop characters; order "123" is encoded as
            // "*123*".
            var barcodeText = string.Format("*{0}*", user.OrderNumber);
            var currentDirectoryName = tempFilePath;
            var tempFileName = Path.Combine(currentDirectoryName, Path.GetRandomFileName());
            // Registered before the file is written, so a failed encode still leaves the path in
            // the list.
            tempFiles.Add(tempFileName);

            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                // The extended variant of Code 39 can encode the full ASCII set rather than only
                // digits, capitals and a few symbols.
                TYPE type = TYPE.CODE39Extended;
                b.IncludeLabel = true;
                b.LabelFont = new System.Drawing.Font(FontFamily.GenericSansSerif, 8.0f, FontStyle.Bold);
                // The printed label shows the text with its asterisks, the same string that is
                // encoded.
                b.AlternateLabel = barcodeText;
                // 205 by 30 is the bitmap size in pixels passed to the encoder.
                using (System.Drawing.Image img = b.Encode(type, barcodeText, 205, 30))
                {
                    img.Save(tempFileName);
                }
            }

            Image barImg = section.AddImage(tempFileName);
            // With no wrapping, the image is placed as an inline element in the section's flow,
            // above the header table.
            barImg.WrapFormat.Style = WrapStyle.None;
        }

        /// <summary>
        /// Получить файл для печати штрих-кода
        /// </summary>
        /// <param name="barcode"></param>
        /// <returns></returns>
        private string GetDocumentBarcode(int barcode)
        {
            var barcodeText = string.Format("*{0}*", barcode);
            var currentDirectoryName = tempFilePath;
            var tempFileName = Path.Combine(currentDirectoryName, Path.GetRandomFileName());
            tempFiles.Add(tempFileName);

            using (BarcodeLib.Barcode b = new BarcodeLib.Barcode())
            {
                TYPE type = TYPE.CODE39Extended;
                b.AlternateLabel = barcodeText;
                using (System.Drawing.Image img = b.Encode(type, barcodeText, 205, 30))
                {
                    img.Save(tempFileName);
                }
            }

            return tempFileName;
        }

        /// <summary>
        /// Шапка документа
        /// </summary>
        /// <param name="WIDTH"></param>
        /// <param name="barcode">номер штрих-кода</param>
        /// <returns></returns>
        private Table GetDocumentHeaderTable(Unit WIDTH, int? barcode)
        {
            Table table = new Table();

            //закрываем границы
            table.Borders.Visible = false;

            //задаем стиль по умолчанию
            table.Style = "Header";

            //установка границ таблицы
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit C0W = "4.0cm";//штрих-код
            Unit C1W = WIDTH - C0W;//текст
            //создаем колонки
            Column c0 = table.AddColumn(C0W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            Column c1 = table.AddColumn(C1W);
            c1.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();

            //колонка 0
            if (barcode != null)
            {
                Cell cell0 = row.Cells[0];
                cell0.Format.Alignment = ParagraphAlignment.Center;//выравнивание по горизонтали
                cell0.VerticalAlignment = VerticalAlignment.Center;//выравнивание по вертикали
                Paragraph p0 = cell0.AddParagraph();//контейнер
                // The cast is safe here because this branch runs only when barcode has a value.
                var barcodeFile = GetDocumentBarcode((int)barcode);
                Image img0 = p0.AddImage(barcodeFile);
                img0.WrapFormat.Style = WrapStyle.None;

                p0 = cell0.AddParagraph();
                p0.AddText(barcode.ToString());
            }

            //колонка 1
            Cell cell1 = row.Cells[1];
            cell1.VerticalAlignment = VerticalAlignment.Top;//выравнивание по вертикали
            Paragraph p = cell1.AddParagraph();//контейнер
            p.Format.Alignment = ParagraphAlignment.Right;//выравнивание по горизонтали
            p.AddText("Приложение №4 к Регламенту Удостоверяющего центра АО «RALVOVIK»");
            p.AddLineBreak();
            p.AddText("по созданию и управлению квалифицированными");
            p.AddLineBreak();
            p.AddText("сертификатами ключей проверки электронной подписи");

            // Second row: only the left cell gets text, the right cell stays empty.
            row = table.AddRow();
            Cell cell2 = row.Cells[0];
            cell2.VerticalAlignment = VerticalAlignment.Top;//выравнивание по вертикали
            Paragraph p2 = cell2.AddParagraph();//контейнер
            p2.Style = "TableSmall";//стиль
            p2.Format.Alignment = ParagraphAlignment.Left;//выравнивание по горизонтали
            p2.AddText("Для юридических лиц");

            return table;
        }

        /// <summary>
        /// Таблица с информацией об организации
        /// </summary>
        /// <param name="WIDTH"></param>
        /// <param name="userCity">Город</param>
        /// <param name="userWarrantDateFrom">Дата от</param>
        /// <param name="organizationShortName">Название организации</param>
        /// <param name="bossTitle">Title руководителя</param>
        /// <param name="bossName">Имя руководителя</param>
        /// <param name="bossPower">Основание для подписи</param>
        /// <param name="userName">Имя ответственного</param>
        /// <param name="userPassportSn">Паспорт ответственного</param>
        /// <param name="userPassportIssuerAndDate">Кем выдан и когда паспорт</param>
        /// <returns></returns>
        private Table GetOrganizationInfoTable(Unit WIDTH, string userCity, DateTime userWarrantDateFrom, string organizationShortName, string bossTitle, string bossName, string bossPower, string userName, string userPassportSn, string userPassportIssuerAndDate)
        {
            Table table = new Table();

            //закрываем границы
            table.Borders.Visible = false;

            //задаем стиль по умолчанию
            table.Style = "Table";

            //установка границ таблицы
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;
            
            Unit C0W = "1.0cm"; //CH
            Unit C1W = "1.0cm"; //"1    " (4 пробела)
            Unit C2W = "1.5cm"; //год в номере доверенности
            Unit C3W = "1.5cm"; //текст "от"
            Unit C4W = "1.0cm"; //запятая
            Unit C5W = "2.0cm"; //день
            Unit C6W = "2.5cm"; //месяц
            Unit C7W = "1.5cm"; //год
            Unit C8W = "5.5cm"; //текст за(должность), Фамилия имя отчество
            // If WIDTH shrinks below 17.5cm this width goes negative, so changes to margins or
            // page size must keep the fixed columns narrower than the content width.
            Unit C9W = WIDTH - C0W - C1W - C2W - C3W - C4W - C5W - C6W - C7W - C8W;
            
            
            //создаем колонки с ширинами
            Column c0 = table.AddColumn(C0W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C1W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C2W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C3W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C4W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C5W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C6W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C7W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C8W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C9W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            //первая строка
            Row row = table.AddRow();
            
            Cell c = row.Cells[0];
            // Spans columns 0-6 so the caption ends right before column 7, whose bottom border
            // forms the blank for the warrant number.
            c.MergeRight = 6;
            c.VerticalAlignment = VerticalAlignment.Bottom;
            Paragraph p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            p.AddText("Доверенность №");
            
            // Left empty, so the number line is filled in by hand.
            c = row.Cells[7];
            c.Borders.Bottom.Visible = true;

            //вторая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.VerticalAlignment = VerticalAlignment.Bottom;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("г.");
            
            c = row.Cells[1];
            // Spans columns 1-3.
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            if (!userCity.IsNullOrEmpty())
                p.AddText(userCity);
            
            // The date sits in column 8, with its suffix in column 9; columns 4-7 stay blank
            // between the city and the date.
            c = row.Cells[8];
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            // Printed in day.month.year form, for example 05.03.2024.
            p.AddText(userWarrantDateFrom.ToString("dd.MM.yyyy"));
            
            c = row.Cells[9];
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("г.");


            //третья строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(organizationShortName);

            //четвертая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("(наименование организации, включая организационно-правовую форму)");

            //пятая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("в лице");
            
            c = row.Cells[2];
            c.MergeRight = 7;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            if (!bossTitle.IsNullOrEmpty())
            {
                // A value filled in by hand replaces the automatic genitive declension only when
                // the user enabled that option; custom text is printed even when it is empty, but
                // only if bossTitle itself is non-empty.
                if (customPadeg != null &&
                    customPadeg.BossTitlePodit)
                {
                    //мое значение
                    p.AddText(user.CustomBossTitlePoditPadeg);
                }
                else
                {
                    // "в лице" needs the position in the genitive case.
                    p.AddText(DeclensionBLL.GetAppointmentDeclension(
                        bossTitle, DeclensionCase.Rodit));
                }
            }

            //шестая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            p = c.AddParagraph();
            p.Style = "TableSmall";
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("(должность)");
            
            //седьмая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            if (!bossName.IsNullOrEmpty())
            {
                if (customPadeg != null &&
                    customPadeg.BossName)
                {
                    //мое значение
                    p.AddText(user.CustomBossNamePadeg);
                }
                else
                {
                    // The head's full name is also put in the genitive after "в лице".
                    p.AddText(DeclensionBLL.GetSNPDeclensionFSAS(
                        bossName, DeclensionCase.Rodit));
                }
            }

            //восьмая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.Style = "TableSmall";
            p.AddText("(фамилия, имя, отчество)");

            //девятая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 4;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("действующего на основании");
            
            c = row.Cells[5];
            c.MergeRight = 4;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            // The basis document, such as a charter, is printed in the genitive after "на
            // основании"; this field has no hand-entered alternative.
            if (!bossPower.IsNullOrEmpty())
                p.AddText(
                    DeclensionBLL.GetOfficeDeclension(bossPower, DeclensionCase.Rodit));

            //десятая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 2;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("уполномочивает");
            
            c = row.Cells[3];
            c.MergeRight = 6;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            // The representative's name goes in the accusative after "уполномочивает"; an optional
            // hand-entered form replaces it.
            if (!userName.IsNullOrEmpty())
            {
                if (customPadeg != null &&
                    customPadeg.UserNameVinit)
                {
                    //мое значение
                    p.AddText(user.CustomUserNameVinit);
                }
                else
                {
                    p.AddText(DeclensionBLL.GetSNPDeclensionFSAS(
                        userName, DeclensionCase.Vinit));
                }
            }

            //одиннадцатая строка
            row = table.AddRow();
            // A row style applies to every cell that does not set its own paragraph style.
            row.Style = "TableSmall";
            
            c = row.Cells[0];
            c.MergeRight = 9;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("(фамилия, имя, отчество)");

            //двенадцатая строка
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("паспорт");
            
            c = row.Cells[2];
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            if (!userPassportSn.IsNullOrEmpty())
                p.AddText(userPassportSn);
            
            c = row.Cells[5];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("выдан");
            
            c = row.Cells[6];
            c.MergeRight = 3;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            if (!userPassportIssuerAndDate.IsNullOrEmpty())
                p.AddText(userPassportIssuerAndDate);
            
            //тринадцатая строка
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Style = "TableSmall";
            
            c = row.Cells[2];
            c.MergeRight = 2;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("(серия и номер паспорта)");
            
            c = row.Cells[6];
            c.MergeRight = 3;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            p.AddText("(кем и когда выдан)");
            
            //четырнадцатая строка
            row = table.AddRow();
            
            c = row.Cells[0];
            c.MergeRight = 9;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            var authorityClause = "регистрироваться в Реестре Удостоверяющего центра АО «RALVOVIK», " +
                          "выступать в роли Пользователя Удостоверяющего центра АО «RALVOVIK» и " +
                          "осуществлять действия в рамках Регламента Удостоверяющего центра АО «RALVOVIK», " +
                          "установленные для Пользователя Удостоверяющего центра АО «RALVOVIK»";

            // The end date is appended only for users with a custom certificate lifetime;
            // otherwise the sentence ends after the regulations clause, and the date still appears
            // in the signature table.
            if (custom_cert_life)
            {
                authorityClause += " на срок до " + user.UserWarrantDateTo.ToString("dd.MM.yyyy");
            }
            p.AddText(authorityClause + ".");

            return table;
        }

        /// <summary>
        /// Таблица с информацией о полях сертификата
        /// </summary>
        /// <param name="WIDTH"></param>
        /// <param name="userDn"></param>
        /// <param name="systemType"></param>
        /// <returns></returns>
        private Table GetCertificateDataTable(Unit WIDTH, Dictionary<string, string> userDn, ExternalSystemType systemType)
        {
            Table table = new Table();

            //борудюрки
            table.Borders.Visible = true;

            //задаем стиль по умолчанию
            table.Style = "Table";

            //установка границ таблицы
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;
            //первая строка
            Unit C0W = "5.0cm";//название поля
            Unit C1W = "8.5cm";//значение поля
            Unit C2W = WIDTH - C0W - C1W;//контейнер

            Column c0 = table.AddColumn(C0W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C1W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            c0 = table.AddColumn(C2W);
            c0.Format.Alignment = ParagraphAlignment.Left;

            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            Cell c = row.Cells[0];
            c.MergeRight = 2;
            // The introductory row hides its side and top borders but keeps the bottom one, so it
            // reads as a paragraph that sits on top of the grid.
            c.Borders.Visible = false;
            c.Borders.Bottom.Visible = true;
            Paragraph p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.AddText("Представитель наделяется правом расписываться в соответствующих " +
                      "документах для исполнения поручений, определенных настоящей " +
                      "Доверенностью, а также указывать следующие данные в сертификате " +
                      "ключа электронной подписи:");
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("CommonName (CN)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            // The key is checked in userDn but the value is read from user.UserDn; both refer to
            // the same data only when the caller passes user.UserDn, as CreatePage does.
            p.AddText(userDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            Paragraph ogrnLabelParagraph = c.AddParagraph();
            ogrnLabelParagraph.Format.Alignment = ParagraphAlignment.Left;
            //добавление OGRN/OGRNIP
            
            c = row.Cells[1];
            c.MergeRight = 1;
            Paragraph ogrnValueParagraph = c.AddParagraph();
            ogrnValueParagraph.Format.Alignment = ParagraphAlignment.Left;
            // OGRN takes priority; when neither key is present the row shows both labels with an
            // empty value.
            if (userDn.ContainsKey("OGRN"))
            {
                ogrnLabelParagraph.AddText("OGRN");
                ogrnValueParagraph.AddText(user.UserDn["OGRN"]);
            }
            else if (userDn.ContainsKey("OGRNIP"))
            {
                ogrnLabelParagraph.AddText("OGRNIP");
                ogrnValueParagraph.AddText(user.UserDn["OGRNIP"]);
            }
            else
            {
                ogrnLabelParagraph.AddText("OGRN/OGRNIP");
                ogrnValueParagraph.AddText(string.Empty);
            }
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("INN");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("INN") ? userDn["INN"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("CountryName (C)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("C") ? userDn["C"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("State (S)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("S") ? userDn["S"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("Locality (L)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("L") ? userDn["L"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("StreetAddress (STREET)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("STREET") ? userDn["STREET"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("OrganizationName (O)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("O") ? userDn["O"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("OrganizationUnitName (OU)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("OU") ? userDn["OU"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("Title (T)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("T") ? userDn["T"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("Surname (SN)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("SN") ? userDn["SN"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("GivenName (GN)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            // The row is labelled GN, but the value is read from the key "G".
            p.AddText(userDn.ContainsKey("G") ? userDn["G"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("SNILS");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("SNILS") ? userDn["SNILS"] : string.Empty);
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("E-mail (E)");
            
            c = row.Cells[1];
            c.MergeRight = 1;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText(userDn.ContainsKey("E") ? userDn["E"] : string.Empty);

            // UnstructuredName gets a row only when the DN contains it, unlike the other fields,
            // which always print.
            if (userDn.ContainsKey("UN"))
            {
                row = table.AddRow();
                row.VerticalAlignment = VerticalAlignment.Bottom;

                c = row.Cells[0];
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Left;
                p.AddText("UnstructuredName (UN)");

                c = row.Cells[1];
                c.MergeRight = 1;
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Left;
                p.AddText(userDn["UN"]);
            }

            // All key-usage and class lines go into this one row: each pair adds a paragraph to
            // cell 1 and to cell 2, so a name and its identifier stay on the same line only as
            // long as neither wraps.
            row = table.AddRow();
            
            c = row.Cells[0];
            c.VerticalAlignment = VerticalAlignment.Top;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("ExtendedKeyUsage");

            // Listed in insertion order; a Dictionary enumerates entries added without removals in
            // that order in practice, though the order is not guaranteed by contract.
            var dictionary4extKeyUsage = new Dictionary<string, string>
            {
                {"Проверка подлинности клиента", "(1.3.6.1.5.5.7.3.2)"},
                {"Защищенная электронная почта", "(1.3.6.1.5.5.7.3.4)"},
                {"Пользователь Центра Регистрации", "(1.2.643.2.2.34.6)"},
            };

            // The extra usage is added only for the Etran system; the systemType parameter is not
            // used, and user.ExSystem is read directly.
            if (user.ExSystem == ExternalSystemType.Etran)
            {
                // Add throws on a duplicate key, so this name must differ from the three above.
                dictionary4extKeyUsage.Add("Пользователь системы ЭТРАН", "(1.2.643.3.37.2.1.1.1)");
            }

            foreach (var pair in dictionary4extKeyUsage)
            {
                c = row.Cells[1];
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Right;
                p.AddText(pair.Key);

                c = row.Cells[2];
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Left;
                p.AddText(pair.Value);
            }

            var dictionary4Classes = new Dictionary<string, string>
            {
                {"Класс средств УЦ КС1", "(1.2.643.100.114.1)"},
                {"Класс средств УЦ КС2", "(1.2.643.100.114.2)"},
                {"Класс средств ЭП КС1", "(1.2.643.100.113.1)"},
                {"Класс средств ЭП КС2", "(1.2.643.100.113.2)"},
            };

            foreach (var pair in dictionary4Classes)
            {
                c = row.Cells[1];
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Right;
                p.AddText(pair.Key);

                c = row.Cells[2];
                p = c.AddParagraph();
                p.Format.Alignment = ParagraphAlignment.Left;
                p.AddText(pair.Value);
            }
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            c.MergeRight = 2;
            // Hides all borders of the closing note, so it reads as plain text under the table.
            c.Borders.Visible = false;
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Justify;
            p.AddText("Представителю разрешается указывать в поле UnstructuredName служебную " +
                      "информацию, определяемую информационными системами, в которых будут " +
                      "использоваться сертификаты ключа электронной подписи пользователя.");

            return table;
        }

        /// <summary>
        /// Signature block on an 11-column grid: the validity date, the representative's signature
        /// and initials, the head's position, signature and initials, a blank date line for the
        /// head, and the seal mark.
        /// </summary>
        private Table GetSignatureTable(Unit WIDTH, DateTime userWarrantDateTo, string userName, string bossTitle, string bossName)
        {
            Table table = new Table();

            //борюрки
            table.Borders.Visible = false;

            //задаем стиль по умолчанию
            table.Style = "Table";

            //установка границ таблицы
            table.Borders.Color = Colors.Black;
            table.Borders.Width = 0.25;
            table.Rows.LeftIndent = 0;

            Unit C0W = "8.0cm";
            Unit C1W = "0.5cm";
            Unit C2W = "2.0cm";
            Unit C3W = "1.0cm";
            Unit C4W = "0.5cm";
            Unit C5W = "0.5cm";
            Unit C6W = "0.5cm";
            Unit C7W = "2.5cm";
            Unit C8W = "0.5cm";
            Unit C9W = "1.0cm";
            Unit C10W = WIDTH - C0W - C1W - C2W - C3W - C4W - C5W - C6W - C7W - C8W - C9W;
            
            Column c0 = table.AddColumn(C0W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C1W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C2W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C3W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C4W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C5W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C6W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C7W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C8W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C9W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            c0 = table.AddColumn(C10W);
            c0.Format.Alignment = ParagraphAlignment.Left;
            
            Row row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            Cell c = row.Cells[0];
            Paragraph p = c.AddParagraph();
            p.AddText("Настоящая доверенность действительна по");

            c = row.Cells[2];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            p.AddText("«");

            c = row.Cells[3];
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.AddText(userWarrantDateTo.ToString("dd"));

            c = row.Cells[4];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("»");

            c = row.Cells[5];
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            // The month name comes from MonthToString, which is not part of this class.
            p.AddText(MonthToString(userWarrantDateTo.Month));
            
            c = row.Cells[8];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            // The century is printed as fixed text and only the two-digit year is filled in, so
            // the form assumes a year from 2000 to 2099.
            p.AddText("20");
            
            c = row.Cells[9];
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            p.AddText(userWarrantDateTo.ToString("yy"));
            
            c = row.Cells[10];
            p = c.AddParagraph();
            p.AddText("г.");
            
            row = table.AddRow();
            // This style is not defined in DefineStyles, so the row does not get it from here.
            row.Style = "TableSpaceRow";
            
            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.AddText("Подпись уполномоченного представителя");
            
            c = row.Cells[2];
            c.MergeRight = 3;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            string userFamiliaImeneT = null;
            string userImyaImeneT = null;
            string userOtchestvoImeneT = null;
            if (!userName.IsNullOrEmpty())
            {
                // Splits the full name into surname, given name and patronymic; the initials then
                // come from the first letter of each, for example "Ivanov Ivan Petrovich" gives
                // "Ivanov I.P.".
                DeclensionBLL.GetSNM(userName, out userFamiliaImeneT, 
                    out userImyaImeneT, out userOtchestvoImeneT);
                
                // An empty given name or patronymic drops its initial, leaving just the surname
                // followed by a trailing space.
                var snm =
                    $"{userFamiliaImeneT} " +
                    $"{(userImyaImeneT.IsNullOrEmpty()?string.Empty:userImyaImeneT.Substring(0,1)+".")}" +
                    $"{(userOtchestvoImeneT.IsNullOrEmpty()?string.Empty:userOtchestvoImeneT.Substring(0,1)+".")}";

                if (customPadeg != null &&
                    customPadeg.UserInitials)
                {
                    //мое значение
                    p.AddText($"/{user.CustomUserInitials}/");
                }
                else
                {
                    p.AddText($"/{snm}/");
                }
            }

            // Left empty so the representative signs there by hand.
            c = row.Cells[7];
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;

            row = table.AddRow();
            row.Style = "TableSmall";
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Format.Alignment = ParagraphAlignment.Center;
            
            c = row.Cells[2];
            c.MergeRight = 3;
            p = c.AddParagraph();
            p.AddText("Фамилия И.О.");
            
            c = row.Cells[7];
            c.MergeRight = 2;
            p = c.AddParagraph();
            p.AddText("подпись");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.AddText("подтверждаю.");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            // The position is printed here in the nominative form as entered, unlike the genitive
            // used in the body text.
            if (!bossTitle.IsNullOrEmpty())
            {
                if (customPadeg != null &&
                    customPadeg.BossTitle)
                {
                    //мое значение
                    p.AddText(user.CustomBossTitleImenitPadeg);
                }
                else
                {
                    p.AddText(bossTitle);
                }
            }

            // Left empty for the head's handwritten signature.
            c = row.Cells[2];
            c.MergeRight = 3;
            c.Borders.Bottom.Visible = true;

            c = row.Cells[7];
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;
            p = c.AddParagraph();
            if (!bossName.IsNullOrEmpty())
            {
                string bossFamiliya = null;
                string bossImya = null;
                string bossOtchestvo = null;

                DeclensionBLL.GetSNM(bossName, out bossFamiliya, 
                    out bossImya, out bossOtchestvo);

                var snm =
                    $"{bossFamiliya} " +
                    $"{(bossImya.IsNullOrEmpty()?string.Empty:bossImya.Substring(0,1)+".")}" +
                    $"{(bossOtchestvo.IsNullOrEmpty()?string.Empty:bossOtchestvo.Substring(0,1)+".")}";

                if (customPadeg != null &&
                    customPadeg.BossInitials)
                {
                    //мое значение
                    p.AddText($"/{user.CustomBossInitials}/");
                }
                else
                {
                    p.AddText($"/{snm}/");
                }
            }

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Top;
            row.Format.Alignment = ParagraphAlignment.Center;
            row.Style = "TableSmall";
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.AddText("должность уполномоченного руководителя организации");
            
            c = row.Cells[2];
            c.MergeRight = 3;
            p = c.AddParagraph();
            p.AddText("подпись");
            
            c = row.Cells[7];
            c.MergeRight = 2;
            p = c.AddParagraph();
            p.AddText("Фамилия И.О.");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            // Blank day, month and year lines for the head to fill in by hand when signing; the
            // century "20" is again printed as fixed text.
            c = row.Cells[2];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            p.AddText("«");
            
            c = row.Cells[3];
            c.Borders.Bottom.Visible = true;

            c = row.Cells[4];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Left;
            p.AddText("»");
            
            c = row.Cells[5];
            c.MergeRight = 2;
            c.Borders.Bottom.Visible = true;

            c = row.Cells[8];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Right;
            p.AddText("20");
            
            c = row.Cells[9];
            c.Borders.Bottom.Visible = true;

            c = row.Cells[10];
            p = c.AddParagraph();
            p.AddText("г.");

            row = table.AddRow();
            row.VerticalAlignment = VerticalAlignment.Bottom;
            
            c = row.Cells[0];
            p = c.AddParagraph();
            p.Format.Alignment = ParagraphAlignment.Center;
            // Marks where the organization's seal goes.
            p.AddText("М.П.");

            return table;
        }
    }
}
