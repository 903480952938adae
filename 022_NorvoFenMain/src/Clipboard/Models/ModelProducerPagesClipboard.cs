namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// Pages on the clipboard.
/// </summary>
public sealed class ModelProducerPagesClipboard : ModelBaseClipboard
{
}
