/*
 * Describes one product or service line of an order: its SKU, optional user and certificate, issue
 * type and certificate template. Compare decides whether two lines match by key numbers and linked
 * Ids. ChangesToString turns differences in SKU, certificate template or issue type into Russian
 * log text.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Ru.TorvaTro.MiraLix.Classes
{
	public class OrderProduct
	{
        /// <summary>
        /// A public field, not a property; neither Compare nor ChangesToString reads it.
        /// </summary>
        public UserContextCollection UserContexts;
		
		public int N { get; set; }
		public int ProductionId { get; set; }

		public Product Product { get; set; }
		public ProductSku ProductSku { get; set; }
		
		public User User { get; set; }// Может быть не заполнено
		public UserCertificate Certificate { get; set; }// Может быть не заполнено

		public SkuFileCollection Files { get; set; }
        public List<SkuFile> FilesList { get; set; }
        
        public OrderExternalServices OrderExternalServices { get; set; }

        public IssueType IssueType { get; set; }

        public UserCertificateDnTemplate CertificateTemplate { get; set; }
        
        public int TechnologicalStatus { get; set; }
        public byte[] Timestamp { get; set; }
        public bool AllCorrect { get; set; }
        public bool MoneyBlocked { get; set; }
        
        public bool NeedFreeCertificate { get; set; }

        /// <summary>
        /// Returns false at the first difference among N, ProductionId, Product, ProductSku and
        /// User by Id, Certificate by N, IssueType and CertificateTemplate by Id. For each link,
        /// two nulls count as equal and one null against a set value counts as different. Files,
        /// TechnologicalStatus, AllCorrect, MoneyBlocked, NeedFreeCertificate and Timestamp are not
        /// compared.
        /// </summary>
        public bool Compare(OrderProduct obj)
        {
            if (N!= obj.N) return false;
            if (ProductionId != obj.ProductionId) return false;
            if (Product != null && obj.Product != null)
            {
                if (Product.Id != obj.Product.Id) return false;
            }
            else
            {
                if (Product == null && obj.Product != null) return false;
                if (Product != null && obj.Product == null) return false;
            }
            if (ProductSku != null && obj.ProductSku != null)
            {
                if (ProductSku.Id != obj.ProductSku.Id) return false;
            }
            else
            {
                if (ProductSku == null && obj.ProductSku != null) return false;
                if (ProductSku != null && obj.ProductSku == null) return false;
            }
            if (User != null && obj.User != null)
            {
                if (User.Id != obj.User.Id) return false;
            }
            else
            {
                if (User == null && obj.User != null) return false;
                if (User != null && obj.User == null) return false;
            }
            if (Certificate != null && obj.Certificate != null)
            {
                if (Certificate.N != obj.Certificate.N) return false;
            }
            else
            {
                if (Certificate == null && obj.Certificate != null) return false;
                if (Certificate != null && obj.Certificate == null) return false;
            }
            if (IssueType != obj.IssueType)
            {
                return false;
            }
            if (CertificateTemplate == null && obj.CertificateTemplate != null)
            {
                return false;
            }
            else if (CertificateTemplate != null && obj.CertificateTemplate == null)
            {
                return false;
            }
            else if (CertificateTemplate != null && obj.CertificateTemplate != null)
            {
                if (CertificateTemplate.Id != obj.CertificateTemplate.Id)
                    return false;
            }
            return true;
        }
        /// <summary>
        /// Reads Product.Name for several messages, so Product is expected to be set on this line.
        /// The SKU is checked on its own. Template and issue type sit in one else-if chain, so at
        /// most one of them is reported: when the template changes, an issue type change in the
        /// same call is not written.
        /// </summary>
        public string ChangesToString(OrderProduct newOrderProduct)
        {
            StringBuilder sb = new StringBuilder();
            string strChangeString = " Было \"{0}\" стало \"{1}\"" + Environment.NewLine;

            // SKUs are identified in the log only by Id, for example "Было "12" стало "15"" when
            // the SKU with Id 12 is swapped for the one with Id 15.
            if (ProductSku != null && newOrderProduct.ProductSku != null)
            {
                if (ProductSku.Id != newOrderProduct.ProductSku.Id)
                {
                    sb.Append("Изменена привязанная коробка.")
                        .AppendFormat(strChangeString, ProductSku.Id, newOrderProduct.ProductSku.Id);
                }
            }
            else
            {
                if (ProductSku == null && newOrderProduct.ProductSku != null)
                {
                    sb.AppendFormat("Привязанна коробка к продукту \"{0}\"", Product.Name)
                    .AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrderProduct.ProductSku.Id);
                }
                else
                {
                    if (ProductSku != null && newOrderProduct.ProductSku == null)
                    {
                        sb.AppendFormat("Отвязана коробка от продукта \"{0}\"", Product.Name)
                        .AppendFormat(strChangeString, ProductSku.Id, "НЕ УКАЗАНО");
                    }
                }
            }

            // A template newly set where there was none is printed with the literal text "null" as
            // the old value in the header and НЕ УКАЗАНО in the was/became part.
            if (CertificateTemplate == null && newOrderProduct.CertificateTemplate != null)
            {
                sb.AppendFormat("Изменен шаблон сертификата для продукта \"{0}\" с {1} на {2}", Product.Name, "null", newOrderProduct.CertificateTemplate.Id)
                    .AppendFormat(strChangeString, "НЕ УКАЗАНО", newOrderProduct.CertificateTemplate.Id);
            }
            else if (CertificateTemplate != null && CertificateTemplate.Id != newOrderProduct.CertificateTemplate.Id)
            {
                sb.AppendFormat("Изменен шаблон сертификата для продукта \"{0}\" с {1} на {2}", Product.Name, CertificateTemplate.Id, newOrderProduct.CertificateTemplate.Id)
                    .AppendFormat(strChangeString, CertificateTemplate.Id, newOrderProduct.CertificateTemplate.Id);
            }
            else if (IssueType != newOrderProduct.IssueType)
            {
                sb.AppendFormat("Изменен тип выпуска для продукта \"{0}\" с {1} на {2}", Product.Name, IssueType, newOrderProduct.IssueType)
                    .AppendFormat(strChangeString, IssueType, newOrderProduct.IssueType);
            }

            // Empty when the SKU, template and issue type all agree.
            return sb.ToString();
        }
	}
}
