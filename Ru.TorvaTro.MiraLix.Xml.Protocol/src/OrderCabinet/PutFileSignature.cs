/*
 * Carries FileId and ProductionId with a SignOwner value, a Guid held as a string, and IsQualified
 * and MoveOrder flags that both default to false.
 */
using System;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class PutFileSignature : GetAbstractItem
	{
		public int FileId { get; set; }
		public int ProductionId { get; set; }
		public SignOwner SignOwner { get; set; }
		public string Guid { get; set; }
		public bool IsQualified { get; set; }
		public bool MoveOrder { get; set; }
	}

}
