using System.ComponentModel;
using NorvoFen.RuntimeBusinessLogic.FolderStorages;
using NorvoFen.RuntimeBusinessLogic.Layouts.Configuration;
using NorvoFen.RuntimeBusinessLogic.Layouts.Create;
using NorvoFen.RuntimeBusinessLogic.Layouts.Preview;
using NorvoFen.RuntimeBusinessLogic.Layouts.Scopes;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Layouts.Variants;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.RuntimeBusinessLogic.Tests;

/// <summary>The layout designer's jobs: working copies, the property grid, the accurate preview, new and copied layouts.</summary>
public sealed class LayoutEditingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly FolderEnvironment _environment;

    public LayoutEditingTests() => _environment = new FolderEnvironment(_fixture.Root);

    public void Dispose() => _fixture.Dispose();

    [Fact]
    public void AValueEditedInTheGridShowsInThePreviewAndReachesTheProjectOnlyOnSave()
    {
        using var project = open();
        PageContentTests.AddPage(project, "Über uns");
        using var context = new LayoutEditingTemporaryContext(project, project.GetLayout(), project.GetVariant()).Create();
        var layout = context.WorkingCopyOfLayout.Value;

        // A shipped variant is protected: the edit goes to an automatic copy in the temporary folder.
        var automatic = LayoutVariantController.RecordAutomaticVariant(layout, context.WorkingCopyOfVariant.Value!, context.AutomaticVariantTemporaryFolderPath);
        context.WorkingCopyOfVariant.Value!.Load(automatic);
        project.SettingsLayout.VariantFolderName = automatic.Name;

        var changes = new List<LayoutConfigurationItemValueChangesEventArgs>();
        EventHandler<LayoutConfigurationItemValueChangesEventArgs> handler = (_, e) => changes.Add(e);
        context.WorkingCopyOfVariant.Value!.ValueChanged.Add(handler);
        var colors = layout.Configuration.GetCategories(LayoutElementVisibility.All).Single(c => c.Name == "Farben");
        var grid = colors.GetPropertyGridProvider(context.WorkingCopyOfVariant, LayoutElementVisibility.Advanced, null, true);
        var property = ((ICustomTypeDescriptor)grid).GetProperties()["main-color"]!;
        Assert.Equal("Hauptfarbe", property.DisplayName);
        Assert.Equal("#225588", property.GetValue(grid));
        property.SetValue(grid, "#aa0000");
        Assert.Equal("main-color", Assert.Single(changes).Items.Single().UniqueID);
        Assert.True(changes[0].WantRender());

        var previewFolder = new DirectoryInfo(Path.Combine(_fixture.Root.FullName, "preview"));
        var generator = new LayoutEditorPreviewGeneratorAccurate(_environment, project, 0, previewFolder.FullName);
        generator.Initialize(context.WorkingCopyOfLayout, context.WorkingCopyOfVariant);
        generator.CreatePreview();
        generator.Uninitialize();
        Assert.Contains("--main-color: #aa0000", File.ReadAllText(generator.PreviewFilePath!.FullName));
        Assert.Null(project.Context.LayoutAndVariantLocator);

        // Until the copy back the project knows nothing of the automatic variant.
        Assert.Null(project.GetVariant());
        context.WorkingCopyOfVariant.Value!.Store();
        context.CopyBack();
        var stored = project.GetVariant()!;
        Assert.Equal(Path.Combine(project.BaseFolderPath!.FullName, "layouts", automatic.Name), stored.BaseFolderPath.FullName);
        Assert.Equal("#aa0000", stored.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = layout }).Value);
    }

    [Fact]
    public void CancellingPutsTheProjectsOwnVariantsBackAndDestroyRemovesTheTemporaryFolder()
    {
        using var project = open();
        var layouts = new DirectoryInfo(Path.Combine(project.BaseFolderPath!.FullName, "layouts"));
        var own = LayoutVariantController.RecordAutomaticVariant(project.GetLayout()!, project.GetVariant()!, layouts);
        var context = new LayoutEditingTemporaryContext(project, project.GetLayout(), new LayoutVariant(own)).Create();

        var variant = context.WorkingCopyOfVariant.Value!;
        variant.GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = context.WorkingCopyOfLayout.Value }).Value = "#00ff00";
        variant.Store();
        LayoutVariantController.RecordAutomaticVariant(context.WorkingCopyOfLayout.Value, variant, context.AutomaticVariantTemporaryFolderPath);
        context.CopyBackOnCancel();

        Assert.Equal("#225588", new LayoutVariant(own).GetValue(new LayoutVariantGetValueInfo { ItemUniqueID = "main-color", Layout = project.GetLayout() }).Value);
        Assert.Empty(context.AutomaticVariantTemporaryFolderPath.GetDirectories());
        var temporary = context.AutomaticVariantTemporaryFolderPath.Parent!;
        context.Destroy();
        Assert.False(Directory.Exists(temporary.FullName));
    }

    [Fact]
    public void APreviewClickFiltersTheItemsByTheirPreviewElementsAndArea()
    {
        var item = new LayoutConfigurationItem
        {
            UniqueID = "header-color", Name = "Kopfzeile",
            PreviewElements = new[] { new LayoutConfigurationItemPreviewElement { ZpLeEls = new[] { "header" }, AreaNames = new[] { "main" } } },
        };

        Assert.True(LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, "zple:HEADER"));
        Assert.True(LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, "zple:header#main"));
        Assert.False(LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, "zple:header#sidebar"));
        Assert.False(LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, "zple:footer"));
        Assert.True(LayoutConfigurationCategoryDesignerGridProvider.DoesMatchFilter(item, "kopf"));
    }

    [Fact]
    public void ANewLayoutAndACopyGoIntoTheProjectUnderFreeNamesAndAreFoundThere()
    {
        using var project = open();
        var created = LayoutCreationController.CreateLayout(new LayoutCreationInformation { LayoutName = "Mein Layout", Scope = FolderScope.Project, Project = project });
        Assert.Equal("Mein Layout", created.Layout.Name);
        Assert.Equal(Path.Combine(project.BaseFolderPath!.FullName, "layouts"), created.LayoutFolderPath.Parent!.FullName);

        var copy = LayoutToLocalProjectCopyController.Copy(project, project.GetLayout()!, project.GetVariant(), "Mein Layout", null);
        Assert.NotEqual(created.LayoutFolderPath.Name, copy.FolderNameIntelligent);
        Assert.Equal(copy.FolderNameIntelligent, copy.Configuration.ID);

        project.SettingsLayout.LayoutFolderName = copy.FolderNameIntelligent;
        Assert.Equal(FolderScope.Project, project.GetLayout(true)!.Scope);
    }

    private WebProject open()
    {
        var project = new WebProject(new WebProjectContext { GlobalFolderEnvironment = _environment }, ReadOnlyMode.Off);
        project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        return project;
    }

    private sealed class FolderEnvironment : IGlobalFolderEnvironment, IFolderStorageEnvironment
    {
        private readonly DirectoryInfo _root;

        public FolderEnvironment(DirectoryInfo root)
        {
            _root = root;
            FolderStorageManager = new FolderStorageManager(this);
        }

        public FolderStorageManager FolderStorageManager { get; }

        public DirectoryInfo? GetAlternativeFolderPath(FolderStorageKind kind) => new(Path.Combine(_root.FullName, "global", kind.ToString()));

        public string ExpandCommonUrlParameters(string url) => url;
    }
}
