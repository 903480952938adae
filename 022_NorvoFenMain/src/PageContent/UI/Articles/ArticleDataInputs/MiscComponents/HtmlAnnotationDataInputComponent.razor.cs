/*
 * Shows HTML annotation text for a field and lets links inside it call back into the app. The
 * field definition builds the text from the current page and the model's values, or the component
 * joins the definition's list values when no page is found; only the inner body markup is kept.
 * After the first render, a JavaScript module is imported and attaches a click handler to the
 * content root, and that handler calls OnAppLinkClicked with a command. Disposal detaches the
 * handler and releases the module and the .NET reference.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.Base;
using NorvoFen.Main.ServerBackend;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.Shell.UI.Main.BusinessLogic;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls;
using NorvoFen.RuntimeBusinessLogic.Layouts.Styles.Definitions.FieldDefinitions.Impls.HtmlAnnotations;
using NorvoFen.RuntimeBusinessLogic.Webbing.Misc;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using Zeta.VoyagerLibrary.Core.Common;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.MiscComponents;

public sealed partial class HtmlAnnotationDataInputComponent : DataInputComponentBase, IAsyncDisposable
{
    [Inject]
    private MainFormContext Context { get; set; }

    private const string AppLinkModulePath = "./js/html-annotation-links.js";
    private ElementReference contentRoot;
    private IJSObjectReference? _appLinkModule;
    private DotNetObjectReference<HtmlAnnotationDataInputComponent>? _dotNetRef;
    private bool _appLinksInitialized;
    private ShellInlineProgressState inlineProgress = null!;

    private WebStyleFieldDefinitionHtmlAnnotation RealFieldDefinition => Info?.FieldDefinition as WebStyleFieldDefinitionHtmlAnnotation;

    /// <summary>
    /// Recomputed on every read, so each render regenerates the text from the current model values.
    /// </summary>
    private string htmlContent => extractBody(getHtmlContent());

    private static string extractBody(string fileContent)
    {
        if (string.IsNullOrEmpty(fileContent))
        {
            return string.Empty;
        }

        // Singleline lets the lazy groups span line breaks. For "<html><BODY
        // class=x>Hi</BODY></html>", group 1 is "Hi"; text without a complete body element is
        // returned unchanged.
        var regex = new Regex(@".*?<body[^>]*>(.*?)</body>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
        var match = regex.Match(fileContent);
        return match.Success ? match.Groups[1].Value : fileContent;
    }

    private string getHtmlContent()
    {
        var fieldDefinition = RealFieldDefinition;
        if (fieldDefinition == null)
        {
            return string.Empty;
        }

        var page = getContextPage();
        var modelValues = Model?.Provider?.Values;
        return page != null
            ? fieldDefinition.GetText(new HtmlAnnotationEnvironment(), page, new ModelValuesLiveNameValueStorage(modelValues))
            : string.Join(Environment.NewLine, fieldDefinition.ListValues);
    }

    private WebPage getContextPage()
    {
        var page = Model?.Provider?.Article?.Page;
        // The model's own article page wins and the tree selection page is the fallback. Null from
        // both makes getHtmlContent join the list values instead.
        return page ?? Context?.PagesAndPreview?.TreeSelectionInformation?.Page;
    }

    /// <summary>
    /// Adapts the model's value dictionary to the name-value storage that GetText reads, with no
    /// parent or children. A missing dictionary or key returns the caller's fallback; otherwise the
    /// value is converted by ConvertHelper.ToString.
    /// </summary>
    private sealed class ModelValuesLiveNameValueStorage : ISimpleLiveNameValueStorage
    {
        private readonly IDictionary<string, object> _values;

        public ModelValuesLiveNameValueStorage(IDictionary<string, object> values)
        {
            _values = values;
        }

        public ISimpleLiveNameValueStorage Parent => null;

        public ISimpleLiveNameValueStorage[] Children => null;

        public string GetValueForKey(string key, string fallBack = null)
        {
            var result = _values != null && _values.TryGetValue(key, out object value)
                ? ConvertHelper.ToString(value)
                : fallBack;
            return result;
        }
    }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Created at initialization so it exists before any link can be clicked. Its callback
        // routes StateHasChanged through InvokeAsync onto the renderer.
        inlineProgress = new ShellInlineProgressState(() => InvokeAsync(StateHasChanged));
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once only: contentRoot holds a usable element reference only after the first
        // render, and the flag prevents a second attach.
        if (firstRender && !_appLinksInitialized)
        {
            _appLinkModule = await JSRuntime.InvokeAsync<IJSObjectReference>(
                "import",
                AppLinkModulePath);
            _dotNetRef = DotNetObjectReference.Create(this);
            await _appLinkModule.InvokeVoidAsync("attachAppLinkHandler", contentRoot, _dotNetRef);
            _appLinksInitialized = true;
        }
    }

    [JSInvokable]
    public async Task OnAppLinkClicked(string command)
    {
        if (string.IsNullOrWhiteSpace(command))
        {
            return;
        }

        // Any other command is ignored.
        if (command.EqualsNoCase("ShowZpServerDashboard"))
        {
            await ServerBackendDashboardShower.ShowDashboardAsync(
                ServerBackendDashboardShower.Mode.Dashboard,
                RunInlineProgressAsync);
        }
    }

    private async Task<ShellLongProgressResult> RunInlineProgressAsync(
        Func<CancellationToken, Task> worker,
        string text,
        bool canCancel)
    {
        var result = await inlineProgress.RunAsync(worker, text, canCancel, TimeSpan.FromMilliseconds(300));
        return result;
    }

    public async ValueTask DisposeAsync()
    {
        if (_appLinkModule != null)
        {
            try
            {
                // Detaching can fail when the browser connection is already gone. That exception
                // is swallowed so the module is still disposed afterwards.
                await _appLinkModule.InvokeVoidAsync("detachAppLinkHandler", contentRoot);
            }
            catch (JSDisconnectedException)
            {
            }

            await _appLinkModule.DisposeAsync();
        }

        _dotNetRef?.Dispose();
    }
}
