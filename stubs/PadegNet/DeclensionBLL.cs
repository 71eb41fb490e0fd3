// Stand-in for PadegNet (the .NET wrapper of the Windows-only Padeg.dll, not served): only the members
// RU.TorvaTro.MiraLix.Pdf calls. Declension is rule-based and works on word endings alone: full names
// (sex from the patronymic, else from the first name or surname), positions and document names
// ("adjectives + noun + unchanged tail").
namespace PadegNet
{
  using System;
  using System.Linq;

  /// <summary>
  /// Падежи.
  /// </summary>
  public enum DeclensionCase
  {
    /// <summary>Именительный.</summary>
    Imenit = 1,
    /// <summary>Родительный.</summary>
    Rodit = 2,
    /// <summary>Дательный.</summary>
    Datel = 3,
    /// <summary>Винительный.</summary>
    Vinit = 4,
    /// <summary>Творительный.</summary>
    Tvorit = 5,
    /// <summary>Предложный.</summary>
    Predl = 6
  }

  /// <summary>
  /// Склонение ФИО, должностей и названий документов.
  /// </summary>
  public static class DeclensionBLL
  {
    private const string Consonants = "бвгджзклмнпрстфхцчшщ";
    private const string Hushing = "жшчщц";
    private const string Velar = "гкхжчшщ";

    /// <summary>
    /// Склоняет "Фамилия Имя Отчество" (пол определяется автоматически). Инициалы не меняются.
    /// </summary>
    public static string GetSNPDeclensionFSAS(string fio, DeclensionCase declensionCase)
    {
      if (string.IsNullOrWhiteSpace(fio) || declensionCase == DeclensionCase.Imenit)
        return fio;
      string[] parts = fio.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      bool female = IsFemale(parts);
      int c = (int)declensionCase - 2;
      for (int i = 0; i < parts.Length; i++)
      {
        if (parts[i].Contains("."))
          continue;
        if (i == 0)
          parts[i] = string.Join("-", parts[i].Split('-').Select(p => Surname(p, female, c)));
        else if (i == 1)
          parts[i] = FirstName(parts[i], female, c);
        else if (i == 2)
          parts[i] = Patronymic(parts[i], c);
      }
      return string.Join(" ", parts);
    }

    /// <summary>
    /// Склоняет должность, например "Генеральный директор" → "Генерального директора".
    /// </summary>
    public static string GetAppointmentDeclension(string appointment, DeclensionCase declensionCase)
    {
      return Phrase(appointment, declensionCase, true);
    }

    /// <summary>
    /// Склоняет название (документа, подразделения), например "Устав" → "Устава".
    /// </summary>
    public static string GetOfficeDeclension(string office, DeclensionCase declensionCase)
    {
      return Phrase(office, declensionCase, false);
    }

