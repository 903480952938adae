namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetFileNameController
{
    /// <summary>
    /// The file name under which an image of an import batch is stored when the import generates the names:
    /// prefix, variable text, the running number of the image in the batch and postfix, with the extension of
    /// <paramref name="fileName"/> (the imported file's name), made a valid file name. Without any text the
    /// imported file's own name gets the running number.
    /// </summary>
    public static string AutoGenerateImageFileName(WebImageAsset asset, int runningIndex, string fileName, string? prefixText, string? variableText, string? postfixText)
    {
        if (asset == null) throw new ArgumentNullException(nameof(asset));
        var extension = Path.GetExtension(fileName ?? string.Empty);
        var text = $"{prefixText?.Trim()}{variableText?.Trim()}";
        if (text.Length == 0 && string.IsNullOrWhiteSpace(postfixText)) text = Path.GetFileNameWithoutExtension(fileName ?? string.Empty);
        return WebAssetManager.MakeValidFileName($"{text}{runningIndex}{postfixText?.Trim()}{extension}");
    }
}
