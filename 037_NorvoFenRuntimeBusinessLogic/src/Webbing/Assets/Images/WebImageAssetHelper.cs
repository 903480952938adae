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
}
