using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Tools.SearchAndReplace;
using NorvoFen.RuntimeBase.ThreadPooling;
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

    /// <summary>Adds a text article with the given title to the page, as the preview's "add article" request does.</summary>
    private static async Task<int> addArticle(WebPage page, string title)
    {
        var request = new StringStringDictionary
            { ["AreaName"] = "content", ["ArticleStyle"] = "text", ["NoGui"] = "true", ["Context"] = "Area", ["Field-title"] = title };
        var result = await new ArticleAddController(null!).AddArticle(PreviewArticleAddController.Parse(page, request));
        Assert.True(ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(10)));
        return Assert.Single(result!.Articles!).ID;
    }

    private static SearchAndReplaceExecutionResult run(bool replace, string search, string replacement = "",
        SearchAndReplaceScope scope = SearchAndReplaceScope.Globally, WebPage? selected = null,
        SearchAndReplaceTarget target = SearchAndReplaceTarget.Pages, SearchAndReplaceMatchMode mode = SearchAndReplaceMatchMode.Substring)
    {
        var request = new SearchAndReplaceExecutionRequest
        {
            SearchText = search,
            ReplaceText = replacement,
            SearchIn = scope,
            SearchWhat = target,
            MatchMode = mode,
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
    public void ACurrentPageOrFolderScopeWithNothingSelectedFindsAndReplacesNothing()
    {
        addPage("Preisliste Sommer");

        Assert.Empty(run(false, "Preisliste", scope: SearchAndReplaceScope.CurrentPage).Items);
        Assert.Equal(0, run(true, "Preisliste", "Preise", scope: SearchAndReplaceScope.CurrentProjectFolder).ChangedItemCount);
        Assert.Single(run(false, "Preisliste").Items);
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

    [Fact]
    public async Task ReplacingInArticlesAndPagesChangesAPageOnceHoweverManyArticlesItHolds()
    {
        var page = addPage("Sommerfest");
        await addArticle(page, "Sommerfest Programm");
        await addArticle(page, "Anfahrt");

        var result = run(true, "Sommerfest", "Sommerfest am See", target: SearchAndReplaceTarget.ArticlesAndPages);

        Assert.Equal("Sommerfest am See", MainHost.Instance.Project.PageManager.GetPageByID(page.ID)!.Name);
        Assert.Equal(2, result.TotalReplacedOccurrences);
    }

    [Fact]
    public async Task ReplacingInArticlesOnlyLeavesThePagesNameAndTitleAlone()
    {
        var page = addPage("Sommerfest", "Sommerfest 2026");
        var article = await addArticle(page, "Sommerfest Programm");

        run(true, "Sommerfest", "Winterfest", target: SearchAndReplaceTarget.Articles);

        var stored = MainHost.Instance.Project.PageManager.GetPageByID(page.ID)!;
        Assert.Equal(("Sommerfest", "Sommerfest 2026"), (stored.Name, stored.Title));
        Assert.Equal("Winterfest Programm", MainHost.Instance.Project.ArticleManager.GetArticleByID(article)!.Values["title"]);
    }

    [Fact]
    public void ARegularExpressionAlsoFindsPagesBeyondTheFiftiethRow()
    {
        for (var i = 0; i < 50; i++) addPage($"Seite {i}");
        var page = addPage("Preis 12 Euro");

        Assert.Equal(page.ID, Assert.Single(run(false, @"\d+ Euro", mode: SearchAndReplaceMatchMode.RegEx).Items).PageId);
    }

    /// <summary>Runs a dialog's regular-expression search on its worker step, as the dialog does, and returns the rows it lists.</summary>
    private static List<object> dialogSearch<TForm>(string method, string infoClass, params (string Name, object Value)[] settings)
    {
        var info = Activator.CreateInstance(typeof(TForm).GetNestedType(infoClass, BindingFlags.NonPublic)!)!;
        var with = typeof(TForm).GetNestedType("SearchWithType", BindingFlags.NonPublic)!;
        info.GetType().GetProperty("SearchWith")!.SetValue(info, Enum.Parse(with, "RegEx"));
        foreach (var (name, value) in settings) info.GetType().GetProperty(name)!.SetValue(info, value);
        var listed = new List<object>();
        var worker = new BackgroundWorker { WorkerReportsProgress = true };
        worker.ProgressChanged += (_, e) => listed.Add(e.UserState!);
        typeof(TForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)!
            .Invoke(RuntimeHelpers.GetUninitializedObject(typeof(TForm)), [worker, info]);
        return listed;
    }

    [Fact]
    public void TheFindDialogListsOnlyRegularExpressionMatchesAlsoBeyondTheFiftiethRow()
    {
        for (var i = 0; i < 50; i++) addPage($"Seite {i}");
        var page = addPage("Preis 12 Euro");

        var found = Assert.Single(dialogSearch<SearchFindForm>("doSearchRegEx", "SearchInfo", ("SearchFor", @"\d+ Euro")));

        Assert.Equal(page.ID, found.GetType().GetProperty("PageID")!.GetValue(found));
    }

    [Fact]
    public void TheReplaceDialogReplacesOnlyRegularExpressionMatchesAlsoBeyondTheFiftiethRow()
    {
        for (var i = 0; i < 50; i++) addPage($"Seite {i}");
        var page = addPage("Preis 12 Euro");

        Assert.Single(dialogSearch<ReplaceForm>("doSearchAndReplaceRegEx", "SearchAndReplaceInfo",
            ("SearchFor", @"\d+ Euro"), ("ReplaceWith", "auf Anfrage")));

        Assert.Equal("Preis auf Anfrage", MainHost.Instance.Project.PageManager.GetPageByID(page.ID)!.Name);
    }
}
