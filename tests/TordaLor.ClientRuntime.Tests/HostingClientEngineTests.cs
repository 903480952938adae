using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using TordaLor.ClientRuntime;

namespace TordaLor.ClientRuntime.Tests;

public class HostingClientEngineTests : IDisposable
{
    private readonly DirectoryInfo _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "hosting-tests-" + Guid.NewGuid().ToString("N")));

    public void Dispose() => _folder.Delete(true);

    private static HostingClientEngine CreateEngine(LoopbackHostingServer server)
    {
        var engine = new HostingClientEngine();
        engine.Configure(new HostingClientConfiguration
        {
            ServerWebServiceUri = server.BaseUri,
            ApiKey = "test-key",
            ProducerUserEMailAddress = "user@example.org",
            ProducerUserPassword = "secret",
            ChunkSizeBytes = 1000
        });
        return engine;
    }

    private string MakeFile(string name, int length)
    {
        var path = Path.Combine(_folder.FullName, name);
        File.WriteAllBytes(path, Enumerable.Range(0, length).Select(i => (byte)(i * 7 + name.Length)).ToArray());
        return path;
    }

    /// <summary>Chunks collected per upload token, as the server puts them together.</summary>
    private static byte[] Reassemble(LoopbackHostingServer server, string endpoint, string token) =>
        server.Calls.Where(c => c.Endpoint == endpoint && c.Part("uniqueToken") == token)
            .OrderBy(c => int.Parse(c.Part("packetNumber")))
            .SelectMany(c => c.Parts["chunk"]).ToArray();

    [Fact]
    public async Task Server_information_is_asked_with_key_and_credentials()
    {
        using var server = new LoopbackHostingServer(_ => (200, "{\"PublicRootUrl\":\"https://sites.example.org/demo/\"}"));

        var result = await CreateEngine(server).GetServerInformationAsync(new HostingServerInformationInformation { DesiredSubdomain = "demo" });

        Assert.Equal("https://sites.example.org/demo/", result.PublicRootUrl);
        var call = Assert.Single(server.Calls);
        Assert.Equal("get-server-information", call.Endpoint);
        Assert.Equal("test-key", call.ApiKey);
        Assert.Equal("Basic " + Convert.ToBase64String(Encoding.UTF8.GetBytes("user@example.org:secret")), call.Authorization);
        Assert.Contains("{\"Name\":\"desiredSubdomain\",\"Value\":\"demo\"}", call.Body);
    }

    [Fact]
    public async Task A_downloaded_file_lands_in_the_folder_under_its_name()
    {
        using var server = new LoopbackHostingServer(_ => (200, "{\"RelativeFilePath\":\"css/site.css\",\"FileContent\":\"" + Convert.ToBase64String(Encoding.UTF8.GetBytes("body{}")) + "\"}"));

        var filePath = await CreateEngine(server).DownloadFileAsync("css/site.css", _folder.FullName);

        Assert.Equal(Path.Combine(_folder.FullName, "site.css"), filePath);
        Assert.Equal("body{}", File.ReadAllText(filePath));
    }

    [Fact]
    public async Task Busy_answers_are_retried_and_errors_carry_the_server_message()
    {
        var answers = new Queue<(int, string)>(new[]
        {
            (503, "busy"),
            (200, "{\"GenericResults\":[{\"Name\":\"state\",\"Value\":\"done\"},{\"Name\":\"\",\"Value\":\"x\"}]}"),
            (400, "{\"message\":\"Quota exceeded\",\"code\":\"QUOTA\"}")
        });
        using var server = new LoopbackHostingServer(_ => answers.Dequeue());
        var engine = CreateEngine(server);

        var result = await engine.ExecuteCommandAsync(new HostingCommandInformation { CommandName = "publish" });
        Assert.Equal(new Dictionary<string, string> { ["state"] = "done" }, result.Result);
        Assert.Equal(2, server.Calls.Count);

        var refused = await Assert.ThrowsAnyAsync<Exception>(() => engine.ExecuteCommandAsync(new HostingCommandInformation { CommandName = "publish" }));
        Assert.Equal("Quota exceeded", refused.Message);
        Assert.Equal("QUOTA", Assert.IsType<HostingServiceException>(refused.InnerException).ErrorCode);
    }

    [Fact]
    public async Task Several_files_are_sent_as_one_zip_package_in_chunks()
    {
        using var server = new LoopbackHostingServer(call => call.Endpoint == "send-package-initialize"
            ? (200, "{\"UniqueToken\":\"pkg-1\"}")
            : (200, "{\"FinishedUploading\":false}"));
        var first = MakeFile("a.html", 2500);
        var second = MakeFile("style.css", 300);

        await CreateEngine(server).SendFilesAsync(new[]
        {
            new HostingClientFilePathInfo { LocalFilePath = first, RemoteFilePath = "index.html" },
            new HostingClientFilePathInfo { LocalFilePath = second, RemoteFilePath = "css/style.css" }
        });

        Assert.Contains("\"FileCount\":2", server.Calls.First().Body);
        using var zip = new ZipArchive(new MemoryStream(Reassemble(server, "send-package-transfer-stream", "pkg-1")));
        var manifest = new StreamReader(zip.GetEntry("manifest.json")!.Open()).ReadToEnd();
        Assert.Contains("\"EntryName\":\"files/00000001.bin\",\"RemoteFilePath\":\"css/style.css\",\"Length\":300", manifest);
        var entry = new MemoryStream();
        zip.GetEntry("files/00000000.bin")!.Open().CopyTo(entry);
        Assert.Equal(File.ReadAllBytes(first), entry.ToArray());
    }

    [Fact]
    public async Task Without_a_package_endpoint_each_file_is_sent_alone()
    {
        using var server = new LoopbackHostingServer(call => call.Endpoint switch
        {
            "send-package-initialize" => (404, "{\"title\":\"Not Found\"}"),
            "send-file-initialize" => (200, "{\"UniqueToken\":\"file-" + _fileTokens++ + "\"}"),
            _ => (200, "{\"FinishedUploading\":true}")
        });
        var first = MakeFile("a.html", 2500);
        var second = MakeFile("b.html", 10);
        var empty = MakeFile("empty.txt", 0);

        await CreateEngine(server).SendFilesAsync(new[]
        {
            new HostingClientFilePathInfo { LocalFilePath = first, RemoteFilePath = "index.html" },
            new HostingClientFilePathInfo { LocalFilePath = second, RemoteFilePath = "b.html" },
            new HostingClientFilePathInfo { LocalFilePath = empty, RemoteFilePath = "empty.txt" }
        });

        Assert.Equal(File.ReadAllBytes(first), Reassemble(server, "send-file-transfer-stream", "file-0"));
        Assert.Equal(File.ReadAllBytes(second), Reassemble(server, "send-file-transfer-stream", "file-1"));
        // The empty file is announced as one packet and sent as one empty chunk.
        Assert.Empty(Assert.Single(server.Calls, c => c.Endpoint == "send-file-transfer-stream" && c.Part("uniqueToken") == "file-2").Parts["chunk"]);
        Assert.Equal(5, server.Calls.Count(c => c.Endpoint == "send-file-transfer-stream"));
    }

    private int _fileTokens;
}
