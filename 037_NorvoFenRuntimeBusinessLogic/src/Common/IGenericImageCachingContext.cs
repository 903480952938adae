using System.Drawing;

namespace NorvoFen.RuntimeBusinessLogic.Common;

/// <summary>
/// A cache of scaled images (thumbnails) that a program's host offers, keyed by the caller; the
/// original's path lets the cache notice a changed original.
/// </summary>
public interface IGenericImageCachingContext
{
    Image? GetScaledImageFromCache(string key, string? originatingImageFilePath, bool loadImagesWithColorProfile);

    void PutScaledImageToCache(string key, Image? image);
}
