/*
 * Holds one user certificate record: numbers and flags, the request and certificate documents with
 * their signatures and dates, token and container data, test results and a Timestamp. Every
 * nullable member has a ShouldSerialize companion that returns HasValue. Compare walks the fields
 * in a fixed order and returns false at the first difference, true only after every compared field
 * has matched. Compare keeps no state between calls, and the class has no other logic.
 */
using System;
using System.Linq;

namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Описывает сертификат пользователя
    /// </summary>
    public class UserCertificate
    {
        /// <summary>
        /// N and Barcode are plain ints with a default of 0, and Compare checks them first.
        /// </summary>
        public int N { get; set; }
        public int Barcode { get; set; }
        public bool Deleted { get; set; }
        public bool Disabled { get; set; }
        /// <summary>
        /// CreatedDate is not nullable, so an unset value is DateTime.MinValue, and Compare still
        /// compares it.
        /// </summary>
        public DateTime CreatedDate { get; set; }

        /// <summary>
        /// Дата когда сотруднику разрешили взять заявку для получения сертификата
        /// </summary>
        public DateTime? IssueAllowDate { get; set; }
        /// <summary>
        /// Serializers leave IssueAllowDate out while it is null. The other ShouldSerialize methods
        /// below follow the same naming rule.
        /// </summary>
        public bool ShouldSerializeIssueAllowDate()
        {
            return IssueAllowDate.HasValue;
        }

        public DateTime? ActivationDate { get; set; }

        public bool ShouldSerializeActivationDate()
        {
            return ActivationDate.HasValue;
        }

        public int? ActivationCodeId { get; set; }

        public bool ShouldSerializeActivationCodeId()
        {
            // HasValue is false only for null, so an ActivationCodeId of 0 is still serialized.
            return ActivationCodeId.HasValue;
        }

        public string ActivationCodeDHL { get; set; }

        /// <summary>
        /// The request group has three strings plus RequestCreateDate and RequestDenyReason, and
        /// Compare checks them in that order.
        /// </summary>
        public string RequestBase64 { get; set; }
        public string RequestDoc { get; set; }
        public string RequestDocSign { get; set; }
        public DateTime? RequestCreateDate { get; set; }

        public bool ShouldSerializeRequestCreateDate()
        {
            return RequestCreateDate.HasValue;
        }
        public string RequestDenyReason { get; set; }

        /// <summary>
        /// The certificate group mirrors the request group: three strings and a date, compared in
        /// that order after RequestDenyReason.
        /// </summary>
        public string CertificateBase64 { get; set; }
        public string CertificateDoc { get; set; }
        public string CertificateDocSign { get; set; }
        public DateTime? CertificateCreateDate { get; set; }

        public bool ShouldSerializeCertificateCreateDate()
        {
            return CertificateCreateDate.HasValue;
        }

        /// <summary>
        /// These four strings are compared one after another, after CertificateCreateDate.
        /// </summary>
        public string CertificateHash { get; set; }
        public string CertificateSn { get; set; }
        public string TokenSn { get; set; }
        public string ContainerName { get; set; }

        /// <summary>
        /// This date is serialized only when set, but Compare skips it, so two certificates that
        /// differ only here compare equal.
        /// </summary>
        public DateTime? PrintBlankDate { get; set; }

        public bool ShouldSerializePrintBlankDate()
        {
            return PrintBlankDate.HasValue;
        }

        public DateTime? InstallDate { get; set; }

        public bool ShouldSerializeInstallDate()
        {
            return InstallDate.HasValue;
        }

        public DateTime? TestDate { get; set; }

        public bool ShouldSerializeTestDate()
        {
            return TestDate.HasValue;
        }

        public string TestSign { get; set; }

        public UserCertificateDnComplectationCollection DnComplectation { get; set; }

        public UserCertificateDnComplectation[] DnComplectationList { get; set; }

        public bool External { get; set; }

        public byte[] Timestamp { get; set; }

        public string HexToken { get; set; }

        /// <summary>
        /// Field-by-field equality. PrintBlankDate, ActivationCodeDHL, DnComplectation,
        /// DnComplectationList, External and HexToken are not compared. A null obj throws
        /// NullReferenceException.
        /// </summary>
        public bool Compare(UserCertificate obj)
        {
            // Example: if both N values are 5 but the Barcodes are 10 and 11, Compare returns
            // false at the Barcode check without reading any date.
            if (N != obj.N)
                return false;
            if (Barcode != obj.Barcode)
                return false;
            if (Deleted != obj.Deleted)
                return false;
            if (Disabled != obj.Disabled)
                return false;

            // DateTime.Compare looks at ticks only, so a UTC value and a local value with the same
            // ticks count as equal.
            if (DateTime.Compare(CreatedDate, obj.CreatedDate) != 0)
                return false;

            // Nullable date rule, repeated for each date below: two nulls match, exactly one null
            // is a mismatch, and otherwise the ticks must be equal.
            if (IssueAllowDate != null || obj.IssueAllowDate != null)
            {
                // If this date is set and obj's is null, the outer test is true and this check
                // returns false. If both are null, the whole block is skipped.
                if ((IssueAllowDate == null || obj.IssueAllowDate == null) || (IssueAllowDate == null && obj.IssueAllowDate != null))
                    return false;
                // Value is read only after both sides are known to be non-null, so no
                // InvalidOperationException can come from here.
                if (DateTime.Compare(IssueAllowDate.Value, obj.IssueAllowDate.Value) != 0)
                    return false;
            }

            // All checks must pass, so their order only decides which mismatch returns first.
            if (!Comparison.AreEqual(RequestBase64, obj.RequestBase64))
                return false;
            if (!Comparison.AreEqual(RequestDoc, obj.RequestDoc))
                return false;
            if (!Comparison.AreEqual(RequestDocSign, obj.RequestDocSign))
                return false;

            // RequestCreateDate follows the same rule as IssueAllowDate, placed between the
            // request strings and RequestDenyReason.
            if (RequestCreateDate != null || obj.RequestCreateDate != null)
            {
                if ((RequestCreateDate == null || obj.RequestCreateDate == null) || (RequestCreateDate == null && obj.RequestCreateDate != null))
                    return false;
                if (DateTime.Compare(RequestCreateDate.Value, obj.RequestCreateDate.Value) != 0)
                    return false;
            }

            if (!Comparison.AreEqual(RequestDenyReason, obj.RequestDenyReason))
                return false;
            if (!Comparison.AreEqual(CertificateBase64, obj.CertificateBase64))
                return false;
            if (!Comparison.AreEqual(CertificateDoc, obj.CertificateDoc))
                return false;
            if (!Comparison.AreEqual(CertificateDocSign, obj.CertificateDocSign))
                return false;

            // CertificateCreateDate uses the same nullable date rule, checked after the three
            // certificate strings.
            if (CertificateCreateDate != null || obj.CertificateCreateDate != null)
            {
                if ((CertificateCreateDate == null || obj.CertificateCreateDate == null) || (CertificateCreateDate == null && obj.CertificateCreateDate != null))
                    return false;
                if (DateTime.Compare(CertificateCreateDate.Value, obj.CertificateCreateDate.Value) != 0)
                    return false;
            }

            if (!Comparison.AreEqual(CertificateHash, obj.CertificateHash))
                return false;
            if (!Comparison.AreEqual(CertificateSn, obj.CertificateSn))
                return false;
            if (!Comparison.AreEqual(TokenSn, obj.TokenSn))
                return false;
            if (!Comparison.AreEqual(ContainerName, obj.ContainerName))
                return false;


            // InstallDate is compared right after ContainerName. PrintBlankDate, which sits
            // between them in the property list, is not compared.
            if (InstallDate != null || obj.InstallDate != null)
            {
                if ((InstallDate == null || obj.InstallDate == null) || (InstallDate == null && obj.InstallDate != null))
                    return false;
                if (DateTime.Compare(InstallDate.Value, obj.InstallDate.Value) != 0)
                    return false;
            }

            // TestDate and TestSign are checked together: the date first, then the signature
            // string.
            if (TestDate != null || obj.TestDate != null)
            {
                if ((TestDate == null || obj.TestDate == null) || (TestDate == null && obj.TestDate != null))
                    return false;
                if (DateTime.Compare(TestDate.Value, obj.TestDate.Value) != 0)
                    return false;
            }
            if (!Comparison.AreEqual(TestSign, obj.TestSign))
                return false;

            // ActivationDate is compared late, after the test fields, even though it is declared
            // near the top.
            if (ActivationDate != null || obj.ActivationDate != null)
            {
                if ((ActivationDate == null || obj.ActivationDate == null) || (ActivationDate == null && obj.ActivationDate != null))
                    return false;
                if (DateTime.Compare(ActivationDate.Value, obj.ActivationDate.Value) != 0)
                    return false;
            }



            // Lifted comparison: null equals null, and null never equals a value.
            if (ActivationCodeId != obj.ActivationCodeId)
                return false;
            // Two null Timestamps are equal, and a null one differs from any other. The bytes
            // must also match in order, so {1,2} and {2,1} differ.
            if (!Comparison.AreEqual(Timestamp, obj.Timestamp))
                return false;

            // Reached only when every compared field matched, including two null Timestamps.
            return true;
        }





    }
}
