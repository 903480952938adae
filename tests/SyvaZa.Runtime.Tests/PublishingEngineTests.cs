using HostingService;
using SyvaZa.Runtime.Main;
using SyvaZa.Runtime.Protocols.Base;
using SyvaZa.Runtime.Protocols.FileProtocol;
using SyvaZa.Runtime.Protocols.FtpProtocol;
using SyvaZa.Runtime.Protocols.ProducerHostingProtocol;
using SyvaZa.Runtime.Protocols.SftpProtocol;
using Rebex.Net;

namespace SyvaZa.Runtime.Tests;

/// <summary>
/// Each engine publishes a small site, lists it and removes a file, against a local folder, the
/// FTP and SSH servers that servers.sh starts on 127.0.0.1, and a local stand-in of the hosting
/// service.
/// </summary>
public sealed class PublishingEngineTests : IDisposable
{
    private const string ServerUser = "syvazatest";
    private const string ServerPassword = "syvazatest-pw";
    private const string ServerHome = "/home/syvazatest/remote";

    private readonly string _temp = Path.Combine(Path.GetTempPath(), "syvaza-" + Guid.NewGuid().ToString("N").Substring(0, 8));
    private readonly string _site;
    private readonly string _serverFolder;

    public PublishingEngineTests()
    {
        _site = Path.Combine(_temp, "site");
        Directory.CreateDirectory(Path.Combine(_site, "css"));
        Directory.CreateDirectory(Path.Combine(_site, "img"));
        File.WriteAllText(Path.Combine(_site, "index.html"), "<h1>Hello</h1>");
        File.WriteAllText(Path.Combine(_site, "css", "site.css"), "h1 { color: red; }");
        File.WriteAllText(Path.Combine(_site, "img", "logo.svg"), "<svg/>");
        _serverFolder = ServerHome + "/" + Path.GetFileName(_temp);
    }

    public void Dispose()
    {
        Directory.Delete(_temp, true);
        if (Directory.Exists(_serverFolder)) Directory.Delete(_serverFolder, true);
    }

    private SendFolderInformation siteTo(string remoteFolderPath)
    {
        var information = new SendFolderInformation();
        information.Folders.Add(new SingleSendFolderInformation { LocalFolderPath = _site, RemoteFolderPath = remoteFolderPath });
        return information;
    }

    private static RemoveFileInformation removing(string remoteFilePath)
    {
        var information = new RemoveFileInformation();
        information.RemoteFilePaths.Add(remoteFilePath);
        return information;
    }

    private static async Task<bool> existsAsync(BasePublishingEngine engine, string remoteFilePath) =>
        (await engine.FileExistsAsync(new FileExistsInformation { RemoteFilePath = remoteFilePath })).Exists;

    private static async Task<string[]> childFoldersAsync(BasePublishingEngine engine, string remoteFolderPath) =>
        (await engine.BrowseFolderChildFoldersAsync(new BrowseFolderChildFoldersInformation { RemoteFolderPath = remoteFolderPath }))
        .Folders.Select(f => f.FolderName).ToArray();

    // With TLS: explicit, through the server's self-signed certificate.
    private static FtpConfiguration ftpConfiguration(string password, bool tls = false) => new()
    {
        ServerName = "127.0.0.1", Port = 2121, UserName = ServerUser, Password = password, PassiveMode = PassiveMode.Passive,
        TlsSettings = tls ? new FtpTlsSettings { IgnoreCertificateErrors = true } : null
    };

    private static SftpConfiguration sftpConfiguration(string password) => new()
    {
        ServerName = "127.0.0.1", Port = 2222, UserName = ServerUser, Password = password,
        SftpSshSettings = new SftpSshSettings { DefaultHostKeyAlgorithm = DefaultHostKeyAlgorithm.Default }
    };

    private static SingleDownloadFolderInformation downloadFolder(string remote, string local) =>
        new() { RemoteFolderPath = remote, LocalFolderPath = local };

    [Fact]
    public async Task FileEngine_SendsFolderListsItAndRemovesFile()
    {
        var target = Path.Combine(_temp, "www");
        Directory.CreateDirectory(target);
        var engine = new FileEngine(null);
        engine.Configure(new FileConfiguration { ServerFolder = target });
        await engine.OpenAsync(new OpenInformation());

        await engine.SendFolderAsync(siteTo(target));
        Assert.Equal("h1 { color: red; }", File.ReadAllText(Path.Combine(target, "css", "site.css")));
        Assert.Equal(new[] { "css", "img" }, await childFoldersAsync(engine, target));

        // Removing the only file of a folder removes the emptied folder too.
        await engine.RemoveFileAsync(removing(Path.Combine(target, "css", "site.css")));
        Assert.False(Directory.Exists(Path.Combine(target, "css")));
        Assert.True(await existsAsync(engine, Path.Combine(target, "index.html")));
    }

