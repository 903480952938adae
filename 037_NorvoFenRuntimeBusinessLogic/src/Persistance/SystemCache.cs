using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace NorvoFen.RuntimeBusinessLogic.Persistance;

/// <summary>
/// The system cache of one host (<see cref="IPersistanceEnvironment.SystemCache"/>): the hosts make a
/// new instance on each access, and every instance for the same host sees the same values, for as
/// long as the host lives.
/// </summary>
public sealed class SystemCache : ISystemCache
{
    private static readonly ConditionalWeakTable<IPersistanceEnvironment, ConcurrentDictionary<string, string?>> Stores = new();

    private readonly ConcurrentDictionary<string, string?> _values;

    public SystemCache(IPersistanceEnvironment environment)
    {
        if (environment == null) throw new ArgumentNullException(nameof(environment));
        _values = Stores.GetValue(environment, _ => new ConcurrentDictionary<string, string?>(StringComparer.Ordinal));
    }

    public string? Get(string key, string? fallback) => _values.TryGetValue(key ?? string.Empty, out var value) ? value : fallback;

    public void Set(string key, string? value) => _values[key ?? string.Empty] = value;

    public void Remove(string key) => _values.TryRemove(key ?? string.Empty, out _);

    public void ClearCache(string? reason) => _values.Clear();
}
