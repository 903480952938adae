using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Containers.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Paragraphs.Deletion;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImage;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssGradient.Parsing;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.HtmlForm;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.Padding4;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.TabularData;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The special fields of articles that the input forms read and write in the article's values.</summary>
public sealed class PageContentFieldTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public PageContentFieldTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private static TabularDataCellModel[] cells(params string[] values) => values.Select(v => new TabularDataCellModel { Value = v }).ToArray();

    [Fact]
    public void EditedTableColumnsTakeTheirCellsAlongAndRemovedRowsLoseTheirCells()
    {
        var values = new StringObjectDictionary();
        var name = new TabularDataColumnModel { Name = "Name", Type = "Text", Index = 0 };
        var price = new TabularDataColumnModel { Name = "Preis", Type = "Number", Index = 1 };
        TabularDataController.PutTabularDataColumns(values, "table", new[] { name, price });
        TabularDataController.PutTabularDataRows(values, "table", new[] { new TabularDataRowModel { Index = 0 }, new TabularDataRowModel { Index = 1 } });
        TabularDataController.PutTabularDataCells(values, "table", cells("Brot", "3"), 0);
        TabularDataController.PutTabularDataCells(values, "table", cells("Milch", "1"), 1);

        // the price column moves to the front, a new column is added at the end
        TabularDataController.ReorderColumnContent(new[]
        {
            new TabularDataColumnOldNewModel { Old = price, New = price },
            new TabularDataColumnOldNewModel { Old = name, New = name },
            new TabularDataColumnOldNewModel { New = new TabularDataColumnModel { Name = "Neu" } },
        }, values, "table");
        Assert.Equal(new[] { "1", "Milch", null }, TabularDataController.GetTabularDataCells(values, "table", 1).Select(c => c.Value));

        TabularDataController.PutTabularDataRows(values, "table", new[] { new TabularDataRowModel { Index = 0 } });
        Assert.Empty(TabularDataController.GetTabularDataCells(values, "table", 1));
        Assert.Equal(TabularDataColumnType.Numeric, price.GetRealType());
        Assert.True(values.Keys.All(k => TabularDataController.Matters("table", k)));
    }

    [Fact]
    public void FormFieldsAreStoredWithTheArticleAndNewFieldsGetFreeIDs()
    {
        var article = new WebArticle(_project);
        HtmlFormController.PutModelsToArticle(article.Values, new[]
        {
            new HtmlFormElementModel { Type = HtmlFormElementType.TextBox, Name = "Name", ID = 4 },
            new HtmlFormElementModel { Type = HtmlFormElementType.ListBox, Name = "Farbe", Value = "rot\ngrün" },
            new HtmlFormElementModel { Type = HtmlFormElementType.Divider },
        });

        var read = HtmlFormController.GetModelsFromArticle(article.Values);
        Assert.Equal(new long[] { 4, 5, 6 }, read.Select(e => e.ID));
        Assert.All(read, e => Assert.True(HtmlFormElementValidator.IsValid(e)));
        Assert.False(HtmlFormElementValidator.IsValid(new HtmlFormElementModel { Type = HtmlFormElementType.RadioButtons, Name = "Wahl" }));
        Assert.Equal(string.Empty, HtmlFormController.GetModelFromArticle(article.Values).EmailAddress ?? string.Empty);
    }

    [Theory]
    [InlineData("10px", "10px 10px 10px 10px")]
    [InlineData("1em 2%", "1em 2% 1em 2%")]
    [InlineData("1 2 3", "1 2 3 2")]
    public void PaddingShorthandGivesFourSides(string text, string expected)
    {
        Assert.Equal(expected, Padding4SelectHelper.Build(Padding4SelectHelper.ParseSingle(text)!));
        Assert.Equal(expected.Split(' ').Length == 4 && text.Split(' ').Length == 4, Padding4SelectHelper.IsValid(text, 4));
        Assert.Null(Padding4SelectHelper.ParseSingle("1px zwei"));
    }

    [Fact]
    public void ACopiedContainerLinksToItsOriginalKeepsItsSettingsAndEmptiedElementsAreForeseenAndRemoved()
    {
        var page = PageContentTests.AddPage(_project, "Quelle");
        var other = PageContentTests.AddPage(_project, "Ziel");
        var column = PageContentTests.AddColumn(_project, page);
        var article = PageContentTests.AddArticle(_project, column, "Text");
        var container = column.Paragraph!.Container!;
        container.Values["background"] = "#fff";
        container.Store();

        var link = ContainerCloneController.CopyContainerToPage(_project.ContainerManager.GetContainerByID(container.ID)!, other, StoreInformation.All, true);
        var read = _project.ContainerManager.GetContainerByID(link.ID)!;
        Assert.Equal(container.ID, read.TargetContainerID);
        Assert.Equal("#fff", read.Values["background"]);
        Assert.True(container.IsTarget);
        Assert.True(read.GetFirstArticle()!.IsImplicitSymlink());

        Assert.Equal(ArticleDeletionEffect.Container, ArticleDeletionController.CalcResultOnFutureDeletion(article).What);
        PageContentTests.AddArticle(_project, column, "Zweiter");
        Assert.Equal(ArticleDeletionEffect.None, ArticleDeletionController.CalcResultOnFutureDeletion(article).What);

        foreach (var a in column.GetArticles()) a.Delete();
        ParagraphDeletionController.DeleteEmptyContainersAndParagraphsAndColumns(page);
        Assert.Empty(_project.ContainerManager.GetContainersForPage(page));
        Assert.Single(_project.ContainerManager.GetContainersForPage(other));
    }

    [Fact]
    public void ALinkedContainerGetsTheArticlesAddedToItsTarget()
    {
        var column = PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Quelle"));
        PageContentTests.AddArticle(_project, column, "Erster");
        var link = ContainerCloneController.CopyContainerToPage(column.Paragraph!.Container!, PageContentTests.AddPage(_project, "Ziel"), StoreInformation.All, true);

        var added = PageContentTests.AddArticle(_project, column, "Zweiter", 1);
        Assert.Equal(1, new EntitySymlinkUpToDateEnsurer(_project).EnsurePossibleSymlinksUpToDate(StoreInformation.All, added));

        var linked = _project.ContainerManager.GetContainerByID(link.ID)!.GetArticles();
        Assert.Equal(new[] { "Erster", "Zweiter" }, linked.Select(a => a.Name));
        Assert.All(linked, a => Assert.True(a.IsSymlink));
    }

    [Fact]
    public void GradientsAndBackgroundsAreWrittenAsCssAndReadBack()
    {
        var parsed = ParsedCssGradientStopMarkController.ParseStopMarks("linear-gradient(to right, #f00, rgba(0,0,255,0.5) 80%)");
        Assert.Equal(90, parsed.Angle);
        Assert.Equal(new[] { 0f, 80f }, parsed.StopMarks.Select(s => s.PercentagePosition));
        Assert.Equal("linear-gradient(90deg, #ff0000 0%, rgba(0,0,255,0.502) 80%)", ParsedCssGradientStopMarkController.BuildStopMarks(parsed));

        var values = new StringObjectDictionary();
        CssGradientController.PutModel(values, "bg", new CssGradientModel { Color = "#fff", Gradient = ParsedCssGradientStopMarkController.BuildStopMarks(parsed) });
        Assert.True(CssGradientController.HasModelKeys(values, "bg"));
        Assert.StartsWith("background-color:#fff;background-image:linear-gradient(90deg", (string)values["bg"]);

        CssBackgroundImageSelectController.PutModel(values, "img", new CssBackgroundImageSelectModel { ImageObjectID = "oid://image/haus", Repeat = "no-repeat" });
        Assert.Equal("background-image:url('oid://image/haus');background-repeat:no-repeat;", values["img"]);
        Assert.Equal("oid://image/haus", CssBackgroundImageSelectController.GetModel(values, "img").ImageObjectID);
        CssBackgroundImageSelectController.DeleteModel(values, "img", _project, false);
        Assert.True(CssBackgroundImageSelectController.GetModel(values, "img").IsEmpty());
    }
}
