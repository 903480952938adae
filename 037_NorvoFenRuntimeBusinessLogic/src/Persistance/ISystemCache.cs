namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// A small key/value store of the programs that outlives a run (the preview pages' scripts keep
/// values in it through the caching script communicators).
/// </summary>
public interface ISystemCache
{
    string? Get(string key, string? fallback = null);

    void Set(string key, string? value);

    void Remove(string key);

    void ClearCache(string? reason);
}
