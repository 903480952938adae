using System.Data;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the article dialogs compute and keep for an article: overview filters, the dialog values, the auto-saved version.</summary>
public sealed class ArticleDialogTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public ArticleDialogTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    private int[] selectArticleIDs(string filter, string sort)
    {
        var table = _project.DataQuerier!.ExecuteTable($"SELECT [ID] FROM [PageItem] WHERE {filter} ORDER BY {sort}");
        return table.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["ID"])).ToArray();
    }

    [Fact]
    public void AnOverviewSelectsTheArticlesOfTheChosenPagesTheirChildPagesAndTheArea()
    {
        var news = PageContentTests.AddPage(_project, "News");
        var child = WebPageManager.FactorNewPage(news);
        child.Name = "Meldung";
        child.Store(StoreInformation.All);
        var other = PageContentTests.AddPage(_project, "Kontakt");
        var onNews = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, news), "B");
        var onChild = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, child), "A");
        PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, other), "C");

        var values = new StringObjectDictionary
        {
            ["ovEnhancedPages"] = $"{news.ID}~1",
            ["ovArea"] = "content",
            ["ovSortField"] = "Name",
            ["ovSortDescending"] = false,
        };
        var calculator = new WebArticleOverviewFilterCalculator(_project, new WebStyleFieldDefinitionWebArticleOverview { Name = "ov" }, values);
        Assert.Equal(new[] { onChild.ID, onNews.ID }, selectArticleIDs(calculator.GetSqlFilterCode(), calculator.GetSqlSortCode()));

        // an area the pages don't have selects nothing; a page chosen without its children only its own articles
        values["ovArea"] = "Rand's";
        Assert.Empty(selectArticleIDs(calculator.GetSqlFilterCode(), calculator.GetSqlSortCode()));
        values["ovArea"] = WebArticleOverviewFilterCalculator.AllAreasName;
        values["ovEnhancedPages"] = $"{news.ID}~0";
        Assert.Equal(new[] { onNews.ID }, selectArticleIDs(calculator.GetSqlFilterCode(), calculator.GetSqlSortCode()));

        // the overview's own SQL replaces the settings, but not for a page selection field
        values["ovSqlFilter"] = $"[ID] = {onChild.ID}";
        Assert.True(calculator.UseCustomSqlFilterAndSort);
        Assert.Equal(new[] { onChild.ID }, selectArticleIDs(calculator.GetSqlFilterCode(), calculator.GetSqlSortCode()));
        calculator.ResetExtendedFieldDefinitions();
        Assert.Equal(new[] { onNews.ID }, selectArticleIDs(calculator.GetSqlFilterCode(), calculator.GetSqlSortCode()));
    }

    [Fact]
    public void WhatADialogWritesIntoTheArticlesValuesIsStoredWithTheArticle()
    {
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        article.Values["text"] = "alt";
        article.Values["gone"] = "x";
        var dialogValues = ((IDynamicDialogPartProvider)article).Values;
        Assert.Equal("alt", dialogValues["text"]);

        dialogValues["text"] = "neu";
        dialogValues["count"] = 3;
        dialogValues.Remove("gone");
        article.Values["other"] = "direkt";
        article.Store();

        var read = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal("neu", read.Values["text"]);
        Assert.Equal("3", read.Values["count"]);
        Assert.Equal("direkt", read.Values["other"]);
        Assert.False(read.Values.ContainsKey("gone"));
        Assert.Equal("direkt", ((IDynamicDialogPartProvider)article).Values["other"]);
    }

    [Fact]
    public void AnAutoSavedVersionIsOfferedRestoredAndDropped()
    {
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        var controller = new WebArticleAutoSaveController(article);
        Assert.False(controller.GetRestoreInfo().CanRestore);

        var file = new FileInfo(Path.Combine(_fixture.ProjectFolder.FullName, "temp", WebArticleAutoSaveController.AutoSaveFolderName, $"article-{article.ID}.xml"));
        file.Directory!.Create();
        File.WriteAllText(file.FullName, "<fieldValues><field name=\"text\">gesichert</field></fieldValues>");
        article.Values["text"] = "neu";

        Assert.True(controller.GetRestoreInfo().CanRestore);
        controller.Restore();
        Assert.Equal("gesichert", article.Values["text"]);
        controller.Clear();
        Assert.False(controller.GetRestoreInfo().CanRestore);
    }
}
