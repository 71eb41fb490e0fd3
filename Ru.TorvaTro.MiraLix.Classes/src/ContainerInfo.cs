/*
 * ContainerInfo pairs a string id with an integer result code, and ContainerFullInfo adds an
 * optional order id and creation date.
 */
using System;

namespace Ru.TorvaTro.MiraLix.Classes
{
    public class ContainerInfo
    {
        public string Id { get; set; }

        public int ResultCode { get; set; }
    }

	public class ContainerFullInfo : ContainerInfo
	{
        public int? OrderId { get; set; }

        public DateTime? CreateDate { get; set; }
	}
}
