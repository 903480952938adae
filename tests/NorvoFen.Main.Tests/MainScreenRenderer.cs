using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using System.Reflection;
using System.Runtime.CompilerServices;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Shell.MainWindow;
using NorvoFen.Main.Shell.MainWindow.Context;
using ZetaShortPaths;

namespace NorvoFen.Main.Tests;

/// <summary>Renders the main program's Blazor components to HTML with the services the main window registers for its
/// web view (<see cref="MainShellForm.AddBlazorServices"/>); the window itself is not made. A render exception is thrown
/// to the caller. Use it in the "MainHost" collection: <see cref="OpenProject"/> opens a website into the main host as the
/// main page does, and disposing closes it again.</summary>
public sealed class MainScreenRenderer : IAsyncDisposable
{
    private readonly ServiceProvider _services;
    private readonly AsyncServiceScope _scope;
    private readonly HtmlRenderer _renderer;

    public MainScreenRenderer()
    {
        ensureCommandRouting();
        var serviceCollection = new ServiceCollection();
        Context = new MainFormContext { MainForm = null! };
        MainShellForm.AddBlazorServices(serviceCollection, Context);
        _services = serviceCollection.BuildServiceProvider();
        _scope = _services.CreateAsyncScope();
        _renderer = new HtmlRenderer(_scope.ServiceProvider,
            _services.GetService<ILoggerFactory>() ?? NullLoggerFactory.Instance);
    }

    /// <summary>The context the main window shares with its components (no window: <c>MainForm</c> is null).</summary>
    public MainFormContext Context { get; }

    public IServiceProvider Services => _scope.ServiceProvider;

    /// <summary>Opens the website in this folder into the main host (the one open before is closed).</summary>
    public void OpenProject(DirectoryInfo projectFolder)
    {
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        MainHost.Instance.Project.Load(new ZspFileOrDirectoryInfo(projectFolder));
    }

    public Task<string> RenderAsync<TComponent>(IDictionary<string, object?>? parameters = null, Func<TComponent, Task>? then = null)
        where TComponent : IComponent =>
        RenderAsync(typeof(TComponent), parameters, then == null ? null : component => then((TComponent)component));

    /// <summary>Renders the component with these parameters until it is quiet, then (if given) lets <paramref name="then"/>
    /// act on the rendered component as its caller would (e.g. show a main menu panel), and returns the HTML.</summary>
    public Task<string> RenderAsync(Type componentType, IDictionary<string, object?>? parameters = null, Func<IComponent, Task>? then = null) =>
        _renderer.Dispatcher.InvokeAsync(async () =>
        {
            IComponent? component = null;
            var output = await _renderer.RenderComponentAsync<Host>(ParameterView.FromDictionary(new Dictionary<string, object?>
            {
                [nameof(Host.Type)] = componentType,
                [nameof(Host.Parameters)] = parameters,
                [nameof(Host.Captured)] = (Action<IComponent>)(c => component = c),
            }));
            if (then != null)
            {
                await then(component!);
                await output.QuiescenceTask;
            }
            return output.ToHtmlString();
        });

    /// <summary>The components register with the command routing engine, which hooks the WinForms idle loop: that needs
    /// Windows. Here the engine is made without the hook (its constructor runs up to it), so no idle update runs.</summary>
    private static void ensureCommandRouting()
    {
        var current = typeof(UICommandRoutingEngine).GetField("_current", BindingFlags.NonPublic | BindingFlags.Static)!;
        if (current.GetValue(null) != null) return;
        var engine = RuntimeHelpers.GetUninitializedObject(typeof(UICommandRoutingEngine));
        try
        {
            typeof(UICommandRoutingEngine).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, Type.EmptyTypes)!.Invoke(engine, null);
        }
        catch (TargetInvocationException e) when (e.InnerException is DllNotFoundException)
        {
        }
        current.SetValue(null, engine);
    }

    /// <summary>Opens the component as its caller does and hands on the rendered instance.</summary>
    private sealed class Host : ComponentBase
    {
        [Parameter] public Type Type { get; set; } = null!;
        [Parameter] public IDictionary<string, object?>? Parameters { get; set; }
        [Parameter] public Action<IComponent> Captured { get; set; } = null!;

        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder builder)
        {
            builder.OpenComponent(0, Type);
            foreach (var (name, value) in Parameters ?? new Dictionary<string, object?>())
            {
                builder.AddComponentParameter(1, name, value);
            }
            builder.AddComponentReferenceCapture(2, c => Captured((IComponent)c));
            builder.CloseComponent();
        }
    }

    public async ValueTask DisposeAsync()
    {
        if (MainHost.Instance.Project.IsLoaded) MainHost.Instance.ClearWebProject(null);
        try
        {
            await _renderer.DisposeAsync();
        }
        catch (Exception)
        {
            // What a component does when it is taken down outside its dialog and window is not what is rendered here.
        }
        await _scope.DisposeAsync();
        await _services.DisposeAsync();
    }
}
