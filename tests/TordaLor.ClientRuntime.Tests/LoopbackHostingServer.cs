using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace TordaLor.ClientRuntime.Tests;

/// <summary>
/// A hosting endpoint on 127.0.0.1 for the tests: each POST is recorded (path, headers, body or
/// multipart fields) and answered by the handler the test gives.
/// </summary>
internal sealed class LoopbackHostingServer : IDisposable
{
    public sealed class Call
    {
        public string Endpoint { get; set; } = "";
        public string ApiKey { get; set; } = "";
        public string Authorization { get; set; } = "";
        public string Body { get; set; } = "";
        public Dictionary<string, byte[]> Parts { get; } = new();
        public string Part(string name) => Encoding.UTF8.GetString(Parts[name]);
    }

    private readonly HttpListener _listener = new();
    private readonly Func<Call, (int Status, string Json)> _handler;

    public ConcurrentQueue<Call> Calls { get; } = new();
    public Uri BaseUri { get; }

    public LoopbackHostingServer(Func<Call, (int Status, string Json)> handler)
    {
        _handler = handler;
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        BaseUri = new Uri($"http://127.0.0.1:{port}/17.2/v1.0/hosting-communication/");
        _listener.Prefixes.Add($"http://127.0.0.1:{port}/");
        _listener.Start();
        Task.Run(ServeAsync);
    }

    private async Task ServeAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try { context = await _listener.GetContextAsync(); }
            catch (Exception) { return; }

            var request = context.Request;
            var body = new MemoryStream();
            request.InputStream.CopyTo(body);
            var call = new Call
            {
                Endpoint = request.Url!.AbsolutePath.Substring(BaseUri.AbsolutePath.Length),
                ApiKey = request.Headers["X-Api-Key"] ?? "",
                Authorization = request.Headers["Authorization"] ?? "",
                Body = Encoding.UTF8.GetString(body.ToArray())
            };
            if (request.ContentType?.StartsWith("multipart/form-data") == true)
                ReadParts(body.ToArray(), request.ContentType, call.Parts);
            Calls.Enqueue(call);

            var (status, json) = _handler(call);
            var answer = Encoding.UTF8.GetBytes(json);
            context.Response.StatusCode = status;
            context.Response.ContentType = "application/json";
            context.Response.ContentLength64 = answer.Length;
            context.Response.OutputStream.Write(answer, 0, answer.Length);
            context.Response.Close();
        }
    }

    private static void ReadParts(byte[] body, string contentType, Dictionary<string, byte[]> parts)
    {
        var boundary = Encoding.ASCII.GetBytes("--" + contentType.Substring(contentType.IndexOf("boundary=") + 9).Trim('"'));
        var latin = Encoding.GetEncoding("ISO-8859-1");
        var text = latin.GetString(body);
        var marker = latin.GetString(boundary);
        foreach (var section in text.Split(new[] { marker }, StringSplitOptions.None))
        {
            var headerEnd = section.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (headerEnd < 0) continue;
            var headers = section.Substring(0, headerEnd);
            var nameStart = headers.IndexOf("name=", StringComparison.Ordinal) + 5;
            var name = headers.Substring(nameStart).Split(';', '\r')[0].Trim('"');
            var data = section.Substring(headerEnd + 4, section.Length - headerEnd - 4 - 2);
            parts[name] = latin.GetBytes(data);
        }
    }

    public void Dispose() => _listener.Close();
}
