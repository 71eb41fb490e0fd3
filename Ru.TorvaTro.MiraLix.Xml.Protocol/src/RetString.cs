/*
 * Wraps a single string Value, null until assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class RetString : RetAbstractItem
	{
		public string Value { get; set; }
	}
}
