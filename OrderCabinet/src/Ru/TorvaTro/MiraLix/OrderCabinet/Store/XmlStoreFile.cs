using System.Collections.Generic;
using Ru.TorvaTro.MiraLix.Classes;

namespace Ru.TorvaTro.MiraLix.OrderCabinet.Store
{
    /// <summary>
    /// Файл хранилища, отображаемый в FilesControl
    /// </summary>
    public class XmlStoreFile
    {
        /// <summary>
        /// Идентификатор файла
        /// </summary>
        public int Id { get; set; }
        /// <summary>
        /// Имя файла
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Тип файла
        /// </summary>
        public SkuFileType Type { get; set; }
        /// <summary>
        /// Подписи файла
        /// </summary>
        public List<FileSignature> FileSignatures { get; set; }

        /// <summary>
        /// Создает файл хранилища по файлу заявки
        /// </summary>
        /// <param name="file">Файл заявки</param>
        /// <returns>Файл хранилища или null, если файла нет</returns>
        public static XmlStoreFile GetInstance(SkuFile file)
        {
            if (file == null)
                return null;

            return new XmlStoreFile
            {
                Id = file.Id,
                Name = file.Name,
                Type = file.Type,
                FileSignatures = file.FileSignatures
            };
        }
    }
}
