using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.ContentOperations.Article.MoveUpDown;
using NorvoFen.Main.ContentOperations.ParagraphColumn.Move;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ArticleOverview.Configuration.Content;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing;
using NorvoFen.Main.Preview.UI.InlineEditing.OnPageEditing.LayoutEditing;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Templates.Files;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Grouping.ExportImport;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;
using FormCss = NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Customizing.Css.CssHelper;
using UiCss = NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.TabularData.Customizing.Css.CssHelper;

namespace NorvoFen.Main.Tests;

/// <summary>
/// A page's content: articles are added as the preview asks for them (an add request with style and field values, no
/// dialog), then shown and reordered in the page's column view as its component does.
/// </summary>
[Collection("MainHost")]
public sealed class PageContentTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;
    private readonly WebPage _page;

    public PageContentTests()
    {
        // As the main window opens a project.
        MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        _project = MainHost.Instance.Project;
        _page = _project.PageManager.RootProjectFolder!.ChildPages.First();
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    [Fact]
    public async Task ArticlesAreAddedWithTheirValuesAndReorderedInTheColumnView()
    {
        var first = await add(("Context", "Area"), ("Field-title", " Willkommen "));
        var second = await add(("Context", "Article"), ("ID", first.ID.ToString()), ("Direction", "Bottom"), ("Field-title", "Kontakt"));

        // The page's column view for the area "content", filled as its component fills it.
        var column = new PageContentOneColumnComponentModel
        {
            AreaInfo = PageTemplateFileManager.GetPageTemplateInfo(_page)!.AreaInfos.Single(a => a.Name == "content"),
        };
        column.TreeDataSource = OneColumnSingleTreeItemExtensions.BuildDataSource(_page.ID, column.AreaInfo);
        Assert.Equal(new[] { (first.ID, "Willkommen"), (second.ID, "Kontakt") }, articles(column.TreeDataSource).Select(a => (a.ID, a.Values["title"] as string)));
        Assert.Equal(first.ParagraphColumnID, second.ParagraphColumnID);

        column.CurrentlySelectedModel = column.TreeDataSource.Single(i => i.Entity is WebArticle { ID: var id } && id == second.ID);
        new ColumnViewMoveArticleUpDownController(column, null).MoveSelectedItemBy(-1);

        Assert.Equal(new[] { second.ID, first.ID }, articles(OneColumnSingleTreeItemExtensions.BuildDataSource(_page.ID, column.AreaInfo)).Select(a => a.ID));
    }

    [Fact]
    public async Task AnArticleDraggedIntoAnotherSectionLeavesNoEmptyColumnOrSectionBehind()
    {
        var moved = await add(("Context", "Area"));
        var stays = await add(("Context", "Area"));
        Assert.NotEqual(moved.ParagraphID, stays.ParagraphID);

        var changed = new ArticleChangeOrderController(null!).ReorderArticles(new ArticlesReorderInformation
        {
            MovedArticleID = moved.ID,
            StartAreaName = "content",
            StartParagraphID = moved.ParagraphID,
            StartParagraphColumnID = moved.ParagraphColumnID,
            DestinationAreaName = "content",
            DestinationParagraphID = stays.ParagraphID,
            DestinationParagraphColumnID = stays.ParagraphColumnID,
            DestinationArticleIDs = [stays.ID, moved.ID],
        });

        Assert.True(changed);
        Assert.Equal(new[] { stays.ID, moved.ID }, _project.ParagraphColumnManager.GetParagraphColumnByID(stays.ParagraphColumnID)!.GetArticles().Select(a => a.ID));
        Assert.Null(_project.ParagraphColumnManager.GetParagraphColumnByID(moved.ParagraphColumnID));
        Assert.Null(_project.ParagraphManager.GetParagraphByID(moved.ParagraphID));
    }

    [Fact]
    public async Task AGroupAddedByItsNameTakesTheTitleOfThePage()
    {
        var greeting = await add(("Context", "Area"), ("Field-title", "Willkommen auf {{page.title}}"));
        ArticleGroupExporter.Export(new ArticleGroupExportInformation { Project = _project, PageID = _page.ID, ArticleIDs = new[] { greeting.ID }, Name = "Gruss" });

        var request = new StringStringDictionary { ["AreaName"] = "content", ["ArticleGroup"] = "Gruss", ["Context"] = "Area", ["NoGui"] = "true" };
        var result = await new ArticleAddController(null!).AddArticle(PreviewArticleAddController.Parse(_page, request));
        Assert.True(ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(10)));

        var added = _project.ArticleManager.GetArticleByID(Assert.Single(result!.Articles!).ID)!;
        Assert.Equal("Willkommen auf " + _page.TitleOrName, added.Values["title"]);
    }

    [Fact]
    public void ATablePastedWithTwoEqualHeadersKeepsBothColumnsOfItsRows()
    {
        // As the table's paste reads the clipboard's HTML (the clipboard itself is Windows-only).
        var build = typeof(NorvoFen.Main.PageContent.Articles.ArticleDataInputs.TabularData.Main.TabularDataFromClipboardFetcher)
            .GetMethod("buildTableFromHtmlTable", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!;
        var table = (System.Data.DataTable)build.Invoke(null, ["<table><tr><th>Preis</th><th>Preis</th></tr><tr><td>1</td><td>2</td></tr></table>"])!;

        Assert.Equal(new object[] { "1", "2" }, Assert.Single(table.Rows.Cast<System.Data.DataRow>()).ItemArray);
    }

    [Fact]
    public async Task AColumnLeftEmptyIsRemovedAndNotListedInTheColumnView()
    {
        var article = await add(("Context", "Area"));
        // The article goes, its column, row and section stay behind empty.
        article.Delete();

        var areaInfo = PageTemplateFileManager.GetPageTemplateInfo(_page)!.AreaInfos.Single(a => a.Name == "content");
        var tree = OneColumnSingleTreeItemExtensions.BuildDataSource(_page.ID, areaInfo);

        Assert.Null(_project.ParagraphColumnManager.GetParagraphColumnByID(article.ParagraphColumnID));
        Assert.Empty(tree);
    }

    [Fact]
    public void ReadingTheLayoutValuesWithPreviewValuesLeavesThePagesStoredValues()
    {
        _page.Values["background"] = "weiss";

        // The layout panel asks for the page's values while it shows a value not yet stored.
        var result = OnPageEditingLayoutScriptCommunicatonImplementation.CoreGetLayoutValuesResult(new InlineEditingSelectionInformation
        {
            Page = _page,
            Scope = ScopeType.Page,
            AdditionalValuesForSerialization = new StringObjectDictionary { ["background"] = "rot" },
        });

        Assert.Equal("rot", result.Page.ValuesUnexpanded["background"]);
        Assert.Equal("weiss", _page.Values["background"]);
    }

    [Fact]
    public void AnArticleOverviewKeepsItsPagesStoredWithoutSubpageFlags()
    {
        // An overview saved before the subpage flags holds its pages in "Pages" only.
        var filter = new AoConfigurationFilterContentComponent();
        filter.SetValues(new StringObjectDictionary { ["Pages"] = _page.ID.ToString() });

        var values = new StringObjectDictionary();
        filter.GetValues(values);
        Assert.Equal(_page.ID.ToString(), values["Pages"]);
        Assert.Equal($"{_page.ID}~0", values["EnhancedPages"]);
    }

    [Fact]
    public async Task AColumnMovedIntoARowOfAnotherAreaTakesItsArticlesIntoThatAreasContainer()
    {
        var moved = await add(("Context", "Area"));
        var target = await add(("Context", "Area"), ("AreaName", "sidebar"));
        Assert.NotEqual(moved.ContainerID, target.ContainerID);

        var column = _project.ParagraphColumnManager.GetParagraphColumnByID(moved.ParagraphColumnID)!;
        ParagraphColumnMoveController.SetAndStoreNewParent(column, _project.ParagraphManager.GetParagraphByID(target.ParagraphID)!);

        Assert.Equal(target.ContainerID, _project.ParagraphColumnManager.GetParagraphColumnByID(column.ID)!.ContainerID);
        var article = _project.ArticleManager.GetArticleByID(moved.ID)!;
        Assert.Equal((target.ContainerID, "sidebar"), (article.ContainerID, article.AreaName));
    }

    [Fact]
    public void AColourSetOnTableRowsKeepsAQuotedFontFamilyOfTheirStyle()
    {
        const string attributes = "style='font-family: \"Open Sans\"'";

        Assert.Equal("\"Open Sans\"", UiCss.GetCssProp(UiCss.SetCssProp(attributes, "color", "#ff0000"), "font-family"));
        Assert.Equal("\"Open Sans\"", FormCss.GetCssProp(FormCss.SetCssProp(attributes, "color", "#ff0000"), "font-family"));
    }

    [Fact]
    public void AColourSetOnTableRowsKeepsTheirStyleWrittenWithACapital()
    {
        Assert.Equal("bold", FormCss.GetCssProp(FormCss.SetCssProp("Style=\"font-weight: bold\"", "color", "#ff0000"), "font-weight"));
    }

    /// <summary>The preview's "add article" request (style "text" into the area "content", without the editor dialog).</summary>
    private async Task<WebArticle> add(params (string Key, string Value)[] parameters)
    {
        var request = new StringStringDictionary { ["AreaName"] = "content", ["ArticleStyle"] = "text", ["NoGui"] = "true" };
        foreach (var (key, value) in parameters) request[key] = value;

        var result = await new ArticleAddController(null!).AddArticle(PreviewArticleAddController.Parse(_page, request));
        // The neighbours' new positions are stored on the thread queue.
        Assert.True(ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(10)));
        return _project.ArticleManager.GetArticleByID(Assert.Single(result!.Articles!).ID)!;
    }

    private static IEnumerable<WebArticle> articles(IEnumerable<OneColumnSingleTreeItem> tree) =>
        tree.Select(i => i.Entity).OfType<WebArticle>();
}
