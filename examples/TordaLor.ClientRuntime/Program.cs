using TordaLor.ClientRuntime;
using TordaLor.ClientRuntime.Tests;

// Uploads the files of a folder (argument; else two small files it writes) through the hosting
// REST client to a hosting endpoint on 127.0.0.1, and prints each call the endpoint received.
var folder = args.Length > 0 ? args[0] : Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hosting-example")).FullName;
if (args.Length == 0)
{
    File.WriteAllText(Path.Combine(folder, "index.html"), "<h1>Hello</h1>");
    File.WriteAllText(Path.Combine(folder, "site.css"), "h1 { color: red; }");
}

using var server = new LoopbackHostingServer(call => call.Endpoint switch
{
    "get-server-information" => (200, "{\"PublicRootUrl\":\"http://127.0.0.1/demo/\"}"),
    "send-package-initialize" or "send-file-initialize" => (200, "{\"UniqueToken\":\"t1\"}"),
    _ => (200, "{\"FinishedUploading\":true}")
});

var engine = new HostingClientEngine();
engine.Configure(new HostingClientConfiguration { ServerWebServiceUri = server.BaseUri, ApiKey = "example-key" });
var info = await engine.GetServerInformationAsync(new HostingServerInformationInformation { DesiredSubdomain = "demo" });
Console.WriteLine("Public root: " + info.PublicRootUrl);

var files = Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
    .Select(path => new HostingClientFilePathInfo { LocalFilePath = path, RemoteFilePath = Path.GetRelativePath(folder, path).Replace('\\', '/') })
    .ToArray();
await engine.SendFilesAsync(files);

foreach (var call in server.Calls)
{
    Console.WriteLine(call.Parts.Count > 0
        ? $"{call.Endpoint}: packet {call.Part("packetNumber")}, {call.Parts["chunk"].Length:N0} bytes"
        : $"{call.Endpoint}: {call.Body.Length:N0} bytes of JSON");
}
