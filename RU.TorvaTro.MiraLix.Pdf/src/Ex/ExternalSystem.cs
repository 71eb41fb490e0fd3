/*
 * Declares an empty internal class whose only member is a parameterless constructor, so it holds
 * no state or behaviour.
 */
namespace RU.TorvaTro.MiraLix.Pdf.Ex {
	class ExternalSystem	{
		public ExternalSystem() {
		}
	}
	
}
