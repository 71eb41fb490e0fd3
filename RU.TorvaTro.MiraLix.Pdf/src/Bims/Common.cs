namespace Pdf.Bims.Common
{
  using System.Linq;

  /// <summary>
  /// Общие строковые функции.
  /// </summary>
  internal static class Common
  {
    /// <summary>
    /// Делает заглавной первую букву каждого слова ("иванов пётр сергеевич" → "Иванов Пётр Сергеевич"),
    /// остальные буквы не меняются.
    /// </summary>
    public static string ToUpperFirstLetter(string str)
    {
      if (string.IsNullOrEmpty(str))
        return str;
      return string.Join(" ", str.Split(' ').Select(w => w.Length == 0 ? w : char.ToUpper(w[0]) + w.Substring(1)));
    }
  }
}
