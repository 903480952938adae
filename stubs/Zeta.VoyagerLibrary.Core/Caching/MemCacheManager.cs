// Stand-in for Zeta.VoyagerLibrary.Core.Common.InMemoryCaching.MemCacheManager of the maker's library
// (written from its callers): a keyed in-memory cache of computed values.
namespace Zeta.VoyagerLibrary.Core.Common.InMemoryCaching;

public sealed class MemCacheManagerConfiguration
{
    /// <summary>
    /// Entries older than this are dropped on access; null keeps them until invalidated.
    /// </summary>
    public TimeSpan? MaximumAge { get; set; }
}

public sealed class MemCacheManager
{
    private readonly Dictionary<string, (object? Value, DateTime Stored)> _entries = new(StringComparer.Ordinal);
    private MemCacheManagerConfiguration _configuration = new();

    public void Initialize(MemCacheManagerConfiguration configuration)
    {
        _configuration = configuration ?? throw new ArgumentNullException(nameof(configuration));
    }

    public object? GetData(string key)
    {
        lock (_entries)
        {
            if (!_entries.TryGetValue(key, out var entry)) return null;
            if (_configuration.MaximumAge is { } age && DateTime.UtcNow - entry.Stored > age)
            {
                _entries.Remove(key);
                return null;
            }

            return entry.Value;
        }
    }

    /// <summary>
    /// The stored value, or <paramref name="defaultValue"/> when none is stored (or it has aged out).
    /// </summary>
    public object? GetData(string key, object? defaultValue)
    {
        lock (_entries)
        {
            // GetData drops an aged entry, so only a live one (also a stored null) counts.
            var value = GetData(key);
            return value != null || _entries.ContainsKey(key) ? value : defaultValue;
        }
    }

    public void SetData(string key, object? value)
    {
        lock (_entries)
        {
            _entries[key] = (value, DateTime.UtcNow);
        }
    }

    /// <summary>
    /// Drops the entries whose key the predicate selects; all entries without a predicate.
    /// </summary>
    public void InvalidateData(Func<string, bool>? predicate = null)
    {
        lock (_entries)
        {
            if (predicate == null)
            {
                _entries.Clear();
                return;
            }

            foreach (var key in _entries.Keys.Where(predicate).ToList()) _entries.Remove(key);
        }
    }
}
