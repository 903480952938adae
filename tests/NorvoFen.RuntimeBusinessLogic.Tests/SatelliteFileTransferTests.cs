using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Publishing.Testing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PublishingSettings;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The server package of the transfer through a PHP script on the web server.</summary>
public sealed class SatelliteFileTransferTests : IDisposable, IGlobalFolderEnvironment, IFolderStorageEnvironment
{
    private readonly DirectoryInfo _root = Directory.CreateTempSubdirectory("zp-satellite-");

    public SatelliteFileTransferTests() => FolderStorageManager = new FolderStorageManager(this);

    public void Dispose() => _root.Delete(true);

    public FolderStorageManager FolderStorageManager { get; }

    public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_root.FullName, kind.ToString()));

    public string ExpandCommonUrlParameters(string url) => url;

    [Fact]
    public void ThePackageHoldsTheScriptWithTheKeysAndReplacesAnEarlierOne()
    {
        var server = new WebPublishingServer { ServerFolder = "site" };
        var first = new SatelliteFileTransferPublishPackageCreator(server, new SimpleWwwAddressHolder("www.example.org/"), "a1", "a2", this).Create();
        File.WriteAllText(Path.Combine(first.FullName, "stale.txt"), "old");

        var package = new SatelliteFileTransferPublishPackageCreator(server, new SimpleWwwAddressHolder("https://www.example.org"), "k'1", "k2", this).Create();

        Assert.Equal(Path.Combine(_root.FullName, nameof(FolderStorageKind.SatelliteFileTransferPackages), "www.example.org"), package.FullName);
        Assert.Equal(new[] { "LIESMICH.txt", "zp-satellite-config.php", "zp-satellite.php" }, package.GetFiles().Select(f => f.Name).Order());
        Assert.Equal("<?php\nreturn array('key1' => 'k\\'1', 'key2' => 'k2', 'folder' => 'site');\n",
            File.ReadAllText(Path.Combine(package.FullName, "zp-satellite-config.php")));
        Assert.Contains("https://www.example.org/zp-satellite.php", File.ReadAllText(Path.Combine(package.FullName, "LIESMICH.txt")));
        Assert.True(server.SatelliteFileTransferSettings.DidCreateServerPackage);
        Assert.Throws<InvalidOperationException>(() => new SatelliteFileTransferPublishPackageCreator(server, new SimpleWwwAddressHolder("www.example.org"), " ", "k2", this).Create());
    }
}
