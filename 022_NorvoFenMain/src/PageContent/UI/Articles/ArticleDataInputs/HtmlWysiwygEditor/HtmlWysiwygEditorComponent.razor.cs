/*
 * Hosts a Froala HTML editor inside a Blazor component and keeps its HTML in sync with a bound
 * Content parameter. On the first render it loads a JavaScript module, loads the editor scripts
 * once, and attaches an editor to the div that BuildRenderTree emits. Calls coming from JavaScript
 * go through OnCoreSendToHostWebApiFromJS. That method either writes edited HTML back into
 * Content, opens a color picker, or forwards the call to handlers on the main form context. Calls
 * from .NET to the editor go through NotifyFroalaEditorFromHost. A flag stops HTML that came from
 * the editor from being echoed back to it. DisposeAsync cancels pending interop and tears down the
 * editor and its references.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.IO;
using System.Net.Http;
using Blazored.Modal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json.Linq;
using EldaFen;
using NorvoFen.BackendRuntime.Base;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.ColorSelection;
using NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.ColorSelect.Modal;
using NorvoFen.Main.Shell.MainWindow.Context;
using NorvoFen.Main.UI.Base;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.Sys.Json;
using ZetaShortPaths;
using static ZetaShortPaths.ZspExtensions;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;

/// <summary>
/// Blazor component that owns one editor instance, identified by EditorId, for its whole lifetime.
/// </summary>
public sealed class HtmlWysiwygEditorComponent : RalvenorComponentBase, IAsyncDisposable
{
    [Inject]
    MainFormContext Context { get; set; }

    /// <summary>
    /// Unique per instance, for example "froala_" followed by 32 hex digits, so several editors on
    /// one page get distinct DOM ids and calls from JavaScript can be matched to their owner.
    /// </summary>
    readonly string EditorId = $"froala_{Guid.NewGuid():N}";
    IJSObjectReference? _module;
    DotNetObjectReference<HtmlWysiwygEditorComponent>? _dotNetRef;
    /// <summary>
    /// Cancelled at the start of DisposeAsync so that interop still pending from the first render
    /// is abandoned.
    /// </summary>
    readonly CancellationTokenSource _cts = new();
    [Inject] IJSRuntime JS { get; set; } = default!;
    string? _content;
    [Parameter] public string? Content
    {
        get => _content;
        set
        {
            // Only a real change raises ContentChanged, so assigning the same value again does
            // nothing.
            if (!EqualityComparer<string?>.Default.Equals(_content, value))
            {
                _content = value;
                ContentChanged.InvokeAsync(_content);
                // A value set by the parent is pushed into the editor. A value that came from the
                // editor is not sent back, because _privateContentChangeComing is true then.
                // Before initialization the value is instead passed to initializeFroalaEditor.
                if (!_privateContentChangeComing && _froalaInitialized)
                {
                    NotifyFroalaEditorFromHost("setText", new { html = _content });
                }
            }
        }
    }
    /// <summary>
    /// True only while Content is assigned with HTML taken from the editor, in
    /// FlushContentFromEditorAsync or on a contentChanged message.
    /// </summary>
    bool _privateContentChangeComing = false;

    [Parameter] public EventCallback<string?> ContentChanged { get; set; }
    [Parameter] public string? Language2 { get; set; }

    /// <summary>Froala-EditorTyp: "regular" (Basistyp) oder "minimal" (reduziert)</summary>
    [Parameter] public string? EditorType { get; set; }

    /// <summary>Name des Widgets, in dem das Editor-Feld angezeigt wird (z. B. "Erweiterte Title-Tag-Felder")</summary>
    [Parameter] public string? WidgetName { get; set; }

    /// <summary>Name des Feldes im Widget (z. B. "TitleTagInhalt")</summary>
    [Parameter] public string? FieldName { get; set; }

    /// <summary>ID des aktuellen Artikels/Contents (null wenn kein Artikel geladen)</summary>
    [Parameter] public int? ArticleId { get; set; }

    bool _disposed = false;

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        // Runs once. The module import must finish before loadFroalaOnce, and that must finish
        // before initializeFroalaEditor, which needs the div already rendered with EditorId.
        if (firstRender && !_disposed)
        {
            try
            {
                // Load your JS module
                _module = await JS.InvokeAsync<IJSObjectReference>("import", _cts.Token, "./js/froala-interop.js");

                _dotNetRef = DotNetObjectReference.Create(this);

                // Passes the editor asset base URL, the internal web API URL, the preview URLs and
                // the current skin name to the script loader.
                await _module.InvokeVoidAsync(
                    "loadFroalaOnce",
                    _cts.Token,
                    getFullBaseUrl(),
                    MainHost.Instance.ApplicationContext?.MainForm?.Context.InternalKestrelWebApiServerUrl,
                    MainHost.Instance.PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl,
                    MainHost.Instance.PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl,
                    MainHost.Instance.PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl,
                    theme);

                // Call the initialization function for the Froala editor
                await _module.InvokeVoidAsync("initializeFroalaEditor",
                    _cts.Token,
                    EditorId,
                    Content ?? "",
                    _dotNetRef,
                    getFroalaLicenseKey(),
                    EditorType ?? "",
                    WidgetName ?? "",
                    FieldName ?? "",
                    ArticleId ?? 0,
                    Language2 ?? "");

                // Set only after both interop calls succeed. Until then the setter,
                // FlushContentFromEditorAsync and others do not talk to the editor.
                _froalaInitialized = true;
            }
            catch (OperationCanceledException ex)
            {
                LogAndTraceHelper.LogWarn(ex, $"[{nameof(OnAfterRenderAsync)}] Operation was canceled for Froala editor with ID '{EditorId}'.");
                return;
            }
        }
    }

    /// <summary>
    /// Returns the trimmed text of the license file in the HTML editing folder, or null when the
    /// file is absent.
    /// </summary>
    string? getFroalaLicenseKey()
    {
        var di = MainHost.Instance.FolderStorageManager.BlazorHtmlEditingFolder;

        var lic = di.CombineFile("froala-license.txt");

        if (lic != null && lic.Exists)
        {
            var lickey = lic.ReadAllText();
            return lickey.Trim();
        }

        return null;
    }

    async Task<string?> getTextFromEditor()
    {
        var txt = await NotifyFroalaEditorFromHost("getText", null);
        return txt?.ToString();
    }

    bool _froalaInitialized = false;

    /// <summary>
    /// Pulls the current HTML out of the editor via "getText" and stores it in Content. The flag
    /// stops Content from sending the same HTML back to the editor. Does nothing before
    /// initialization or after disposal.
    /// </summary>
    public async Task FlushContentFromEditorAsync()
    {
        if (_disposed || !_froalaInitialized || _module is null)
        {
            return;
        }

        var newContent = await getTextFromEditor();

        _privateContentChangeComing = true;

        try
        {
            Content = newContent;
        }

        finally
        {
            _privateContentChangeComing = false;
        }
    }


    /// <summary>
    /// Shape of the JSON message from JavaScript: a message name plus free-form data.
    /// </summary>
    class FromPseudoWebApiApiModel
    {
        public string? Message { get; set; }
        public object? Data { get; set; }
    }

    [JSInvokable]
    public async Task<object?> OnCoreSendToHostWebApiFromJS(string editorId, string? controllerName, string? jsonMessage)
    {
        LogAndTraceHelper.LogInfo($"OnCoreSendToHostWebApiFromJS called with editorId: {editorId} (meine: {EditorId}), controllerName: {controllerName}, jsonMessage: {jsonMessage}");
        // A mismatched id means the call was routed to the wrong component, so it is rejected with
        // an exception.
        if (editorId != EditorId)
        {
            LogAndTraceHelper.LogWarn($"[{nameof(OnCoreSendToHostWebApiFromJS)}] Editor ID '{editorId}' does not match expected ID '{EditorId}'.");
            throw new ArgumentException($"Editor ID '{editorId}' does not match expected ID '{EditorId}'. " +
                                        $"This is likely a bug in the JavaScript interop code.", nameof(editorId));
        }

        // args can be null, for example for an empty message, which is why later accesses use
        // null-conditionals.
        var args = Newtonsoft.Json.JsonConvert.DeserializeObject<FromPseudoWebApiApiModel>(jsonMessage ?? "");

        if (controllerName.EqualsNoCase("NotifyBlazor"))
        {
            if (MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNotifyBlazorWebApiCall is { } call)
            {
                // NotifyFroalaEditorFromHost is passed along so the external handler can reply to
                // this editor.
                await call(args?.Message ?? "", args?.Data, NotifyFroalaEditorFromHost);
                return null;
            }
            else
            {
                LogAndTraceHelper.LogWarn($"[{nameof(OnCoreSendToHostWebApiFromJS)}] No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNotifyBlazorWebApiCall)} set.");
                // A missing handler is reported back to JavaScript as a text result rather than an
                // exception.
                return "No MainFormContext.OnNotifyBlazorWebApiCall set.";
            }
        }

        if (controllerName.EqualsNoCase("NonVisualCommunication"))
        {
            // The editor reports edits as data of the form {"html": "..."}. A missing html key
            // sets Content to null.
            if (args?.Message == "contentChanged")
            {
                var argsJo = args.Data.GetJObject();

                _privateContentChangeComing = true;
                try
                {
                    Content = argsJo?["html"]?.Value<string>();
                }
                finally
                {
                    _privateContentChangeComing = false;
                }
                return null;
            }

            // Color picking is handled here and never reaches the external handler.
            if (args != null && args.Message.EqualsNoCase("onPageEditing_selectColorSimple"))
            {
                var color = await selectColorSimpleForFroala(args.Data);

                return color;
            }

            if (MainHost.Instance.ApplicationContext?.MainForm?.Context.Communication.OnNonVisualCommunicationWebApiCall is { } call)
            {
                return await call(args?.Message ?? "", args?.Data, NotifyFroalaEditorFromHost);
            }
            else
            {
                LogAndTraceHelper.LogWarn($"[{nameof(OnCoreSendToHostWebApiFromJS)}] No {nameof(MainFormContext)}.{nameof(MainFormContext.Communication.OnNonVisualCommunicationWebApiCall)} set.");
                return "No MainFormContext.OnNonVisualCommunicationWebApiCall set.";
            }
        }

        LogAndTraceHelper.LogWarn($"[{nameof(OnCoreSendToHostWebApiFromJS)}] Unknown controller name '{controllerName}' " +
                                  $"for Froala editor with ID '{EditorId}'.");

        // Any controller name other than the two handled above is an error.
        throw new InvalidOperationException($"Unknown controller name '{controllerName}' for Froala editor with ID '{EditorId}'.");
    }

    async Task<string> selectColorSimpleForFroala(object? data)
    {
        JObject? argsJo = data.GetJObject();
        var oldColorStr = argsJo?["CurrentColor"]?.Value<string>();
        var clh = ColorConvertingHelper.Instance;
        // The editor's current color, read from CurrentColor, preselects the modal.
        var curColor = clh.ConvertHtmlColorToColor(oldColorStr);
        var res = await Modal.ShowBlazorColorSelectionComponent(curColor,
            null,
            "Vorgabewert",
            Color.Empty,
            true,
            _ => { });

        bool ok = res is { ClosedWithOK: true };

        // The result has three cases. If the dialog is cancelled, Color is null. If it is
        // confirmed with no color selected, Color is "". If it is confirmed with a color, Color is
        // the HTML form of that color.
        var newColorStr = ok ? res.SelectedColor.HasValue ? clh.ConvertColorToHtmlColor(res.SelectedColor.Value) : string.Empty : null;
        var upres = new
        {
            OK = ok,
            Data = new
            {
                Success = ok,
                Color = newColorStr,
            },
            OldColor = oldColorStr,
        };

        // Returned as a JSON string such as
        // {"OK":true,"Data":{"Success":true,"Color":"…"},"OldColor":"…"}. OldColor echoes the
        // input.
        string json = Newtonsoft.Json.JsonConvert.SerializeObject(upres);
        return json;
    }

    public async Task<object?> NotifyFroalaEditorFromHost(string message, object? data)
    {
        // A string is treated as ready-made JSON and sent unchanged. Any other value, including
        // null, is serialized with Newtonsoft.
        var json = (data as string) ?? Newtonsoft.Json.JsonConvert.SerializeObject(data, Newtonsoft.Json.Formatting.Indented);

        LogAndTraceHelper.LogInfo($"-----\r\nAbout to notify '{message}' from Blazor for Froala Editor with ID '{EditorId}' with JSON:\r\n" +
                                  $"{Zeta.VoyagerLibrary.Core.Logging.Logger.IndentText(json, "    ")}\r\n-----");

        // Without a loaded module, nothing is sent and null is returned.
        if (_module != null)
        {
            var ress = await _module.InvokeAsync<object?>("notifyFroalaEditorFromHost",
                                                          EditorId,
                                                          message,
                                                          json);
            return ress;
        }
        else
        {
            LogAndTraceHelper.LogWarn($"[{nameof(NotifyFroalaEditorFromHost)}] Module is null for Froala editor with ID '{EditorId}'.");
            return null;
        }
    }

    public async ValueTask DisposeAsync()
    {
        // Makes repeated disposal a no-op.
        if (_disposed)
        {
            return;
        }

        _disposed = true;
        // Cancel first so that first-render interop stops before the editor is destroyed.
        await _cts.CancelAsync();

        try
        {
            if (_module != null)
            {
                await _module.InvokeVoidAsync("destroyFroalaEditor", EditorId);
            }
        }
        catch (JSException ex)
        {
            LogAndTraceHelper.LogWarn(ex, $"Ignoring error during Froala editor destruction for ID '{EditorId}'.");
        }
        catch (JSDisconnectedException)
        {
        }
        finally
        {
            // Runs even if destruction failed, so the module, the .NET reference used for
            // callbacks and the token source are always released.
            if (_module != null)
            {
                await _module.DisposeAsync();
            }

            _dotNetRef?.Dispose();
            _cts.Dispose();
        }
    }

    /// <summary>
    /// Skin short name sent to the script loader, falling back to "light" when no skin is set.
    /// </summary>
    string? theme => ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort ?? "light";

    static string getFullBaseUrl()
    {
        // Folder under the preview server's core URL from which the editor assets are loaded. Null
        // becomes "".
        var url = ZspPathHelper.CombineVirtual(MainHost.Instance.PreviewWebServer.CoreBaseFullAbsoluteUrl, "blazor-html-editing") ?? "";
        return url;
    }

    public async Task FocusAsync()
    {
        // Before the module is loaded, focusing is silently skipped.
        if (_module is null)
            return;

        await _module.InvokeVoidAsync("focusFroalaEditor", EditorId);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        // The id must equal EditorId, because initializeFroalaEditor locates the element through
        // it.
        builder.AddAttribute(1, "id", EditorId);
        builder.AddAttribute(2, "class", "froala-container zpblazoreditor");
        builder.CloseElement();
    }
}
