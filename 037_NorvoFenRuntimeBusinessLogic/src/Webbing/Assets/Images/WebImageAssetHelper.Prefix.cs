namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

public static partial class WebImageAssetHelper
{
    /// <summary>
    /// Names the output files of an album's images after a prefix, numbered in the album's order ("urlaub-1",
    /// "urlaub-2", …, each keeping its extension); an empty prefix gives them their own names again. The images are stored.
    /// </summary>
    public static void ApplyPrefixToImages(WebAssetCategory? category, string? prefix)
    {
        if (category == null) return;
        var images = category.GetImages().OrderBy(i => i.OrderPosition).ThenBy(i => i.ID).ToList();
        for (var index = 0; index < images.Count; index++)
        {
            var name = string.IsNullOrWhiteSpace(prefix) ? null : $@"{prefix!.Trim()}-{index + 1}";
            images[index].SetContentCopyAndWorkingCopyOutputFileNames(name, store: true);
        }
    }
}
