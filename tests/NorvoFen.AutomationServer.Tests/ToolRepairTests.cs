using System.Configuration;
using System.Drawing;
using System.Net;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.HtmlImporter.Tests;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>Tools that failed on the core (writing, deleting, enum names, the logo, article order) and the programs 010 starts.</summary>
[Collection(BackendCollection.Name)]
public sealed class ToolRepairTests : IClassFixture<TestProject>
{
    private readonly TestProject _project;

    public ToolRepairTests(TestProject project) => _project = project;

    private string P => _project.ProjectPath;

    private (int ArticleId, int OptionId, int[] ValueIds) newShopArticleWithOption(string name)
    {
        NorvoFenProjectTools.SetShopEnabled(_project.Service, P, true);
        var article = NorvoFenProjectTools.CreateShopArticle(_project.Service, P, name, 10m).Article!;
        var option = NorvoFenProjectTools.CreateShopArticleOption(_project.Service, P, article.Id, "Größe", ["S", "M"]).Option!;
        return (article.Id, option.Id, option.Values.Select(v => v.Id).ToArray());
    }

    [Fact]
    public void WritingShopToolsOpenTheProjectWritable()
    {
        var (articleId, optionId, _) = newShopArticleWithOption("Hemd");
        NorvoFenProjectTools.CreateShopArticleOptionValue(_project.Service, P, optionId, "L");
        Assert.Contains(NorvoFenProjectTools.ListShopArticleOptions(_project.Service, P, articleId).Options.Single().Values,
            v => v.Languages.Any(l => l.Value == "L"));

        var set = NorvoFenProjectTools.CreateShopArticleAttributeSet(_project.Service, P, "Stoffe").AttributeSet!;
        var attribute = NorvoFenProjectTools.CreateShopArticleAttribute(_project.Service, P, set.Id, "Material", "Numeric").Attribute!;
        Assert.Equal(5m, NorvoFenProjectTools.UpdateShopArticleAttribute(_project.Service, P, attribute.Id, numericMaxValue: 5m).Attribute!.NumericMaxValue);
    }

    [Fact]
    public void DeletedShopItemsLeaveTheirArticle()
    {
        var (articleId, optionId, valueIds) = newShopArticleWithOption("Hose");
        var variant = NorvoFenProjectTools.CreateShopArticleVariant(_project.Service, P, articleId, "H-S", [valueIds[0]]).Variant!;
        NorvoFenProjectTools.DeleteShopArticleVariant(_project.Service, P, variant.Id, confirmPermanentDelete: true);
        Assert.Empty(NorvoFenProjectTools.ListShopArticleVariants(_project.Service, P, articleId).Variants);

        NorvoFenProjectTools.DeleteShopArticleOption(_project.Service, P, optionId, confirmPermanentDelete: true);
        Assert.Empty(NorvoFenProjectTools.ListShopArticleOptions(_project.Service, P, articleId).Options);
    }

    [Fact]
    public void EnumNamesOfTheToolsAreKeptApart()
    {
        var group = NorvoFenProjectTools.CreateUserManagementGroup(_project.Service, P, "Lektorat");
        Assert.Equal("Editor", NorvoFenProjectTools.UpdateUserManagementGroup(_project.Service, P, group.Group.Id, role: "Editor").Group.Role);
        Assert.Equal(3, NorvoFenProjectTools.UpdateUserManagementGroup(_project.Service, P, group.Group.Id, role: "Shop").Group.RoleValue);

        var config = NorvoFenProjectTools.CreateUserManagementActiveDirectoryImportConfiguration(_project.Service, P, "Firma", importGroupMode: "IncludeSelected", importUserMode: "ExcludeSelected").Configuration!;
        Assert.Equal((1, 2), (config.ImportGroupModeValue, config.ImportUserModeValue));

        NorvoFenProjectTools.SetShopEnabled(_project.Service, P, true);
        var set = NorvoFenProjectTools.CreateShopArticleAttributeSet(_project.Service, P, "Texte").AttributeSet!;
        Assert.Equal("TextSingleLine", NorvoFenProjectTools.CreateShopArticleAttribute(_project.Service, P, set.Id, "Kurz", "TextSingleLine").Attribute!.Type);
        Assert.Equal("TextMultiLine", NorvoFenProjectTools.CreateShopArticleAttribute(_project.Service, P, set.Id, "Lang", "TextMultiLine", textMultiLineRowCount: 4).Attribute!.Type);

        Assert.Equal("PsgoLanguageSitemaps", NorvoFenProjectTools.UpdateProjectSitemapRss(_project.Service, P, sitemapGenerationOption: "PsgoLanguageSitemaps").SitemapRss.Sitemap.GenerationOption);
    }

    [Fact]
    public void LogoIsImportedWithItsSizeAndShown()
    {
        var picture = Path.Combine(_project.Folder.FullName, "logo-quelle.png");
        using (var bitmap = new Bitmap(80, 50)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);

        var result = NorvoFenProjectTools.ImportProjectLogo(_project.Service, P, picture, showLogo: true, confirmImport: true);
        Assert.True(result.Mutation.Changed);
        Assert.Equal((80, 50), (result.Import.TargetWidth, result.Import.TargetHeight));
        var logo = NorvoFenProjectTools.GetProjectLogo(_project.Service, P).Logo;
        Assert.Equal((80, 50, true), (logo.Width, logo.Height, logo.ShowLogo));
    }

