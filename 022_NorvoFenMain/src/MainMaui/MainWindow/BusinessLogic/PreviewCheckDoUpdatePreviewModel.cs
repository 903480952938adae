/*
 * Payload that CheckDoUpdatePreview posts: an optional anchor name and a PHP flag.
 */
namespace NorvoFen.Main.MainMaui.MainWindow.BusinessLogic;

public sealed class PreviewCheckDoUpdatePreviewModel
{
    public string? AnchorName { get; init; }
    public bool NeedPhp { get; init; }
}
