using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;

namespace Zeta.VoyagerLibrary.Core.Tests;

public class CompressionTests
{
    [Fact]
    public void CompressedFilesFoldersAndTextsUnpackUnderTheirArchivePaths()
    {
        var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "zvl-zip-" + Guid.NewGuid().ToString("N"))).FullName;
        File.WriteAllText(Path.Combine(folder, "app.log"), "log");
        Directory.CreateDirectory(Path.Combine(folder, "project", "sub"));
        File.WriteAllText(Path.Combine(folder, "project", "sub", "page.xml"), "<page/>");

        var infos = new CompressHeterogeneousInfos();
        infos.AddFiles([Path.Combine(folder, "app.log")], "logfiles");
        infos.AddFolder(Path.Combine(folder, "project"), DeepMode.AllFilesAndFolder, PathSaveMode.None, "_PartiallyConverted");
        infos.AddString("error text", "error-message.txt");
        var zipPath = Path.Combine(folder, "all.zip");
        CompressionHelper.CompressHeterogeneousToFile(infos, null, zipPath);

        var target = Path.Combine(folder, "out");
        DecompressionHelper.DecompressFiles(File.ReadAllBytes(zipPath), target);

        Assert.Equal("log", File.ReadAllText(Path.Combine(target, "logfiles", "app.log")));
        Assert.Equal("<page/>", File.ReadAllText(Path.Combine(target, "_PartiallyConverted", "sub", "page.xml")));
        Assert.Equal("error text", File.ReadAllText(Path.Combine(target, "error-message.txt")));
        Assert.Throws<OperationCanceledException>(() => CompressionHelper.CompressHeterogeneousToFile(infos, new Cancelable(_ => CancelMode.Cancel), zipPath));
        Directory.Delete(folder, true);
    }
}
