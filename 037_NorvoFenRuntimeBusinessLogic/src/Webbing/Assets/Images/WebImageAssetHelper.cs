namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

/// <summary>Work on several image assets at once.</summary>
public static partial class WebImageAssetHelper
{
    /// <summary>Deletes the thumbnails of all images of an album (category); they are made again when asked for.</summary>
    public static void DeleteThumbnails(WebAssetCategory category)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        category.DeleteThumbnails();
    }

    /// <summary>
    /// Names the output files of the album's images after the prefix, in their order ("prefix-1", "prefix-2", ...,
    /// each made unique among the project's images) and stores them; an empty prefix gives them their own
    /// names again.
    /// </summary>
    public static void ApplyPrefixToImages(this WebAssetCategory category, string? prefix)
    {
        if (category == null) throw new ArgumentNullException(nameof(category));
        var number = 0;
        foreach (var image in category.GetImages())
        {
            number++;
            WebImageAssetFileNameController.SetContentCopyAndWorkingCopyOutputFileNames(image,
                string.IsNullOrWhiteSpace(prefix) ? null : $"{prefix!.Trim()}-{number}", true);
        }
    }
}
