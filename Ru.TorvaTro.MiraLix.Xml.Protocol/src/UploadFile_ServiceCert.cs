/*
 * Carries the three order ids with raw FileData bytes, a FileName string and a SkuFileType value.
 */
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol
{
	/// <summary>
	/// Загрузка файла не зашифрованной почтой
	/// Gс.UploadFile
	/// </summary>
	public class UploadFile_ServiceCert : GetAbstractItem
	{
		public int OrderId { get; set; }
		public int OrderProductionId { get; set; }
		public int OrderProductN { get; set; }
		/// <summary>
		/// Null until assigned, and it holds the whole file content as a single array.
		/// </summary>
		public byte[] FileData { get; set; }
		public string FileName { get; set; }
		public SkuFileType FileType { get; set; }
	}
}
