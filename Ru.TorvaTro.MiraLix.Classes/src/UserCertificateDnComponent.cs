/*
 * Data holder for a component's Id, Name, Description and Oid, matched on by lookups.
 */
using System;


namespace Ru.TorvaTro.MiraLix.Classes
{
	public class UserCertificateDnComponent
	{
	    public Int32 Id { get; set; }
		public String Name { get; set; }
		public String Description { get; set; }
        public String Oid { get; set; }
    }
}
