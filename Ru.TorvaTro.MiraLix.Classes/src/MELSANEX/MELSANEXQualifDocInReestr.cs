/*
 * Plain data row with no logic, linking a file and an order to a document type, a receive date and
 * an operator name.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes.MELSANEX
{
    
        public class MELSANEXQualifDocInReestr
        {
            public int FileId { get; set; }
            public int OrderId { get; set; }
            public string DocType { get; set; }
            public DateTime DocReceiveDate { get; set; }
            public string OperatorName { get; set; }
        }
    
}
