namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// ParagraphColumns on the clipboard.
/// </summary>
public sealed class ModelProducerParagraphColumnsClipboard : ModelBaseClipboard
{
}
