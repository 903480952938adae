namespace NorvoFen.RuntimeBusinessLogic.Shop.ModelsHelper;

/// <summary>The list values of a select attribute.</summary>
public static class ShopArticleAttributeHelper
{
    /// <summary>The values of a list text, one per line (trimmed, empty lines left out).</summary>
    public static string[] Split(string? selectListValues) =>
        (selectListValues ?? string.Empty)
            .Split(new[] { "\r\n", "\n", "\r" }, StringSplitOptions.None)
            .Select(v => v.Trim())
            .Where(v => v.Length > 0)
            .ToArray();
}
