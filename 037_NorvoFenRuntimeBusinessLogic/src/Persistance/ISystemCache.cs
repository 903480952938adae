namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>The host's key/value cache that the preview scripts keep their values in.</summary>
public interface ISystemCache
{
    /// <summary>The value kept under the key; the fallback when there is none.</summary>
    string? Get(string key, string? fallback);

    void Set(string key, string? value);

    void Remove(string key);

    /// <summary>Forgets all values (the reason is for the log only).</summary>
    void ClearCache(string? reason);
}
