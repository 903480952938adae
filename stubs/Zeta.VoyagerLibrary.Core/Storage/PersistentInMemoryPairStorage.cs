// Stand-in for Zeta.VoyagerLibrary.Core.Tools.Storage.PersistentInMemoryPairStorage of the maker's
// library (written from its callers): named values kept for the lifetime of the object.
namespace Zeta.VoyagerLibrary.Core.Tools.Storage;

public class PersistentInMemoryPairStorage : IPersistentPairStorage
{
    private readonly Dictionary<string, object?> _values = new(StringComparer.OrdinalIgnoreCase);

    protected object SyncRoot => _values;

    protected IDictionary<string, object?> Values => _values;

    public virtual void PersistValue(string name, object? value)
    {
        lock (_values)
        {
            _values[name] = value;
        }
    }

    public object? RetrieveValue(string name) => RetrieveValue(name, null);

    /// <summary>
    /// Asked for a value that the storage does not hold, before the default is taken.
    /// </summary>
    public ExternalValueRetriever? ExternalValueRetriever { get; set; }

    public virtual object? RetrieveValue(string name, object? defaultValue)
    {
        lock (_values)
        {
            if (_values.TryGetValue(name, out var value) && value != null) return value;
        }

        return ExternalValueRetriever != null && ExternalValueRetriever(name, out var external) && external != null ? external : defaultValue;
    }

    public virtual void DeleteValue(string name)
    {
        lock (_values)
        {
            _values.Remove(name);
        }
    }

    public virtual void Clear()
    {
        lock (_values)
        {
            _values.Clear();
        }
    }

    public virtual void Flush()
    {
    }
}
