using NorvoFen.RuntimeBusinessLogic.Layouts.Fonts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Articles;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Categories;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Publishing.Requirements;
using Zeta.VoyagerLibrary.Core.Tools.Storage;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>What the style editor, the insert dialog, the font selections and the server check rest on.</summary>
public sealed class StyleEditingTests : IDisposable
{
    private readonly DirectoryInfo _root = new(Path.Combine(Path.GetTempPath(), "norvofen-style-editing-" + Guid.NewGuid().ToString("N")));

    public void Dispose()
    {
        try { _root.Delete(true); } catch (IOException) { }
    }

    private WebArticleStyle writeStyle(string name, string json)
    {
        var folder = Directory.CreateDirectory(Path.Combine(_root.FullName, name));
        File.WriteAllText(Path.Combine(folder.FullName, WebArticleStyle.JsonFileName), json);
        return WebArticleStyle.LoadFromJsonFile(Path.Combine(folder.FullName, WebArticleStyle.JsonFileName), FolderScope.Project);
    }

    [Fact]
    public void AStylesFieldsGetIDsParentsAndKeepTheirEditorSettingsWhenStored()
    {
        var style = writeStyle("teaser", """
            { "name": "teaser", "defaults": { "_effect_values": [ { "name": "Keiner", "value": "none" }, "zoom" ], "_width": "logo-width" },
              "fields": [ { "name": "title", "type": "TextBoxSingleLine", "id": 7, "maxCharacters": 40 },
                          { "name": "more", "type": "StyleGroup", "showAsDialog": true,
                            "children": [ { "name": "color", "type": "ColorSelect", "layoutMode": "Expression", "widthExpression": "auto" } ] } ] }
            """);

        var group = (WebStyleFieldDefinitionStyleGroup)style.FieldDefinitions[1];
        var color = group.Children.Single();
        Assert.IsType<WebStyleFieldDefinitionColorSelect>(color);
        Assert.Same(group, color.Parent);
        Assert.Equal(new[] { 7, 8, 9 }, style.GetFieldDefinitionsAllFlat().Select(f => f.ID));
        Assert.Equal(-4, color.GetWidth(null));
        Assert.Null(style.FieldDefinitions[0].GetWidth(null));
        Assert.Equal(new[] { Tuple.Create("Keiner", "none"), Tuple.Create("zoom", "zoom") }, style.GetDefaultList("_effect_values"));
        Assert.Equal("logo-width", style.GetDefault("_width"));

        // A copy is deep: changing it leaves the original as it was; stored and read again, the settings stay.
        var copy = style.Clone();
        ((WebStyleFieldDefinitionTextBoxSingleLine)copy.FieldDefinitions[0]).MaxCharacters = 10;
        copy.AddFieldDefinition(new WebStyleFieldDefinitionLine());
        Assert.Equal(40, ((WebStyleFieldDefinitionTextBoxSingleLine)style.FieldDefinitions[0]).MaxCharacters);
        Assert.Equal(10, copy.FieldDefinitions.Last().ID);
        copy.StoreToJsonFile(style.LoadedFromJsonFilePath!, true);
        var read = WebArticleStyle.LoadFromJsonFile(style.LoadedFromJsonFilePath!, FolderScope.Project);
        Assert.Equal(10, ((WebStyleFieldDefinitionTextBoxSingleLine)read.FieldDefinitions[0]).MaxCharacters);
        Assert.True(((WebStyleFieldDefinitionStyleGroup)read.FieldDefinitions[1]).ShowAsDialog);
        Assert.Equal("auto", read.GetFieldDefinitionsAllFlat().OfType<WebStyleFieldDefinitionColorSelect>().Single().WidthExpression);
    }

    [Fact]
    public void CategoriesComeFromTheProjectsFileAndTheStylesThatNameOthers()
    {
        var file = Path.Combine(_root.FullName, WebStyleCategoriesStorage.FileName);
        WebStyleCategoriesStorage.Write(file, new[]
        {
            new WebStyleRootCategory { InternalName = "media", UIName = "Medien", OrderPosition = 1 },
            new WebStyleRootCategory { InternalName = "text", UIName = "Texte", OrderPosition = 0, IsFallbackForWidgetsWithNonExistingCategory = true },
        });
        var styles = new[]
        {
            writeStyle("a", """{ "name": "a", "rootCategory": "shop", "childCategory": "cart" }"""),
            writeStyle("b", """{ "name": "b", "rootCategory": "Media" }"""),
        };

        var categories = WebStyleCategoriesStorage.Read(new[] { null, file }, styles);

        Assert.Equal(new[] { "text", "media", "shop" }, categories.Select(c => c.InternalName));
        Assert.Equal("cart", categories.GetByInternalName("SHOP")!.ChildCategories.Single().InternalName);
        Assert.Equal("text", categories.GetForStyle("unknown")!.InternalName);
        Assert.Equal("Allgemein", WebStyleCategoriesStorage.Read(Array.Empty<string>(), Array.Empty<WebArticleStyle>()).Single().UIName);
    }

