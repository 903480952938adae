/*
 * Message from page script; its parameters stay a raw JSON string for the receiver to parse.
 */
namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	public sealed class MessageFromJavaScriptModel
	{
        public string Message { get; set; }
        public string JsonParameters { get; set; }
	}
}
