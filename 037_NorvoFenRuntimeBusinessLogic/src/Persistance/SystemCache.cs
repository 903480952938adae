using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.Caching;

namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The system cache over the host's in-memory cache; its keys are kept apart from the host's other
/// cached values by a prefix.
/// </summary>
public sealed class SystemCache : ISystemCache
{
    private const string KeyPrefix = @"system-cache:";

    private readonly ICachingEnvironment _environment;

    public SystemCache(ICachingEnvironment environment)
    {
        _environment = environment;
    }

    public string Get(string key) => _environment.MemCacheManager.GetData(KeyPrefix + key) as string;

    public void Set(string key, string value) => _environment.MemCacheManager.SetData(KeyPrefix + key, value);

    public void Remove(string key) => _environment.MemCacheManager.InvalidateData(k => k == KeyPrefix + key);

    public void ClearCache(string reason)
    {
        LogAndTraceHelper.LogInfo($"Clearing system cache: {reason}");
        _environment.MemCacheManager.InvalidateData(k => k.StartsWith(KeyPrefix, System.StringComparison.Ordinal));
    }
}
