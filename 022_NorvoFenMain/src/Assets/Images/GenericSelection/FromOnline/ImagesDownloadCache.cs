using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using ServiceReferenceOnlineImageLibrary;
using Zeta.VoyagerLibrary.Core.Tools.Imaging;
using NorvoFen.BaseImaging;
using NorvoFen.RuntimeBase.TemporaryFiles;
using ZetaShortPaths;

namespace NorvoFen.Main.Assets.Images.GenericSelection.FromOnline;

/// <summary>
/// Caches downloaded thumbnail, full-image, and per-category definition
/// results in process memory (per-id thumbnail and full-image cache, plus
/// browse-cache results by category / search term).
/// </summary>
internal static class ImagesDownloadCache
{
    /// <summary>
    /// Image id maps to a temp file path. These maps are not synchronized and are never evicted, so
    /// they are meant for UI-thread use for the life of the process.
    /// </summary>
    private static readonly Dictionary<int, string> ThumbnailImageCache = [];

    private static readonly Dictionary<int, string> FullImageCache = [];

    // Category results and search results are each cached by their own key
    // so re-navigating back to the same category (or re-submitting the same
    // search) reuses the earlier server response without a round trip.
    private static readonly Dictionary<int, OnlineImageLibraryImageDefinitionsResult> CategoryCache = [];

    private static readonly Dictionary<string, OnlineImageLibraryImageDefinitionsResult> CategorySearchCache = [];

    /// <summary>Decode the content and persist at most
    /// <paramref name="scaleMaxWidth" /> pixels wide.
    /// </summary>
    public static string PersistThumbnailImage(OnlineImageLibraryImageContent content, int scaleMaxWidth)
    {
        // The bytes go to a temp file with the content's extension and are decoded from there.
        string tempImageFileName = TemporaryFileInTemporaryFolderHelper.CreateFromContentWithExtension(content.Content, content.FileName);
        using Image defaultImage = new ZetaImagingLoaderSaver().LoadImage(new FileInfo(tempImageFileName));
        // Only images wider than scaleMaxWidth are rescaled. Narrower ones keep the original file.
        if (ImageScaler.NeedReduceSizeProportionallyX(defaultImage, scaleMaxWidth))
        {
            using Image smallerImage = ImageScaler.ReduceSizeProportionallyX(defaultImage, scaleMaxWidth);
            // The original file is deleted first so the smaller image can be saved under the same
            // path. The cached path therefore never changes.
            ZspSafeFileOperations.SafeDeleteFile(tempImageFileName);
            new ZetaImagingLoaderSaver().SaveImage(new FileInfo(tempImageFileName), smallerImage);
        }
        // Persisting the same id again overwrites the cached path.
        ThumbnailImageCache[content.ID] = tempImageFileName;
        return tempImageFileName;
    }

    /// <summary>
    /// An entry with an empty path counts as not downloaded.
    /// </summary>
    public static bool HasThumbnailDownloaded(int id) =>
        ThumbnailImageCache.TryGetValue(id, out string result) && !string.IsNullOrEmpty(result);

    public static string GetPersistantThumbnailImage(int id) =>
        ThumbnailImageCache.TryGetValue(id, out string result) ? result : null;

    // Full-image cache keeps the original bytes on disk.

    public static void PersistFullImage(OnlineImageLibraryImageContent content)
    {
        // The original bytes are stored without decoding or scaling.
        string tempImageFileName = TemporaryFileInTemporaryFolderHelper.CreateFromContentWithExtension(content.Content, content.FileName);
        FullImageCache[content.ID] = tempImageFileName;
    }

    public static string GetPersistantFullImage(int id) =>
        FullImageCache.TryGetValue(id, out string result) ? result : null;

    public static void PersistOnlineImageDefinitionsByCategory(
        int id,
        OnlineImageLibraryImageDefinitionsResult def
    ) => CategoryCache[id] = def;

    /// <summary>
    /// Keys are matched exactly, so callers should pass NormalizeSearchText output.
    /// </summary>
    public static void PersistOnlineImageDefinitionsBySearchTerm(
        string searchTerm,
        OnlineImageLibraryImageDefinitionsResult def
    ) => CategorySearchCache[searchTerm] = def;

    public static OnlineImageLibraryImageDefinitionsResult GetOnlineImageDefinitionsByCategory(int id) =>
        CategoryCache.TryGetValue(id, out OnlineImageLibraryImageDefinitionsResult result) ? result : null;

    public static OnlineImageLibraryImageDefinitionsResult GetOnlineImageDefinitionsBySearchTerm(
        string searchTerm
    ) =>
        CategorySearchCache.TryGetValue(searchTerm, out OnlineImageLibraryImageDefinitionsResult result)
            ? result
            : null;

    // Normalize the incoming search text so the cache key doesn't miss on
    // leading/trailing/extra whitespace or mixed-case input. Reduces
    // doubled spaces and lowercases.

    public static string NormalizeSearchText(string searchText)
    {
        // Example: "  Red  Car " becomes "red  car" after trimming and lowercasing.
        searchText = searchText.Trim().ToLowerInvariant();
        // Two passes of replacing a double space with a single one collapse runs of up to four
        // spaces. Example: a run of 4 spaces becomes 2 and then 1. A run of 5 spaces is left as 2.
        searchText = searchText.Replace("  ", " ").Replace("  ", " ");
        return searchText;
    }

    /// <summary>
    /// A null or empty array counts as all downloaded.
    /// </summary>
    public static bool HasAssThumbnailsDownloaded(int[] ids) =>
        ids is not { Length: > 0 } || ids.All(HasThumbnailDownloaded);
}
