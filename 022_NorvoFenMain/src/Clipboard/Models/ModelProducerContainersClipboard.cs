namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// Containers on the clipboard.
/// </summary>
public sealed class ModelProducerContainersClipboard : ModelBaseClipboard
{
}
