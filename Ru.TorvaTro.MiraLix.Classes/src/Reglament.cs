/*
 * A plain data record with an id, name, type, prefix and optional creation date.
 */
using System;
using System.CodeDom.Compiler;
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class Reglament
    {

        public int Id { get; set; }

        public string Name { get; set; }

        public ReglamentTypes Type { get; set; }

        public string Prefix { get; set; }

        public DateTime? CreateDate { get; set; }

        /// <summary>
        /// XmlSerializer calls this by name and omits CreateDate when it is null.
        /// </summary>
        public bool ShouldSerializeCreateDate()
        {
            return CreateDate.HasValue;
        }
    }
}
