/*
 * Holds images by string key. Put overwrites an existing key, Get returns null on a miss, and
 * Clear disposes every stored image before emptying the cache.
 */
using MoreLinq;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendPainters;

/// <summary>
/// Simple cache for images.
/// </summary>
internal sealed class ImageCache
{
    private readonly Dictionary<string, System.Drawing.Image> _cache = new();

    public void Clear()
    {
        _cache.ForEach(pair => pair.Value?.Dispose());
        _cache.Clear();
    }

    public System.Drawing.Image? Get(string key) => _cache.GetValueOrDefault(key);

    public void Put(string key, System.Drawing.Image image)
    {
        _cache[key] = image;
    }
}
