// Stand-in for the HttpServer library's session (HttpServer.Sessions.IHttpSession), kept in memory
// per session cookie.

using System.Collections.Concurrent;

namespace HttpServer.Sessions;

public interface IHttpSession
{
    string Id { get; }

    object this[string name] { get; set; }
}

internal sealed class MemorySession : IHttpSession
{
    private readonly ConcurrentDictionary<string, object> _values = new();

    public MemorySession(string id)
    {
        Id = id;
    }

    public string Id { get; }

    public object this[string name]
    {
        get => _values.TryGetValue(name, out var value) ? value : null;
        set => _values[name] = value;
    }
}
