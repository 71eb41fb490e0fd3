/*
 * Holds a List of FileType in FileDesc, which is null until assigned.
 */
using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class RetFileDescription_OrderCabinet : RetAbstractItem
	{
		public List<FileType> FileDesc { get; set; }
	}

}
