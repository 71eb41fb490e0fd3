/*
 * Carries the three order ids with a certificate request, a container name, user passport and
 * warrant details, and a CertificateDn collection.
 */
using System;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class SendStoreOrder_ServiceCert : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int OrderProductionId { get; set; }
		public int OrderProductN { get; set; }
		public string CertificateRequest { get; set; }
		public string ContainerName { get; set; }
		/// <summary>
		/// A non-nullable DateTime, so an unset value is DateTime.MinValue rather than null.
		/// </summary>
		public DateTime CertificateRequestDate { get; set; }
		public string UserPassportSN { get; set; }
		/// <summary>
		/// Held as a string, unlike the DateTime warrant dates below.
		/// </summary>
		public string UserPassportIssuerDate { get; set; }
		public string UserWarrantNumber { get; set; }
		public DateTime UserWarrantDateFrom { get; set; }
		public DateTime UserWarrantDateTo { get; set; }
        public UserCertificateDnComplectationCollection CertificateDn { get; set; }
	}

}
