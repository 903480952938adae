namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
    /// <summary>
    /// Spezielles MessageFromWinFormsModel speziell nur zur sinnvolleren Übergabe von nativer, asynchroner Action
    /// UNTERSTÜTZT!
    /// </summary>
    public sealed class AsyncActionMessageFromWinFormsModel
    {
        /// <summary>
        /// The action receives the Blazor main component and is awaited by the receiver.
        /// </summary>
        public required Func<UI.Main.MainIndex, Task> Action { get; init; }
        public string Description { get; set; }
    }
}
