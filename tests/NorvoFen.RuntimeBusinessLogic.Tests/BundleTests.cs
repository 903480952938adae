using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Usage;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Rendering.Engine;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The script and style bundles of widgets and layouts, and the web fonts stylesheet, in the outputs.</summary>
public sealed class BundleTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private WebProject _project;

    public BundleTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public async Task AWidgetsAssetsAreCopiedIntoThePreview_AWildcardFileByFile()
    {
        var widget = Directory.CreateDirectory(Path.Combine(_fixture.Root.FullName, "gallery"));
        Directory.CreateDirectory(Path.Combine(widget.FullName, "js"));
        File.WriteAllText(Path.Combine(widget.FullName, "js", "a.js"), "a();");
        File.WriteAllText(Path.Combine(widget.FullName, "js", "b.js"), "b();");
        File.WriteAllText(Path.Combine(widget.FullName, WebArticleStyle.JsonFileName),
            """{ "name": "gallery", "assets": [ "js/*.js", { "name": "css/missing.css" } ] }""");
        var style = WebArticleStyle.LoadFromJsonFile(Path.Combine(widget.FullName, WebArticleStyle.JsonFileName), FolderScope.Application);

        Assert.Equal(new[] { "js/*.js", "css/missing.css" }, style.Assets.Select(a => a.OriginalRelativeFilePath));
        Assert.Equal(new[] { "a.js", "b.js" }, style.Assets[0].GetExpandedSourceFilePaths().Select(f => f.Name));

        await new AssetsRenderingHelper(_project).RenderAssetsToPreviewAsync(style.Assets);

        var target = Path.Combine(_project.SettingsOutput.GetPreviewBaseFolder().FullName, "widgets", "gallery");
        Assert.Equal("b();", File.ReadAllText(Path.Combine(target, "js", "b.js")));
        Assert.True(File.Exists(Path.Combine(target, "js", "a.js")));
        Assert.False(Directory.Exists(Path.Combine(target, "css")));
    }

    [Fact]
    public void ForcingTheBundlesKeepsTheLayoutsAssetsOnlyToCopyAtTheNextBuild()
    {
        var layoutJson = new FileInfo(Path.Combine(_project.GetLayout()!.BaseFolderPath.FullName, "layout.json"));
        var json = JObject.Parse(File.ReadAllText(layoutJson.FullName));
        json["assets"] = JArray.Parse("""[ { "name": "css/*.css", "dependencies": "UsedInLayoutDependsAtBuilddate" } ]""");
        _project.Dispose();
        File.WriteAllText(layoutJson.FullName, json.ToString());
        _project = _fixture.Open();

        var kept = new BundleRenderFileOperationenManager(new FolderScopeSearchContext(null, null, null, _project), StoreInformation.All).ForceRegenerateAllBundles();

        // Once for the production output and once for the preview.
        Assert.True(kept >= 2 && kept % 2 == 0);
        foreach (var preview in new[] { false, true })
        {
            var pending = RenderState.Load(RenderState.GetFilePath(_project, preview)).PendingCopies;
            Assert.Contains("layout/css/site.css", pending);
            Assert.All(pending, p => Assert.Matches(@"^layout/css/[^/]+\.css$", p));
        }
    }

    [Fact]
    public void TheWebFontsStylesheetImportsEachUsedFontAndIsCopiedToMediaFonts()
    {
        new TemporaryUsedFontsController(_project).AddFont(new FontUsage { Family = "Open Sans" });

        var result = new WebFontsRenderJobCreationController(_project, new StoreInformation(OutputFlavor.Preview), _project.GetLayout()!).GenerateJobsAndFiles();

        var job = Assert.Single(result.JobsToCopy);
        Assert.Equal(Path.Combine(_project.SettingsOutput.GetPreviewBaseFolder().FullName, "media/fonts/zp-webfonts.css"), job.AbsolutePath2);
        Assert.Contains("@import url(\"https://fonts.googleapis.com/css?family=Open+Sans\");", File.ReadAllText(job.AbsolutePath1!));
    }
}
