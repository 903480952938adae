using System.Diagnostics;
using NorvoFen.AutomationServer.Jobs;
using NorvoFen.AutomationServer.Mcp;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>
/// One test per job family of the server's tools, each through the tool class as Program registers
/// it, on a project the core made; and the error paths the tools rest on.
/// </summary>
public sealed class AutomationServerTests : IClassFixture<TestProject>
{
    private readonly TestProject _project;

    public AutomationServerTests(TestProject project) => _project = project;

    private string P => _project.ProjectPath;

    [Fact]
    public void ProjectInfoAndSettingsAreReadAndWritten()
    {
        var info = NorvoFenProjectTools.GetProjectInfo(_project.Service, P);
        Assert.Equal(_project.Folder.FullName.TrimEnd('/'), info.Project.ProjectPath.TrimEnd('/'));

        NorvoFenProjectTools.UpdateProjectSettings(_project.Service, P, wwwAddress: "https://example.test");
        Assert.Equal("https://example.test", NorvoFenProjectTools.GetProjectSettings(_project.Service, P).Settings.WwwAddress);
    }

    [Fact]
    public void MissingProjectIsRefused()
    {
        var missing = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "norvofen-no-project-" + Guid.NewGuid().ToString("N"));
        var exception = Assert.Throws<InvalidOperationException>(() => NorvoFenProjectTools.GetProjectInfo(_project.Service, missing));
        Assert.Contains("kein gültiger NorvoFen-Projektpfad", exception.Message);
    }

    [Fact]
    public void PageIsCreatedUnderTheRootFolder()
    {
        var root = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(page => page.Type == "ProjectFolder");
        var created = NorvoFenProjectTools.CreatePage(_project.Service, P, root.Id, "Kontakt");
        Assert.Contains(NorvoFenProjectTools.ListPages(_project.Service, P).Pages, page => page.Id == created.Page.Id);
    }

    [Fact]
    public void ArticleIsPlacedInAnAreaOfThePage()
    {
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var area = NorvoFenProjectTools.ListPageAreas(_project.Service, P, page.Id).Areas.First();
        var style = NorvoFenProjectTools.ListArticleStyles(_project.Service, P, page.Id, area.Name).Styles.First();
        var created = NorvoFenProjectTools.CreateArticle(_project.Service, P, page.Id, area.Name, style.Name, "Begrüßung");
        Assert.Contains(NorvoFenProjectTools.ListPageArticles(_project.Service, P, page.Id).Articles, article => article.Id == created.Article!.Id);
    }

    [Fact]
    public void AssetCategoryIsCreatedAndRenamed()
    {
        var created = NorvoFenProjectTools.CreateAssetCategory(_project.Service, P, "file", "Downloads");
        NorvoFenProjectTools.UpdateAssetCategory(_project.Service, P, created.Category!.Id, "Prospekte");
        Assert.Contains(NorvoFenProjectTools.ListAssetCategories(_project.Service, P).Categories, category => category.Id == created.Category.Id && category.UiName == "Prospekte");
    }

    [Fact]
    public void AttributesAreUpsertedAndABatchIsValidatedWithoutChanges()
    {
        NorvoFenProjectTools.UpsertAttribute(_project.Service, P, "project", "Telefon", "0711 123");
        Assert.Contains(NorvoFenProjectTools.ListAttributes(_project.Service, P, "project").Attributes, a => a.Name == "Telefon" && a.Value == "0711 123");

        var validation = NorvoFenProjectTools.ValidateBulkAttributes(_project.Service, P, """[{"scope":"project","name":"Fax","value":"0711 124"},{"scope":"nowhere","name":"X","value":"1"}]""");
        Assert.Equal(1, validation.Summary.ValidCount);
        Assert.Equal(1, validation.Summary.ErrorCount);
        Assert.DoesNotContain(NorvoFenProjectTools.ListAttributes(_project.Service, P, "project").Attributes, a => a.Name == "Fax");
    }

    [Fact]
    public void UserIsCreatedInAGroup()
    {
        var group = NorvoFenProjectTools.CreateUserManagementGroup(_project.Service, P, "Redaktion");
        NorvoFenProjectTools.CreateUserManagementUser(_project.Service, P, "berta", password: "geheim", groupIds: [group.Group.Id]);
        var user = NorvoFenProjectTools.ListUserManagementUsers(_project.Service, P).Users.Single(u => u.SamName == "berta");
        Assert.Contains(group.Group.Id, user.GroupIds);
    }

    [Fact]
    public void UpdateWithAnUnknownGroupStoresNothing()
    {
        var created = NorvoFenProjectTools.CreateUserManagementUser(_project.Service, P, "carla", password: "geheim", name: "Carla");
        Assert.Throws<ArgumentException>(() => NorvoFenProjectTools.UpdateUserManagementUser(_project.Service, P, created.User.Id, name: "Carola", groupIds: [987654]));
        Assert.Equal("Carla", NorvoFenProjectTools.ListUserManagementUsers(_project.Service, P).Users.Single(u => u.SamName == "carla").Name);
    }

    [Fact]
    public void ProjectLayoutIsListed()
    {
        Assert.Contains(NorvoFenProjectTools.ListProjectLayouts(_project.Service, P).Layouts, layout => layout.IsCurrent);
    }

    [Fact]
    public async Task FullBuildWritesTheOutput()
    {
        var result = await NorvoFenProjectTools.BuildWebsite(_project.Service, P, mode: "all");
        Assert.True(result.Build.Success, string.Join("; ", result.Build.LogExcerpt.Select(entry => entry.Message)));
        Assert.True(result.Build.OutputFileCount > 0);
    }

    [Fact]
    public async Task PublishingNeedsAConfirmationAndATarget()
    {
        Assert.False(NorvoFenProjectTools.GetPublishSettings(_project.Service, P).Configured);
        await Assert.ThrowsAsync<InvalidOperationException>(() => NorvoFenProjectTools.PublishWebsite(_project.Service, P));
        await Assert.ThrowsAsync<InvalidOperationException>(() => NorvoFenProjectTools.PublishWebsite(_project.Service, P, confirmPublishUpload: true));
    }

    [Fact]
    public void InternalLinksAreChecked()
    {
        var result = NorvoFenProjectTools.CheckLinks(_project.Service, P, checkInternalLinks: true, checkExternalLinks: false);
        Assert.True(result.Scan.Success);
        Assert.True(result.Scan.CandidatePageCount > 0);
    }

    [Fact]
    public void ShopIsSwitchedOn()
    {
        Assert.False(NorvoFenProjectTools.GetShopSummary(_project.Service, P).Shop.Enabled);
        NorvoFenProjectTools.SetShopEnabled(_project.Service, P, true);
        Assert.True(NorvoFenProjectTools.GetShopSummary(_project.Service, P).Shop.Enabled);
    }

    [Fact]
    public void BranchContentIsExportedAsAPackage()
    {
        var destination = Directory.CreateTempSubdirectory("norvofen-branch-export-");
        try
        {
            var result = NorvoFenProjectTools.CreateBranchContentExport(_project.Service, P, destination.FullName, "Paket");
            Assert.True(File.Exists(result.Export.FilePath));
            Assert.True(result.Package.PageCount > 0);
        }
        finally
        {
            destination.Delete(true);
        }
    }

    [Fact]
    public async Task BuildJobRunsInTheBackground()
    {
        var jobs = new AutomationJobService(_project.Service);
        var started = NorvoFenProjectTools.StartBuildWebsiteJob(jobs, P, mode: "all");
        var stopwatch = Stopwatch.StartNew();
        var job = started.Job;
        while (job.Status is "queued" or "running" && stopwatch.Elapsed < TimeSpan.FromMinutes(2))
        {
            await Task.Delay(200);
            job = NorvoFenProjectTools.GetAutomationJob(jobs, started.Job.JobId).Job;
        }

        Assert.Equal("succeeded", job.Status);
        Assert.True(job.ResultAvailable);
    }

    [Fact]
    public void ServerRefusesToStartWithoutALicence()
    {
        var start = new ProcessStartInfo("dotnet", $"\"{typeof(Program).Assembly.Location}\" --stdio")
        {
            RedirectStandardError = true,
            RedirectStandardInput = true,
            RedirectStandardOutput = true,
        };
        start.Environment.Remove("ZP_AUTOMATION_LICENSE_KEY");
        using var process = Process.Start(start)!;
        var error = process.StandardError.ReadToEnd();
        process.WaitForExit(60_000);
        Assert.Equal(2, process.ExitCode);
        Assert.Contains("benötigt eine Lizenznummer", error);
    }

    [Fact]
    public void AreaLayoutOfAPageIsStored()
    {
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var area = NorvoFenProjectTools.ListPageAreas(_project.Service, P, page.Id).Areas.First();
        NorvoFenProjectTools.UpdatePageLayoutSettings(_project.Service, P, page.Id, areaCssClasses: new() { [area.Name] = "hero" });
        Assert.Contains(NorvoFenProjectTools.GetPageLayoutSettings(_project.Service, P, page.Id).Areas, a => a.AreaName == area.Name && a.CssClass == "hero");
    }

    [Fact]
    public async Task PreviewOfAPageIsBuiltAndChecked()
    {
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var result = await NorvoFenProjectTools.CheckPreviewSmoke(_project.Service, P, page.Id);
        Assert.True(result.Smoke.Exists);
        Assert.Equal(0, result.Smoke.MissingLocalReferenceCount);
    }

    [Fact]
    public async Task PreviewOfAPageFindsTheLinksToItsSiblingPages()
    {
        using var project = new TestProject();
        var root = NorvoFenProjectTools.ListPages(project.Service, project.ProjectPath).Pages.First(p => p.Type == "ProjectFolder");
        NorvoFenProjectTools.CreatePage(project.Service, project.ProjectPath, root.Id, "Leistungen");
        NorvoFenProjectTools.CreatePage(project.Service, project.ProjectPath, root.Id, "Kontakt");
        var page = NorvoFenProjectTools.ListPages(project.Service, project.ProjectPath).Pages.First(p => p.Type != "ProjectFolder");

        var result = await NorvoFenProjectTools.CheckPreviewSmoke(project.Service, project.ProjectPath, page.Id);

        Assert.True(result.Smoke.Success, string.Join("; ", result.Smoke.MissingLocalReferences.Select(r => r.Url)));
        Assert.Contains("href=\"kontakt.html\"", File.ReadAllText(result.Smoke.HtmlFilePath));
    }

    [Fact]
    public void OpenGraphTitleOfASubPageLeavesItsParentsTitle()
    {
        var root = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type == "ProjectFolder");
        var parent = NorvoFenProjectTools.CreatePage(_project.Service, P, root.Id, "Produkte").Page.Id;
        var child = NorvoFenProjectTools.CreatePage(_project.Service, P, parent, "Schrauben").Page.Id;
        NorvoFenProjectTools.UpdateOpenGraph(_project.Service, P, parent, title: "Alle Produkte");

        NorvoFenProjectTools.UpdateOpenGraph(_project.Service, P, child, title: "Schrauben aus Stahl");

        Assert.Equal("Alle Produkte", NorvoFenProjectTools.GetOpenGraph(_project.Service, P, parent).OpenGraph.Title);
        Assert.Equal("Schrauben aus Stahl", NorvoFenProjectTools.GetOpenGraph(_project.Service, P, child).OpenGraph.Title);
    }

    [Fact]
    public void ClearingOnlyInvalidPageIdsKeepsTheDirtyPages()
    {
        var root = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type == "ProjectFolder");
        NorvoFenProjectTools.CreatePage(_project.Service, P, root.Id, "Impressum");
        var dirty = NorvoFenProjectTools.GetInternalLists(_project.Service, P).Summary.DirtyPageCount;

        Assert.Throws<ArgumentException>(() => NorvoFenProjectTools.ClearInternalLists(_project.Service, P, "pages", [0], confirmClearInternalState: true));

        Assert.True(dirty > 0);
        Assert.Equal(dirty, NorvoFenProjectTools.GetInternalLists(_project.Service, P).Summary.DirtyPageCount);
    }
}
