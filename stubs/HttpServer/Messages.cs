// Stand-in for the HttpServer library's request and response (IHttpRequest, IHttpResponse), here
// carried by HttpListener.

using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;

namespace HttpServer;

public interface IHttpRequest
{
    Uri Uri { get; }

    string Method { get; }

    NameValueCollection Headers { get; }

    RequestCookies Cookies { get; }

    Stream Body { get; }

    /// <summary>The values of the address's query string.</summary>
    HttpInput QueryString { get; }
}

public interface IHttpResponse
{
    HttpStatusCode Status { get; set; }

    string ContentType { get; set; }

    long ContentLength { get; set; }

    ResponseCookies Cookies { get; }

    void AddHeader(string name, string value);

    void SendHeaders();

    void SendBody(byte[] buffer, int offset, int count);
}

internal sealed class HttpRequest : IHttpRequest
{
    public HttpRequest(HttpListenerRequest request)
    {
        Uri = request.Url;
        Method = request.HttpMethod;
        Headers = request.Headers;
        Cookies = new RequestCookies(request.Headers["Cookie"]);
        // Copied so that the body can be read more than once (callers rewind it).
        var body = new MemoryStream();
        if (request.HasEntityBody)
            request.InputStream.CopyTo(body);
        body.Position = 0;
        Body = body;
        QueryString = new HttpInput(request.QueryString);
    }

    public HttpInput QueryString { get; }

    public Uri Uri { get; }

    public string Method { get; }

    public NameValueCollection Headers { get; }

    public RequestCookies Cookies { get; }

    public Stream Body { get; }
}

internal sealed class HttpResponse : IHttpResponse
{
    private readonly HttpListenerResponse _response;

    public HttpResponse(HttpListenerResponse response)
    {
        _response = response;
    }

    public HttpStatusCode Status { get; set; } = HttpStatusCode.OK;

    public string ContentType { get; set; } = "text/html";

    public long ContentLength { get; set; }

    public ResponseCookies Cookies { get; } = new();

    public bool HeadersSent { get; private set; }

    public void AddHeader(string name, string value)
    {
        if (HeadersSent)
            throw new InvalidOperationException("Headers have already been sent.");
        _response.Headers.Add(name, value);
    }

    public void SendHeaders()
    {
        if (HeadersSent)
            throw new InvalidOperationException("Headers have already been sent.");
        HeadersSent = true;
        _response.StatusCode = (int)Status;
        if (!string.IsNullOrEmpty(ContentType))
            _response.ContentType = ContentType;
        _response.ContentLength64 = ContentLength;
        foreach (var cookie in Cookies)
            _response.Headers.Add("Set-Cookie", cookie.ToString());
    }

    public void SendBody(byte[] buffer, int offset, int count)
    {
        if (!HeadersSent)
            SendHeaders();
        _response.OutputStream.Write(buffer, offset, count);
    }
}
