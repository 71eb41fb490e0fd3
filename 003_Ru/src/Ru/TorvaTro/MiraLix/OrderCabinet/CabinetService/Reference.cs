namespace Ru.TorvaTro.MiraLix.OrderCabinet.CabinetService {
    /// <summary>
    /// Generated service proxy code; regenerating the service reference replaces this file.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "4.6.1590.0")]
    public delegate void ProcessRequestCompletedEventHandler(object sender, ProcessRequestCompletedEventArgs e);
}