    [Fact]
    public async Task FileEngine_SendFolderPassesOverMissingRemoteFolder()
    {
        var missing = Path.Combine(_temp, "missing");
        var engine = new FileEngine(null);
        engine.Configure(new FileConfiguration());

        await engine.SendFolderAsync(siteTo(missing));

        Assert.False(Directory.Exists(missing));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task FtpEngine_SendsFolderListsItAndRemovesFile(bool tls)
    {
        var engine = new FtpEngine(null);
        engine.Configure(ftpConfiguration(ServerPassword, tls));
        await engine.OpenAsync(new OpenInformation());
        try
        {
            await engine.SendFolderAsync(siteTo(_serverFolder));
            Assert.Equal("<svg/>", File.ReadAllText(_serverFolder + "/img/logo.svg"));
            Assert.Equal(new[] { "css", "img" }, await childFoldersAsync(engine, _serverFolder));

            await engine.RemoveFileAsync(removing(_serverFolder + "/index.html"));
            Assert.False(await existsAsync(engine, _serverFolder + "/index.html"));
            Assert.True(await existsAsync(engine, _serverFolder + "/css/site.css"));
        }
        finally
        {
            await engine.CloseAsync(new CloseInformation());
        }
    }

    [Fact]
    public async Task FtpEngine_WrongPasswordIsReportedAsInvalidLogin()
    {
        var engine = new FtpEngine(null);
        engine.Configure(ftpConfiguration("wrong"));

        var x = await Assert.ThrowsAsync<PublishingException>(() => engine.OpenAsync(new OpenInformation()));

        Assert.Equal(530, ((FtpException)x.InnerException!).Response.Code);
    }

    [Fact]
    public async Task FtpEngine_SendFileCreatesMissingFoldersAndDownloadSkipsMissingFolder()
    {
        var engine = new FtpEngine(null);
        engine.Configure(ftpConfiguration(ServerPassword));
        await engine.OpenAsync(new OpenInformation());
        try
        {
            var send = new SendFileInformation();
            send.Files.Add(new SingleSendFileInformation { LocalFilePath = Path.Combine(_site, "index.html"), RemoteFolderPath = _serverFolder + "/a/b" });
            await engine.SendFileAsync(send);
            Assert.True(File.Exists(_serverFolder + "/a/b/index.html"));

            var download = new DownloadFolderInformation();
            download.Folders.Add(downloadFolder(_serverFolder + "/none", Path.Combine(_temp, "down")));
            await engine.DownloadFolderAsync(download);
            Assert.False(Directory.Exists(Path.Combine(_temp, "down")));
        }
        finally
        {
            await engine.CloseAsync(new CloseInformation());
        }
    }

    [Fact]
    public async Task SftpEngine_SendsFolderListsItAndRemovesFile()
    {
        var engine = new SftpEngine(null);
        engine.Configure(sftpConfiguration(ServerPassword));
        await engine.OpenAsync(new OpenInformation());
        try
        {
            await engine.SendFolderAsync(siteTo(_serverFolder));
            Assert.Equal("h1 { color: red; }", File.ReadAllText(_serverFolder + "/css/site.css"));
            Assert.Equal(new[] { "css", "img" }, await childFoldersAsync(engine, _serverFolder));

            await engine.RemoveFileAsync(removing(_serverFolder + "/index.html"));
            Assert.False(File.Exists(_serverFolder + "/index.html"));
            Assert.True(await existsAsync(engine, _serverFolder + "/img/logo.svg"));
        }
        finally
        {
            await engine.CloseAsync(new CloseInformation());
        }
    }

    [Fact]
    public async Task SftpEngine_WrongPasswordFailsOpen()
    {
        var engine = new SftpEngine(null);
        engine.Configure(sftpConfiguration("wrong"));

        var x = await Assert.ThrowsAsync<SftpException>(() => engine.OpenAsync(new OpenInformation()));

        Assert.Equal(SftpExceptionStatus.ProtocolError, x.Status);
    }

    [Fact]
    public async Task SftpEngine_DownloadFolderSkipsMissingRemoteFolder()
    {
        var engine = new SftpEngine(null);
        engine.Configure(sftpConfiguration(ServerPassword));
        await engine.OpenAsync(new OpenInformation());
        try
        {
            var download = new DownloadFolderInformation();
            download.Folders.Add(downloadFolder(_serverFolder + "/none", Path.Combine(_temp, "down")));
            await engine.DownloadFolderAsync(download);
            Assert.False(Directory.Exists(Path.Combine(_temp, "down")));
        }
        finally
        {
            await engine.CloseAsync(new CloseInformation());
        }
    }

    private sealed class ProgressCounter : IPublishingEventSink
    {
        public int Progress;
        public void OnLog(object sender, PublishingEventSinkLogArgs args) { }
        public void OnStartUpload(object sender, EventArgs args) { }
        public void OnUploadProgress(object sender, EventArgs args) => Progress++;
        public void OnEndUpload(object sender, PublishingEventSinkEndUploadArgs args) { }
        public void OnBatchUploadProgress(object sender, EventArgs args) { }
    }

    private sealed class QuietSftpEngine : SftpEngine
    {
        public QuietSftpEngine(IPublishingEventSink sink) : base(sink) => LoggingEnabled = false;
    }

    private sealed class QuietFtpEngine : FtpEngine
    {
        public QuietFtpEngine(IPublishingEventSink sink) : base(sink) => LoggingEnabled = false;
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public async Task UploadProgressReachesTheSinkWhileLoggingIsOff(bool sftp)
    {
        var sink = new ProgressCounter();
        BasePublishingEngine engine = sftp ? new QuietSftpEngine(sink) : new QuietFtpEngine(sink);
        engine.Configure(sftp ? sftpConfiguration(ServerPassword) : ftpConfiguration(ServerPassword));
        await engine.OpenAsync(new OpenInformation());
        try
        {
            await engine.SendFolderAsync(siteTo(_serverFolder));
            Assert.True(sink.Progress > 0);
        }
        finally
        {
            await engine.CloseAsync(new CloseInformation());
        }
    }

    private ProducerHostingEngine hostingEngine(HostingServiceStandIn service, string password)
    {
        var engine = new ProducerHostingEngine(null);
        engine.Configure(new ProducerHostingConfiguration
        {
            ServerWebServiceUri = service.Uri, ApiKey = "test-key",
            ProducerUserEMailAddress = "user@example.com", ProducerUserPassword = password
        });
        return engine;
    }

    [Fact]
    public async Task ProducerHostingEngine_SendsFolderListsItAndRemovesFile()
    {
        using var service = new HostingServiceStandIn(Path.Combine(_temp, "hosting"), "user@example.com", "secret");
        var engine = hostingEngine(service, "secret");
        await engine.OpenAsync(new OpenInformation());

        await engine.SendFolderAsync(siteTo("www"));
        Assert.Equal("<svg/>", File.ReadAllText(Path.Combine(service.RootFolderPath, "www", "img", "logo.svg")));

        var download = new DownloadFolderInformation();
        download.Folders.Add(downloadFolder("www", Path.Combine(_temp, "down")));
        await engine.DownloadFolderAsync(download);
        Assert.Equal(3, Directory.GetFiles(Path.Combine(_temp, "down"), "*", SearchOption.AllDirectories).Length);

        await engine.RemoveFileAsync(removing("www/index.html"));
        Assert.False(await existsAsync(engine, "www/index.html"));
        Assert.True(await existsAsync(engine, "www/css/site.css"));
    }

    [Fact]
    public async Task ProducerHostingEngine_SendsRelativeLocalFolderIntoMatchingRemoteFolders()
    {
        using var service = new HostingServiceStandIn(Path.Combine(_temp, "hosting"), "user@example.com", "secret");
        var engine = hostingEngine(service, "secret");
        await engine.OpenAsync(new OpenInformation());

        var information = new SendFolderInformation();
        information.Folders.Add(new SingleSendFolderInformation
        {
            LocalFolderPath = Path.GetRelativePath(Directory.GetCurrentDirectory(), _site), RemoteFolderPath = "www"
        });
        await engine.SendFolderAsync(information);

        Assert.Equal("<svg/>", File.ReadAllText(Path.Combine(service.RootFolderPath, "www", "img", "logo.svg")));
    }

    [Fact]
    public async Task ProducerHostingEngine_WrongPasswordFailsUpload()
    {
        using var service = new HostingServiceStandIn(Path.Combine(_temp, "hosting"), "user@example.com", "secret");
        var engine = hostingEngine(service, "wrong");
        await engine.OpenAsync(new OpenInformation());

        var x = await Assert.ThrowsAsync<SendFileException>(() => engine.SendFolderAsync(siteTo("www")));

        Assert.Contains("Invalid e-mail address or password.", x.Message);
        Assert.Empty(x.AlreadyProcessedFiles);
    }
}
