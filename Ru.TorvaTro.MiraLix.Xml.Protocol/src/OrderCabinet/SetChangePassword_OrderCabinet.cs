/*
 * Carries a SkuLogin and SkuPswd pair alongside OldPass and NewPass, all plain strings.
 */
namespace Ru.TorvaTro.MiraLix.Xml.Protocol.OrderCabinet
{
	public class SetChangePassword_OrderCabinet : GetAbstractItem
	{
		public string SkuLogin { get; set; }
		public string SkuPswd { get; set; }
		public string OldPass { get; set; }
		public string NewPass { get; set; }
	}

}
