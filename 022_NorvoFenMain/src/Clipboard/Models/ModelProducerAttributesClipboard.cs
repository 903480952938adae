namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// Attributes on the clipboard.
/// </summary>
public sealed class ModelProducerAttributesClipboard : ModelBaseClipboard
{
}
