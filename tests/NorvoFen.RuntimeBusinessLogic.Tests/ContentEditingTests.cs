using Newtonsoft.Json.Linq;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Base;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Webbing.Editing;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the article editors and display settings read from widget.json and layout.json, and cancelling an edit.</summary>
public sealed class ContentEditingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public ContentEditingTests()
    {
        _project = _fixture.Open();
    }

    public void Dispose()
    {
        _project.Dispose();
        _fixture.Dispose();
    }

    [Fact]
    public void CancellingAnEditPutsTheArticlesValuesBack()
    {
        var article = PageContentTests.AddArticle(_project, PageContentTests.AddColumn(_project, PageContentTests.AddPage(_project, "Start")), "Text");
        article.Values["text"] = "alt";
        EditingModeHelper.SerializePreviousSelf(article);
        Assert.Equal(EditingMode.Editing, article.EditingMode);

        article.Values["text"] = "neu";
        article.Values["added"] = "x";
        EditingModeHelper.DeserializePreviousSelf(article);

        Assert.Equal("alt", article.Values["text"]);
        Assert.False(article.Values.ContainsKey("added"));
        Assert.Equal(EditingMode.None, article.EditingMode);
    }

    [Fact]
    public void FieldLayoutAndToolBarButtonsComeFromWidgetJsonAndGoBack()
    {
        var field = (WebStyleFieldDefinitionHtmlWysiwygEditor)WebStyleFieldDefinitionBase.FromJson(JObject.Parse(
            """{ "name": "text", "type": "HtmlWysiwygEditor", "dock": "fill", "padding": "4", "margin": "1, 2, 3, 4", "toolBarButtons": [ { "name": "b", "text": "Fett", "html": "<b></b>" } ] }"""));
        Assert.Equal(FieldLayoutDockStyle.Fill, field.Dock);
        Assert.Equal(new FieldLayoutPadding(4, 4, 4, 4), field.Padding);
        Assert.Equal(new FieldLayoutPadding(1, 2, 3, 4), field.Margin);
        Assert.Equal("<b></b>", Assert.Single(field.PreparedToolBarButtons).Html);

        var again = (WebStyleFieldDefinitionHtmlWysiwygEditor)WebStyleFieldDefinitionBase.FromJson(field.ToJson());
        Assert.Equal(field.Margin, again.Margin);
        Assert.Equal("Fett", Assert.Single(again.PreparedToolBarButtons).Text);

        // an unreadable spacing is no spacing
        Assert.Null(FieldLayoutPadding.Parse("1, 2"));
    }

    [Fact]
    public void AnAreasContainerStyleGivesTheDisplaySettingsTheirFields()
    {
        var file = new FileInfo(Path.Combine(_fixture.Root.FullName, "layout.json"));
        File.WriteAllText(file.FullName, """
            { "areas": [ { "name": "content", "containerStyle": { "name": "box",
              "fields": [ { "name": "background", "type": "ColorSelect" } ], "defaults": { "background": "#fff" } } } ] }
            """);

        var area = Assert.Single(LayoutConfiguration.Load(file).Areas);
        Assert.Equal("background", Assert.Single(area.ContainerStyle!.FieldDefinitions).Name);
        Assert.Same(area.ContainerStyle, area.ContainerStyle.FieldDefinitions[0].StyleLike);
        Assert.Equal("#fff", area.ContainerStyle.GetDefault("background"));
        Assert.Null(area.ParagraphStyle);
    }
}
