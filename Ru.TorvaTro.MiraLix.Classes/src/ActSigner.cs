namespace Ru.TorvaTro.MiraLix.Classes
{
    /// <summary>
    /// Подписант акта; SignatureImage и ActSignatureImage - пути к файлам изображений подписи.
    /// </summary>
    public class ActSigner
    {
        public string Name { get; set; }
        public string Title { get; set; }
        public string SignatureImage { get; set; }
        public string ActSignatureImage { get; set; }
    }
}
