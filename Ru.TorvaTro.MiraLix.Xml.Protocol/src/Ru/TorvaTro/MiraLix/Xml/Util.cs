using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace Ru.TorvaTro.MiraLix.Xml {
  /// <summary>
  /// Turns objects into XML and back with XmlSerializer, and checks XML against a schema; the short
  /// overloads default to windows-1251.
  /// </summary>
  public static class Util {
    #region Методы для работы со строгой сериализацией xml в классы и обратно
    /// <summary>
    /// Десериализует массив байт в объект указанного типа
    /// </summary>
    /// <typeparam name="T">Тип результирующего объекта</typeparam>
    /// <param name="xml">Массив байт xml</param>
    public static T DeserializeXmlToClass<T>(byte[] xml) {
      // A deserialized result is always cast to T; a root element that does not match T makes
      // Deserialize throw.
      T res = default(T);
      XmlSerializer ser = new XmlSerializer(typeof(T));
      using (MemoryStream ms = new MemoryStream(xml)) {
        res = (T)ser.Deserialize(ms);
      }

      return res;
    }

    /// <summary>
    /// Десериализует строку xml в объект указанного типа
    /// </summary>
    /// <typeparam name="T">Тип результирующего объекта</typeparam>
    /// <param name="xml">Строка с представлением xml</param>
    public static T DeserializeXmlToClass<T>(string xml) {
      T res = default(T);
      XmlSerializer ser = new XmlSerializer(typeof(T));
      using (StringReader reader = new StringReader(xml)) {
        res = (T)ser.Deserialize(reader);
      }

      return res;
    }

    /// <summary>
    /// Сериализует объект строго как xml и возвращает в виде байтового массива
    /// </summary>
    /// <typeparam name="T">Тип сериализуемого объекта</typeparam>
    /// <param name="obj">Сериализуемый объект</param>
    /// <returns>Массив байт</returns>
    public static byte[] SerializeToByteArray<T>(T obj) {
      return SerializeToByteArray(Encoding.GetEncoding("windows-1251"), obj);
    }

    /// <summary>
    /// Сериализует объект строго как xml и возвращает в виде байтового массива
    /// </summary>
    /// <typeparam name="T">Тип сериализуемого объекта</typeparam>
    /// <param name="enc">Кодировка</param>
    /// <param name="obj">Сериализуемый объект</param>
    /// <returns>Массив байт</returns>
    public static byte[] SerializeToByteArray<T>(Encoding enc, T obj) {
      MemoryStream mem = PrivateSerialize(enc, obj);
      return mem.ToArray();
    }

    /// <summary>
    /// Сериализует объект строго как xml и возвращает в виде строки (в кодировке <code>windows-1251</code>)
    /// </summary>
    /// <typeparam name="T">Тип сериализуемого объекта</typeparam>
    /// <param name="obj">Сериализуемый объект</param>
    /// <returns>Строка xml</returns>
    public static string SerializeToString<T>(T obj) {
      return SerializeToString(Encoding.GetEncoding("windows-1251"), obj);
    }

    /// <summary>
    /// Сериализует объект строго как xml и возвращает в виде строки
    /// </summary>
    /// <typeparam name="T">Тип сериализуемого объекта</typeparam>
    /// <param name="enc">Кодировка</param>
    /// <param name="obj">Сериализуемый объект</param>
    /// <returns>Строка xml</returns>
    public static string SerializeToString<T>(Encoding enc, T obj) {
      MemoryStream mem = PrivateSerialize(enc, obj);
      // The bytes are decoded with the same encoding they were written in, so the declaration and
      // the text agree; a mismatched decoder would garble Cyrillic.
      return enc.GetString(mem.ToArray()).TrimStart('\uFEFF');
    }

    /// <summary>
    /// Сериализует объект строго как xml и возвращает в виде строки
    /// </summary>
    /// <typeparam name="T">Тип сериализуемого объекта</typeparam>
    /// <param name="enc">Кодировка</param>
    /// <param name="obj">Сериализуемый объект</param>
    /// <param name="omitXmlDeclaration">Надо ли опускать xml-deceleration в начале файла</param>
    /// <param name="indent">Надо ли отступы</param>
    /// <param name="indentChars">Символы для отступов: обычно, табулуция или 4 пробела</param>
    /// <returns>Строка xml</returns>
    public static string SerializeToString<T>(Encoding enc, T obj, bool omitXmlDeclaration, bool indent, string indentChars) {
      MemoryStream mem = PrivateSerialize(enc, obj, omitXmlDeclaration, indent, indentChars);
      return enc.GetString(mem.ToArray()).TrimStart('\uFEFF');
    }

    /// <summary>
    /// Defaults: the XML declaration is kept and output is indented with four spaces.
    /// </summary>
    private static MemoryStream PrivateSerialize<T>(Encoding enc, T obj) {
      return PrivateSerialize(enc, obj, false, true, "    ");
    }

    private static MemoryStream PrivateSerialize<T>(Encoding enc, T obj, bool omitXmlDeclaration, bool indent, string indentChars) {
      // Uses the runtime type rather than typeof(T), so a derived object keeps its own members; a
      // null obj throws here.
      XmlSerializer ser = new XmlSerializer(obj.GetType());

      XmlWriterSettings settings = new XmlWriterSettings();
      settings.ConformanceLevel = ConformanceLevel.Document;
      settings.OmitXmlDeclaration = omitXmlDeclaration;
      settings.Encoding = enc;
      settings.Indent = indent;
      settings.IndentChars = indentChars;

      XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
      // An empty prefix mapped to an empty namespace stops the serializer from adding xsi and xsd
      // declarations to the root.
      ns.Add(string.Empty, string.Empty);

      MemoryStream mem = new MemoryStream();
      try {
        // The writer must be disposed before the stream is returned, because disposing it flushes
        // the last bytes; MemoryStream.ToArray still works after the writer closes it.
        using (XmlWriter wr = XmlWriter.Create(mem, settings)) {
          ser.Serialize(wr, obj, ns);
        }

        return mem;
      }
      catch {
        mem.Dispose();
        throw;
      }
    }

    #endregion

    #region Методы для валидации xml-сообщений

    public static bool ValidateXML(byte[] xml, byte[] xsd, out string errComment) {
      bool validXML = true;
      StringBuilder sb = new StringBuilder();
      using (MemoryStream sxml = new MemoryStream(xml)) 
      using (MemoryStream memsxsd = new MemoryStream(xsd)) {
        // The schema is added with a null target namespace, so the namespace is taken from the
        // schema itself.
        XmlReader xsdReader = XmlReader.Create(memsxsd);
        XmlReaderSettings settings = new XmlReaderSettings();
        settings.Schemas.Add(null, xsdReader);
        settings.ValidationType = ValidationType.Schema;
        // Every warning or error clears the result flag and appends its severity and message, so
        // all problems are reported, not just the first.
        settings.ValidationEventHandler += (sender, args) => {
          validXML = false;
          sb.AppendFormat("Severity: {0}\r\n", args.Severity);
          sb.AppendFormat("Message: {0}\r\n", args.Message);
          sb.AppendLine();
        } ;

        XmlReader reader = XmlReader.Create(sxml, settings);
        // Validation only happens as the reader advances, so the whole document must be read;
        // malformed XML throws instead of being reported.
        while (reader.Read()) {
          // читаем данные
        }
      }

      errComment = sb.ToString();
      return validXML;
    }

    #endregion
  }
}
