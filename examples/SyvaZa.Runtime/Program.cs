// Publishes a small site through each protocol of SyvaZa.Runtime: a local folder, FTP and SFTP on
// this machine (tests/SyvaZa.Runtime.Tests/servers.sh starts them) and the hosting protocol against
// a local stand-in of the hosting service; then prints what arrived where.
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FileProtocol;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.ProducerHostingProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using HostingService;

var work = Path.Combine(Path.GetTempPath(), "syvaza-example");
if (Directory.Exists(work)) Directory.Delete(work, true);
var site = Path.Combine(work, "site");
Directory.CreateDirectory(Path.Combine(site, "css"));
File.WriteAllText(Path.Combine(site, "index.html"), "<h1>Hello</h1>");
File.WriteAllText(Path.Combine(site, "css", "site.css"), "h1 { color: red; }");

var fileTarget = Path.Combine(work, "file-target");
Directory.CreateDirectory(fileTarget);
var fileEngine = new FileEngine(null);
fileEngine.Configure(new FileConfiguration { ServerFolder = fileTarget });
await publishAsync("File", fileEngine, fileTarget, fileTarget);

var ftpEngine = new FtpEngine(null);
ftpEngine.Configure(new FtpConfiguration
{
    ServerName = "127.0.0.1", Port = 2121, UserName = "syvazatest", Password = "syvazatest-pw", PassiveMode = PassiveMode.Passive
});
await publishAsync("FTP", ftpEngine, "/home/syvazatest/remote/example-ftp", "/home/syvazatest/remote/example-ftp");

var sftpEngine = new SftpEngine(null);
sftpEngine.Configure(new SftpConfiguration
{
    ServerName = "127.0.0.1", Port = 2222, UserName = "syvazatest", Password = "syvazatest-pw",
    SftpSshSettings = new SftpSshSettings { DefaultHostKeyAlgorithm = DefaultHostKeyAlgorithm.Default }
});
await publishAsync("SFTP", sftpEngine, "/home/syvazatest/remote/example-sftp", "/home/syvazatest/remote/example-sftp");

using (var hosting = new HostingServiceStandIn(Path.Combine(work, "hosting-service"), "user@example.com", "secret"))
{
    var hostingEngine = new ProducerHostingEngine(null);
    hostingEngine.Configure(new ProducerHostingConfiguration
    {
        ServerWebServiceUri = hosting.Uri, ApiKey = "example", ProducerUserEMailAddress = "user@example.com", ProducerUserPassword = "secret"
    });
    await publishAsync("Hosting " + hosting.Uri, hostingEngine, "www", Path.Combine(hosting.RootFolderPath, "www"));
}

async Task publishAsync(string protocol, BasePublishingEngine engine, string remoteFolder, string folderOnDisk)
{
    try
    {
        await engine.OpenAsync(new OpenInformation());
        var send = new SendFolderInformation();
        send.Folders.Add(new SingleSendFolderInformation { LocalFolderPath = site, RemoteFolderPath = remoteFolder });
        await engine.SendFolderAsync(send);
        var exists = await engine.FileExistsAsync(new FileExistsInformation { RemoteFilePath = remoteFolder + "/css/site.css" });
        await engine.CloseAsync(new CloseInformation());

        Console.WriteLine($"{protocol}: sent '{site}' to '{remoteFolder}', css/site.css exists there: {exists.Exists}. On disk:");
        foreach (var file in Directory.GetFiles(folderOnDisk, "*", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
        {
            Console.WriteLine($"  {file} ({new FileInfo(file).Length} bytes)");
        }
    }
    catch (Exception x)
    {
        Console.WriteLine($"{protocol}: failed: {x.GetType().Name}: {x.Message}");
    }
}
