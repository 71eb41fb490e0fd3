/*
 * Order record that rounds its sum only when read and can make a shallow copy of itself.
 */
using Ru.TorvaTro.MiraLix.Classes.Etran;
using System;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    public class MELSANEXOrder : ICloneable
    {
        private decimal summ;
        public int Id { get; set; }
        public int ProductionId { get; set; } 
        public DateTime CertificateCreateDate { get; set; }
        public string ProduсtionIds { get; set; }
        public ReportLevel ReportLevel { get; set; }
        public string OrdersProductIds { get; set; }        
        public string EtranOrderNumber { get; set; }      
        /// <summary>
        /// Reads round to two places with Math.Round's midpoint-to-even default, so a stored 10.125
        /// reads 10.12 and 10.135 reads 10.14, while the stored value keeps all its digits.
        /// </summary>
        public decimal Summ
        {
            get { return Math.Round(summ, 2); }
            set { summ = value; }
        }
        public int Count { get; set; }
        public string ZenrorelCount { get; set; }
        public string Reason { get; set; }
        public int PictId { get; set; }
        public int? ReestrId { get; set; }
        public int? MoneybackReestrId { get; set; }
        public Boolean MoneybackAccepted { get; set; }
        public ContragentLite Contragent { get; set; }
        #region ICloneable Members

        /// <summary>
        /// MemberwiseClone copies each field, the unrounded summ included; objects the original
        /// refers to end up shared with the clone.
        /// </summary>
        public object Clone()
        {
            return MemberwiseClone();
        }

        #endregion

        public int ProductId { get; set; }
        public string GroupParameter { get; set; }
    }
}
