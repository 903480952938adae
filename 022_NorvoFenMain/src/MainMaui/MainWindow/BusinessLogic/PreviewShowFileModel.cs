/*
 * Payload that ShowFile posts to the Blazor side, copying each of its five arguments unchanged.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PreviewShowFileModel
{
    public string? PreviewFilePathInput { get; init; }
    public string? PreviewHttpUrlInput { get; init; }
    public bool Rendered { get; init; }
    public string? AnchorNameInput { get; init; }
    public bool NeedPhp { get; init; }
}
