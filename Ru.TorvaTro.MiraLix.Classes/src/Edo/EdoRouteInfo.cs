/*
 * Describes one EDO route for an operator, with roaming file references, block and delete dates,
 * and request tracking. The ShouldSerialize methods leave the nullable dates out of XML output
 * while they are unset. Clone produces a shallow copy.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class EdoRouteInfo : ICloneable
    {
        public int OperatorId { get; set; }
        public string EdoId { get; set; }
        public string OurEdoId{ get; set; }
        public string EdoIdFrom { get; set; }
        public int N { get; set; }
        public DateTime CreatedAt { get; set; }

        public ClientSystemType ClientSystemType { get; set; }

        public RoamingFile RoamingDoc { get; set; }
        public RoamingFile RoamingDocWord { get; set; }
            public RoamingFile RoamingLetter { get; set; }

        public DateTime? BlockDate { get; set; }

        /// <summary>
        /// XmlSerializer looks for ShouldSerialize plus the property name, so BlockDate is written
        /// only when it has a value. The same pattern covers DeleteDate, ReAskedAt and
        /// SuссessfullSentLetter.
        /// </summary>
        public bool ShouldSerializeBlockDate()
        {
            return BlockDate.HasValue;

        }

        public DateTime? DeleteDate { get; set; }

        public bool ShouldSerializeDeleteDate()
        {
            return DeleteDate.HasValue;

        }

        public bool ByInvite { get; set; }

        public Operator BlockedBySkuOperator { get; set; }

        /// <summary>
        /// Был уже отправлен запрос
        /// </summary>
        public bool AlreadyAsked { get; set; }

        public DateTime? ReAskedAt { get; set; }

        public bool ShouldSerializeReAskedAt()
        {
            return ReAskedAt.HasValue;
        }

        public DateTime? SuссessfullSentLetter { get; set; }

        public bool ShouldSerializeSuссessfullSentLetter()
        {
            return SuссessfullSentLetter.HasValue;
        }

        /// <summary>
        /// MemberwiseClone copies only the top level. The copy shares the RoamingFile objects and
        /// BlockedBySkuOperator with the original, so a change made through one is seen through the
        /// other.
        /// </summary>
        public object Clone()
        {
            return this.MemberwiseClone();
        }
    }
}
