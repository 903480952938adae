/*
 * Asynchronous counterpart: a described action returning a Task to await against MainIndex.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class AsyncActionMessageFromWinFormsModel
{
    public string? Description { get; set; }
    public Func<Components.Main.MainIndex, Task> Action { get; init; }
}
