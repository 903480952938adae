using Newtonsoft.Json;
using NorvoFen.HtmlImporter.ClientLibrary;
using NorvoFen.HtmlImporter.MainConsole.Shared;

namespace NorvoFen.HtmlImporter.Tests;

/// <summary>
/// HtmlImporterManager.Process starts the importer (zetahtmlimporter.exe, built beside the tests)
/// on a website folder and receives its messages.
/// </summary>
public sealed class HtmlImporterManagerTests
{
    private static readonly string ToolFolder = AppDomain.CurrentDomain.BaseDirectory;

    [Fact]
    public void ImportDeliversPagesArticlesMenuAndResourcesOfTheSite()
    {
        var site = TestSite.WriteToNewFolder();
        string? json = null, downloadUrl = null, downloadFolder = null;
        var pings = 0;
        try
        {
            HtmlImporterManager.Process(new HtmlImporterProcessInformation
            {
                ExecutableFolderPath = ToolFolder,
                SourceFolderPath = site,
                LogFolderLocation = site,
                ProgressAction = _ => Interlocked.Increment(ref pings),
                NeedDownload = (url, folder) =>
                {
                    (downloadUrl, downloadFolder) = (url, folder);
                    File.WriteAllBytes(Path.Combine(folder, "remote.png"), TestSite.Logo);
                },
                FinishedImporting = text => json = text,
            });

            var model = JsonConvert.DeserializeObject<ImportedModel>(json!)!;
            string index = Path.Combine(site, "index.html"), page2 = Path.Combine(site, "page2.html"), logo = Path.Combine(site, "images", "logo.png");
            var remote = Path.Combine(downloadFolder!, "remote.png");

            Assert.Equal("http://127.0.0.1:1/remote.png", downloadUrl);
            Assert.True(pings >= 2);
            Assert.Equal([index], model.RootPageUniqueImportIDs);
            Assert.Equal([index, page2], model.AllPages.Select(p => p.UniqueImportID));
            Assert.Equal(["Home", "Second"], model.PageTitles);
            Assert.Equal("TestCMS 1.0", model.SourceCmsType);
            Assert.Equal([logo, remote], model.AllResources.Select(r => r.UniqueImportID).OrderBy(p => p == remote));
            Assert.StartsWith(model.FolderPathToDeleteAtTheEnd, downloadFolder);

            Assert.Equal(["Welcome", "Second page"], model.AllArticles.Select(a => a.Heading));
            Assert.DoesNotContain("<nav", model.AllArticles[0].HtmlContent);
            Assert.Equal([page2], model.AllArticles[0].LinkedPageUniqueImportIDs);
            // The root-relative link of the second page leads into the site folder.
            Assert.Equal([index], model.AllArticles[1].LinkedPageUniqueImportIDs);
            Assert.Equal([logo, remote], model.AllArticles[1].LinkedResourceUniqueImportIDs);

            Assert.Equal(["Home", "Second"], model.AllMenuItems.Select(m => m.LinkName));
            Assert.Equal(model.AllMenuItems.Select(m => m.UniqueImportID), model.RootMenuItemUniqueImportIDs);
            Assert.Equal(page2, new Uri(new Uri(model.AllMenuItems[1].BaseUrlWithFolder), model.AllMenuItems[1].OriginalUrl).LocalPath);
        }
        finally
        {
            Directory.Delete(site, true);
            if (downloadFolder != null)
                Directory.Delete(Path.GetDirectoryName(downloadFolder)!, true);
        }
    }

    [Fact]
    public void FailedDownloadStopsTheImportAndRemovesItsDownloads()
    {
        var site = TestSite.WriteToNewFolder();
        string? downloadFolder = null;
        Exception? notified = null;
        try
        {
            var ex = Assert.Throws<HtmlImporterException>(() => HtmlImporterManager.Process(new HtmlImporterProcessInformation
            {
                ExecutableFolderPath = ToolFolder,
                SourceFolderPath = site,
                LogFolderLocation = site,
                NeedDownload = (url, folder) =>
                {
                    downloadFolder = folder;
                    throw new IOException("no answer from " + url);
                },
                NotifyAboutException = e => notified = e,
                FinishedImporting = _ => Assert.Fail("No result is expected."),
            }));

            // -2 from the tool; Unix hands it on as 254.
            Assert.Equal(254, ex.ExitCode);
            Assert.Equal("Import stopped on the client's request", ex.Error);
            Assert.Equal("no answer from http://127.0.0.1:1/remote.png", notified!.Message);
            Assert.False(Directory.Exists(downloadFolder));
        }
        finally
        {
            Directory.Delete(site, true);
        }
    }

    [Fact]
    public void MissingSourceFolderFailsWithTheToolsMessage()
    {
        var missing = Path.Combine(Path.GetTempPath(), $"no-site-{Guid.NewGuid():N}");

        var ex = Assert.Throws<HtmlImporterException>(() => HtmlImporterManager.Process(new HtmlImporterProcessInformation
        {
            ExecutableFolderPath = ToolFolder,
            SourceFolderPath = missing,
            LogFolderLocation = Path.GetTempPath(),
        }));

        Assert.Equal(1, ex.ExitCode);
        Assert.Equal($"The source folder '{missing}' does not exist", ex.Error);
    }
}
