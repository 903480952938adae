/*
 * Message type strings for messages coming from Blazor; each value equals its constant's name, so
 * nameof would give the same text.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication;

public static class KnownMessageTypesFromBlazor
{
    public const string ShowMessageBox = "ShowMessageBox";
    public const string OpenUrlInBrowser = "OpenUrlInBrowser";
    public const string ExecuteCommand = "ExecuteCommand";
}
