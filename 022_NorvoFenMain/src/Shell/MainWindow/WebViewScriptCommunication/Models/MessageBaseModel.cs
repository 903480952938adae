/*
 * Shared message shape: a Message string naming the action, an untyped Payload, and a Data
 * dictionary that starts empty instead of null.
 */
namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	public abstract class MessageBaseModel
	{
        public string Message { get; set; }
        public object Payload { get; set; }
        public Dictionary<string, object> Data { get; set; } = new();
	}
}
