// Stand-in for Microsoft.AspNetCore.Components.WebView.WindowsForms's RootComponent and
// RootComponentsCollection: the components the BlazorWebView starts, each at its selector.

using System.Collections.ObjectModel;
using Microsoft.AspNetCore.Components.Web;

namespace Microsoft.AspNetCore.Components.WebView.WindowsForms;

public class RootComponent
{
    public RootComponent(string selector, Type componentType, IDictionary<string, object?>? parameters)
    {
        Selector = selector;
        ComponentType = componentType;
        Parameters = parameters;
    }

    public string Selector { get; }
    public Type ComponentType { get; }
    public IDictionary<string, object?>? Parameters { get; }

    internal Task AddToWebViewManagerAsync(WebViewManager webViewManager) =>
        webViewManager.AddRootComponentAsync(ComponentType, Selector,
            Parameters == null ? ParameterView.Empty : ParameterView.FromDictionary(Parameters));
}

public class RootComponentsCollection : ObservableCollection<RootComponent>, IJSComponentConfiguration
{
    public JSComponentConfigurationStore JSComponents { get; } = new();

    public void Add<TComponent>(string selector, IDictionary<string, object?>? parameters = null)
        where TComponent : IComponent =>
        Add(new RootComponent(selector, typeof(TComponent), parameters));
}
