/*
 * Holds the metadata of a stored file. Its optional dates are left out by XmlSerializer when null,
 * and Compare tells whether two records match field by field.
 */
using System;
using System.Collections.Generic;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class SkuFile
    {


        public int Id { get; set; }
        public DateTime CreatedDate { get; set; }
        public bool Deleted { get; set; }
        public SkuFileType Type { get; set; }
        public string Name { get; set; }
        public long Size { get; set; }
        public string MimeType { get; set; }
        public DateTime? SendToClientDate { get; set; }
        /// <summary>
        /// XmlSerializer finds this method by name; the two other nullable date properties below
        /// follow the same pattern.
        /// </summary>
        public bool ShouldSerializeSendToClientDate()
        {
            return SendToClientDate.HasValue;
        }
        public bool NeedEp { get; set; }
        public string Guid { get; set; }

        public DateTime? RecivedOriginalDocDate { get; set; }
        public bool ShouldSerializeRecivedOriginalDocDate()
        {
            return RecivedOriginalDocDate.HasValue;
        }

        public DateTime? MELSANEXMark { get; set; }
        public bool ShouldSerializeMELSANEXMark()
        {
            return MELSANEXMark.HasValue;
        }

        public string FromIp { get; set; }
        public string OperatorName { get; set; }
        public string Description { get; set; }

        public List<FileSignature> FileSignatures { get; set; }

        public string GUID { get; set; }

        /// <summary>
        /// Compares only Id, Deleted, Type, Name, SendToClientDate, RecivedOriginalDocDate and
        /// Description; other properties, such as Size, MimeType and both Guid strings, do not
        /// affect the result. A null obj throws NullReferenceException at the first check.
        /// </summary>
        public bool Compare(SkuFile obj)
        {
            if (Id != obj.Id)
                return false;
            if (Deleted != obj.Deleted)
                return false;

            if (Type != obj.Type)
                return false;

            if (!Comparison.AreEqual(obj.Name, Name))
                return false;


            // If both dates are null, the block is skipped. If only one is set, the records
            // differ. If both are set, they must hold the same ticks, since DateTime.Compare
            // ignores Kind.
            if (SendToClientDate != null || obj.SendToClientDate != null)
            {
                if ((SendToClientDate == null || obj.SendToClientDate == null) || (SendToClientDate == null && obj.SendToClientDate != null))
                    return false;
                if (DateTime.Compare(SendToClientDate.Value, obj.SendToClientDate.Value) != 0)
                    return false;
            }

            if (RecivedOriginalDocDate != null || obj.RecivedOriginalDocDate != null)
            {
                if ((RecivedOriginalDocDate == null || obj.RecivedOriginalDocDate == null) || (RecivedOriginalDocDate == null && obj.RecivedOriginalDocDate != null))
                    return false;
                if (DateTime.Compare(RecivedOriginalDocDate.Value, obj.RecivedOriginalDocDate.Value) != 0)
                    return false;
            }

            // Description is checked last, so records that differ only here still pass every
            // earlier check.
            if (!Comparison.AreEqual(obj.Description, Description))
                return false;


            return true;
        }

        /// <summary>
        /// Обработка файла после скачивания
        /// </summary>
        /// <param name="fileContent"></param>
        public delegate void DownloadFileAction(byte[] fileContent);
    }
}
