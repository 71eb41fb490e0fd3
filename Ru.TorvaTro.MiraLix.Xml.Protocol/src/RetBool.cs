/*
 * Wraps a single bool Value, which reads false until assigned.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public class RetBool : RetAbstractItem
	{
		public bool Value { get; set; }
	}
}
