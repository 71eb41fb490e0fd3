// Stand-in for the certification centre's web service: the bills it issues. A bill the seed names
// (Order.Bills with its ScanBillFile) is printed from its order when the stand-in starts: the buyer,
// the products and their cost with VAT. GetFileContent serves the PDF as the bill's file.
using System;
using System.Globalization;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Tables;
using Ru.TorvaTro.MiraLix.Classes;

namespace OrderCabinetServer
{
    public class BillRender : RU.TorvaTro.MiraLix.Pdf.AbstractRender
    {
        public BillRender(Order order, OrderBill bill)
        {
            document = new Document();
            document.Styles["Normal"].Font.Name = "Times New Roman";
            document.Styles["Normal"].Font.Size = 11;
            Section section = document.AddSection();
            Paragraph title = section.AddParagraph(string.Format("Счет на оплату № {0} от {1:dd.MM.yyyy}", bill.KZK ?? bill.N.ToString(), bill.ScanBillFile.CreatedDate));
            title.Format.Font.Size = 14;
            title.Format.Font.Bold = true;
            Contragent c = order.Contragent;
            section.AddParagraph(string.Format("Покупатель: {0}, ИНН {1}{2}", c.FullName, c.Inn,
                c.LegalInfo == null || string.IsNullOrEmpty(c.LegalInfo.Kpp) ? "" : ", КПП " + c.LegalInfo.Kpp)).Format.SpaceBefore = "0.5cm";
            section.AddParagraph(string.Format("Основание: заявка № {0}/{1}", order.Id, order.ProductionId)).Format.SpaceAfter = "0.5cm";

            Table table = section.AddTable();
            table.Borders.Visible = true;
            foreach (string width in new[] { "1cm", "11cm", "2cm", "3cm" }) table.AddColumn(width);
            Row row = table.AddRow();
            row.Format.Font.Bold = true;
            string[] head = { "№", "Наименование", "Кол-во", "Сумма, руб." };
            for (int i = 0; i < head.Length; i++) row.Cells[i].AddParagraph(head[i]);
            decimal total = 0;
            int n = 0;
            foreach (OrderProduct p in order.ProductsOrServices)
            {
                row = table.AddRow();
                row.Cells[0].AddParagraph((++n).ToString());
                row.Cells[1].AddParagraph(p.Product.Name);
                row.Cells[2].AddParagraph("1");
                row.Cells[3].AddParagraph(Money(p.Product.CostWithoutVat));
                total += p.Product.CostWithoutVat;
            }
            decimal vat = Math.Round(total * 0.20m, 2);
            section.AddParagraph("Итого без НДС: " + Money(total)).Format.SpaceBefore = "0.5cm";
            section.AddParagraph("НДС 20%: " + Money(vat));
            section.AddParagraph("Всего к оплате: " + Money(total + vat)).Format.Font.Bold = true;
        }

        static string Money(decimal sum) { return sum.ToString("N2", CultureInfo.GetCultureInfo("ru-RU")); }
    }
}
