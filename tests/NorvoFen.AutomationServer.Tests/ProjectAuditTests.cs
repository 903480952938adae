using System.Drawing;
using NorvoFen.AutomationServer.Mcp;
using NorvoFen.AutomationServer.ProjectRead;

namespace NorvoFen.AutomationServer.Tests;

/// <summary>The output settings of a new project and the content quality audit's signals.</summary>
public sealed class ProjectAuditTests : IClassFixture<TestProject>
{
    /// <summary>The signals the audit's guidance names.</summary>
    private static readonly string[] Signals = ["direct_img_html", "empty_image_reference", "h1_in_article", "header_area_ambiguity", "img_missing_alt", "multiple_h1_on_page"];

    private readonly TestProject _project;

    public ProjectAuditTests(TestProject project) => _project = project;

    private string P => _project.ProjectPath;

    /// <summary>An article of the style in the area of the project's first page, with these values.</summary>
    private static void article(TestProject project, string area, string style, Dictionary<string, string?> values)
    {
        var page = NorvoFenProjectTools.ListPages(project.Service, project.ProjectPath).Pages.First(p => p.Type != "ProjectFolder");
        var created = NorvoFenProjectTools.CreateArticle(project.Service, project.ProjectPath, page.Id, area, style, style).Article!;
        NorvoFenProjectTools.UpdateArticleValues(project.Service, project.ProjectPath, created.Id, values);
    }

    [Fact]
    public void NewProjectWritesToTheOutputFolderBesideItsWebFolder()
    {
        var settings = NorvoFenProjectTools.GetProjectOutputSettings(_project.Service, P).OutputSettings;
        Assert.Equal(Path.Combine(_project.Folder.FullName, "output"), settings.DefaultOutputBaseFolder);
        Assert.True(settings.UsesDefaultOutputBaseFolder);
    }

    [Fact]
    public void AuditFindsEachSignalOnceWithItsContext()
    {
        using var project = new TestProject();
        // The project's own copy of the shipped layout, with a content area named Header in the site header.
        var shipped = Path.Combine(AppContext.BaseDirectory, "Layouts", "plain");
        foreach (var file in Directory.GetFiles(shipped, "*", SearchOption.AllDirectories))
        {
            var target = Path.Combine(project.ProjectPath, "layouts", "plain", Path.GetRelativePath(shipped, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target)!);
            File.Copy(file, target);
        }
        var template = Path.Combine(project.ProjectPath, "layouts", "plain", "templates", "page.html");
        File.WriteAllText(template, File.ReadAllText(template).Replace("<nav", "{{area:Header}}<nav"));

        article(project, "content", "text", new() { ["title"] = "Ofen", ["text"] = "<p><img src=\"ofen.jpg\"></p>" });
        article(project, "content", "text", new() { ["title"] = "Kamin", ["text"] = "<h1>Kamin</h1><h1>Holz</h1>" });
        article(project, "content", "image", new() { ["alt"] = "Ofen" });
        article(project, "Header", "text", new() { ["title"] = "Willkommen", ["text"] = "<p>Warm.</p>" });

        var audit = NorvoFenProjectTools.AuditProjectContentQuality(project.Service, project.ProjectPath);

        Assert.Equal(Signals, audit.Findings.Select(f => f.Code).Order());
        Assert.Equal(Signals, audit.Summary.Signals.Order());
        Assert.All(audit.Findings, f => Assert.Contains("zp_article_widget_model_get", f.RecommendedTools));
        ProjectContentQualityAuditFindingInfo finding(string code) => audit.Findings.Single(f => f.Code == code);
        Assert.Equal(("image", "content", "image"), (finding("empty_image_reference").StyleName, finding("empty_image_reference").AreaName, finding("empty_image_reference").FieldName));
        Assert.Equal(("text", "Header"), (finding("header_area_ambiguity").StyleName, finding("header_area_ambiguity").AreaName));
        Assert.Equal(("text", "text"), (finding("img_missing_alt").StyleName, finding("img_missing_alt").FieldName));
    }

    [Fact]
    public void AuditFindsNothingOnCleanContentAndNamesTheCheckedSignals()
    {
        var picture = Path.Combine(_project.Folder.FullName, "ofen.png");
        using (var bitmap = new Bitmap(40, 30)) bitmap.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
        var asset = NorvoFenProjectTools.ImportImageAsset(_project.Service, P, picture).Asset!;
        article(_project, "content", "text", new() { ["title"] = "Ofen", ["text"] = "<p>Warm.</p>" });
        article(_project, "content", "image", new() { ["image"] = asset.ObjectId, ["alt"] = "Ofen" });

        var audit = NorvoFenProjectTools.AuditProjectContentQuality(_project.Service, P);

        Assert.Empty(audit.Findings);
        Assert.Equal(Signals, audit.Summary.Signals.Order());
    }
}
