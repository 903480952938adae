using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using DevExpress.Blazor;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.HtmlRendering.Infrastructure;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.JSInterop;
using System.Reflection;
using NorvoFen.CommonInterfaces;
using NorvoFen.ImageEditing.Core.Store;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Assets.UI.Images.Main.BusinessLogic;
using NorvoFen.Main.Assets.UI.Images.Other;
using NorvoFen.Main.Assets.UI.Images.Other.Resize;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.Display.Editors;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
using NorvoFen.Main.PageContent.UI.ColumnView.Operations.Article;
using NorvoFen.Main.Pages.UI.InsertNewPage;
using NorvoFen.Main.Preview.UI.Operations.Article;
using NorvoFen.Main.Program.LicensingWizard;
using NorvoFen.Main.Program.LicensingWizard.Content;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main;
using NorvoFen.Main.Shop.Filling;
using NorvoFen.Main.Shop.UI.Settings;
using NorvoFen.Main.Shop.UI.ShipmentCosts;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Shop.Controllers.Primary;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Core;
using NorvoFen.RuntimeBusinessLogic.Webbing.PageContent.Articles.Specialized.CssBackgroundImageSimple;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// Dialogs of the main window as a new user opens them on a project of their own, rendered (HTML only, no browser) among
/// the services MainShellForm registers for its components.
/// </summary>
[Collection("MainHost")]
public sealed partial class DialogRenderTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebPage _page;

    public DialogRenderTests()
    {
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(_fixture.ProjectFolder));
        _page = MainHost.Instance.Project.PageManager.RootProjectFolder!.ChildPages.First();
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    [Fact]
    public async Task TheColumnViewShowsThePlainLayoutsAreasInTheirOrder()
    {
        // Each column then asks the Windows clipboard whether an article lies there, which this machine lacks: the
        // columns are read as the view hands them to its column components.
        var components = new RecordingActivator();
        var (renderer, _, shown) = await open(modal => modal.ShowPageContentColumnViewComponentIntelli(new MainIndex(), _page.ID), components);
        var until = DateTime.UtcNow.AddSeconds(20);
        while (!components.Created.OfType<PageContentOneColumnComponent>().Any() && !shown.IsCompleted && DateTime.UtcNow < until) await Task.Delay(100);
        await renderer.DisposeAsync();

        var column = components.Created.OfType<PageContentOneColumnComponent>().First();
        Assert.Equal(new[] { "content", "sidebar" }, column.Model!.Columns.Select(c => c.AreaInfo!.Name));
    }

    [Fact]
    public async Task TheColumnViewOfAPageWithArticlesClosesAsModifiedOnlyAfterAChange()
    {
        var first = await addArticle(new StringStringDictionary { ["Context"] = "Area" });
        var second = await addArticle(new StringStringDictionary { ["Context"] = "Article", ["ID"] = first.ID.ToString(), ["Direction"] = "Bottom" });

        Assert.Null(await closeColumnView(_ => { }));
        // The second article is moved up in its column, as the column's "move up" does.
        var result = await closeColumnView(column =>
        {
            column.CurrentlySelectedModel = column.TreeDataSource.Single(i => i.Entity is WebArticle { ID: var id } && id == second.ID);
            new ColumnViewMoveArticleUpDownController(column, null).MoveSelectedItemBy(-1);
        });

        Assert.True(result!.WasSomethingModified);
    }

    [Fact]
    public async Task APngPictureIsScaledInItsDialogAndItsWorkingCopyStored()
    {
        var asset = (await AssetManagementImagesUIHelper.ImportImageFromBase64FromHtmlEditorAsync(
            "data:image/png;base64,iVBORw0KGgoAAAANSUhEUgAAAAIAAAABCAYAAAD0In+KAAAADklEQVR4nGP4z8AAQv8BD/kD/YURmXYAAAAASUVORK5CYII="))!;
        Assert.True(AssetManagementImagesUIEditingController.CanEditImage(asset));

        // A new width is typed into the dialog (the height follows), then OK is pressed.
        var components = new RecordingActivator();
        var scaled = false;
        var (renderer, _, shown) = await open(async modal => scaled = await AssetManagementImagesUIEditingController.ScaleImageAsync(modal, asset), components);
        await using (renderer)
        {
            var dialog = await waitFor(() => components.Created.OfType<ImageResizeComponent>().FirstOrDefault(), shown);
            var width = await waitFor(() => components.Created.OfType<DxSpinEdit<int>>().FirstOrDefault(), shown);
            await renderer.Dispatcher.InvokeAsync(() => width.ValueChanged.InvokeAsync(4));
            await renderer.Dispatcher.InvokeAsync(() => (Task)call(dialog, "HidePopupOK"));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
        }

        Assert.True(scaled);
        var stored = MainHost.Instance.Project.AssetManager.GetImageAssetByID(asset.ID)!;
        using (var workingCopy = stored.GetImage(ImageFileVersion1.WorkingCopy))
            Assert.Equal(new System.Drawing.Size(4, 2), workingCopy.Size);
        Assert.Equal("resize", Assert.Single(StoreController.DeserializeFromXml(stored.TransformationsXml)!).OperationName);

        // A later edit replays the stored list on the original, so the new size stays.
        Assert.True(AssetManagementImagesUIEditingController.RotateImage(stored));
        using var rotated = stored.GetImage(ImageFileVersion1.WorkingCopy);
        Assert.Equal(new System.Drawing.Size(2, 4), rotated.Size);
    }

    [Fact]
    public async Task TheArticleEditorOpensAnArticleAddedWithItsTitleOnly()
    {
        // The preview's "add article" request with the title alone (the style "text" also has the field "text").
        var request = new StringStringDictionary { ["AreaName"] = "content", ["ArticleStyle"] = "text", ["NoGui"] = "true", ["Context"] = "Area", ["Field-title"] = "Willkommen" };
        var added = await new ArticleAddController(null!).AddArticle(PreviewArticleAddController.Parse(_page, request));
        Assert.True(ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(10)));
        var article = MainHost.Instance.Project.ArticleManager.GetArticleByID(Assert.Single(added!.Articles!).ID)!;

        var html = await render(modal => modal.ShowArticleEditNormalComponent(article), "Willkommen");

        Assert.Contains("Willkommen", html);
    }

    [Fact]
    public async Task TheShippingCostSetOffersTheShippedCountries()
    {
        var shop = MainHost.Instance.ShopContext;
        ShopFillingController.Fill(new ShopFillingInformation { Context = shop, EMail = "shop@example.org" });
        var settings = new ShopSettingsEditCoordinator(shop, MainHost.Instance.FolderScopeSearchContext, MainHost.Instance.Project);
        settings.Store(new ShopSettingsEditStoreInformation { Model = settings.Load() });
        var legalEntity = new ShopLegalEntityController(shop).GetDefaultEntity();

        var html = await render(modal => modal.ShowShopShipmentCostSetComponent(legalEntity, new ShopShipmentCostSetsEditCoordinator(shop).Create(legalEntity), true, "Versandart anlegen"), "Deutschland");

        Assert.DoesNotContain("shop-countries.db", html);
        Assert.Contains("Schweiz", html);
    }

    [Fact]
    public async Task TheNewPageDialogOffersNoInsertButtonWhileItIsBusy()
    {
        var folder = MainHost.Instance.Project.PageManager.RootProjectFolder!;

        var html = await render(modal => modal.ShowNewPageDialog(folder.ID, folder.ID), "Wird verarbeitet");

        Assert.Contains("Wird verarbeitet", html);
        Assert.DoesNotContain("Einfügen</button>", html);
    }

    [Fact]
    public async Task TheLicensingWizardClosedWithoutAKeyLeavesTheProgramRunning()
    {
        var components = new RecordingActivator();
        var (renderer, root, shown) = await open(modal => LicensingWizardComponentHelper.ShowLicensingWizardComponent(modal, false), components);
        await waitFor(renderer, root, shown, "Weiter");

        // Closing ends the program when the wizard holds an activation error: that is checked before it is closed.
        var model = components.Created.OfType<LicensingWizardWelcomeComponent>().Single().Model;
        Assert.Equal(LicenseActivationFailedException.LicenseActivationFailedErrorCode.None, model.LastErrorCode);

        await renderer.DisposeAsync();
        await shown.WaitAsync(TimeSpan.FromSeconds(10));
        Assert.False(MainHost.Instance.ForcedApplicationExit);
    }

    [Fact]
    public async Task TheDisplaySettingsBackgroundImageFieldRendersWithTheValueItIsGiven()
    {
        await using var renderer = new HtmlRenderer(servicesOf(null), NullLoggerFactory.Instance);
        var value = new Dictionary<string, object?> { ["Value"] = new CssBackgroundImageSelectSimpleModel { Repeat = "no-repeat" } };

        var html = await renderer.Dispatcher.InvokeAsync(async () =>
            (await renderer.RenderComponentAsync<DisplayEditorCssBackgroundImageSelectSimple>(ParameterView.FromDictionary(value))).ToHtmlString());

        Assert.Contains("zp-display-background-image-editor__value", html);
    }

    /// <summary>The preview's "add article" request (style "text" into the area "content", without the editor dialog).</summary>
    private async Task<WebArticle> addArticle(StringStringDictionary request)
    {
        request["AreaName"] = "content";
        request["ArticleStyle"] = "text";
        request["NoGui"] = "true";
        var added = await new ArticleAddController(null!).AddArticle(PreviewArticleAddController.Parse(_page, request));
        Assert.True(ThreadPoolManager.Instance.WaitForIdle(TimeSpan.FromSeconds(10)));
        return MainHost.Instance.Project.ArticleManager.GetArticleByID(Assert.Single(added!.Articles!).ID)!;
    }

    /// <summary>Opens the page's column view, lets <paramref name="change"/> act on its "content" column once the view has
    /// taken its first state, and closes it with its close button.</summary>
    private async Task<PageContentColumnViewComponentResult?> closeColumnView(Action<PageContentOneColumnComponentModel> change)
    {
        var components = new RecordingActivator();
        var services = servicesOf(components);
        PageContentColumnViewComponentResult? result = null;
        await using (var renderer = new WithoutWindowsClipboard(services))
        {
            var shown = renderer.Dispatcher.InvokeAsync(async () =>
            {
                renderer.BeginRenderingComponent(typeof(CascadingBlazoredModal), ParameterView.Empty);
                result = await services.GetRequiredService<IModalService>().ShowPageContentColumnViewComponentIntelli(new MainIndex(), _page.ID);
            });
            var view = await waitFor(() => components.Created.OfType<PageContentColumnViewComponent>().FirstOrDefault(), shown);
            var columns = await waitFor(() => components.Created.OfType<PageContentOneColumnComponent>().Skip(1).Any() ? components.Created.OfType<PageContentOneColumnComponent>().ToList() : null, shown);
            // The web view's after-render step (a static renderer has none) takes the view's first state.
            await renderer.Dispatcher.InvokeAsync(() => (Task)call(view, "OnAfterRenderAsync", true));
            change(columns.Select(c => c.ColumnInfo!).Single(c => c.AreaInfo!.Name == "content"));
            await renderer.Dispatcher.InvokeAsync(() => (Task)call(view, "HidePopupCancel"));
            await shown.WaitAsync(TimeSpan.FromSeconds(10));
            return result;
        }
    }

    /// <summary>Calls a dialog's own handler, as its button (or the web view) does.</summary>
    private static object call(object component, string method, params object[] arguments) =>
        component.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance)!.Invoke(component, arguments)!;

    private static async Task<T> waitFor<T>(Func<T?> get, Task shown) where T : class
    {
        var until = DateTime.UtcNow.AddSeconds(20);
        T? value;
        while ((value = get()) == null && DateTime.UtcNow < until)
        {
            if (shown.IsFaulted) await shown;
            await Task.Delay(100);
        }
        return value!;
    }

    /// <summary>Opens a dialog as the program does (its Show helper on the modal service) and returns the page once it shows <paramref name="text"/>.</summary>
    private static async Task<string> render(Func<IModalService, Task> show, string text)
    {
        var (renderer, root, shown) = await open(show, null);
        string html;
        await using (renderer) html = await waitFor(renderer, root, shown, text);
        await shown.WaitAsync(TimeSpan.FromSeconds(10));
        return html;
    }

    private static async Task<string> waitFor(HtmlRenderer renderer, Microsoft.AspNetCore.Components.Web.HtmlRendering.HtmlRootComponent root, Task shown, string text)
    {
        var until = DateTime.UtcNow.AddSeconds(20);
        var html = string.Empty;
        do
        {
            await Task.Delay(100);
            // A dialog that failed ends its Show with the exception.
            if (shown.IsFaulted) await shown;
            html = await renderer.Dispatcher.InvokeAsync(root.ToHtmlString);
        }
        while (!html.Contains(text) && DateTime.UtcNow < until && !shown.IsCompleted);

        return html;
    }

    private static async Task<(HtmlRenderer, Microsoft.AspNetCore.Components.Web.HtmlRendering.HtmlRootComponent, Task)> open(Func<IModalService, Task> show, IComponentActivator? activator)
    {
        var provider = servicesOf(activator);
        var renderer = new HtmlRenderer(provider, NullLoggerFactory.Instance);
        var root = await renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingBlazoredModal>());
        var modal = provider.GetRequiredService<IModalService>();
        var shown = renderer.Dispatcher.InvokeAsync(() => show(modal));
        return (renderer, root, shown);
    }

    private static ServiceProvider servicesOf(IComponentActivator? activator)
    {
        var services = new ServiceCollection();
        MainShellForm.AddBlazorServices(services, new MainFormContext { MainForm = null! });
        // No browser control here: its script runtime answers nothing, and its navigation manager (which only the control
        // initializes) stands at the web view's own address.
        services.AddSingleton<IJSRuntime, NoBrowser>();
        services.AddScoped<NavigationManager, NoBrowserNavigation>();
        if (activator != null) services.AddSingleton(activator);
        return services.BuildServiceProvider();
    }

    /// <summary>Each column of the column view asks the Windows clipboard (which this machine lacks) whether something lies there
    /// to paste, after it has filled its state: that failure is passed over, so that the view goes on with its columns.</summary>
    private sealed class WithoutWindowsClipboard(IServiceProvider services) : StaticHtmlRenderer(services, NullLoggerFactory.Instance)
    {
        protected override void HandleException(Exception exception)
        {
            if (exception is not DllNotFoundException) base.HandleException(exception);
        }
    }

    /// <summary>Makes the components as Blazor does and keeps them, so that a test can look at a dialog's state.</summary>
    private sealed class RecordingActivator : IComponentActivator
    {
        public List<IComponent> Created { get; } = new();

        public IComponent CreateInstance(Type componentType)
        {
            var component = (IComponent)Activator.CreateInstance(componentType)!;
            lock (Created) Created.Add(component);
            return component;
        }
    }

    private sealed class NoBrowserNavigation : NavigationManager
    {
        public NoBrowserNavigation() => Initialize("https://0.0.0.0/", "https://0.0.0.0/");
    }

    private sealed class NoBrowser : IJSRuntime
    {
        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args) => ValueTask.FromResult<TValue>(default!);

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) => ValueTask.FromResult<TValue>(default!);
    }
}
