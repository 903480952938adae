/*
 * Message coming from WinForms; it adds nothing to the base shape.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class MessageFromWinFormsModel : MessageBaseModel
{
}
