// Stand-in for the HttpServer library's HttpInput / HttpInputItem (written from its callers): the
// named values of a request's query string, enumerable as name/value items.

using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;

namespace HttpServer;

public sealed class HttpInput : IEnumerable<HttpInputItem>
{
    private readonly List<HttpInputItem> _items;

    public HttpInput(NameValueCollection values)
    {
        // A name given more than once keeps its values joined by ",", as HttpListener hands them.
        _items = values.AllKeys.Where(k => k != null).Select(k => new HttpInputItem(k!, values[k])).ToList();
    }

    public IEnumerator<HttpInputItem> GetEnumerator() => _items.GetEnumerator();

    IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
}

public sealed class HttpInputItem
{
    public HttpInputItem(string name, string? value)
    {
        Name = name;
        Value = value;
    }

    public string Name { get; }

    public string? Value { get; }
}
