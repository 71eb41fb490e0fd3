// Stand-in for BarcodeLib (not served): the members RU.TorvaTro.MiraLix.Pdf uses, handing the bars on to ZXing.Net.
namespace BarcodeLib
{
  using System;
  using System.Drawing;
  using ZXing;
  using ZXing.Common;

  /// <summary>
  /// Типы штрихкодов, которые строят документы.
  /// </summary>
  public enum TYPE
  {
    /// <summary>Code 39 с полным набором ASCII.</summary>
    CODE39Extended,
    /// <summary>Code 128.</summary>
    CODE128
  }

  /// <summary>
  /// Строит изображение штрихкода, при необходимости с подписью под штрихами.
  /// </summary>
  public class Barcode : IDisposable
  {
    /// <summary>Рисовать подпись под штрихами.</summary>
    public bool IncludeLabel { get; set; }
    /// <summary>Шрифт подписи.</summary>
    public Font LabelFont { get; set; } = new Font(FontFamily.GenericMonospace, 10, FontStyle.Bold);
    /// <summary>Текст подписи вместо кодируемых данных.</summary>
    public string AlternateLabel { get; set; }

    /// <summary>
    /// Кодирует текст и возвращает изображение width x height.
    /// Для Code 39 звёздочки старт/стоп в данных не кодируются, их добавляет кодер.
    /// </summary>
    public Image Encode(TYPE type, string text, int width, int height)
    {
      string data = type == TYPE.CODE39Extended ? text.Replace("*", "") : text;
      string label = AlternateLabel ?? text;
      int labelHeight = IncludeLabel ? (int)Math.Ceiling(LabelFont.GetHeight()) : 0;
      var options = new EncodingOptions { Width = width, Height = Math.Max(1, height - labelHeight), Margin = 0, PureBarcode = true };
      var writer = new BarcodeWriter
      {
        Format = type == TYPE.CODE128 ? BarcodeFormat.CODE_128 : BarcodeFormat.CODE_39,
        Options = options
      };
      Bitmap bars = writer.Write(data);
      if (!IncludeLabel)
        return bars;

      var image = new Bitmap(bars.Width, bars.Height + labelHeight);
      using (bars)
      using (Graphics g = Graphics.FromImage(image))
      using (var format = new StringFormat { Alignment = StringAlignment.Center })
      {
        g.Clear(Color.White);
        g.DrawImage(bars, 0, 0, bars.Width, bars.Height);
        g.DrawString(label, LabelFont, Brushes.Black, new RectangleF(0, bars.Height, image.Width, labelHeight), format);
      }
      return image;
    }

    public void Dispose()
    {
    }
  }
}
