using NorvoFen.Main.AppHost;
using NorvoFen.Main.Tools.SearchAndReplace;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>Search and replace of the Tools menu, as its component runs it against the project open in the host.</summary>
[Collection("MainHost")]
public sealed class SearchAndReplaceTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();

    public SearchAndReplaceTests()
    {
        // As the main window opens a project: the open one is cleared, then the host's project loads the folder.
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    private static WebPage addPage(string name, string title = "")
    {
        var project = MainHost.Instance.Project;
        var page = WebPageManager.FactorNewPage(project.PageManager.RootProjectFolder!);
        page.Name = name;
        page.Title = title;
        page.Store(StoreInformation.All);
        return page;
    }

    private static SearchAndReplaceExecutionResult run(bool replace, string search, string replacement = "",
        SearchAndReplaceScope scope = SearchAndReplaceScope.Globally, WebPage? selected = null)
    {
        var request = new SearchAndReplaceExecutionRequest
        {
            SearchText = search,
            ReplaceText = replacement,
            SearchIn = scope,
            SearchWhat = SearchAndReplaceTarget.Pages,
            MatchMode = SearchAndReplaceMatchMode.Substring,
        };
        var context = new SearchAndReplaceExecutionContext { SelectedPage = selected };
        return replace
            ? SearchAndReplaceExecutionHelper.ExecuteReplace(context, request, CancellationToken.None)
            : SearchAndReplaceExecutionHelper.ExecuteSearch(context, request, CancellationToken.None);
    }

    [Fact]
    public void ReplacingATextChangesAndStoresEveryPageThatHoldsIt()
    {
        var page = addPage("Sommerfest Anmeldung", "Sommerfest 2026");
        addPage("Kontakt");

        var result = run(true, "sommerfest", "Winterfest");

        Assert.Equal(1, result.ChangedItemCount);
        Assert.Equal(2, result.TotalReplacedOccurrences);
        var found = Assert.Single(run(false, "Winterfest").Items);
        Assert.Equal(page.ID, found.PageId);
        Assert.Equal("Winterfest Anmeldung", found.DisplayTextPage);
        Assert.Empty(run(false, "Sommerfest").Items);
    }

    [Fact]
    public void TheCurrentPageScopeSearchesOnlyTheSelectedPage()
    {
        var first = addPage("Preisliste Sommer");
        addPage("Preisliste Winter");

        var found = Assert.Single(run(false, "Preisliste", scope: SearchAndReplaceScope.CurrentPage, selected: first).Items);

        Assert.Equal(first.ID, found.PageId);
        Assert.Equal(2, run(false, "Preisliste").Items.Count);
    }

    [Fact]
    public void UnderscoresAndPercentSignsAreSearchedAsWrittenAndNotAsWildcards()
    {
        var page = addPage("bild_01");
        addPage("bild-01 und 50 Euro");
        addPage("Rabatt 50% Euro");

        Assert.Equal(page.ID, Assert.Single(run(false, "bild_01").Items).PageId);
        Assert.Equal("Rabatt 50% Euro", Assert.Single(run(false, "50%").Items).DisplayTextPage);
    }
}
