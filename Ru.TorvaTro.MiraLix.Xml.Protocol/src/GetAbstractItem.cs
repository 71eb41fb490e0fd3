namespace Ru.TorvaTro.MiraLix.Xml.Protocol {
  /// <summary>
  /// Базовый класс для входных элементов
  /// </summary>
  public abstract class GetAbstractItem {
    /// <summary>
    /// Protected, so only derived input elements can be created.
    /// </summary>
    protected GetAbstractItem() {
    }
  }
}
