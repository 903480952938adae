namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// FileAssets on the clipboard.
/// </summary>
public sealed class ModelProducerFileAssetsClipboard : ModelBaseClipboard
{
}
