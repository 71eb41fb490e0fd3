namespace System.Runtime.CompilerServices {
  /// <summary>
  /// Attribute that marks methods of static classes as
  /// extension methods. This declaration is implicitly
  /// performed by the C# compiler when using extension
  /// methods.
  /// Methods declaring parameters decorated by this attribute
  /// will be extended to the type being marked.
  /// Do not use this attribute in your code directly, use the
  /// this keyword instead (Visual Basic's Module keyword also
  /// provides the same functionality for static classes).
  /// This attribute is understood by .NET 3.5 or higher
  /// compilers only. Using this attribute in your code will
  /// not result in extension methods being properly resolved
  /// by the language compilers.
  /// </summary>
  public class ExtensionAttribute : Attribute  {
    #region Constructors

    /// <summary>
    /// Initializes an instance of the ExtensionAttribute type.
    /// </summary>
    public ExtensionAttribute() { }

    #endregion

  }
}
