namespace NorvoFen.Main.Clipboard.Models;

/// <summary>
/// ImageAssets on the clipboard.
/// </summary>
public sealed class ModelProducerImageAssetsClipboard : ModelBaseClipboard
{
}
