// Stand-in for the HttpServer library's cookies (RequestCookie, ResponseCookie and their lists).

using System;
using System.Collections;
using System.Collections.Generic;

namespace HttpServer;

public class RequestCookie
{
    public RequestCookie(string name, string value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; }

    public string Value { get; set; }
}

public sealed class ResponseCookie : RequestCookie
{
    /// <summary>
    /// <see cref="DateTime.MinValue"/> as expiry makes a session cookie.
    /// </summary>
    public ResponseCookie(string name, string value, DateTime expires)
        : base(name, value)
    {
        Expires = expires;
    }

    public DateTime Expires { get; set; }

    public string Path { get; set; } = "/";

    public override string ToString()
    {
        var text = $"{Name}={Value}; path={Path}";
        return Expires == DateTime.MinValue ? text : text + "; expires=" + Expires.ToUniversalTime().ToString("r");
    }
}

public sealed class RequestCookies : IEnumerable<RequestCookie>
{
    private readonly Dictionary<string, RequestCookie> _cookies = new(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Reads a Cookie header such as "a=1; b=2".
    /// </summary>
    public RequestCookies(string cookieHeader)
    {
        foreach (var part in (cookieHeader ?? string.Empty).Split(';'))
        {
            var equalsIndex = part.IndexOf('=');
            if (equalsIndex <= 0)
                continue;
            var name = part.Substring(0, equalsIndex).Trim();
            if (name.Length > 0)
                _cookies[name] = new RequestCookie(name, Uri.UnescapeDataString(part.Substring(equalsIndex + 1).Trim()));
        }
    }

    public RequestCookie this[string name] => _cookies.TryGetValue(name, out var cookie) ? cookie : null;

    public int Count => _cookies.Count;

    public IEnumerator<RequestCookie> GetEnumerator() => _cookies.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public sealed class ResponseCookies : IEnumerable<ResponseCookie>
{
    private readonly Dictionary<string, ResponseCookie> _cookies = new(StringComparer.OrdinalIgnoreCase);

    public void Add(ResponseCookie cookie)
    {
        _cookies[cookie.Name] = cookie;
    }

    public int Count => _cookies.Count;

    public IEnumerator<ResponseCookie> GetEnumerator() => _cookies.Values.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}