    [Fact]
    public void CopiedAndMovedArticlesKeepTheirOrder()
    {
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var area = NorvoFenProjectTools.ListPageAreas(_project.Service, P, page.Id).Areas.First();
        var style = NorvoFenProjectTools.ListArticleStyles(_project.Service, P, page.Id, area.Name).Styles.First();
        var first = NorvoFenProjectTools.CreateArticle(_project.Service, P, page.Id, area.Name, style.Name, "Erster").Article!;
        var copy = NorvoFenProjectTools.CopyArticle(_project.Service, P, first.Id, first.ParagraphColumnId).Article!;
        var second = NorvoFenProjectTools.CopyArticle(_project.Service, P, first.Id, first.ParagraphColumnId, position: 0).Article!;
        NorvoFenProjectTools.MoveArticle(_project.Service, P, copy.Id, 0);

        var order = NorvoFenProjectTools.ListPageArticles(_project.Service, P, page.Id).Articles
            .Where(a => a.ParagraphColumnId == first.ParagraphColumnId).OrderBy(a => a.Position).ToList();
        Assert.Equal([0, 1, 2], order.Select(a => a.Position));
        Assert.Equal([copy.Id, second.Id, first.Id], order.Select(a => a.Id));
    }

    /// <summary>A program's build folder (net48).</summary>
    private static string buildFolder(string part, string target = "net48")
    {
        var output = new DirectoryInfo(AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
        return Path.GetFullPath(Path.Combine(output.FullName, "..", "..", "..", "..", "..", part, "bin", output.Parent!.Name, target));
    }

    [Fact]
    public async Task PageScreenshotIsTakenThroughTheScreenshotProgram()
    {
        PersistanceHelper.SaveValue("alternativeScreenshotModuleFolderPath", buildFolder("033_ScreenShotter"));
        var page = NorvoFenProjectTools.ListPages(_project.Service, P).Pages.First(p => p.Type != "ProjectFolder");
        var png = Path.Combine(_project.Folder.FullName, "seite.png");

        var result = await NorvoFenProjectTools.CreateProjectScreenshot(_project.Service, P, page.Id, outputPngPath: png, browserWidth: 640, browserHeight: 480, sleepSeconds: 1);

        Assert.True(result.Screenshot.Success, result.Screenshot.ErrorMessage);
        using var image = Image.FromFile(png);
        Assert.InRange(image.Width, 600, 640);
    }

    [Fact]
    public async Task LocalSiteIsImportedThroughTheSpiderAndTheImporter()
    {
        var root = Directory.CreateTempSubdirectory("norvofen-automation-import-");
        var backendPort = ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort();
        var backendUrl = $"http://127.0.0.1:{backendPort}";
        using var backend = System.Diagnostics.Process.Start("dotnet", $"\"{Path.Combine(buildFolder("stubs/NorvoFenBackend", "net10.0"), "NorvoFenBackend.dll")}\" \"{root.CreateSubdirectory("backend").FullName}\" --url {backendUrl}");
        for (var tries = 0; tries < 300; tries++)
        {
            try { using var client = new System.Net.Sockets.TcpClient("127.0.0.1", backendPort); break; }
            catch (System.Net.Sockets.SocketException) { await Task.Delay(100); }
        }
        var config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
        config.AppSettings.Settings.Add("alternativeBackendBaseUrl", backendUrl);
        config.AppSettings.Settings.Add("dynModulePath.html_spider", buildFolder("043_NorvoFenHtmlSpiderTool"));
        config.AppSettings.Settings.Add("dynModulePath.html_import", buildFolder("042_NorvoFenHtmlImporterTool"));
        config.Save();
        ConfigurationManager.RefreshSection("appSettings");
        NorvoFen.BackendRuntime.Helper.BackendHelper.InvalidateResolvedBaseUrl();
        using var listener = new HttpListener();
        var url = $"http://127.0.0.1:{ZetaIpc.Runtime.Helper.FreePortHelper.GetFreePort()}/";
        listener.Prefixes.Add(url);
        listener.Start();
        _ = Task.Run(async () =>
        {
            while (listener.IsListening)
            {
                var context = await listener.GetContextAsync();
                if (TestSite.Files.TryGetValue(context.Request.Url!.AbsolutePath.TrimStart('/'), out var content)) context.Response.OutputStream.Write(content);
                else context.Response.StatusCode = 404;
                context.Response.Close();
            }
        });
        try
        {
            using var template = new TestProject();
            var infos = Directory.CreateDirectory(Path.Combine(template.ProjectPath, "infos"));
            File.WriteAllText(Path.Combine(infos.FullName, "project.json"), "{\"name\":\"Import\",\"version\":\"1.0\",\"isSelectable\":false}");

            var result = await NorvoFenProjectTools.ImportWebsite(_project.Service, url + "index.html", confirmWebsiteImport: true,
                projectsRootPath: Path.Combine(root.FullName, "projects"), projectTemplatesRootPath: template.Folder.Parent!.FullName,
                tempFolderPath: Path.Combine(root.FullName, "temp"), rebuildAfterImport: false);

            Assert.True(result.Summary.ImportedProjectCreated, string.Join("; ", result.Warnings));
            Assert.Equal(2, result.Summary.PageCount);
        }
        finally
        {
            backend.Kill();
            config.AppSettings.Settings.Remove("alternativeBackendBaseUrl");
            config.AppSettings.Settings.Remove("dynModulePath.html_spider");
            config.AppSettings.Settings.Remove("dynModulePath.html_import");
            config.Save();
            ConfigurationManager.RefreshSection("appSettings");
            NorvoFen.BackendRuntime.Helper.BackendHelper.InvalidateResolvedBaseUrl();
            root.Delete(true);
        }
    }
}
