// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms's BlazorWebView: a control
// holding a WebView2; once it has a handle, services and a host page, it makes the WebView2
// environment (raising BlazorWebViewInitializing and -Initialized), starts its root components
// in a WebViewManager and navigates to the start path.

using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.FileProviders;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms;

public class BlazorWebView : ContainerControl
{
    private WebView2WebViewManager? _webViewManager;
    private bool _started;
    private string? _hostPage;
    private IServiceProvider? _services;

    public BlazorWebView()
    {
        WebView = new WebView2 { Dock = DockStyle.Fill };
        Controls.Add(WebView);
        RootComponents.CollectionChanged += (_, e) =>
        {
            if (_webViewManager != null && e.NewItems != null)
            {
                foreach (RootComponent component in e.NewItems)
                {
                    _ = _webViewManager.Dispatcher.InvokeAsync(() => component.AddToWebViewManagerAsync(_webViewManager));
                }
            }
        };
    }

    [Browsable(false)]
    public WebView2 WebView { get; }

    public string? HostPage
    {
        get => _hostPage;
        set
        {
            _hostPage = value;
            startIfReady();
        }
    }

    public string StartPath { get; set; } = "/";

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public IServiceProvider? Services
    {
        get => _services;
        set
        {
            _services = value;
            startIfReady();
        }
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public RootComponentsCollection RootComponents { get; } = new();

    public event EventHandler<BlazorWebViewInitializingEventArgs>? BlazorWebViewInitializing;
    public event EventHandler<BlazorWebViewInitializedEventArgs>? BlazorWebViewInitialized;

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        startIfReady();
    }

    private void startIfReady()
    {
        if (_started || !IsHandleCreated || _hostPage == null || _services == null)
        {
            return;
        }

        _started = true;
        BeginInvoke(new Action(async () => await startAsync()));
    }

    private async Task startAsync()
    {
        var initializing = new BlazorWebViewInitializingEventArgs();
        BlazorWebViewInitializing?.Invoke(this, initializing);

        var environment = await CoreWebView2Environment.CreateAsync(initializing.BrowserExecutableFolder,
            initializing.UserDataFolder, initializing.EnvironmentOptions);
        await WebView.EnsureCoreWebView2Async(environment);
        WebView.CoreWebView2.Settings.AreDevToolsEnabled =
            (_services!.GetService(typeof(BlazorWebViewDeveloperTools)) as BlazorWebViewDeveloperTools)?.Enabled ?? false;

        BlazorWebViewInitialized?.Invoke(this, new BlazorWebViewInitializedEventArgs { WebView = WebView });

        var hostPageFullPath = Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, _hostPage!));
        var contentRoot = Path.GetDirectoryName(hostPageFullPath)!;
        var fileProvider = new PhysicalFileProvider(contentRoot);

        _webViewManager = new WebView2WebViewManager(WebView, _services!, new WindowsFormsDispatcher(this),
            fileProvider, RootComponents.JSComponents, Path.GetFileName(hostPageFullPath));
        await _webViewManager.AttachAsync();

        foreach (var component in RootComponents)
        {
            await component.AddToWebViewManagerAsync(_webViewManager);
        }

        _webViewManager.Navigate(StartPath);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            _webViewManager?.DisposeAsync().AsTask().Wait();
            _webViewManager = null;
            WebView.Dispose();
        }

        base.Dispose(disposing);
    }
}
