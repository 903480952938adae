using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages.Structure;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The page templates of the insert-new-page dialog and the article groups of the insert list, read from the project's folders.</summary>
public sealed class PageStructureReadTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public PageStructureReadTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private string write(string folder, string file, string json)
    {
        var path = Path.Combine(_project.BaseFolderPath.FullName, folder);
        Directory.CreateDirectory(path);
        File.WriteAllText(Path.Combine(path, file), json);
        return path;
    }

    [Fact]
    public void APageTemplateIsReadWithItsFieldsAndResolvesItsArticleGroupsByName()
    {
        write(Path.Combine(ArticleGroupExporter.ProjectArticleGroupsFolderName, "Team-Block"), "articlegroup.json", @"{ ""name"": ""Team-Block"" }");
        write(Path.Combine(ScopedPageStructuresReadController.PageStructuresFolderName, "blog"), PageStructureModel.JsonFileName,
            @"{ ""settings"": { ""uiName"": ""Blog"" }, ""content"": { ""articleGroups"": [ { ""areaName"": ""content"", ""articleGroupName"": ""team-block"" },
               { ""areaName"": ""footer"", ""articleGroupName"": ""Fehlt"" } ] }, ""style"": { ""fields"": [ { ""name"": ""farbe"", ""defaultValue"": ""blau"" } ] } }");
        write(Path.Combine(ScopedPageStructuresReadController.PageStructuresFolderName, "kaputt"), PageStructureModel.JsonFileName, "{ nicht json");
        write(Path.Combine(ScopedPageStructuresReadController.PageStructuresFolderName, "_shared"), PageStructureModel.JsonFileName, "{}");

        var read = new ScopedPageStructuresReadController(_project.Context.GetFolderScopeSearchContext(_project)).ReadAllArticlePageStructures(true);

        var structure = Assert.Single(read.PageStructures!);
        Assert.Equal(("blog", "Blog"), (structure.Name, structure.Settings!.UiName));
        Assert.Equal(("farbe", (object)"blau"), (structure.Style!.Fields[0].Name, structure.Style.Fields[0].DefaultValue));
        var infos = structure.Content!.GetArticleGroupInfos(_project);
        Assert.Equal(new[] { "Team-Block", null }, infos.Select(i => i.ArticleGroup?.Name));
        Assert.Equal(new[] { "content", "footer" }, infos.Select(i => i.AreaName));
    }

    [Fact]
    public void TheInsertListOffersTheArticleGroupsThatAreNotDeprecated()
    {
        write(Path.Combine(ArticleGroupExporter.ProjectArticleGroupsFolderName, "b"), "articlegroup.json", @"{ ""name"": ""B"", ""orderPosition"": 1, ""allowedAreaNames"": [ ""content"" ] }");
        write(Path.Combine(ArticleGroupExporter.ProjectArticleGroupsFolderName, "a"), "articlegroup.json", @"{ ""name"": ""A"", ""orderPosition"": 2 }");
        write(Path.Combine(ArticleGroupExporter.ProjectArticleGroupsFolderName, "alt"), "articlegroup.json", @"{ ""name"": ""Alt"", ""isDeprecated"": true }");

        var entries = _project.WidgetSelectionCacheManager.GetAllArticleGroupStyles().ToArray();

        Assert.Equal(new[] { "B", "A" }, entries.Select(e => e.Name));
        Assert.All(entries, e => Assert.True(e.IsArticleGroup));
        Assert.Equal((true, false), (entries[0].IsAllowedForArea("content"), entries[0].IsAllowedForArea("footer")));
    }
}
