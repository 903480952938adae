using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace QuickUploader.WebApiAccessor.Tests;

/// <summary>
/// Answers one request on 127.0.0.1 with a fixed status and body, and keeps what it was sent.
/// </summary>
internal sealed class LoopbackServer : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly Task _serving;

    public LoopbackServer(int status, string body)
    {
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();

        BaseUrl = $"http://127.0.0.1:{port}";
        _listener.Prefixes.Add(BaseUrl + "/");
        _listener.Start();
        _serving = serveOne(status, body);
    }

    public string BaseUrl { get; }
    public string Method { get; private set; } = "";
    public string PathAndQuery { get; private set; } = "";
    public string ApiKey { get; private set; } = "";
    public string RequestBody { get; private set; } = "";

    private async Task serveOne(int status, string body)
    {
        var context = await _listener.GetContextAsync();
        Method = context.Request.HttpMethod;
        PathAndQuery = context.Request.Url!.PathAndQuery;
        ApiKey = context.Request.Headers["X-API-Key"] ?? "";
        using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
        {
            RequestBody = await reader.ReadToEndAsync();
        }

        var bytes = Encoding.UTF8.GetBytes(body);
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        await context.Response.OutputStream.WriteAsync(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    public void Dispose()
    {
        _listener.Close();
    }
}
