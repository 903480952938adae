using Blazored.Modal;
using Blazored.Modal.Services;
using Blazored.Toast;
using CurrieTechnologies.Razor.Clipboard;
using CurrieTechnologies.Razor.SweetAlert2;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging.Abstractions;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.HyperLinkChecking;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.NotifyBars;
using NorvoFen.RuntimeBusinessLogic.Tests;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking;
using NorvoFen.RuntimeBusinessLogic.Webbing.LinkChecking.Persisting;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>
/// The link-check wizard, rendered with the services the main window registers for its components (without a
/// browser: HTML only). Its check itself reports progress through the main window's WinForms idle queue and needs the window.
/// </summary>
[Collection("MainHost")]
public sealed class HyperLinkCheckingTests : IDisposable
{
    private readonly ProjectFixture _fixture = new();
    private readonly WebProject _project;

    public HyperLinkCheckingTests()
    {
        _project = openInMainHost(_fixture);
    }

    public void Dispose()
    {
        MainHost.Instance.ClearWebProject(null);
        _fixture.Dispose();
    }

    private static WebProject openInMainHost(ProjectFixture fixture)
    {
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(fixture.ProjectFolder));
        return MainHost.Instance.Project;
    }

    /// <summary>
    /// Opens the wizard as the menu does (CheckHyperLinksWizardComponentHelper.Show on the modal service), among the
    /// services MainShellForm registers for its components, and returns the page once it shows <paramref name="waitFor"/>.
    /// </summary>
    private static async Task<string> showWizard(string waitFor)
    {
        var services = new ServiceCollection();
        services.AddDevExpressBlazor(_ => { });
        services.AddSweetAlert2();
        services.AddBlazoredToast();
        services.AddClipboard();
        services.AddNotifyBar();
        services.AddBlazoredModal();
        services.AddSingleton(new MainFormContext { MainForm = null! });
        services.AddSingleton<IJSRuntime, NoBrowser>();
        await using var provider = services.BuildServiceProvider();
        Task shown;
        string html;
        await using (var renderer = new HtmlRenderer(provider, NullLoggerFactory.Instance))
        {
            var root = await renderer.Dispatcher.InvokeAsync(() => renderer.RenderComponentAsync<CascadingBlazoredModal>());
            var modal = provider.GetRequiredService<IModalService>();
            shown = renderer.Dispatcher.InvokeAsync(() => CheckHyperLinksWizardComponentHelper.Show(modal));
            var until = DateTime.UtcNow.AddSeconds(20);
            do
            {
                await Task.Delay(100);
                html = await renderer.Dispatcher.InvokeAsync(root.ToHtmlString);
            }
            while (!html.Contains(waitFor) && DateTime.UtcNow < until && !shown.IsCompleted);
        }

        // Closing the renderer closes the wizard, and its modal returns.
        await shown.WaitAsync(TimeSpan.FromSeconds(10));
        return html;
    }

    [Fact]
    public async Task TheWizardOpensOnTheLastResultsWithoutTheAddressesExcludedSince()
    {
        var store = new LinkCheckingPersistanceManager(_project.BaseFolderPath);
        store.Persist(new LinkCheckingPersistanceData
        {
            LastScanGenerator = "zp-main",
            IsCompleted = true,
            LastScanResults =
            [
                new ProgressInfo { PageID = 1, Url = "https://example.org/gone", IsExternal = true, StatusCode = 404, Description = "Nicht gefunden" },
                new ProgressInfo { PageID = 1, Url = "https://intern.example.org/x", IsExternal = true, StatusCode = 404, Description = "Nicht gefunden" },
            ],
        });
        new LinkCheckingController(null, _project).ExcludeWildcards = ["https://intern.example.org/*"];

        var html = await showWizard("https://example.org/gone");

        Assert.Contains("https://example.org/gone", html);
        Assert.DoesNotContain("intern.example.org", html);
        var kept = Assert.Single(store.TryRestore(false)!.LastScanResults);
        Assert.Equal("https://example.org/gone", kept.Url);
    }

    [Fact]
    public async Task AnAbortedLastRunIsNotShownAndTheWizardStartsOnItsWelcomePage()
    {
        new LinkCheckingPersistanceManager(_project.BaseFolderPath).Persist(new LinkCheckingPersistanceData
        {
            LastScanGenerator = "zp-main",
            IsCompleted = false,
            LastScanResults = [new ProgressInfo { PageID = 1, Url = "https://example.org/gone", IsExternal = true, StatusCode = 404 }],
        });

        var html = await showWizard("Weiter");

        Assert.Contains("Weiter", html);
        Assert.DoesNotContain("https://example.org/gone", html);
    }

    private sealed class NoBrowser : IJSRuntime
    {
        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, object?[]? args) => ValueTask.FromResult<TValue>(default!);

        public ValueTask<TValue> InvokeAsync<TValue>(string identifier, CancellationToken cancellationToken, object?[]? args) => ValueTask.FromResult<TValue>(default!);
    }
}
