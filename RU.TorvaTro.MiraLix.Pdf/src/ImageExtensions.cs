/*
 * Lets MigraDocCore content containers take an image by file path. Each AddImage overload turns
 * the path into an image source through FromFile and hands it to that container's own AddImage.
 */
namespace RU.TorvaTro.MiraLix.Pdf
{
  using MigraDocCore.DocumentObjectModel;
  using MigraDocCore.DocumentObjectModel.MigraDoc.DocumentObjectModel.Shapes;
  using MigraDocCore.DocumentObjectModel.Shapes;
  using SixLabors.ImageSharp.PixelFormats;

  /// <summary>
  /// Добавление изображения по пути к файлу (MigraDocCore принимает только ImageSource).
  /// </summary>
  internal static class ImageExtensions
  {
    private static ImageSource.IImageSource FromFile(string path)
    {
      // MigraDocCore's ImageSource needs an implementation before FromFile can load anything. One
      // is set on first use, and an implementation already in place is kept rather than replaced.
      if (ImageSource.ImageSourceImpl == null)
        ImageSource.ImageSourceImpl = new PdfSharpCore.Utils.ImageSharpImageSource<Rgba32>();
      return ImageSource.FromFile(path);
    }

    public static Image AddImage(this Paragraph paragraph, string path) => paragraph.AddImage(FromFile(path));

    public static Image AddImage(this Section section, string path) => section.AddImage(FromFile(path));

    public static Image AddImage(this MigraDocCore.DocumentObjectModel.Tables.Cell cell, string path) => cell.AddImage(FromFile(path));

    public static Image AddImage(this HeaderFooter headerFooter, string path) => headerFooter.AddImage(FromFile(path));

    public static Image AddImage(this TextFrame textFrame, string path) => textFrame.AddImage(FromFile(path));
  }
}
