namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// Paragraphs on the clipboard.
/// </summary>
public sealed class ModelProducerParagraphsClipboard : ModelBaseClipboard
{
}
