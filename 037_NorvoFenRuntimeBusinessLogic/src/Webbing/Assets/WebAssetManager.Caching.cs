using NorvoFen.Data.Caching;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets;

public partial class WebAssetManager
{
    /// <summary>
    /// The image asset with this ID; null when there is none. The manager keeps no rows of its own,
    /// so every <paramref name="cacheUsage"/> reads the row as it is stored now.
    /// </summary>
    public WebImageAsset? GetImageAssetByID(int id, DataCacheUsage cacheUsage) => GetImageAssetByID(id);

    /// <summary>The file asset with this ID; null when there is none (read as it is stored now, like <see cref="GetImageAssetByID(int, DataCacheUsage)"/>).</summary>
    public WebFileAsset? GetFileAssetByID(int id, DataCacheUsage cacheUsage) => GetFileAssetByID(id);
}
