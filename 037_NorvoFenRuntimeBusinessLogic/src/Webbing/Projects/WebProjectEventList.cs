namespace NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

/// <summary>
/// The handlers of one event of a website project. Add with <c>unique</c> adds a handler only
/// once, however often it is added.
/// </summary>
public sealed class WebProjectEventList<TEventArgs> where TEventArgs : EventArgs
{
    private readonly List<EventHandler<TEventArgs>> _handlers = new();
    private readonly object _lock = new();

    public void Add(EventHandler<TEventArgs> handler, bool unique)
    {
        if (handler == null) return;
        lock (_lock)
        {
            if (unique && _handlers.Contains(handler)) return;
            _handlers.Add(handler);
        }
    }

    public void Add(EventHandler<TEventArgs> handler) => Add(handler, false);

    public void Remove(EventHandler<TEventArgs> handler)
    {
        lock (_lock) _handlers.Remove(handler);
    }

    public void Clear()
    {
        lock (_lock) _handlers.Clear();
    }

    public int Count
    {
        get { lock (_lock) return _handlers.Count; }
    }

    /// <summary>Calls every handler in the order they were added.</summary>
    public void Raise(object sender, TEventArgs e)
    {
        EventHandler<TEventArgs>[] handlers;
        lock (_lock) handlers = _handlers.ToArray();
        foreach (var handler in handlers) handler(sender, e);
    }

    internal void Assign(WebProjectEventList<TEventArgs> other)
    {
        EventHandler<TEventArgs>[] handlers;
        lock (other._lock) handlers = other._handlers.ToArray();
        foreach (var handler in handlers) Add(handler, true);
    }
}
