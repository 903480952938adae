namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// Articles on the clipboard.
/// </summary>
public sealed class ModelProducerArticlesClipboard : ModelBaseClipboard
{
}
