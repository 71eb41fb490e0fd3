/*
 * Gathers one roaming request: the two contragents, the list of EdoRouteInfo routes, contacts,
 * comment, workflow with its current step, creation data and certificate details.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography.X509Certificates;

namespace Ru.TorvaTro.MiraLix.Classes.Edo
{
    public class RoamingOrder
    {
        public int Id { get; set; }
        public Contragent ContragentTheir { get; set; }
        public Contragent ContragentOur { get; set; }
        public List<EdoRouteInfo> EdoInfos { get; set; }
        /// <summary>
        /// Certificate holds the certificate object, while CertHash and CertificateSubject are
        /// separate strings; nothing here keeps the three in step.
        /// </summary>
        public X509Certificate Certificate { get; set; }
        public List<OrderContacts> Contacts { get; set; }
        public string Comment { get; set; }
        public WorkFlow WorkFlow { get; set; }
        public WorkFlowStep CurrentStep { get; set; }
        public DateTime CreateDate { get; set; }
        public string PreContragentReceiverName { get; set; }
        public string PreContragentSenderName { get; set; }
        public byte[] Timestamp { get; set; }
        public string CertHash { get; set; }
        public string CertificateSubject { get; set; }
    }
}
