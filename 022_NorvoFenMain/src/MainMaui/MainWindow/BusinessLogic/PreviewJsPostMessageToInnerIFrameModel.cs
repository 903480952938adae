/*
 * Init-only pair of a message name and an arbitrary data object.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PreviewJsPostMessageToInnerIFrameModel
{
    public string? Message { get; init; }
    public object? Data { get; init; }
}
