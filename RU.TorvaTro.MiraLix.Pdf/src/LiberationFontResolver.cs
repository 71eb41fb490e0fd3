namespace RU.TorvaTro.MiraLix.Pdf
{
  using System.IO;
  using PdfSharpCore.Fonts;

  /// <summary>
  /// Шрифты документов (Times New Roman, Arial, Courier New) на метрически совместимых шрифтах Liberation
  /// (пакет fonts-liberation2): Courier → Liberation Mono, Arial → Liberation Sans, остальные → Liberation Serif.
  /// </summary>
  internal class LiberationFontResolver : IFontResolver
  {
    private const string FontFolder = "/usr/share/fonts/truetype/liberation2";

    /// <summary>
    /// Устанавливает шрифты для PdfSharpCore (один раз, до первой визуализации).
    /// </summary>
    public static void Register()
    {
      if (!(GlobalFontSettings.FontResolver is LiberationFontResolver))
        GlobalFontSettings.FontResolver = new LiberationFontResolver();
    }

    public string DefaultFontName => "Times New Roman";

    public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
    {
      string family = (familyName ?? string.Empty).ToLowerInvariant();
      string face = family.Contains("courier") ? "LiberationMono" : family.Contains("arial") ? "LiberationSans" : "LiberationSerif";
      string style = isBold ? (isItalic ? "BoldItalic" : "Bold") : (isItalic ? "Italic" : "Regular");
      return new FontResolverInfo(face + "-" + style);
    }

    public byte[] GetFont(string faceName)
    {
      return File.ReadAllBytes(Path.Combine(FontFolder, faceName + ".ttf"));
    }
  }
}