    [Fact]
    public void TheInsertDialogOffersTheStylesTheAreaOfThePageAllows()
    {
        using var fixture = new ProjectFixture();
        using var project = fixture.Open();
        var page = project.PageManager.GetPageChildPages(project.PageManager.RootProjectFolder!).First();
        var widgets = project.WidgetSelectionCacheManager;

        Assert.Equal(new[] { "text", "image" }, widgets.GetArticleStyleNamesAllowedForPageInArea(page, "sidebar", false));
        Assert.Equal(new[] { "*" }, widgets.GetArticleStyleNamesAllowedForPageInArea(page, "footer", false));
        Assert.True(widgets.IsArticleStyleAllowedForPageInArea(page, "Sidebar", "TEXT"));
        Assert.True(widgets.IsArticleStyleAllowedForPageInArea(page, "content", "image"));
        Assert.False(widgets.IsArticleStyleAllowedForPageInArea(page, "content", "gallery"));
        Assert.Equal(new[] { "image", "text" }, widgets.GetAllStylesBySearchTerm("E", "sidebar").Select(s => s.Name).OrderBy(n => n));
    }

    [Fact]
    public void FontListsAreQuotedAndTheHistoryKeepsTheNewestFirst()
    {
        Assert.Equal("'Open Sans', Arial, sans-serif", WebFontsQuotationHelper.EnsureQuotes(" \"Open Sans\" ,Arial,, sans-serif"));
        Assert.Equal("Open Sans", WebFontsQuotationHelper.ExtractPrimaryFamily("'Open Sans', sans-serif"));

        var storage = new MemoryPairStorage();
        var history = new WebProjectWebFontsHistoryController(storage);
        history.AddUsedFontFamily("Lora, serif", 2);
        history.AddUsedFontFamily("Open Sans, sans-serif", 2);
        history.AddUsedFontFamily("lora, serif", 2);
        history.AddUsedFontFamily("Roboto", 2);
        Assert.Equal(new[] { "Roboto", "lora, serif" }, history.GetUsedFontFamilies());
    }

    [Fact]
    public void OnlyTheServerRequirementsThatAreNotMetAreReported()
    {
        var good = new WebServerAvailableCapabilities { HasPhp = true, PhpVersion = "8.2.1", CanWriteFiles = true };
        foreach (var e in WebServerRequirementsTestController.RequiredPhpExtensions) good.PhpExtensions[e] = true;
        var allMet = new WebServerAvailableCapabilitiesResultUIFormatter(good).Prepare(new PreparationInformation());
        Assert.Empty(allMet);
        Assert.True(allMet.IsSuccessful());

        var old = new WebServerAvailableCapabilities { HasPhp = true, PhpVersion = "7.3.33-1+deb", CanWriteFiles = true, HasModRewrite = false };
        old.PhpExtensions["gd"] = false;
        old.PhpExtensions["json"] = true;
        var items = new WebServerAvailableCapabilitiesResultUIFormatter(old).Prepare(new PreparationInformation { SmallErrorImage = new byte[] { 1 } });
        Assert.Equal(new[] { "PHP-Version", "PHP-Erweiterungen", "URL-Umschreibung" }, items.Select(i => i.Name));
        Assert.Equal(new[] { false, true }, items[1].DetailItems.Select(d => d.Success));
        Assert.False(items.IsSuccessful());

        var failed = new WebServerAvailableCapabilitiesResultUIFormatter(new WebServerAvailableCapabilities { Error = new InvalidOperationException("weg") })
            .Prepare(null);
        Assert.Equal("weg", failed.Single().DetailItems.Single().Text);
    }

    private sealed class MemoryPairStorage : IPersistentPairStorage
    {
        private readonly Dictionary<string, object?> _values = new();

        public void PersistValue(string name, object? value) => _values[name] = value;

        public object? RetrieveValue(string name) => _values.TryGetValue(name, out var v) ? v : null;

        public object? RetrieveValue(string name, object? defaultValue) => _values.TryGetValue(name, out var v) ? v : defaultValue;

        public void DeleteValue(string name) => _values.Remove(name);

        public void Clear() => _values.Clear();

        public void Flush()
        {
        }
    }
}
