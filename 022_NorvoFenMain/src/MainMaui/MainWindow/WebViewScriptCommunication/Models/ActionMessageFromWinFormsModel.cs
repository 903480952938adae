/*
 * Carries a described synchronous action to run against the MainIndex component.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class ActionMessageFromWinFormsModel
{
    public string? Description { get; set; }
    public Action<Components.Main.MainIndex> Action { get; init; }
}
