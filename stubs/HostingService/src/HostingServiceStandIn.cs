// Stand-in for the maker's hosting web service (it can't be had), for the program in Program.cs, the
// tests and the example: a local HTTP listener that answers the REST calls of TordaLor.ClientRuntime
// and keeps the uploaded files in a folder.
// Package uploads are answered 404, so the client sends file by file.
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace HostingService;

public sealed class HostingServiceStandIn : IDisposable
{
    private readonly HttpListener _listener = new();
    private readonly ConcurrentDictionary<string, (string Path, int Packets, MemoryStream Data)> _uploads = new();
    private readonly string _expectedAuthorization;

    /// <param name="port">The port on 127.0.0.1; 0 for a free one.</param>
    public HostingServiceStandIn(string rootFolderPath, string userEMailAddress, string password, int port = 0)
    {
        RootFolderPath = rootFolderPath;
        Directory.CreateDirectory(rootFolderPath);
        _expectedAuthorization = "Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes($"{userEMailAddress}:{password}"));

        if (port == 0)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
        }

        Uri = $"http://127.0.0.1:{port}/hosting/";
        _listener.Prefixes.Add(Uri);
        _listener.Start();
        _ = Task.Run(serveAsync);
    }

    public string Uri { get; }

    public string RootFolderPath { get; }

    public void Dispose() => _listener.Close();

    private async Task serveAsync()
    {
        while (_listener.IsListening)
        {
            HttpListenerContext context;
            try
            {
                context = await _listener.GetContextAsync().ConfigureAwait(false);
            }
            catch (Exception)
            {
                return;
            }

            try
            {
                handle(context);
            }
            catch (Exception x)
            {
                reply(context, 500, new JsonObject { ["Message"] = x.Message });
            }
        }
    }

    private void handle(HttpListenerContext context)
    {
        var endpoint = context.Request.Url!.AbsolutePath.Substring("/hosting/".Length);
        var body = new MemoryStream();
        context.Request.InputStream.CopyTo(body);

        if (context.Request.Headers["Authorization"] != _expectedAuthorization)
        {
            reply(context, 401, new JsonObject { ["Message"] = "Invalid e-mail address or password." });
            return;
        }

        if (endpoint.EndsWith("-transfer-stream", StringComparison.Ordinal))
        {
            var fields = parseMultipart(context.Request.ContentType!, body.ToArray());
            var token = Encoding.UTF8.GetString(fields["uniqueToken"]);
            var upload = _uploads[token];
            upload.Data.Write(fields["chunk"], 0, fields["chunk"].Length);
            var finished = int.Parse(Encoding.UTF8.GetString(fields["packetNumber"])) + 1 == upload.Packets;
            if (finished)
            {
                var target = localPath(upload.Path);
                Directory.CreateDirectory(System.IO.Path.GetDirectoryName(target)!);
                File.WriteAllBytes(target, upload.Data.ToArray());
                _uploads.TryRemove(token, out _);
            }

            reply(context, 200, new JsonObject { ["UniqueToken"] = token, ["FinishedUploading"] = finished });
            return;
        }

        var request = JsonNode.Parse(body.ToArray())!.AsObject();
        switch (endpoint)
        {
            case "send-file-initialize":
                var newToken = Guid.NewGuid().ToString("N");
                _uploads[newToken] = ((string)request["FilePathOnServer"]!, (int)request["TotalNumberOfPackets"]!, new MemoryStream());
                reply(context, 200, new JsonObject { ["UniqueToken"] = newToken });
                break;
            case "download-file":
                var relativeFilePath = (string)request["RelativeFilePath"]!;
                reply(context, 200, new JsonObject
                {
                    ["RelativeFilePath"] = relativeFilePath,
                    ["FileContent"] = Convert.ToBase64String(File.ReadAllBytes(localPath(relativeFilePath)))
                });
                break;
            case "file-exists":
                reply(context, 200, new JsonObject { ["Exists"] = File.Exists(localPath((string)request["RelativeFilePath"]!)) });
                break;
            case "download-folder-list":
                var folder = localPath((string)request["RelativeFolderPath"]!);
                var files = new JsonArray();
                if (Directory.Exists(folder))
                {
                    var option = (bool)request["Recursive"]! ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
                    foreach (var file in Directory.GetFiles(folder, (string)request["SearchPattern"]!, option))
                    {
                        files.Add(new JsonObject
                        {
                            ["FileSize"] = new FileInfo(file).Length,
                            ["RelativeFilePathToRequestedFolder"] = relative(folder, file),
                            ["RelativeFilePathToRoot"] = relative(RootFolderPath, file)
                        });
                    }
                }

                reply(context, 200, new JsonObject { ["Files"] = files });
                break;
            case "remove-files":
                foreach (var path in request["FilePathsOnServer"]!.AsArray())
                {
                    File.Delete(localPath((string)path!));
                }

                reply(context, 200, new JsonObject());
                break;
            case "remove-folders":
                foreach (var path in request["FolderPathsOnServer"]!.AsArray())
                {
                    var target = localPath((string)path!);
                    if (Directory.Exists(target) && (!(bool)request["OnlyIfEmpty"]! || !Directory.EnumerateFileSystemEntries(target).Any()))
                    {
                        Directory.Delete(target, true);
                    }
                }

                reply(context, 200, new JsonObject());
                break;
            default:
                reply(context, 404, new JsonObject { ["Message"] = $"Unknown endpoint '{endpoint}'." });
                break;
        }
    }

    private string localPath(string remotePath) =>
        System.IO.Path.Combine(RootFolderPath, remotePath.Replace('\\', '/').TrimStart('/'));

    private static string relative(string folder, string file) =>
        file.Substring(folder.TrimEnd('/').Length + 1).Replace('\\', '/');

    private static void reply(HttpListenerContext context, int status, JsonObject json)
    {
        var bytes = Encoding.UTF8.GetBytes(json.ToJsonString());
        context.Response.StatusCode = status;
        context.Response.ContentType = "application/json";
        context.Response.ContentLength64 = bytes.Length;
        context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        context.Response.Close();
    }

    /// <summary>The parts of a multipart/form-data body, by field name.</summary>
    private static Dictionary<string, byte[]> parseMultipart(string contentType, byte[] body)
    {
        var boundary = "--" + contentType.Split(new[] { "boundary=" }, StringSplitOptions.None)[1].Trim('"');
        var text = Encoding.GetEncoding("ISO-8859-1").GetString(body);
        var result = new Dictionary<string, byte[]>();
        foreach (var part in text.Split(new[] { boundary }, StringSplitOptions.None))
        {
            var headerEnd = part.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (headerEnd < 0) continue;
            var headers = part.Substring(0, headerEnd);
            var nameStart = headers.IndexOf("name=", StringComparison.Ordinal) + "name=".Length;
            var name = headers.Substring(nameStart).Split(';', '\r')[0].Trim('"');
            var content = part.Substring(headerEnd + 4);
            if (content.EndsWith("\r\n", StringComparison.Ordinal)) content = content.Substring(0, content.Length - 2);
            result[name] = Encoding.GetEncoding("ISO-8859-1").GetBytes(content);
        }

        return result;
    }
}
