/*
 * Holds an int Id and a Message string, which default to 0 and null.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class RetError : RetAbstractItem
	{
		public int Id { get; set; }
		public string Message { get; set; }
	}
}
