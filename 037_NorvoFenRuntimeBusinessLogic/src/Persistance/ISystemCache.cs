namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// Named text values kept while the program runs (scripts of the preview pages store and read them).
/// </summary>
public interface ISystemCache
{
    /// <summary>
    /// The value stored under the key, null when there is none.
    /// </summary>
    string Get(string key);

    void Set(string key, string value);

    void Remove(string key);

    /// <summary>
    /// Forgets all values; the reason is logged.
    /// </summary>
    void ClearCache(string reason);
}
