/*
 * Message sent from WinForms code to Blazor, such as the notify bar and toast requests; it adds no
 * fields.
 */
namespace NorvoFen.Main.Shell.MainWindow.WebViewScriptCommunication.Models
{
	public sealed class MessageFromWinFormsModel : MessageBaseModel
	{
		public MessageFromWinFormsModel()
		{
		}
	}
}
