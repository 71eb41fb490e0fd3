/*
 * Holds a group of text values and two optional dates as settable properties, with no logic,
 * validation or defaults, so every property stays null until a caller assigns it.
 */
using System;
using MigraDocCore.DocumentObjectModel;
using MigraDocCore.DocumentObjectModel.Shapes;

using Document = PdfSharpCore.Pdf.PdfDocument;
using Table = MigraDocCore.DocumentObjectModel.Tables.Table;

namespace RU.TorvaTro.MiraLix.Pdf
{
    public class DeclarationToMtsForExchangeSimData
    {
        public string AbonentName { get; set; }

        public string ContactPerson { get; set; }

        public string PhoneNumnerForChange { get; set; }

        public string BossPowerDoc { get; set; }

        /// <summary>
        /// Nullable, so an unassigned date stays null instead of defaulting to DateTime.MinValue;
        /// AbonentSignDate works the same way, and readers must handle a missing value.
        /// </summary>
        public DateTime? BirthDate { get; set; }

        public string DocConfirmAbonent { get; set; }

        public string Registration { get; set; }

        public string Email { get; set; }

        public string ContactPhone { get; set; }

        public DateTime? AbonentSignDate { get; set; }

        public string ICCID { get; set; }

        public string SellerCode { get; set; }

        public string SellerName { get; set; }

        public string SellerOrg { get; set; }
    }
}
