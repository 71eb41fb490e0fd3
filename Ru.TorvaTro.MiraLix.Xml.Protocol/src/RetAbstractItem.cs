/*
 * Serves as the empty abstract base for the Ret types and cannot itself be instantiated.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	public abstract class RetAbstractItem
	{
	}
}
