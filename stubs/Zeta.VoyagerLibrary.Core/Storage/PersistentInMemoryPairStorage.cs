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

    public virtual object? RetrieveValue(string name, object? defaultValue)
    {
        lock (_values)
        {
            return _values.TryGetValue(name, out var value) && value != null ? value : defaultValue;
        }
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
