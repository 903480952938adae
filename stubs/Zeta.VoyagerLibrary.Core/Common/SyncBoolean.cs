// Stand-in for Zeta.VoyagerLibrary.Core.Common.SyncBoolean of the maker's library (written from its
// callers): a flag that one thread sets and another reads, e.g. "the user cancelled" between a
// progress window and its worker.
namespace Zeta.VoyagerLibrary.Core.Common;

public sealed class SyncBoolean
{
    private readonly object _lock = new();
    private bool _value;

    public SyncBoolean(bool value = false)
    {
        _value = value;
    }

    public bool GetValue()
    {
        lock (_lock) return _value;
    }

    public void SetValue(bool value)
    {
        lock (_lock) _value = value;
    }
}
