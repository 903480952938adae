/*
 * Hosts the main window's preview panel as a Blazor component. It renders a script block and then,
 * depending on error and selection state, an iframe with id zp-iframe, an error panel or a
 * project-folder panel. C# sends messages to the iframe through the script's
 * postMessageToInnerIFrame, which queues them while no iframe exists. Iframe messages come back
 * through OnMessageFromJavaScriptAsync once the DotNetObjectReference created in
 * OnInitializedAsync is registered after the first render. Web API notifications and JavaScript
 * messages are handed to the host's idle queue rather than handled inline. Shared state lives in
 * Context.PagesAndPreview: selection, error flags, the lazily created preview helper and a pending
 * inline-editing selection used once the iframe reports it has loaded.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Blazor.Internal;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using Newtonsoft.Json;
using NorvoFen.CommonInterfaces;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.ComponentModel.UpdateViewQueuing.UIUpdating;
using NorvoFen.Main.ComponentModel.UpdateViewQueuing.ViewUpdating.Manager.Types;
using NorvoFen.Main.MainMaui.Components.Base;
using NorvoFen.Main.MainMaui.Components.Pages;
using NorvoFen.Main.MainMaui.Components.Preview;
using NorvoFen.Main.MainMaui.Components.Shared;
using NorvoFen.Main.MainMaui.MainWindow;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.MainMaui.MainWindow.WebViewScriptCommunication.Models;
using NorvoFen.Main.MainMaui.ServicesAndHelpers.Interface;
using NorvoFen.Main.MainMaui.ServicesAndHelpers.MauiBlazorWebView.JavaScript;
using NorvoFen.Main.Main.LeftPageSection;
using NorvoFen.Main.PageContent.ColumnView.Implementation;
using NorvoFen.RuntimeBase.ProducerServiceProvision;
using NorvoFen.RuntimeBusinessLogic.Webbing.Dependencies;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects.InlineEditing;
using NorvoFen.RuntimeGui.InputUtil;
using JSRuntimeExtensions = NorvoFen.Main.MainMaui.Components.Base.JSRuntimeExtensions;

namespace NorvoFen.Main.MainMaui.Components.Preview;

/// <summary>
/// Local view class for component <see cref="InternalPreview"/>.
/// </summary>
public class InternalPreview : MainComponentRootPanelsBase, IUICommandRoutingTarget, IDisposable, IAsyncDisposable, IUpdateUI
{
    private const string ZeroWidthJoiner = "\u200D";

    /// <summary>
    /// Built once as a $$ raw string, so single JavaScript braces stay literal and only
    /// double-brace holes are C# expressions. The script defines the global functions C# calls by
    /// name. It keeps two queues: norvoFenPreview.queuedMessages holds iframe messages until
    /// registerDotNetInstance runs, and queuedIFrameMessages holds outgoing JSON until an element
    /// with id zp-iframe exists; each queue is drained in arrival order on its next successful
    /// send. Window messages whose source is not that iframe's contentWindow are dropped. Posts go
    /// to the origin of the iframe's src, or to '*' when that origin is 'null' or the URL cannot be
    /// parsed.
    /// </summary>
    private static readonly string previewScriptMarkup = $$"""
<script>
	var wantLogToConsole = false;

	function setWantLogToConsole(value) {
		wantLogToConsole = value;
	}

	// Das ist eine allgemeine Funktion, um von JavaScript aus eine C#-Instanzmethode
	// dieser Blazor-Datei aus aufrufen zu können.
	// Siehe auch: https://learn.microsoft.com/en-us/aspnet/core/blazor/javascript-interoperability/call-dotnet-from-javascript#invoke-an-instance-net-method
	// und https://chat.openai.com/share/a48022c4-7db9-48b9-a04f-863c753f2869
	class norvoFenPreview {
		static dotNetInstance;
		static isInitialized = false;

		// Ggf. gemerkt für später.
		static queuedMessages = [];

		static registerDotNetInstance(dotNetObjectRef) {
			if(wantLogToConsole){
				console.log(
					`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Registering dotNetInstance in JavaScript '%o'.`, 
					dotNetObjectRef);
			}

			norvoFenPreview.dotNetInstance = dotNetObjectRef;
			norvoFenPreview.isInitialized = true;

			// Ggf. nachholen, was wir verpasst haben.
			// Gespeicherte Nachrichten nachholen:
			if (norvoFenPreview.queuedMessages.length > 0) {
				if (wantLogToConsole) {
					console.log(
						`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Sending ${norvoFenPreview.queuedMessages.length} queued messages now...`
					);
				}

				// Alle gemerkten Nachrichten abarbeiten
				for (const queuedMsg of norvoFenPreview.queuedMessages) {
					norvoFenPreview.onMessageFromJavaScriptAsync(
						queuedMsg.message,
						queuedMsg.jsonParameters
					);
				}

				// Liste leeren
				norvoFenPreview.queuedMessages = [];
			} else {
				if (wantLogToConsole) {
					console.log(
						`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] No queued messages to send.`);
				}
			}
		}

		// Eine Nachricht erhalten, z. B. vom Inline-Editing-IFrame.
		static async onMessageFromJavaScriptAsync(message, jsonParameters) {

			// Prüfen, ob die Variable ein String ist.
			if (typeof jsonParameters !== 'string') {
				// Konvertiere die Variable in einen JSON-String, wenn sie kein String ist
				jsonParameters = JSON.stringify(jsonParameters);
			}

			if (wantLogToConsole) {
				console.log(
					`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] About so send message '${message}' from JavaScript to ` +
					`Blazor C# method 'OnMessageFromJavaScriptAsync' with jsonParameters: '%o'.`,
					jsonParameters);
			}

			if (norvoFenPreview.isInitialized &&
				norvoFenPreview.dotNetInstance !== undefined &&
				norvoFenPreview.dotNetInstance.invokeMethodAsync !== undefined) {
				const response = await norvoFenPreview.dotNetInstance.invokeMethodAsync('OnMessageFromJavaScriptAsync', message, jsonParameters);
				if (response === undefined || response === null) {
					if (wantLogToConsole) {
						console.warn(
							'[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Response from C# method "OnMessageFromJavaScriptAsync" was null.');
					}
				}
				else {
					if (wantLogToConsole) {
						console.log(
							`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Response from C# method 'OnMessageFromJavaScriptAsync' was: '%o'.`, response);
					}
				}
			}
			else {
				if (wantLogToConsole) {
					console.warn(
						`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Method "invokeMethodAsync" not found in "dotNetInstance". ` +
						`Remembering message '%o' and parameters '%o' for later. ` +
						`Is initialized: '%o', dotNetInstance: '%o'.`,
						message,
						jsonParameters,
						norvoFenPreview.isInitialized,
						norvoFenPreview.dotNetInstance);
				}

				// Merken für später.
				norvoFenPreview.queuedMessages.push({
					message,
					jsonParameters
				});
			}
		}
	}

	window.norvoFenPreview = norvoFenPreview;

	// --

	var queuedIFrameMessages = [];

	// Das ist eine generische Funktion, die von NorvoFen aus
	// aufgerufen wird (aus dem NICHT-Blazor WinForms-Code und auch aus dem Blazor-WinForms-Code),
	// um bestimmte Dinge  zu benachrichtigen, z. B. wenn eine URL neu geladen werden soll, oder
	// wenn das Layout sich geändert hat, usw.
	//
	// Ruft dann im Inline-Editing "notifyFromHostInInnerIFrame" auf.
	//
	// Achtung! Falls diese Methode auch Rückgabewerte an den C#-Code zurück gibt,
	// darf sie NICHT async sein, sonst liefert sie jeweils nur ein leeres Objekt zurück
	// (mutmaßlich das Promise/Future). In diesem Fall muss die Methode auf non-async
	// umgebaut werden.
	function getIFrameTargetOrigin(iframe) {
		try {
			const origin = new URL(iframe.src, window.location.href).origin;
			return origin && origin !== 'null' ? origin : '*';
		} catch (error) {
			return '*';
		}
	}

	async function doPostMessageToFrame(jsonString, allowRememberForLater) {

		if (typeof jsonString !== 'string') {
			jsonString = JSON.stringify(jsonString);
		}

		if(wantLogToConsole) {
			console.log(
				`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [doPostMessageToFrame()] Entering posting ` + 
				`message to inner IFRAME. JSON string to post: '%s'.`, jsonString);
		}

		// Weitergeben an IFRAME. Geht nur mit postMessage, nicht mit direktem Aufruf der Methoden,
		// weil aus irgend einem Grund die URL des IFRAME anders ist. Ggf. baut BlazorWebView das um?
		var iframe = document.getElementById('zp-iframe');
		if (iframe === null) {
			if (allowRememberForLater) {
				console.warn(
					`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [doPostMessageToFrame()] IFRAME not found. Remembering JSON string message '%s' for later.`, 
					jsonString);

				// Für später merken.
				if (jsonString && jsonString.length > 0) {
					queuedIFrameMessages.push(jsonString);
				}
			}
			else {
				if (wantLogToConsole) {
					console.error(
						`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [doPostMessageToFrame()] IFRAME not found. Not remembering message to post for later.`);
				}
				// Nichts merken.
			}
		}
		else {
			if (wantLogToConsole) {
				console.log(
					`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [doPostMessageToFrame()] Actually posting message to inner IFRAME. JSON string to post: '%s'.`, 
					jsonString);
			}

			const targetOrigin = getIFrameTargetOrigin(iframe);

			// Zuerst alle evtl. vorhandenen Nachrichten, die schon vorher
			// gesammelt wurden, senden:
			while (queuedIFrameMessages.length > 0) {
				const queuedMsg = queuedIFrameMessages.shift(); // FIFO
				iframe.contentWindow.postMessage(queuedMsg, targetOrigin);
			}

			// Dann die aktuelle Nachricht.
			if(jsonString && jsonString.length > 0) {
				iframe.contentWindow.postMessage(jsonString, targetOrigin);
			}
		}
	}

	// Das ist eine generische Funktion, die von NorvoFen aus
	// aufgerufen wird (aus dem NICHT-Blazor WinForms-Code), um bestimmte Dinge
	// zu benachrichtigen, z. B. wenn eine URL neu geladen werden soll, oder wenn das
	// Layout sich geändert hat, usw.
	//
	// Achtung! Falls diese Methode auch Rückgabewerte an den C#-Code zurück gibt,
	// darf sie NICHT async sein, sonst liefert sie jeweils nur ein leeres Objekt zurück
	// (mutmaßlich das Promise/Future). In diesem Fall muss die Methode auf non-async
	// umgebaut werden.
	async function postMessageToInnerIFrame(message, data) {
		if (wantLogToConsole) {
			console.log(
				`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [postMessageToInnerIFrame()] Posting message '%s' from ZP Blazor for inner IFrame: '%o'.`, 
				message, 
				data);
		}

		var json = {
			message: message,
			data: data
		};

		var jsonString = JSON.stringify(json);

		if (wantLogToConsole) {
			console.log(
				`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] [postMessageToInnerIFrame()] Passing on to function 'doPostMessageToFrame()' ` +
				`for actually posting message '%s' from ZP Blazor for inner IFrame: '%o'.`,
				message, 
				data);
		}

		await doPostMessageToFrame(jsonString, true);
	}

	// Empfängt Nachrichten aus dem inneren IFRAME.
	// Wir können hier keine direkte Rückgabe an das IFRAME machen, weil das ja alles als Message
	// gepostet wird, und das eher ein Fire-and-Forget ist.
	// 
	// 
	// 
	// 
	// 
	// 
	window.addEventListener('message',
		async (event) => {
			var previewIFrame = document.getElementById('zp-iframe');
			if (!previewIFrame || event.source !== previewIFrame.contentWindow) {
				if (wantLogToConsole) {
					console.warn(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Ignoring message not sent by the inner IFRAME.`);
				}
				return;
			}

			if (wantLogToConsole) {
				console.log(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Received message from IFRAME: '%o'.`, event.data);
			}

			/*

			// Auskommentiert, weil wir das inzwischen via Web-API machen.

			try {
				var data = event.data;
				if (!data) data = {};

				// Hier die Non-Blazor-WinForms-C#-Methode im Host aufrufen.
				var result = await window.parent.chrome.webview.hostObjects.norvoFenCallerAsync.DispatchMessageScriptCall(data);

				console.log(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Empfangene Daten: `, event.data);
			} catch (error) {
				console.error(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Fehler beim Abrufen der Daten: `, error);
			}
			*/

			try {
				// Und auch die C#-Blazor-Methode in dieser Klasse.
				await window.norvoFenPreview.onMessageFromJavaScriptAsync(
					event.data.message,
					event.data.data);

				if (wantLogToConsole) {
					console.log(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Empfangene Daten: '%o'.`, event.data);
				}
			} catch (error) {
				if (wantLogToConsole) {
					console.error(`[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Fehler beim Abrufen der Daten: '%o'.`, error);
				}
			}
		},
		false);

	async function notifyPreviewInnerIFrameLoaded() {
		if (wantLogToConsole) {
			console.log('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Notifying inner IFRAME that it has been loaded.');
		}

		// Versuchen, noch ausstehende Nachrichten zu senden:
		if (queuedIFrameMessages.length > 0) {
			doPostMessageToFrame('', false);
			// Das ruft intern einmal die Schleife auf,
			// die queuedIFrameMessages abarbeitet
		}
	}

	// Gemerkte Variablen löschen.
	function clearLaters() {
		if (wantLogToConsole) {
			console.log('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Clearing later variables.');
		}

		queuedIFrameMessages = [];
		norvoFenPreview.queuedMessages = [];
	}

	function setFocusToIFrame() {
		var iFrameElement = document.getElementById('zp-iframe');
		if (iFrameElement) {
			if (wantLogToConsole) {
				console.log('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Focusing IFrame.');
			}

			iFrameElement.focus();

			// Seltsamerweise lässt CORS diesen Aufruf zu, alles andere auf `.contentWindow.`
			// wird von CORS geblockt.
			try {
				iFrameElement.contentWindow.focus();
			}
			catch (error) {
				if (wantLogToConsole) {
					console.error('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Error focusing IFrame: %o', error);
				}
			}

			if (wantLogToConsole) {
				console.log('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Focused IFrame.');
			}
		} else {
			if (wantLogToConsole) {
				console.error('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] IFrame element not found.');
			}
		}
	}

	function changeIFrameUrl(url) {
		var iFrameElement = document.getElementById('zp-iframe');
		if (iFrameElement) {
			if (wantLogToConsole) {
				console.log('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] Changing IFrame URL to: %s', url);
			}
			iFrameElement.src = url;

			setFocusToIFrame();
		} else {
			if (wantLogToConsole) {
				console.error('[👷🏻{{ZeroWidthJoiner}} InternalPreview.razor] IFrame element not found.');
			}
		}
	}
</script>
""";

    /// <summary>
    /// Every member below reads or writes Context.PagesAndPreview, so nothing here can run before
    /// injection has filled this property.
    /// </summary>
    [Inject]
    private MainFormContext Context { get; set; } = null!;

    /// <summary>
    /// Assigned by reference capture only when the project-folder branch of BuildRenderTree
    /// renders; null before that.
    /// </summary>
    private ProjectFolderInfoPanel? projectFolderInfoPanel;
    /// <summary>
    /// Assigned by reference capture when the error branch renders.
    /// </summary>
    private PreviewErrorInfoPanel? renderingErrorInfoPanel;

    /// <summary>
    /// Created on first access and stored in Context, so other code reading
    /// Context.PagesAndPreview.PreviewHelper gets the same instance. Code here that uses
    /// Context.PagesAndPreview.PreviewHelper?. directly does nothing while it has not been created.
    /// doDispose clears it, so the next access through this property builds a fresh one.
    /// </summary>
    public MauiBlazorWebViewPreviewHelper PreviewHelper =>
        Context.PagesAndPreview.PreviewHelper ??= new MauiBlazorWebViewPreviewHelper(this, Context);

    /// <summary>
    /// These callbacks are raised unchanged by the private forwarding handlers further down.
    /// </summary>
    [Parameter]
    public EventCallback<PreviewTopMultiBarSeoCheckEventArgs> SeoCheckClicked { get; set; }

    [Parameter]
    public EventCallback<PreviewTopMultiBarVorschauPreviewEventArgs> VorschauAnsichtClicked { get; set; }

    [Parameter]
    public EventCallback<PreviewTopMultiBarLivePreviewEventArgs> LiveAnsichtClicked { get; set; }

    [Parameter]
    public EventCallback<PreviewTopMultiBarShowColumnViewEventArgs> ShowColumnViewClicked { get; set; }

    [Parameter]
    public EventCallback<PreviewTopMultiBarGeneratePageEventArgs> GeneratePageClicked { get; set; }

    /// <summary>
    /// Raised with the URL from the InnerIFrameDOMContentLoaded notification, just before
    /// InnerIFrameLoaded2 with the same URL.
    /// </summary>
    [Parameter]
    public EventCallback<string> InnerIFrameLoaded { get; set; }

    /// <summary>
    /// Raised by SetPageSelectionInfo after the new selection is stored and the error flag cleared,
    /// before the mode-specific handling.
    /// </summary>
    [Parameter]
    public EventCallback<EventArgs> NotifySelectionInformationChanged { get; set; }

    /// <summary>
    /// Der innere IFRAME ist fertig geladen.
    /// </summary>
    [Parameter]
    public EventCallback<string> InnerIFrameLoaded2 { get; set; }

    /// <summary>
    /// Raised for every web API notification other than InnerIFrameDOMContentLoaded and
    /// SetFocusToIFrame.
    /// </summary>
    [Parameter]
    public EventCallback<BlazorWebApiCallNotificationReceivedEventArgs> BlazorWebApiCallNotificationReceived { get; set; }

    /// <summary>
    /// Null selection information yields false. BuildRenderTree checks PreviewHasError before this,
    /// so an error panel always wins over the iframe.
    /// </summary>
    private bool wantShowPreviewIFrame => Context.PagesAndPreview != null && !Context.PagesAndPreview.PreviewHasError &&
                                          Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.Page;

    /// <summary>
    /// Verweis auf den Objekt-Referenz für inneren Zugriff innerhalb der Blazor-seitigen DispatchMessage-Dispatcher,
    /// wird in <see cref="OnInitializedAsync"/> gesetzt. Vor Zugriff immer prüfen ob null.
    /// </summary>
    private DotNetObjectReference<InternalPreview>? _dotNetObjectRef { get; set; }

    /// <summary>
    /// The name must match the string the script passes to invokeMethodAsync. The script
    /// stringifies non-string parameters first, so jsonParameters arrives as JSON text.
    /// </summary>
    [JSInvokable]
    public async Task OnMessageFromJavaScriptAsync(string message, string jsonParameters)
    {
        LogAndTraceHelper.LogInfo($"Nachricht von JavaScript an Blazor: '{message}'.");

        // The AddAsync result is not awaited, so the JavaScript caller's await completes as soon
        // as the work is queued, not when subscribers have handled it.
        MainHost.Instance.IdleQueueProcessor.AddAsync($"Nachricht von JavaScript an Blazor: '{message}'.", async () =>
        {
            // The raw strings are passed on unparsed; interpreting JsonParameters is left to the
            // subscribers of OnMessageFromJavaScript.
            var messageModel = new MessageFromJavaScriptModel
            {
                Message = message,
                JsonParameters = jsonParameters
            };

            await Context.Communication.OnMessageFromJavaScript.InvokeAsync(messageModel);
        });

        await Task.CompletedTask;
    }

    /// <summary>
    /// Strings are taken as ready JSON; other objects are serialized indented. The script then
    /// wraps the text as {message, data} and stringifies again. For example, NotifyMadeVisible(3)
    /// yields dataJson {"madeVisibleCount": 3}, which travels as the string value of the data
    /// field.
    /// </summary>
    public async Task PostMessageToInnerIFrame(string message, object data)
    {
        var dataJson = data as string ?? JsonConvert.SerializeObject(data, Formatting.Indented);

        LogAndTraceHelper.LogInfo($"-----\nAbout to notify '{message}' from Blazor for inner IFrame with JSON:\n" +
                                   $"{Zeta.VoyagerLibrary.Core.Logging.Logger.IndentText(dataJson, "    ")}\n-----");
        // If no iframe is in the DOM yet, the script queues the message and this call still
        // completes normally.
        await JSRuntime.InvokeVoidAsync("postMessageToInnerIFrame", message, dataJson);
    }

    /// <summary>
    /// The reference is created here, before the first render, so OnAfterRenderAsync always has one
    /// to register. The routing target and the notification binding are undone or left to
    /// doDispose.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();

        _dotNetObjectRef = DotNetObjectReference.Create(this);
        UICommandRoutingEngine.Current.AddTarget(this);

        // Registers OnNotifyBlazorWebApiCall as the handler for notifications coming from the web
        // API controller.
        Context.Communication.CheckBindNotifyBlazorWebApiCall(OnNotifyBlazorWebApiCall);
    }

    /// <summary>
    /// Each branch only queues work on the idle queue, so this returns a completed task at once,
    /// and the real handling happens later in queue order.
    /// </summary>
    private Task OnNotifyBlazorWebApiCall(string message, object data)
    {
        LogAndTraceHelper.LogInfo($"Received NotifyBlazorWebApiCall from Web API controller: '{message}'.");

        // This is how the iframe reports it has finished loading.
        if (message == "InnerIFrameDOMContentLoaded")
        {
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async () =>
                {
                    // Round-tripping the object through JSON turns whatever shape it has into a
                    // string dictionary, from which only the url entry is read.
                    var dataJson = JsonConvert.SerializeObject(data);
                    var messageReceived = JsonConvert.DeserializeObject<Dictionary<string, string>>(dataJson);
                    var url = messageReceived?["url"];


                    // Inner-IFRAME ist FERTIG geladen:
                    Context.PagesAndPreview.LastLoadedInnerIFrameUrl = url;
                    // LastLoadedInnerIFrameUrl is set before both callbacks so their handlers
                    // already see the new URL.
                    await InnerIFrameLoaded.InvokeAsync(url);
                    await InnerIFrameLoaded2.InvokeAsync(url);

                    // Runs last because a pending selection can only be posted into an iframe that
                    // has loaded.
                    await checkHandleNotifySelectElementIdInInlineEditing();
                });
        }
        else if (message == "SetFocusToIFrame")
        {
            // The script focuses the iframe element and then its contentWindow.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async () =>
                {
                    await JSRuntime.InvokeVoidAsync("setFocusToIFrame");
                });
        }
        else
        {
            // All other notifications go to the parent unchanged. CommandParameters is null when
            // the data serializes to JSON null.
            MainHost.Instance.IdleQueueProcessor.AddAsync(
                $"Nachricht von Web-API-Controller an Blazor InternalPreview: '{message}",
                async () =>
                {
                    var dataJson = JsonConvert.SerializeObject(data);
                    var messageReceived = JsonConvert.DeserializeObject<Dictionary<string, string>>(dataJson);

                    await BlazorWebApiCallNotificationReceived.InvokeAsync(new BlazorWebApiCallNotificationReceivedEventArgs
                    {
                        CommandName = message,
                        CommandParameters = (StringStringDictionary?)messageReceived
                    });
                });
        }

        return Task.CompletedTask;
    }

    protected override async Task OnAfterRenderAsync(bool firstRender)
    {
        await base.OnAfterRenderAsync(firstRender);

        if (firstRender)
        {
            // Set before registration so the registration's own console output already follows the
            // flag.
            await JSRuntime.InvokeVoidAsync("setWantLogToConsole", JSRuntimeExtensions.WantLogToBrowserConsole);

            LogAndTraceHelper.LogInfo("About to register DotNet instance from Blazor to JavaScript.");
            // Registration must happen after the first render, because the script block that
            // defines norvoFenPreview only exists once the markup is in the DOM. Messages the page
            // sends earlier are queued in JavaScript and replayed here.
            await JSRuntime.InvokeVoidAsync("norvoFenPreview.registerDotNetInstance", _dotNetObjectRef);
        }
    }

    #region Functions.

    /// <summary>
    /// Löscht gemerkte Variablen in JavaScript.
    /// </summary>
    private async Task clearLaters()
    {
        LogAndTraceHelper.LogInfo("About to clear later variables in JavaScript.");
        // Empties both JavaScript queues. Messages waiting for a page that is about to be replaced
        // are not delivered to the new one, and iframe messages still waiting for .NET
        // registration are dropped.
        await JSRuntime.InvokeVoidAsync("clearLaters");
    }

    /// <summary>
    /// The order matters: clear the queues, tell the helper a load is starting, add the base URL,
    /// then set the src. OpenInnerIFrameContentUrl skips the first three steps.
    /// </summary>
    public async Task LoadInnerIFrameUrl(string url)
    {
        LogAndTraceHelper.LogInfo("Lade innere IFRAME-URL '" + url + "'.");

        await clearLaters();

        // Ändert die URL/den Dateipfad im inneren iFRAME.
        Context.PagesAndPreview.PreviewHelper?.NotifyInnerIFrameIsLoading();

        var wwwrootUrl = MauiBlazorWebViewPreviewHelper.CheckAddBaseUrl(url);
        await coreDoSetIFrameSourceUrl(wwwrootUrl);
    }

    /// <summary>
    /// Records the last URL requested; it is updated even when the script finds no iframe element.
    /// </summary>
    private string? _iframeSourceUrl;

    /// <summary>
    /// changeIFrameUrl sets the element's src and focuses it. When no zp-iframe element exists,
    /// because the preview shows a panel or is hidden, the script only logs and the displayed
    /// content stays unchanged.
    /// </summary>
    private async Task coreDoSetIFrameSourceUrl(string newIFrameSourceUrl)
    {
        await JSRuntime.LogToBrowserConsoleLog($"[👷🏻\u200D InternalPreview.razor.cs] {nameof(coreDoSetIFrameSourceUrl)}: '{newIFrameSourceUrl}' [1].");

        _iframeSourceUrl = newIFrameSourceUrl;
        await JSRuntime.InvokeVoidAsync(
            "changeIFrameUrl",
            newIFrameSourceUrl);

    }

    /// <summary>
    /// wantShowPreviewIFrame and BuildRenderTree depend on the values stored first, and the
    /// StateHasChanged at the end re-renders with them.
    /// </summary>
    public async Task SetPageSelectionInfo(MauiPageTreeSelectionInformation selectionInformation)
    {
        LogAndTraceHelper.LogInfo($"Setze Vorschau-Info im Auswahl-Modus '{selectionInformation.SelectionMode}' " +
                                   $"auf Seite '{selectionInformation.Page?.Name}', ID #{selectionInformation.Page?.ID ?? -1}, " +
                                   $"Projektordner '{selectionInformation.ProjectFolder?.Name}', ID # {selectionInformation.ProjectFolder?.ID ?? -1}");

        Context.PagesAndPreview.TreeSelectionInformation = selectionInformation;
        Context.PagesAndPreview.PreviewHasError = false;
        await NotifySelectionInformationChanged.InvokeAsync(EventArgs.Empty);

        switch (selectionInformation.SelectionMode)
        {
            case TreeSelectionMode.ProjectFolder:
                // When switching from another branch, the panel has not been rendered yet, so
                // projectFolderInfoPanel is still null and SetVisible is skipped. The closing
                // re-render then creates the panel.
                resetIFrameLogic();

                if (projectFolderInfoPanel != null)
                {
                    await projectFolderInfoPanel.SetVisible(true, true);
                }

                break;

            case TreeSelectionMode.Page:
                // Workaround: Damit die Preview-Seite pro Seite korrekt aktualisiert wird,
                // lösen wir nun wieder den Aufruf von UI-Command 'ShowPageInPreview' aus.
                // Das ist nötig, weil mit IDLE-Queue der Zugriff auf die Remember-TreeSelectionInformation
                // für die PreviewHelper-Instanz nicht stimmt (denn da wird der wahre, letzte Zustand nie abgeholt).
                MainHost.Instance.IdleQueueProcessor.Add($"Rufe UI-Command '{AppCommandTypes.ShowPageInPreview}' via Command Routine Engine auf.",
                    () =>
                    {
                        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(
                            AppCommandTypes.ShowPageInPreview,
                            new UICommandArgs()
                                .SetValue("page", selectionInformation.Page)) ;
                    });

                // Dadurch werden auch die virtuelle Vorschau-HTML-Datei wieder aktualisiert und die Seite neu geladen,
                // wenn es nötig ist.
                break;

            case TreeSelectionMode.None:
                resetIFrameLogic();
                break;

            default:
                // Any other mode throws after the selection has already been stored and the
                // callback raised.
                throw new ArgumentOutOfRangeException(
                    nameof(selectionInformation.SelectionMode),
                    selectionInformation.SelectionMode,
                    null);
        }

        // Goes through InvokeAsync because callers may not be on the renderer's dispatcher.
        await InvokeAsync(StateHasChanged);
    }

    private void resetIFrameLogic()
    {
        // Does nothing while the helper has not been created.
        Context.PagesAndPreview.PreviewHelper?.ResetIFrameLogic();
    }

    #endregion

    /// <summary>
    /// The component registers as a routing target but handles no commands itself.
    /// </summary>
    Control? IUICommandRoutingTarget.ObservableControl => default;

    UICommandResultInformation IUICommandRoutingTarget.CheckCommandEnabled(ref bool isEnabled,
        UICommand command, UICommandArgs args)
    {
        // Reports ContinueRouting for every command, so the engine passes each one on to other
        // targets.
        return UICommandResultInformation.ContinueRouting;
    }

    UICommandResultInformation IUICommandRoutingTarget.ExecuteCommand(UICommand command, UICommandArgs args)
    {
        return UICommandResultInformation.ContinueRouting;
    }

    void IUICommandRoutingTarget.DoUpdateUI(UpdateUIInformation information)
    {
    }

    void IUpdateUI.PerformUpdateUI(object? userState)
    {
    }

    void IUpdateUI.DoUpdateUI(UpdateUIInformation information)
    {
    }

    /// <summary>
    /// Reported as active for as long as the component is registered.
    /// </summary>
    bool IUICommandRoutingTarget.IsCommandRoutingActive => true;

    void IUICommandRoutingTarget.PerformUpdateUI(object? userState)
    {
    }

    /// <summary>
    /// Both dispose paths share doDispose. The reference and the helper are set to null, so a
    /// second call finds nothing left to dispose for them.
    /// </summary>
    public void Dispose()
    {
        doDispose();
    }

    public async ValueTask DisposeAsync()
    {
        doDispose();

        await Task.CompletedTask;
    }

    private void doDispose()
    {
        // The script still holds the old reference in norvoFenPreview.dotNetInstance; calls
        // through it fail once it is disposed, and the message listener's try/catch absorbs that
        // error.
        _dotNetObjectRef?.Dispose();
        _dotNetObjectRef = null;

        UICommandRoutingEngine.Current.RemoveTarget(this);

        // Clearing it in Context makes the PreviewHelper getter build a new helper on next access.
        Context.PagesAndPreview.PreviewHelper?.Dispose();
        Context.PagesAndPreview.PreviewHelper = null;
    }

    /// <summary>
    /// Only stores state and does not re-render. The next render shows PreviewErrorInfoPanel
    /// instead of the iframe until SetPageSelectionInfo clears the flag.
    /// </summary>
    public void ShowError(string errorMessage, string? errorDetails = null)
    {
        Context.PagesAndPreview.PreviewErrorMessage = errorMessage;
        Context.PagesAndPreview.PreviewErrorDetails = errorDetails;
        Context.PagesAndPreview.PreviewHasError = true;
    }

    /// <summary>
    /// Forwards the event unchanged to the parent's callback, as do the other small handlers below.
    /// </summary>
    private async Task OnVorschauAnsichtClicked(PreviewTopMultiBarVorschauPreviewEventArgs e)
    {
        await VorschauAnsichtClicked.InvokeAsync(e);
    }

    private async Task OnLiveAnsichtClicked(PreviewTopMultiBarLivePreviewEventArgs e)
    {
        await LiveAnsichtClicked.InvokeAsync(e);
    }

    private async Task OnSeoCheckClicked(PreviewTopMultiBarSeoCheckEventArgs e)
    {
        await SeoCheckClicked.InvokeAsync(e);
    }

    /// <summary>
    /// Examples: InlineEditing to Wireframe enters with mode Wireframe and no rebuild. Wireframe to
    /// DarstellungDesign enters with mode InlineEditing and no rebuild, because the old tab is
    /// Wireframe. InlineEditing to DarstellungDesign is skipped entirely. Any tab value not listed
    /// in the switch throws.
    /// </summary>
    public void NotifyActiveViewTabChanged(PreviewTopMultiBarActiveViewTabChangedEventArgs e)
    {
        // Wir togglen die Sichtbarkeit von Preview und Wireframe, choosen uns Artikel aber auch
        // gleich neu.
        bool wantBuildCurrentPage = e.NewVisibleTab != PreviewTopMultiBarActiveViewTab.Wireframe &&
                                     e.OldVisibleTab != PreviewTopMultiBarActiveViewTab.Wireframe;

        if (e.NewVisibleTab != PreviewTopMultiBarActiveViewTab.DarstellungDesign ||
            e.OldVisibleTab == PreviewTopMultiBarActiveViewTab.Wireframe)
        {
            var index = e.NewVisibleTab switch
            {
                PreviewTopMultiBarActiveViewTab.InlineEditing => MainWindowInlineEditingMode.InlineEditing,
                PreviewTopMultiBarActiveViewTab.Wireframe => MainWindowInlineEditingMode.Wireframe,
                PreviewTopMultiBarActiveViewTab.DarstellungDesign => MainWindowInlineEditingMode.InlineEditing,
                _ => throw new ArgumentOutOfRangeException()
            };

            togglePreviewVisibility(index, wantBuildCurrentPage);
        }
    }

    private async Task OnShowColumnView(PreviewTopMultiBarShowColumnViewEventArgs e)
    {
        await ShowColumnViewClicked.InvokeAsync(e);
    }

    private async Task OnGeneratePage(PreviewTopMultiBarGeneratePageEventArgs e)
    {
        await GeneratePageClicked.InvokeAsync(e);
    }

    /// <summary>
    /// Neue URL für den inneren IFRAME einstellen. In diesem
    /// wird dann die aktuelle Inline-Editing-Seite angezeigt.
    /// </summary>
    /// <param name="url"></param>
    /// <returns></returns>
    public async Task OpenInnerIFrameContentUrl(string url)
    {
        await coreDoSetIFrameSourceUrl(url);
    }

    private void togglePreviewVisibility(MainWindowInlineEditingMode index, bool wantBuildCurrentPage)
    {
        // The current mode is read from, and written through, a helper built over the current
        // project on each call.
        var vh = new PreviewVisibilityHelper(MainHost.Instance.Project);

        // Returning early skips both the dirty marking and the rebuild when the mode would not
        // change.
        if (vh.Mode == index)
        {
            // Aktuell wird dieser Tab gezeigt.
            return;
        }

        vh.Mode = index;

        // Der Umschalt-Modus auf "InlineEditing" bzw. "Wireframe (kein Editieren möglich)" ist jetzt geändert.
        // Daher alle Seiten auf schmutzig setzen.
        var proj = MainHost.Instance.Project;
        // Every page is marked dirty, but JustMergeNoRebuild means none is rebuilt here; only the
        // optional queued command below builds the current page.
        proj.DependencyManager.SetAllPagesDirty(
            $"Inline-Editing-Sichtbarkeit wurde geändert (Modus: „{vh.Mode}“).",
            PageSetDirtyMode.JustMergeNoRebuild);

        if (wantBuildCurrentPage)
        {
            MainHost.Instance.IdleQueueProcessor.Add("Refresh website.", () =>
            {
                UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage);
            });
        }
    }

    /// <summary>
    /// Das INLINEEDITING ist NOCHMALS gerade von Grund auf NEU geladen worden (für eine neue Seite wegen Komponentenwechsel?).
    /// Prüfen, ob dazu noch Aktionen anstehen oder? Der Kontext dafür ist z.B. ein Aufruf auf Absatz-Ebene,
    /// das Inline-Editing steht noch NICHT bereit, weil noch nicht fertig per Ajax geladen und auch noch von Grund auf neu.
    /// </summary>
    /// <returns>Task.</returns>
    private async Task checkHandleNotifySelectElementIdInInlineEditing()
    {
        // Read and cleared together, so a pending selection is applied at most once, on the first
        // load after SelectInInlineEditingAferLoadContent stored it.
        var elem = Context.PagesAndPreview.InlineEditingSelectAfterLoad;
        Context.PagesAndPreview.InlineEditingSelectAfterLoad = null;

        if (elem != null)
        {
            await SelectInInlineEditingNow(elem);
        }
    }

    public async Task SelectInInlineEditingNow(PageTreeNeedSelectContentInInlineEditingEventArgs e)
    {
        // A None element type or an ID of zero or less posts nothing.
        if (e.ElementType != AreaNodeType.None && e.ElementId > 0)
        {
            await PostMessageToInnerIFrame("selectElementById", new
            {
                elementId = e.ElementId,
                elementType = e.ElementType // AreaNodeType
            });
        }
    }

    /// <summary>
    /// Only stores the request; a second call before the next load replaces the first, and
    /// checkHandleNotifySelectElementIdInInlineEditing consumes it.
    /// </summary>
    public async Task SelectInInlineEditingAferLoadContent(PageTreeNeedSelectContentInInlineEditingEventArgs e)
    {
        Context.PagesAndPreview.InlineEditingSelectAfterLoad = e;
        await Task.CompletedTask;
    }

    public async Task NotifyMadeVisible(int madeVisibleCount)
    {
        // The iframe receives message madeVisible with data {"madeVisibleCount": n}.
        await PostMessageToInnerIFrame("madeVisible", new
        {
            madeVisibleCount
        });
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // The script is emitted on every render, including when Visible is false, so the functions
        // called from C# exist even while the preview is hidden.
        builder.AddMarkupContent(0, previewScriptMarkup);

        if (Visible)
        {
            // Sequence numbers are fixed per branch so the renderer can diff reliably;
            // addConsoleLogCall uses two numbers, so each call skips one.
            addConsoleLogCall(builder, 1, "[👷🏻\u200D InternalPreview.razor] Internal Preview visible. [1]");

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "id", "zp-internal-preview");

            if (Context.PagesAndPreview.PreviewHasError)
            {
                addConsoleLogCall(builder, 5, "[👷🏻\u200D InternalPreview.razor] Preview has error. [2]");

                builder.OpenComponent<PreviewErrorInfoPanel>(7);
                builder.AddComponentReferenceCapture(8, value => renderingErrorInfoPanel = (PreviewErrorInfoPanel)value);
                builder.CloseComponent();
            }
            else if (wantShowPreviewIFrame)
            {
                addConsoleLogCall(builder, 9, "[👷🏻\u200D InternalPreview.razor] Want show preview. [3]");

                // The src starts empty and is set later by changeIFrameUrl. The onload handler
                // flushes messages queued while no iframe existed; posting an empty string sends
                // only the queue.
                builder.AddMarkupContent(11,
                    "<iframe src name=\"zp-iframe\" id=\"zp-iframe\" onload=\"notifyPreviewInnerIFrameLoaded()\"></iframe>");
            }
            else if (Context.PagesAndPreview.TreeSelectionInformation?.SelectionMode == TreeSelectionMode.ProjectFolder)
            {
                addConsoleLogCall(builder, 16, "[👷🏻\u200D InternalPreview.razor] Project folder is selected. [5]");

                builder.OpenComponent<ProjectFolderInfoPanel>(18);
                builder.AddComponentReferenceCapture(19, value => projectFolderInfoPanel = (ProjectFolderInfoPanel)value);
                builder.CloseComponent();
            }
            else
            {
                addConsoleLogCall(builder, 20, "[👷🏻\u200D InternalPreview.razor] Nothing matched. [6]");
            }

            builder.CloseElement();
        }
        else
        {
            addConsoleLogCall(builder, 22, "[👷🏻\u200D InternalPreview.razor] Internal Preview not visible. [7]");
        }
    }

    /// <summary>
    /// Uses sequence for the component and sequence + 1 for its Text parameter, so callers must
    /// leave the next number free.
    /// </summary>
    private static void addConsoleLogCall(RenderTreeBuilder builder, int sequence, string text)
    {
        builder.OpenComponent<QuickClientConsoleLogCall>(sequence);
        builder.AddComponentParameter(sequence + 1, "Text", text);
        builder.CloseComponent();
    }
}
