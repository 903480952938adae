using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.JSInterop;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ContentOperations.Article.Add;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputsDedicatedDialogs.Normal;
using NorvoFen.Main.PageContent.UI.ColumnView;
using NorvoFen.Main.PageContent.UI.ColumnView.Content;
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
        var services = new ServiceCollection();
        MainShellForm.AddBlazorServices(services, new MainFormContext { MainForm = null! });
        // No browser control here: its script runtime answers nothing, and its navigation manager (which only the control
        // initializes) stands at the web view's own address.
        services.AddSingleton<IJSRuntime, NoBrowser>();
        services.AddScoped<NavigationManager, NoBrowserNavigation>();
        if (activator != null) services.AddSingleton(activator);
        var provider = services.BuildServiceProvider();
        var renderer = new HtmlRenderer(provider, NullLoggerFactory.Instance);
        var root = await renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingBlazoredModal>());
        var modal = provider.GetRequiredService<IModalService>();
        var shown = renderer.Dispatcher.InvokeAsync(() => show(modal));
        return (renderer, root, shown);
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
