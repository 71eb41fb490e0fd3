using System;
using System.Linq;
using PadegNet;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using MigraDocCore.Rendering;
using System.Windows.Forms;

using RU.TorvaTro.MiraLix.Pdf.Ex;

namespace RU.TorvaTro.MiraLix.Pdf
{
    //Класс генератора печатной формы доверенности
    public class Warrant_Dealer_Render: AbstractRender
    {        
        private User user = null;

        #region Методы

        //Конструктор
        public Warrant_Dealer_Render(User user)
        {
            // The user must be stored before CreateDocument runs, because every page-building
            // method reads from it.
            this.user = user;
            // The whole document is built in the constructor, so the form reflects the user data
            // as it was at construction time.
            CreateDocument();
        }//Конструктор

        //Создание документа
        private void CreateDocument()
        {
            // Create a new MigraDoc document
            document = new Document();
            document.Info.Title = "Warrant";
            document.Info.Author = string.Empty;

            // Styles are defined first because the tables and rows below refer to them by name
            // ("Header", "Table", "TableSmall").
            DefineStyles();
            CreatePage();
        }//Создание документа

        //Определение стилей
        private void DefineStyles()
        {
            // Get the predefined style Normal.
            Style style = document.Styles["Normal"];
            // Because all styles are derived from Normal, the next line changes the 
            // font of the whole document. Or, more exactly, it changes the font of
            // all styles and paragraphs that do not redefine the font.
            style.Font.Name = "Times New Roman";

            // Font sizes are in points. The body text is 10 pt, the header and table text 9 pt,
            // and the captions 8 pt.
            style.Font.Size = 10;
            style.Font.Bold = false;
            style.Font.Italic = false;

            //Стиль строки заголовка документа
            style = document.Styles.AddStyle("Header", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;               

            //Стиль таблицы
            style = document.Styles.AddStyle("Table", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 9;
            style.Font.Bold = false;
            style.Font.Italic = false;

            //Стиль таблицы мелким шрифтом
            style = document.Styles.AddStyle("TableSmall", "Normal");
            style.Font.Name = "Times New Roman";
            style.Font.Size = 8;
            style.Font.Bold = false;
            style.Font.Italic = false;
            
        }//Определение стилей

        //Создание страницы
        private void CreatePage()
        {
            //Страница
            Section page = document.AddSection();

            //Формат страницы
            page.PageSetup.PageFormat = PageFormat.A4;            

            //Портретная ориентация
            page.PageSetup.Orientation = MigraDocCore.DocumentObjectModel.Orientation.Portrait;


            // With 1.5cm side margins on A4 (21.0cm wide), the usable width is 18.0cm. This
            // matches the 4.0 + 14.0cm header columns.
            page.PageSetup.LeftMargin = Unit.FromCentimeter(1.5);
            page.PageSetup.TopMargin = Unit.FromCentimeter(1.0);
            page.PageSetup.RightMargin = Unit.FromCentimeter(1.5);
            page.PageSetup.BottomMargin = Unit.FromCentimeter(1.0);

            // The sections are added in reading order, and each method appends to the end of the
            // same section, so the call order is the order on the page.
            SetDocHeader(page);
            
            // An empty paragraph with a line break serves as vertical spacing between blocks.
            page.AddParagraph().AddLineBreak();
            SetOrgInfoTable(page);
            
            page.AddParagraph().AddLineBreak();
            SetTextAfterInfo(page);

            page.AddParagraph().AddLineBreak();
            CertificateTableAndAfterText(page);

            // The actions list and signature block follow the certificate text directly, with no
            // spacer, because CertificateTableAndAfterText already ends with an empty paragraph.
            UCActions(page);
            SignatureTable(page);

            page.AddParagraph().AddLineBreak();
        }//Создание страницы


        private void SetDocHeader(MigraDocCore.DocumentObjectModel.Section section)
        {
            Table table = null;

            table = section.AddTable();

            table.Style = "Header";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            // Borders get a colour and width but are hidden table-wide. Individual cells then
            // switch on only their bottom border, which prints as a fill-in underline.
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            //Первый столбец
            Column column;
            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //второй столбец
            column = table.AddColumn("14.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Строка
            Row row;
            row = table.AddRow();

            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            // Column 0 stays empty in this row, so the 14.0cm column carries the right-aligned
            // header text.
            row.Cells[1].AddParagraph("Приложение №3 к Регламенту взаимодействия Оператора предоставления услуг\r\nУдостоверяющего центра АО «ПримерТех» с Пользователями Удостоверяющего центра");


            //Строка
            row = table.AddRow();

            // This cell has a style but no text, and it only fills the left column of the second
            // header row.
            row.Cells[0].Style = "TableSmall";
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;

            row.Cells[1].Style = "Header";
            row.Cells[1].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[1].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[1].AddParagraph("(Форма доверенности Пользователя Удостоверяющего центра)");
            

        }//SetDocHeader(MigraDocCore.DocumentObjectModel.Section section)

        private void SetOrgInfoTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            //Определение таблицы
            Table table = section.AddTable();

            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            // The organization table has ten columns, indexed 0 to 9. A MergeRight of 9 on cell 0
            // spans the full row.
            table.Rows.LeftIndent = 0;

            Column column;
            //Первый столбец
            {
                column = table.AddColumn("1.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Второй столбец
            {
                column = table.AddColumn("1.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Третий столбец
            {
                column = table.AddColumn("1.5cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Четвертый столбец
            {
                column = table.AddColumn("1.5cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Пятый столбец
            {
                column = table.AddColumn("1.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Шестой столбец
            {
                column = table.AddColumn("2.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Седьмой столбец
            {
                column = table.AddColumn("2.5cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Восьмой столбец
            {
                column = table.AddColumn("1.5cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Девятый столбец
            {
                column = table.AddColumn("5.5cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }

            //Десятый столбец
            {
                column = table.AddColumn("1.0cm");
                column.Format.Alignment = ParagraphAlignment.Left;
            }


            #region Заполнение таблицы
            //Строка
            Row row;
            row = table.AddRow();
            row.Style = "Table";

            #region Заполнение таблицы
            // Cells 0 through 6 are merged for the right-aligned caption. Cell 7 alone is
            // underlined as the blank for the number, and cells 8 and 9 stay empty.
            row.Cells[0].MergeRight = 6;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("Доверенность №");
            // Only the bottom border is shown, which draws an underline to be filled in by hand.
            row.Cells[7].Borders.Bottom.Visible = true;
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "Table";

            #region Заполнение таблицы

            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].AddParagraph("г.");

            // The city spans cells 1 to 3. An empty city still leaves the underline so it can be
            // written in.
            row.Cells[1].MergeRight = 2;
            row.Cells[1].Borders.Bottom.Visible = true;
            if (!user.City.IsNullOrEmpty())
                row.Cells[1].AddParagraph(user.City);


            row.Cells[8].Borders.Bottom.Visible = true;
            row.Cells[8].Format.Alignment = ParagraphAlignment.Right;
            // The date is printed with two-digit day and month and a four-digit year. The
            // following cell adds "г." after it.
            row.Cells[8].AddParagraph(user.UserWarrantDateFrom.ToString("dd.MM.yyyy"));
            row.Cells[9].Borders.Bottom.Visible = true;
            row.Cells[9].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[9].AddParagraph("г.");
            #endregion

            //Строка
            row = table.AddRow();


            #region Заполнение таблицы
            // The organization name spans all ten columns on one underlined line.
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph(user.OrgShortName);
            #endregion

            //Строка
            row = table.AddRow();
            // Caption rows under an underlined value use the smaller style and centred text.
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(наименование организации, включая организационно-правовую форму)");
            #endregion

            //Строка
            row = table.AddRow();
            #region Заполнение таблицы
            // Cells 0 and 1 hold "в лице", and cells 2 to 9 hold the underlined position, for ten
            // columns in total.
            row.Cells[0].MergeRight = 1;
            row.Cells[0].AddParagraph("в лице");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[2].MergeRight = 7;
            row.Cells[2].Borders.Bottom.Visible = true;
            if (user.BossTitle.IsNullOrEmpty())
                row.Cells[2].AddParagraph();
            else
            {
                // "в лице" needs the genitive case, so the head's position is declined before
                // printing. An empty title prints an empty paragraph, which keeps the underlined
                // blank.
                string FIO_DOLJ_DAT = DeclensionBLL.GetAppointmentDeclension(user.BossTitle, DeclensionCase.Rodit);
                row.Cells[2].AddParagraph(FIO_DOLJ_DAT);
            }
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";
            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(должность)");
            #endregion

            //Строка
            row = table.AddRow();
            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            if (user.BossName.IsNullOrEmpty())
                row.Cells[0].AddParagraph();
            else
            {
                // The head's full name is also put in the genitive to agree with "в лице".
                string FIO_DAT = DeclensionBLL.GetSNPDeclensionFSAS(user.BossName, DeclensionCase.Rodit);
                row.Cells[0].AddParagraph(FIO_DAT);
            }
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
            #endregion

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            // The caption spans cells 0 to 4 and the value spans cells 5 to 9, splitting the row
            // in two.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("действующего на основании");
            row.Cells[5].MergeRight = 4;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[5].Format.Alignment = ParagraphAlignment.Left;
            if (user.BossPower.IsNullOrEmpty())
                row.Cells[5].AddParagraph();
            else
            {
                // The basis of authority follows "действующего на основании" and so is declined
                // into the genitive as well.
                string li_NAOS_DAT = DeclensionBLL.GetOfficeDeclension(user.BossPower, DeclensionCase.Rodit);
                row.Cells[5].AddParagraph(li_NAOS_DAT);
            }
            #endregion

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            // The caption spans cells 0 to 2 and the representative's name spans cells 3 to 9.
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("УПОЛНОМАЧИВАЕТ:");
            row.Cells[3].MergeRight = 6;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[3].Format.Alignment = ParagraphAlignment.Left;
            if (user.UserName.IsNullOrEmpty())
                row.Cells[3].AddParagraph();
            else
            {
                // The representative's name is the object of "УПОЛНОМАЧИВАЕТ", so it takes the
                // accusative case, unlike the head's genitive name above.
                string FIO_VIN = DeclensionBLL.GetSNPDeclensionFSAS(user.UserName, DeclensionCase.Vinit);
                row.Cells[3].AddParagraph(FIO_VIN);
            }
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(фамилия, имя, отчество)");
            #endregion

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            row.Cells[0].MergeRight = 1;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[0].AddParagraph("паспорт");
            // The passport series and number go in cells 2 to 4, "выдан" in cell 5, and the issuer
            // and date in cells 6 to 9.
            row.Cells[2].MergeRight = 2;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].Borders.Bottom.Visible = true;
            // Empty passport fields leave their underlines blank, with no paragraph added.
            if (!user.UserPassportSn.IsNullOrEmpty())
                row.Cells[2].AddParagraph(user.UserPassportSn);

            row.Cells[5].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[5].AddParagraph("выдан");
            row.Cells[6].MergeRight = 3;
            row.Cells[6].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[6].Borders.Bottom.Visible = true;
            if (!user.UserPassportIssuerAndDate.IsNullOrEmpty())
                row.Cells[6].AddParagraph(user.UserPassportIssuerAndDate);
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].MergeRight = 9;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("(серия и номер паспорта, кем и когда выдан)");
            #endregion
            #endregion
        }//SetOrgInfoTable(MigraDocCore.DocumentObjectModel.Section section)

        private void SetTextAfterInfo(MigraDocCore.DocumentObjectModel.Section section)
        {
            Paragraph par = section.AddParagraph();
            par.Format.Alignment = ParagraphAlignment.Justify;
            par.AddText("1. Регистрироваться в Реестре Удостоверяющего центра АО «ПримерТех», выступать в роли Пользователя Удостоверяющего центра АО «ПримерТех» и осуществлять действия в рамках Регламента Удостоверяющего центра АО «ПримерТех», установленные для Пользователя Удостоверяющего центра АО «ПримерТех».");
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // Only the second paragraph gets a first-line indent. The numbered item above starts
            // flush left.
            paragraph.Format.FirstLineIndent = "1.0cm";
            paragraph.AddText("Представитель наделяется правом расписываться в соответствующих документах для исполнения поручений, определенных настоящей Доверенностью, а также указывать следующие данные в сертификате ключа подписи:");
        }//SetTextAfterInfo(MigraDocCore.DocumentObjectModel.Section section)

        private void CertificateTableAndAfterText(MigraDocCore.DocumentObjectModel.Section section)
        {
            //Определение таблицы
            Table table = section.AddTable();

            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            // The certificate table is the only table with visible grid borders, so it prints as a
            // boxed field list.
            table.Borders.Visible = true;
            // The 1.5cm row indent shifts the boxed table right of the text margin.
            table.Rows.LeftIndent = "1.5cm";

            Column column;
            
            //Первый столбец
            column = table.AddColumn("4.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;            

            //Второй столбец
            column = table.AddColumn("7.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Третий столбец
            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            #region Заполнение таблицы
            Row row;
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("CommonName (CN)");
            // MergeRight = 1 joins columns 1 and 2, so each value gets 11.0cm. Only the Extended
            // Key Usage row below uses the third column on its own.
            row[1].MergeRight = 1;
            // A missing distinguished-name key prints an empty value instead of skipping the row.
            // The form therefore always shows all eight fields in the same order, and an indexer
            // lookup on an absent key is never reached.
            row[1].AddParagraph(user.UserDn.ContainsKey("CN") ? user.UserDn["CN"] : string.Empty);

            //Строка
            row = table.AddRow();
            row[0].AddParagraph("E-Mail (E)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("E") ? user.UserDn["E"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("Organization (O)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("O") ? user.UserDn["O"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("OrganizationUnit (OU)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("OU") ? user.UserDn["OU"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("Title (T)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("T") ? user.UserDn["T"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("Locality (L)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("L") ? user.UserDn["L"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("State (S)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("S") ? user.UserDn["S"] : string.Empty);
            //Строка
            row = table.AddRow();
            row[0].AddParagraph("Country (C)");
            row[1].MergeRight = 1;
            row[1].AddParagraph(user.UserDn.ContainsKey("C") ? user.UserDn["C"] : string.Empty);

            // Display names and OIDs are kept in two parallel strings and printed in adjacent
            // cells. The n-th line of one must match the n-th line of the other, so any added
            // usage needs a line in both strings.
            string extensionsName = "Проверка подлинности клиента\r\nЗащищенная электронная почта\r\nПользователь Центра Регистрации";
            string extensionsoid = "(1.3.6.1.5.5.7.3.2)\r\n(1.3.6.1.5.5.7.3.4)\r\n(1.2.643.2.2.34.6)";
            // This usage is appended to both strings with the same "\r\n" separator so the two
            // columns stay aligned line for line.
            extensionsName += "\r\nПользователь системы ЭТРАН";
            extensionsoid += "\r\n(1.2.643.3.37.2.1.1.1)";

            //Строка
            row = table.AddRow();
            row[0].AddParagraph("Extended Key Usage");
            row[1].AddParagraph(extensionsName);
            row[2].AddParagraph(extensionsoid);

            #endregion

            


            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // The leading line break separates this note from the table above it.
            paragraph.AddLineBreak();
            paragraph.AddText("Представителю разрешается указывать в поле UnstructuredName служебную информацию, определяемую информационными системами, в которых будут использоваться сертификаты ключа проверки электронной подписи пользователя.");

            // Two paragraphs are added in a row. The first is left empty as a blank line, and
            // formatting applies only to the second.
            paragraph = section.AddParagraph();
            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("2. Удостоверяющий центр АО «ПримерТех» (далее УЦ ПримерТех) ИНН 0000000000, КПП 000000000, место нахождения: Москва, Россия, 100000 ул. Примерная, 1:");
            
            paragraph = section.AddParagraph();
            
        }//CertificateTable(MigraDocCore.DocumentObjectModel.Section section)

        private void UCActions(MigraDocCore.DocumentObjectModel.Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            // This sentence ends with "на", and it is completed by the name cell in the table
            // below, followed by ";".
            paragraph.AddText("• Сгенерировать в соответствии с заявлениями по форме приложения №2 Регламента Оператора УЦ ПримерТех ключ подписи на");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            Table table = section.AddTable();

            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = 0;

            Column column;

            //Первый столбец
            column = table.AddColumn("7.0cm");
            column.Format.Alignment = ParagraphAlignment.Center;

            //Второй столбец
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;


            Row row;
            //Строка
            row = table.AddRow();
            row.Style = "Table";
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            // The certificate owner's name is printed here undeclined, centred over the "ФИО
            // владельца сертификата" caption.
            row.Cells[0].AddParagraph(user.UserName);
            row.Cells[0].Borders.Bottom.Visible = true;
            // The narrow second column only holds the closing ";" and is never underlined.
            row.Cells[1].Borders.Bottom.Visible = false;
            row.Cells[1].AddParagraph(";");
            //Cтрока
            row = table.AddRow();
            row.Style = "Table";
            row.Cells[0].VerticalAlignment = VerticalAlignment.Bottom;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("ФИО владельца сертификата");
            
            // The caption row has no underline, so only the name row above shows the line.
            row.Cells[0].Borders.Bottom.Visible = false;

            paragraph = section.AddParagraph();
            paragraph.AddLineBreak();

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("• Создать запрос на сертификат ключа проверки электронной подписи;");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("• Хранить ключ подписи и сертификат ключа проверки электронной подписи на программно-аппаратных средствах (защищенное хранилище) УЦ ПримерТех в соответствии с п.10.8 Регламента УЦ ПримерТех;");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("• Использовать ключ подписи для формирования электронной подписи документов в информационной системе в соответствии с п.10.8 Регламента УЦ ПримерТех;");

            paragraph = section.AddParagraph();
            paragraph.Format.Alignment = ParagraphAlignment.Justify;
            paragraph.AddText("• Формировать электронную подпись под электронным документом после получения и проверки аутентификационной информации в соответствии с п.10.8 Регламента УЦ ПримерТех;");
        }//UCActions(MigraDocCore.DocumentObjectModel.Section section)

        private void SignatureTable(MigraDocCore.DocumentObjectModel.Section section)
        {
            // A blank line separates the actions list from the validity line.
            Paragraph paragraph = section.AddParagraph();
            paragraph.AddLineBreak();

            Table table = section.AddTable();
            Column column;

            //Первый столбец
            column = table.AddColumn("7.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Второй столбец
            column = table.AddColumn("4.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;


            Row row;
            //Строка
            row = table.AddRow();
            row.Cells[0].AddParagraph("Доверенность выдана сроком на");
            row.Cells[1].Format.Alignment = ParagraphAlignment.Center;
            // The validity period is fixed text, not taken from the user data.
            row.Cells[1].AddParagraph("тридцать шесть месяцев");
            row.Cells[1].Borders.Bottom.Visible = true;


            //Определение таблицы
            Table signature = section.AddTable();

            signature.Style = "Table";
            signature.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            signature.Borders.Width = 0.25;
            signature.Borders.Visible = false;
            signature.Rows.LeftIndent = "0cm";

            //Первый информационный столбец
            column = signature.AddColumn("8.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Второй информационный столбец (имя)
            column = signature.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Третий информационный столбец (должность)
            column = signature.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Четвертый информационный столбец (дата)
            column = signature.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Пятый информационный столбец (дата)
            column = signature.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Шестой столбец
            column = signature.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Седьмой столбец
            column = signature.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Восьмой столбец
            column = signature.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Девятый столбец
            column = signature.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Десятый столбец
            column = signature.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Одиннадцатый столбец
            column = signature.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Строка
            row = signature.AddRow();
            row.Style = "TableSpaceRow";

            //Строка
            row = signature.AddRow();

            #region Заполнение таблицы
            row.Cells[0].AddParagraph("Подпись уполномоченного представителя");
            // Cells 2 to 5 carry the representative's short name, and cells 7 to 10 carry the
            // signature line.
            row.Cells[2].MergeRight = 3;
            row.Cells[2].Borders.Bottom.Visible = true;
            // If the user name is empty, GetSNM is never called and the underlined cell is left
            // blank.
            if (!user.UserName.IsNullOrEmpty())
            {
                string surname;
                string givenName;
                string patronymic;
                string FIO;

                DeclensionBLL.GetSNM(user.UserName, out surname, out givenName, out patronymic);
                // The short name is the surname, a space, then the name and patronymic initials,
                // each followed by a dot. For example, "Сидоров", "Иван", "Петрович" gives
                // "Сидоров И.П.". If the name is empty the result is "Сидоров П.", and if both are
                // empty it is "Сидоров " with a trailing space.
                FIO = string.Format("{0} {1}{2}", surname, givenName.IsNullOrEmpty() ? string.Empty : string.Concat(givenName.Substring(0, 1), "."), patronymic.IsNullOrEmpty() ? string.Empty : string.Concat(patronymic.Substring(0, 1), "."));
                // The short name is wrapped in slashes, giving "/Сидоров И.П./", so it sits on the
                // underline as a transcription of the signature.
                row.Cells[2].AddParagraph(string.Concat("/", FIO, "/"));
            }
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;
            #endregion

            //Строка
            row = signature.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            // These captions sit under the merged cells of the row above and use the same
            // MergeRight spans so they line up.
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].MergeRight = 3;
            row.Cells[2].AddParagraph("Фамилия И.О.");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].AddParagraph("подпись");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            #endregion

            //Строка
            row = signature.AddRow();
            row.Cells[0].AddParagraph("подтверждаю.");
            // An extra empty line is added after "подтверждаю." before the head's signature rows.
            row.Cells[0].AddParagraph().AddLineBreak();

            //Строка
            row = signature.AddRow();
            // An empty title prints an empty paragraph, which keeps the underlined blank for
            // handwriting.
            if (user.BossTitle.IsNullOrEmpty())
                row.Cells[0].AddParagraph();
            else
                row.Cells[0].AddParagraph(user.BossTitle);
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[2].MergeRight = 3;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;

            #region Заполнение таблицы
            string bossSurname;
            string bossGivenName;
            string bossPatronymic;
            string FIO1;
            // If the head's name is empty, no paragraph is added, so the underline in column 7
            // stays blank for handwriting.
            if (!user.BossName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.BossName, out bossSurname, out bossGivenName, out bossPatronymic);
                // The head's short name follows the same rule as the representative's: surname
                // plus name and patronymic initials. It goes in column 7, under the "Фамилия
                // И.О." caption of the next row.
                FIO1 = string.Format("{0} {1}{2}", bossSurname, bossGivenName.IsNullOrEmpty() ? string.Empty : string.Concat(bossGivenName.Substring(0, 1), "."), bossPatronymic.IsNullOrEmpty() ? string.Empty : string.Concat(bossPatronymic.Substring(0, 1), "."));
                row.Cells[7].AddParagraph(string.Concat("/", FIO1, "/"));
            }
            #endregion

            //Строка
            row = signature.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("должность уполномоченного руководителя организации");
            // In the head's rows the order is swapped compared with the representative's: the
            // signature is in cells 2 to 5 and the short name in cells 7 to 10.
            row.Cells[2].MergeRight = 3;
            row.Cells[2].AddParagraph("подпись");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].AddParagraph("Фамилия И.О.");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            #endregion

            //Строка
            row = signature.AddRow();

            #region Заполнение таблицы
            // The date row prints «__» ______ 20__. Cell 3 is the day, cells 5 to 8 the month, and
            // cell 10 the last digits of the year, after the fixed "20".
            row.Cells[2].AddParagraph("«");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[4].AddParagraph("»");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[5].MergeRight = 3;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph("20");
            row.Cells[9].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[10].Borders.Bottom.Visible = true;
            #endregion

            //Строка
            row = signature.AddRow();

            #region Заполнение таблицы
            // The stamp mark goes under the head's title column.
            row.Cells[0].AddParagraph("М.П.");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            #endregion
        }//SignatureTable(MigraDocCore.DocumentObjectModel.Section section)

        /// <summary>
        /// This method builds the same signature block on one table, without the separate validity
        /// line.
        /// </summary>
        private  void SignatureTable1(MigraDocCore.DocumentObjectModel.Section section)
        {
            Paragraph paragraph = section.AddParagraph();
            paragraph.AddLineBreak();

            Table table = section.AddTable();
            //Определение таблицы
            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            table.Rows.LeftIndent = "0cm";

            
            //Первый столбец
            Column column;
            column = table.AddColumn("8.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;            

            //Второй столбец
            column = table.AddColumn("7.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Третий столбец
            column = table.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Четвертый столбец
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Пятый столбец
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Шестой столбец
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Седьмой столбец
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Восьмой столбец
            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Девятый столбец
            column = table.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Десятый столбец
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Одиннадцатый столбец
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Строка
            Row row;
            row = table.AddRow();
            row.Style = "TableSpaceRow";

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            row.Cells[0].AddParagraph("Подпись уполномоченного представителя");
            row.Cells[2].MergeRight = 3;
            row.Cells[2].Borders.Bottom.Visible = true;

            string surname;
            string givenName;
            string patronymic;
            string FIO;
            // The representative's short name is built the same way as in SignatureTable.
            if (!user.UserName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.UserName, out surname, out givenName, out patronymic);
                FIO = string.Format("{0} {1}{2}", surname, givenName.IsNullOrEmpty() ? string.Empty : string.Concat(givenName.Substring(0, 1), "."), patronymic.IsNullOrEmpty() ? string.Empty : string.Concat(patronymic.Substring(0, 1), "."));
                row.Cells[2].AddParagraph(string.Concat("/", FIO, "/"));
            }
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[2].MergeRight = 3;
            row.Cells[2].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[2].AddParagraph("Фамилия И.О.");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].AddParagraph("подпись");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            #endregion

            //Строка
            row = table.AddRow();
            row.Cells[0].AddParagraph("подтверждаю.");

            //Строка
            row = table.AddRow();
            if (user.BossTitle.IsNullOrEmpty())
                row.Cells[0].AddParagraph();
            else
                row.Cells[0].AddParagraph(user.BossTitle);
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[2].MergeRight = 3;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[7].MergeRight = 3;
            row.Cells[7].Borders.Bottom.Visible = true;

            #region Заполнение таблицы
            string bossSurname;
            string bossGivenName;
            string bossPatronymic;
            string FIO1;
            if (!user.BossName.IsNullOrEmpty())
            {
                DeclensionBLL.GetSNM(user.BossName, out bossSurname, out bossGivenName, out bossPatronymic);
                FIO1 = string.Format("{0} {1}{2}", bossSurname, bossGivenName.IsNullOrEmpty() ? string.Empty : string.Concat(bossGivenName.Substring(0, 1), "."), bossPatronymic.IsNullOrEmpty() ? string.Empty : string.Concat(bossPatronymic.Substring(0, 1), "."));
                row.Cells[7].AddParagraph(string.Concat("/", FIO1, "/"));
            }
            #endregion

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";

            #region Заполнение таблицы
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].AddParagraph("должность уполномоченного руководителя организации");
            row.Cells[2].MergeRight = 3;
            row.Cells[2].AddParagraph("подпись");
            row.Cells[7].MergeRight = 3;
            row.Cells[7].AddParagraph("Фамилия И.О.");
            row.Cells[7].Format.Alignment = ParagraphAlignment.Center;
            #endregion

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            row.Cells[2].AddParagraph("«");
            row.Cells[2].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[3].Borders.Bottom.Visible = true;
            row.Cells[4].AddParagraph("»");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Left;
            row.Cells[5].MergeRight = 3;
            row.Cells[5].Borders.Bottom.Visible = true;
            row.Cells[9].AddParagraph("20");
            row.Cells[9].Format.Alignment = ParagraphAlignment.Right;
            row.Cells[10].Borders.Bottom.Visible = true;
            #endregion

            //Строка
            row = table.AddRow();

            #region Заполнение таблицы
            row.Cells[0].AddParagraph("М.П.");
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            #endregion
        }//SignatureTable1(MigraDocCore.DocumentObjectModel.Section section)

        /// <summary>
        /// This builds a framed block with five columns. The outer frame comes from the left border
        /// on cell 0, the right border on cell 4, and the top and bottom borders on the first and
        /// last rows.
        /// </summary>
        private void SetFinalTableZENVENEX(MigraDocCore.DocumentObjectModel.Section section)
        {

            Table table = null;

            table = section.AddTable();

            table.Style = "Table";
            table.Borders.Color = MigraDocCore.DocumentObjectModel.Colors.Black;
            table.Borders.Width = 0.25;
            table.Borders.Visible = false;
            // A plain number is a Unit in points, so this indent is 40 pt, not centimetres.
            table.Rows.LeftIndent = 40;

            //Первый столбец
            Column column;
            column = table.AddColumn("1.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            
            //Второй столбец
            column = table.AddColumn("1.0cm");
            column.Format.Alignment = ParagraphAlignment.Left;
            
            //Третий столбец
            column = table.AddColumn("4.7cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("0.5cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            column = table.AddColumn("7.2cm");
            column.Format.Alignment = ParagraphAlignment.Left;

            //Строка
            Row row;
            row = table.AddRow();

            // The title spans all five columns. Cell 4 also gets a right border so the frame is
            // closed on that side.
            row.Cells[0].MergeRight = 4;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Borders.Top.Visible = true;
            row.Cells[0].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;
            row.Cells[0].AddParagraph("Заполняет представитель компании АО «ПримерТех»");


            //Строка
            row = table.AddRow();
            // The contract-number label takes cells 0 to 1, and cell 2 is its underline. Cell 4 is
            // the signature underline.
            row.Cells[0].MergeRight = 1;
            row.Cells[0].AddParagraph("№ Договора");
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[2].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";
            
            // This caption spans cells 0 to 2 under the contract-number line. Cell 4 carries its
            // own caption and keeps the right frame border.
            row.Cells[0].MergeRight = 2;
            row.Cells[0].Borders.Left.Visible = true;
            row.Cells[0].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[0].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[0].AddParagraph("(\"Заявление о присоединении\")");

            row.Cells[4].AddParagraph("(Подпись МП, Расшифровка, Дата)");
            row.Cells[4].Format.Alignment = ParagraphAlignment.Center;
            row.Cells[4].VerticalAlignment = VerticalAlignment.Top;
            row.Cells[4].Borders.Right.Visible = true;

            //Строка
            row = table.AddRow();           
            row.Cells[0].AddParagraph("№ КЗ: ");
            row.Cells[0].Borders.Left.Visible = true;
            // The "№ КЗ" underline spans cells 1 to 2. Cell 3 is the narrow gap between the two
            // underlines.
            row.Cells[1].MergeRight = 1;
            row.Cells[1].Borders.Bottom.Visible = true;
            row.Cells[3].Borders.Bottom.Visible = false;
            row.Cells[4].Borders.Bottom.Visible = true;
            row.Cells[4].Borders.Right.Visible = true;

            //Строка
            row = table.AddRow();
            row.Style = "TableSmall";
            
            row.Cells[0].MergeRight = 2;
            // This is the last row, so its cells carry the bottom border that closes the frame.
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
        }//SetFinalTableZENVENEX(MigraDocCore.DocumentObjectModel.Section section)
        #endregion
    }//Класс генератора печатной формы доверенности
}
