/*
 * Carries messages between the editor control and the page running in its WebView2. Every
 * host-to-page call goes through the page function notifyFromHost, with a method name and a JSON
 * argument. These calls run only when the browser core is initialized and the source is not
 * about:blank; otherwise they do nothing or return an empty string. Page-to-host calls arrive
 * through DispatchScriptCall from the registered host object. Text changes, readiness and font
 * changes update the owning editor, and any other function name is offered to two other
 * communicators before an exception is thrown. The editor creates one instance per call and the
 * helper registers one per browser; no instance holds state beyond its owner.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

using Newtonsoft.Json.Linq;

using ZetaAsync;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.Caching;
using NorvoFen.Main.Main.RightPreviewing.InternalPreviewControlScriptCommunication.OnPageEditing;
using NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor;
using NorvoFen.Main.WebAccess;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.HtmlWysiwygEditor.EditorBrowserScriptCommunication;

internal sealed class HtmlEditorGetSetScriptCommunicator
{
    #region Fields

    /// <summary>
    /// The three script-call methods read the browser through the owner's BrowserInfo at call time,
    /// not at construction.
    /// </summary>
    private BrowserBasedHtmlEditor _owner;

    #endregion Fields

    #region Constructors

    public HtmlEditorGetSetScriptCommunicator(
        BrowserBasedHtmlEditor owner)
    {
        _owner = owner;
    }

    #endregion Constructors

    #region Methods

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization",
                                                     "CA1307:Specify StringComparison")]
    public async Task CallScriptProcedureAsync(
        string methodName,
        string jsonParameter)
    {
        LogAndTraceHelper.LogInfo("-----");
        LogAndTraceHelper.LogInfo("About to notify Chromium with procedure „" + methodName + "“ and JSON:");
        LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
        LogAndTraceHelper.LogInfo("-----");

        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        if (_owner?.BrowserInfo?.IsBrowserInitialized == true)
        {
            if (!"about:blank".EqualsNoCase(_owner.BrowserInfo.Browser?.Source.ToString()))
            {
                var browser = _owner.BrowserInfo.Browser;
                if (browser is not null)
                {
                    // WebView2 must be called on the UI thread, so background callers are
                    // marshalled there.
                    if (Thread.CurrentThread.IsBackground)
                    {
                        _owner.InvokeNonBlockingOnUiThread(
                            delegate
                            {
                                AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", [methodName, jsonParameter]));
                            });
                    }
                    else
                    {
                        await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", [methodName, jsonParameter]);
                    }
                }
            }
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization",
                                                     "CA1307:Specify StringComparison")]
    public void CallScriptProcedure(
        string methodName,
        string jsonParameter)
    {
        LogAndTraceHelper.LogInfo("-----");
        LogAndTraceHelper.LogInfo("About to notify Chromium with procedure „" + methodName + "“ and JSON:");
        LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
        LogAndTraceHelper.LogInfo("-----");

        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        if (_owner?.BrowserInfo?.IsBrowserInitialized == true)
        {
            if (!"about:blank".EqualsNoCase(_owner.BrowserInfo.Browser?.Source.ToString()))
            {
                var browser = _owner.BrowserInfo.Browser;
                if (browser is not null)
                {
                    if (Thread.CurrentThread.IsBackground)
                    {
                        _owner.InvokeNonBlockingOnUiThread(
                            delegate
                            {
                                AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", [methodName, jsonParameter]));
                            });
                    }
                    else
                    {
                        AsyncHelper.RunSyncFireAndForgetSimple(() => WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", [methodName, jsonParameter]));
                    }
                }
            }
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Globalization",
                                                     "CA1307:Specify StringComparison")]
    public async Task<string> CallScriptFunctionAsync(
        string methodName,
        string jsonParameter = null)
    {
        LogAndTraceHelper.LogInfo("-----");
        LogAndTraceHelper.LogInfo("About to call Chromium with function „" + methodName + "“ and JSON:");
        LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
        LogAndTraceHelper.LogInfo("-----");

        var result = string.Empty;
        // ReSharper disable once ConditionIsAlwaysTrueOrFalse
        if (_owner?.BrowserInfo?.IsBrowserInitialized == true)
        {
            if (!"about:blank".EqualsNoCase(_owner.BrowserInfo.Browser?.Source.ToString()))
            {
                var browser = _owner.BrowserInfo.Browser;
                if (browser is not null)
                {
                    if (Thread.CurrentThread.IsBackground)
                    {
                        throw new InvalidOperationException("Muss aus Vordergrund-Thread aufgerufen werden.");
                    }
                    else
                    {
                        result = await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", [methodName, jsonParameter]);
                    }
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the JSON answer to the page, and the three editor messages answer "{}". Unknown
    /// names go first to OnPageEditingScriptCommunicator, built with the main form and this
    /// browser, and then to CachingScriptCommunicator. If neither claims the call,
    /// UnhandledHostApiCallException carries the function name.
    /// </summary>
    public string DispatchScriptCall(
        string function,
        string key)
    {
        switch (function)
        {
            case "textChanged":
                return handleTextChanged(key);
            case "initialized":
                return handleInitialized();
            case "fontsChanged":
                return handleFontsChanged();
            default:
                {
                    var form = MainHost.Instance.ApplicationContext?.MainForm;
                    var scriptCommunicator = new OnPageEditingScriptCommunicator(form, _owner?.BrowserInfo?.Browser);
                    if (scriptCommunicator.DispatchScriptCall(function, key, out var json))
                        return json;

                    {
                        var scriptCommunicator3 = new CachingScriptCommunicator();
                        if (scriptCommunicator3.DispatchScriptCall(function, key, out var json3))
                            return json3;
                    }

                    throw new UnhandledHostApiCallException(function);
                }
        }
    }

    private string handleFontsChanged()
    {
        // With a null owner the message is still acknowledged with "{}".
        if (_owner is not null)
        {
            _owner.FontsChanged = true;
        }

        return "{}";
    }

    private string handleTextChanged(
        string key)
    {
        // key is the page's JSON argument, for example {"text":"<p>Hi</p>"}. Invalid JSON makes
        // Parse throw, and the host object logs and rethrows that. A missing text property passes
        // null, which counts as modified unless the baseline is null too.
        var json = JObject.Parse(key);

        // This is a blocking invoke, so the page's call returns only after IsModified is updated
        // on the UI thread.
        _owner.InvokeOnUiThread(InvokeMode.BlockingInvoke,
                                () =>
                                {
                                    _owner?.HandleTextChanged(json["text"]?.Value<string>());
                                });

        return "{}";
    }

    private string handleInitialized()
    {
        // This is blocking, so by the time the page gets its answer the editor has marked itself
        // ready and started sending any stashed text and Language2.
        _owner.InvokeOnUiThread(InvokeMode.BlockingInvoke,
                                () =>
                                {
                                    _owner?.HandleInitialized();
                                    return Task.CompletedTask;
                                });
        return "{}";
    }

    #endregion Methods
}
