using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Attributes;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Common;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Symlinks.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the input forms edit: an article's or an attribute's values, a page's settings.</summary>
public sealed class DynamicDialogPartTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public DynamicDialogPartTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void WhatTheFormsWriteIntoAnArticleIsStoredWithItAndCopied()
    {
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        article.Values["text"] = "alt";
        var values = ((IDynamicDialogPartProvider)article).Values;
        Assert.Equal("alt", values["text"]);

        values["text"] = "neu";
        values["count"] = 3;
        values["gone"] = null!;
        var copy = (WebArticle)article.Clone(StoreInformation.All);
        Assert.Equal("neu", copy.Values["text"]);

        article.Store();
        var read = _project.ArticleManager.GetArticleByID(article.ID)!;
        Assert.Equal("neu", read.Values["text"]);
        Assert.Equal("3", read.Values["count"]);
        Assert.False(read.Values.ContainsKey("gone"));
    }

    [Fact]
    public void AnAttributeKeepsItsFieldAndItsHidingAndHandsTheFieldToItsNamesakesOnThePages()
    {
        var page = PageContentTests.AddPage(_project, "Start");
        new WebAttribute(_project) { Name = "farbe", IsTemplateAttribute = true, HiddenIn = AttributeHiddenIn.Folder | AttributeHiddenIn.Attributes_Html }
            .Store(StoreInformation.All);
        var onPage = new WebAttribute(page) { Name = "farbe", Value = "red" };
        onPage.Store(StoreInformation.All);

        var global = new WebAttribute(_project) { Name = "farbe" };
        var field = StyleFieldTypeInformationAttribute.Get(StyleFieldType.ColorSelect)!.CreateWebStyleFieldDefinitionInstance(global.FieldStyle);
        field.Name = WebAttribute.ValueFieldName;
        global.FieldStyle.AddFieldDefinition(field);
        ((IDynamicDialogPartProvider)global).Values[WebAttribute.ValueFieldName] = "#ff0000";
        global.MustPropagateFieldToChildren = true;
        global.Store(StoreInformation.All);

        var manager = _project.AttributeManager;
        var template = manager.GetTemplateAttributeByName("FARBE")!;
        Assert.True(template.HiddenIn.HasFlag(AttributeHiddenIn.Attributes_Folder) && template.HiddenIn.HasFlag(AttributeHiddenIn.Element_Page_Widget));
        Assert.False(template.HiddenIn.HasFlag(AttributeHiddenIn.FullProject));
        var stored = manager.GetAttributeByID(global.ID)!;
        Assert.Equal("#ff0000", stored.Value);
        Assert.Equal(StyleFieldType.ColorSelect, stored.FieldStyle.GetInnermostDefinitionAllFlatForAttributes()!.FieldType);
        var pageAttribute = manager.GetAttributeByID(onPage.ID)!;
        Assert.Equal(StyleFieldType.ColorSelect, pageAttribute.FieldStyle.GetInnermostDefinitionAllFlatForAttributes()!.FieldType);
        Assert.Equal("red", pageAttribute.Value);
        Assert.True(StyleFieldTypeInformationAttribute.Get(StyleFieldType.ColorSelect)!.IsUsableInAttributes);
        Assert.False(StyleFieldTypeInformationAttribute.Get(StyleFieldType.TabularData)!.IsUsableInAttributes);
    }

    [Fact]
    public void APageKeepsItsSettingsAndTheLinksToAnElementAreFoundByTheirPages()
    {
        var home = PageContentTests.AddPage(_project, "Start");
        ((IArticleLike)home).Values["padding"] = "4px";
        home.Store(StoreInformation.All);
        _project.PageManager.ClearCache();
        Assert.Equal("4px", ((IArticleLike)_project.PageManager.GetPageByID(home.ID)!).Values["padding"]);

        var footer = PageContentTests.AddPage(_project, "Fuß");
        var original = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, home), "Adresse");
        var link = new WebArticle(_project);
        ArticleCloneController.CopyAndStoreDeepIncludingAssets(link, original, footer, PageContentTests.AddColumn(_project, footer), StoreInformation.All, true);
        Assert.Equal([footer.ID], EntitySymlinkHelper.GetPageIDsWithContentThatPointToEntity(_project, original.ID, SymlinkElementType.Article));
        Assert.Empty(EntitySymlinkHelper.GetPageIDsWithContentThatPointToEntity(_project, link.ID, SymlinkElementType.Article));
    }

    [Fact]
    public void AStyleLimitedPerProjectFolderAllowsNoFurtherArticleOnceTheLimitIsReached()
    {
        var page = PageContentTests.AddPage(_project, "Start");
        var style = new WebArticleStyle { Name = "text", MaxInstanceCountPerProjectFolder = 1 };
        Assert.True(ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(style, "content", page));
        PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, page), "Eins");
        Assert.False(ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(style, "content", page));
        Assert.True(ArticleStyleInsertHelper.IsStyleQuantityAllowedForArea(new WebArticleStyle { Name = "text" }, "content", page));
    }
}
