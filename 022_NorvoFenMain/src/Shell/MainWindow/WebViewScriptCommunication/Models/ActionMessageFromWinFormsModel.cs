namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
    /// <summary>
    /// Spezielles MessageFromWinFormsModel speziell nur zur sinnvolleren Übergabe von nativer, synchroner Action
    /// UNTERSTÜTZT!
    /// </summary>
	public sealed class ActionMessageFromWinFormsModel
	{
        /// <summary>
        /// The action receives the Blazor main component, so it can only run once that component
        /// exists.
        /// </summary>
        public required Func<UI.Main.MainIndex, Task> Action { get; init; }
        public string Description { get; set; }
        
	}
}