    /// <summary>
    /// Разбивает ФИО на фамилию, имя и отчество (отсутствующие части - пустые строки).
    /// </summary>
    public static void GetSNM(string fio, out string surname, out string name, out string patronymic)
    {
      string[] parts = (fio ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
      surname = parts.Length > 0 ? parts[0] : string.Empty;
      name = parts.Length > 1 ? parts[1] : string.Empty;
      patronymic = parts.Length > 2 ? string.Join(" ", parts.Skip(2)) : string.Empty;
    }

    private static bool IsFemale(string[] parts)
    {
      string Low(int i) => parts.Length > i ? parts[i].ToLowerInvariant() : string.Empty;
      string patronymic = Low(2), name = Low(1), surname = Low(0);
      if (patronymic.EndsWith("ич") || patronymic.EndsWith("оглы")) return false;
      if (patronymic.EndsWith("на") || patronymic.EndsWith("кызы")) return true;
      if (name.Length > 1 && !name.Contains("."))
        return name.EndsWith("а") || name.EndsWith("я");
      return Ends(surname, "ова", "ева", "ёва", "ина", "ына", "ая");
    }

    private static string Surname(string w, bool female, int c)
    {
      string l = w.ToLowerInvariant();
      if (female)
      {
        if (Ends(l, "ова", "ева", "ёва", "ина", "ына")) return Cut(w, 1, c, "ой", "ой", "у", "ой", "ой");
        if (Ends(l, "ая")) return Adjective(w, c, true);
        if (Ends(l, "а", "я")) return FirstDeclension(w, c);
        return w;
      }
      if (Ends(l, "ов", "ев", "ёв", "ин", "ын")) return Cut(w, 0, c, "а", "у", "а", "ым", "е");
      if (Ends(l, "ых", "их")) return w;
      if (Ends(l, "ый", "ой") || Ends(l, "кий", "гий", "хий")) return Adjective(w, c, true);
      return Noun(w, c, true, true);
    }

    private static string FirstName(string w, bool female, int c)
    {
      string l = w.ToLowerInvariant();
      if (female)
      {
        if (Ends(l, "ь")) return Cut(w, 1, c, "и", "и", "ь", "ью", "и");
        if (Ends(l, "а", "я")) return FirstDeclension(w, c);
        return w;
      }
      if (Ends(l, "вел")) return Cut(w, 2, c, "ла", "лу", "ла", "лом", "ле");
      if (Ends(l, "ётр")) return Cut(w, 3, c, "етра", "етру", "етра", "етром", "етре");
      if (Ends(l, "лев")) return Cut(w, 2, c, "ьва", "ьву", "ьва", "ьвом", "ьве");
      return Noun(w, c, true, true);
    }

    private static string Patronymic(string w, int c)
    {
      string l = w.ToLowerInvariant();
      if (Ends(l, "ич")) return Cut(w, 0, c, "а", "у", "а", "ем", "е");
      if (Ends(l, "на")) return FirstDeclension(w, c);
      return w;
    }

    private static string Phrase(string text, DeclensionCase declensionCase, bool animate)
    {
      if (string.IsNullOrWhiteSpace(text) || declensionCase == DeclensionCase.Imenit)
        return text;
      int c = (int)declensionCase - 2;
      string[] words = text.Split(' ');
      bool? masculine = null;
      for (int i = 0; i < words.Length; i++)
      {
        string l = words[i].ToLowerInvariant();
        if (l.Length == 0)
          continue;
        bool word = l.All(ch => char.IsLetter(ch) || ch == '-') && !(l.Length <= 4 && words[i].All(char.IsUpper));
        if (word && l.Length > 3 && Ends(l, "ый", "ий", "ой", "ая", "яя", "ое", "ее"))
        {
          masculine = Ends(l, "ый", "ий", "ой") ? true : Ends(l, "ая", "яя") ? false : masculine;
          words[i] = Adjective(words[i], c, animate);
          continue;
        }
        if (word && !Ends(l, "ом", "ем", "ами", "ями", "ах", "ях"))
          words[i] = Noun(words[i], c, animate, masculine ?? (animate || Ends(l, "тель", "арь")));
        break;
      }
      return string.Join(" ", words);
    }

    /// <summary>Прилагательное (и фамилия прилагательного типа) по окончанию именительного падежа.</summary>
    private static string Adjective(string w, int c, bool animate)
    {
      string l = w.ToLowerInvariant();
      char before = l.Length > 2 ? l[l.Length - 3] : ' ';
      bool velar = Velar.IndexOf(before) >= 0;
      switch (l.Substring(l.Length - 2))
      {
        case "ый":
          return Cut(w, 2, c, "ого", "ому", animate ? "ого" : "ый", "ым", "ом");
        case "ой":
          return Cut(w, 2, c, "ого", "ому", animate ? "ого" : "ой", velar ? "им" : "ым", "ом");
        case "ий":
          return "гкх".IndexOf(before) >= 0
            ? Cut(w, 2, c, "ого", "ому", animate ? "ого" : "ий", "им", "ом")
            : Cut(w, 2, c, "его", "ему", animate ? "его" : "ий", "им", "ем");
        case "ая":
          return Hushing.IndexOf(before) >= 0
            ? Cut(w, 2, c, "ей", "ей", "ую", "ей", "ей")
            : Cut(w, 2, c, "ой", "ой", "ую", "ой", "ой");
        case "яя":
          return Cut(w, 2, c, "ей", "ей", "юю", "ей", "ей");
        case "ое":
          return Cut(w, 2, c, "ого", "ому", "ое", velar ? "им" : "ым", "ом");
        default:
          return Cut(w, 2, c, "его", "ему", "ее", "им", "ем");
      }
    }

    /// <summary>Существительное (и имя, фамилия существительного типа) по окончанию.</summary>
    private static string Noun(string w, int c, bool animate, bool masculine)
    {
      string l = w.ToLowerInvariant();
      char last = l[l.Length - 1];
      if (Consonants.IndexOf(last) >= 0)
      {
        if (Ends(l, "ец") && l.Length > 4)
        {
          string s = l[l.Length - 3] == 'л' ? "ьц" : "ц";
          return Cut(w, 2, c, s + "а", s + "у", animate ? s + "а" : "ец", s + "ем", s + "е");
        }
        return Cut(w, 0, c, "а", "у", animate ? "а" : "", Hushing.IndexOf(last) >= 0 ? "ем" : "ом", "е");
      }
      if (Ends(l, "ий")) return Cut(w, 1, c, "я", "ю", animate ? "я" : "й", "ем", "и");
      if (Ends(l, "й")) return Cut(w, 1, c, "я", "ю", animate ? "я" : "й", "ем", "е");
      if (Ends(l, "ь"))
        return masculine
          ? Cut(w, 1, c, "я", "ю", animate ? "я" : "ь", "ем", "е")
          : Cut(w, 1, c, "и", "и", "ь", "ью", "и");
      if (Ends(l, "а", "я")) return FirstDeclension(w, c);
      if (Ends(l, "ие")) return Cut(w, 1, c, "я", "ю", "е", "ем", "и");
      if (Ends(l, "о") && !animate) return Cut(w, 1, c, "а", "у", "о", "ом", "е");
      if (Ends(l, "е") && !animate) return Cut(w, 1, c, "я", "ю", "е", "ем", "е");
      return w;
    }

    /// <summary>Слова на -а/-я: Анна, Мария, Илья, Глинка, Глава.</summary>
    private static string FirstDeclension(string w, int c)
    {
      string l = w.ToLowerInvariant();
      char before = l.Length > 1 ? l[l.Length - 2] : ' ';
      if (Ends(l, "ия")) return Cut(w, 1, c, "и", "и", "ю", "ей", "и");
      if (Ends(l, "я")) return Cut(w, 1, c, "и", "е", "ю", "ей", "е");
      return Cut(w, 1, c, Velar.IndexOf(before) >= 0 ? "и" : "ы", "е", "у", Hushing.IndexOf(before) >= 0 ? "ей" : "ой", "е");
    }

    /// <summary>
    /// Отрезает <paramref name="cut"/> букв и добавляет окончание падежа c (0 - родительный ... 4 - предложный),
    /// сохраняя регистр слова, написанного прописными.
    /// </summary>
    private static string Cut(string w, int cut, int c, params string[] endings)
    {
      string ending = endings[c];
      bool upper = w.Length > 1 && w.All(ch => !char.IsLetter(ch) || char.IsUpper(ch));
      return w.Substring(0, w.Length - cut) + (upper ? ending.ToUpperInvariant() : ending);
    }

    private static bool Ends(string l, params string[] endings)
    {
      return endings.Any(e => l.EndsWith(e, StringComparison.Ordinal));
    }
  }
}
