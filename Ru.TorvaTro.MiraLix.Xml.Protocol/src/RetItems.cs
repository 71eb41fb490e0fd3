using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Xml.Protocol {
  /// <summary>
  /// Элемент вывода, содержащий массив байт
  /// </summary>
  public class RetByteArray : RetAbstractItem {
    /// <summary>
    /// Массив байт
    /// </summary>
    public byte[] Value {get; set;}
  }

  /// <summary>
  /// Элемент вывода, содержащий целое 
  /// </summary>
  public class RetInt : RetAbstractItem {
    /// <summary>
    /// Целое число
    /// </summary>
    public int Value { get; set; }
  }

  /// <summary>
  /// Элемент вывода, содержащий массив целых чисел
  /// </summary>
  public class RetIntArray : RetAbstractItem {
    /// <summary>
    /// Массив целых чисел
    /// </summary>
    public int[] Value {get; set;}
  }

  /// <summary>
  /// Элемент вывода, содержащий массив строк
  /// </summary>
  public class RetStringArray : RetAbstractItem {
    /// <summary>
    /// Массив строк
    /// </summary>
    public string[] Value { get; set; }
  }
}
