/*
 * Payload for closing a project; CanCancel defaults to false and Sync to true.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public sealed class CloseProjectPayloadModel
{
    public bool CanCancel { get; set; }

    public bool Sync { get; set; } = true;
}
