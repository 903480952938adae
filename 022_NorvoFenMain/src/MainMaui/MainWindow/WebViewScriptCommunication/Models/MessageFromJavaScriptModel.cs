/*
 * Message from script, holding its name and its parameters as an unparsed JSON string.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class MessageFromJavaScriptModel
{
    public string? Message { get; set; }

    public string? JsonParameters { get; set; }
}
