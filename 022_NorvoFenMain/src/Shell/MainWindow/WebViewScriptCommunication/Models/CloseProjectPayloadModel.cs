/*
 * Options for closing a project: synchronous by default, and not cancellable unless set.
 */
namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	public sealed class CloseProjectPayloadModel
	{
        public bool Sync { get; set; } = true;
        public bool CanCancel { get; set; } = false;
	}
}
