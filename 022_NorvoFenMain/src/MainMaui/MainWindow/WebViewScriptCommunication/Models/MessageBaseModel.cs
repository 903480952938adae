/*
 * Shared message shape: a message name, an untyped payload, and a data dictionary that starts
 * empty rather than null.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;

public abstract class MessageBaseModel
{
    public string? Message { get; set; }

    public object? Payload { get; set; }

    public Dictionary<string, object> Data { get; set; } = [];
}
