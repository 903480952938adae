using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Files.Other;
using NorvoFen.Main.Assets.UI.Images.Edit.AI;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Html.Helper.ImageLinkAdjustment;
using NorvoFen.Main.Project.UI.Deletion;
using NorvoFen.Main.Properties;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.Create;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>Images and files come into the open project through the helpers the asset components call.</summary>
[Collection("MainHost")]
public sealed class AssetsTests : IDisposable
{
    private const string OnePixelPng =
        "iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==";

    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public AssetsTests()
    {
        _project = openInMainHost(_fixture);
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    /// <summary>As the main window opens a project: the open one is cleared, then MainHost's project loads the folder.</summary>
    private static WebProject openInMainHost(ProjectFixture fixture)
    {
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
        return MainHost.Instance.Project;
    }

    [Fact]
    public async Task AnImagePastedIntoTheHtmlEditorBecomesAnImageOfTheAutoImportedAlbum()
    {
        var asset = await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync("data:image/png;base64," + OnePixelPng);

        Assert.NotNull(asset);
        var album = _project.AssetManager.GetAssetCategoryByName(WebAssetManager.AutoImportedCategoryName, AssetType.Image);
        Assert.NotNull(album);
        var stored = Assert.Single(album.GetImages());
        Assert.Equal(asset.ID, stored.ID);
        Assert.True(File.Exists(stored.GetFilePath()));
        Assert.Null(await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync("https://example.org/x.png"));
    }

    [Fact]
    public async Task AnImageLinkIntoAProjectFolderWithBracketsBecomesAnImageReferenceAgain()
    {
        // A copied website, as Windows names the copy of a folder.
        var created = new WebProjectCreationController(new WebProjectCreateContext { Context = new WebProjectContext() })
            .CreateProject(new WebProjectCreateInformation
            {
                WebName = "Kopie", ProjectFolderPath = new DirectoryInfo(Path.Combine(_fixture.Root.FullName, "Testseite (2)")),
            });
        MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(created.ProjectFileOrFolderPath.Directory!));
        var asset = await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync("data:image/png;base64," + OnePixelPng);
        var path = Path.Combine(MainHost.Instance.Project.SettingsGeneral.MediaWorkingCopyImagesFolder!.FullName, asset!.WorkingCopyFileName!);

        // What the HTML editor hands back when editing stops.
        var html = ImageLinkHtmlEditingAdjuster.AdjustImageLinks($"<img src=\"file://{path}\">", ImageLinkAdjustmentStartStopMode.Stop);

        Assert.Equal($"<img src=\"oid://image/{asset.ObjectID}\">", html);
    }

    [Fact]
    public async Task APastedImageNoWiderThanTheProjectMaximumKeepsItsHeight()
    {
        _project.SettingsImages.MaxOriginalImageWidth = 40;
        using var bitmap = new System.Drawing.Bitmap(10, 60);
        using var png = new MemoryStream();
        bitmap.Save(png, System.Drawing.Imaging.ImageFormat.Png);

        var asset = await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync("data:image/png;base64," + Convert.ToBase64String(png.ToArray()));

        Assert.Equal(60, asset!.Height);
    }

    [Fact]
    public async Task TheAltTextDialogLeftWithoutClosingItselfIsDisposedWithoutError()
    {
        // The page behind the dialog is left while the dialog is open and idle.
        var dialog = new AiImageAltTextComponent();

        await dialog.DisposeAsync();
    }

    [Fact]
    public void AFileImportedIntoACategoryIsCopiedIntoTheProjectAndListedThere()
    {
        var source = new FileInfo(Path.Combine(_fixture.Root.FullName, "Preisliste.pdf"));
        File.WriteAllText(source.FullName, "%PDF-1.4 Preisliste");
        var category = _project.AssetManager.GetRootAssetCategories()[0];

        var asset = AssetManagementFilesComponentUiHelper.ImportOneFile(source, category);

        var listed = Assert.Single(_project.AssetManager.GetFileAssetsByCategory(category));
        Assert.Equal(asset.ID, listed.ID);
        Assert.NotEqual(source.FullName, listed.SourceFilePath!.FullName);
        Assert.StartsWith(_fixture.ProjectFolder.FullName, listed.SourceFilePath.FullName);
        Assert.Equal("%PDF-1.4 Preisliste", File.ReadAllText(listed.SourceFilePath.FullName));
    }

    [Fact]
    public void DeletingAFileNothingRefersToAsksTheDeleteQuestion()
    {
        var source = new FileInfo(Path.Combine(_fixture.Root.FullName, "Preisliste.pdf"));
        File.WriteAllText(source.FullName, "%PDF-1.4 Preisliste");
        var asset = AssetManagementFilesComponentUiHelper.ImportOneFile(source, _project.AssetManager.GetRootAssetCategories()[0]);

        var result = new DeleteUsedElementComponentModelPreparer().Prepare(new DeleteUsedElementComponentModel { FilesToDelete = [asset] });

        Assert.Equal(string.Format(Resources.Str_UIMain_ConfirmDeleteSingular, Resources.DeleteUsedElementForm_File), result!.ConfirmMessage);
    }
}
