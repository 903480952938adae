/*
 * Carries calls between the editor and the page script in both directions. Host-to-script calls go
 * through the script's notifyFromHost function with a method name and a JSON parameter. They are
 * dropped unless the browser is initialized, present and not on about:blank. Procedures may fire
 * and forget, while a function returns the script's result and must be called on a foreground
 * thread. Script-to-host calls arrive through DispatchScriptCall, which maps textChanged and
 * initialized to the owner editor on the UI thread and answers with {}.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using Zeta.VoyagerLibrary.Core.Logging;
using Zeta.VoyagerLibrary.Core.WinForms.Common;
using ZetaAsync;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.Html.WebView2;
using NorvoFen.Main.Main.HtmlPreviewing.ScriptCommunication;
using NorvoFen.Main.WebAccess;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.Articles.ArticleDataInputs.SyntaxColoringEditor.EditorBrowserScriptCommunication
{
    internal sealed class SyntaxEditorGetSetScriptCommunicator
    {
        /// <summary>
        /// The editor whose BrowserInfo gates every script call and which receives the script's
        /// callbacks.
        /// </summary>
        private BrowserBasedSyntaxColoringEditor _owner;

        public SyntaxEditorGetSetScriptCommunicator(
            BrowserBasedSyntaxColoringEditor owner
        )
        {
            this._owner = owner;
        }

        /// <summary>
        /// Fire-and-forget: returns before the script runs. From a background thread the call is
        /// queued to the UI thread without blocking; otherwise it starts on the current thread.
        /// </summary>
        public void CallScriptProcedure(string methodName, string jsonParameter)
        {
            LogAndTraceHelper.LogInfo("-----");
            LogAndTraceHelper.LogInfo("About to notify Chromium with procedure „" + methodName + "“ and JSON:");
            LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
            LogAndTraceHelper.LogInfo("-----");

            if (this._owner.BrowserInfo is { IsBrowserInitialized: true })
            {
	            if (
		            this._owner.BrowserInfo?.Browser != null
		            && !"about:blank".EqualsNoCase(this._owner.BrowserInfo.Browser.Source.ToString())
	            )
	            {
		            var browser = this._owner.BrowserInfo.Browser;
		            if (Thread.CurrentThread.IsBackground)
		            {
			            this._owner.InvokeNonBlockingOnUiThread(() =>
			            {
				            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
				            {
					            await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", methodName, jsonParameter);
				            });
			            });
		            }
		            else
		            {
			            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
			            {
				            await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", methodName, jsonParameter);
			            });
		            }
	            }
            }
        }

        /// <summary>
        /// Awaits the script only when called on a foreground thread; from a background thread it
        /// queues the call to the UI thread and completes without waiting for it.
        /// </summary>
        public async Task CallScriptProcedureAsync(string methodName, string jsonParameter)
        {
            LogAndTraceHelper.LogInfo("-----");
            LogAndTraceHelper.LogInfo("About to notify Chromium with procedure „" + methodName + "“ and JSON:");
            LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
            LogAndTraceHelper.LogInfo("-----");

            if (this._owner.BrowserInfo is { IsBrowserInitialized: true })
            {
	            if (
		            this._owner.BrowserInfo?.Browser != null
		            && !"about:blank".EqualsNoCase(this._owner.BrowserInfo.Browser.Source.ToString())
	            )
	            {
		            var browser = this._owner.BrowserInfo.Browser;
		            if (Thread.CurrentThread.IsBackground)
		            {
			            this._owner.InvokeNonBlockingOnUiThread(() =>
			            {
				            AsyncHelper.RunSyncFireAndForgetSimple(async () =>
				            {
					            await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", methodName, jsonParameter);
				            });
			            });
		            }
		            else
		            {
			            await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", methodName, jsonParameter);
		            }
	            }
            }
        }

        /// <summary>
        /// Returns an empty string when the browser isn't ready, and throws
        /// InvalidOperationException when called from a background thread.
        /// </summary>
        public async Task<string> CallScriptFunctionAsync(string methodName, string jsonParameter = null)
        {
            LogAndTraceHelper.LogInfo("-----");
            LogAndTraceHelper.LogInfo("About to call Chromium with function „" + methodName + "“ and JSON:");
            LogAndTraceHelper.LogInfo(Logger.IndentText(jsonParameter, "    "));
            LogAndTraceHelper.LogInfo("-----");

            string result = string.Empty;
            if (this._owner.BrowserInfo is { IsBrowserInitialized: true })
            {
	            if (
		            this._owner.BrowserInfo?.Browser != null
		            && !"about:blank".EqualsNoCase(this._owner.BrowserInfo.Browser.Source.ToString())
	            )
	            {
		            var browser = this._owner.BrowserInfo.Browser;
		            if (Thread.CurrentThread.IsBackground)
		            {
			            throw new InvalidOperationException("Muss aus Vordergrund-Thread aufgerufen werden.");
		            }
		            else
		            {
			            result = await WebView2Helper.ExecuteScriptFunctionAsync(browser, "notifyFromHost", methodName, jsonParameter);
			            LogAndTraceHelper.LogInfo(result ?? "");
		            }
	            }
            }

            return result;
        }

        /// <summary>
        /// Unknown function names throw UnhandledHostApiCallException, which the bound object logs
        /// and rethrows to the script.
        /// </summary>
        public string DispatchScriptCall(string function, string key)
        {
            return function switch
            {
	            "textChanged" => this.handleTextChanged(key),
	            "initialized" => this.handleInitialized(),
	            _ => throw new UnhandledHostApiCallException(function),
            };
        }

        private string handleTextChanged(string key)
        {
	        // key must be a JSON object such as {"text":"abc"}; parsing fails on anything else,
	        // and a missing text property passes null to the owner.
	        var json = JObject.Parse(key);

	        // The owner's state is changed on the UI thread; the script gets {} as its answer.
	        this._owner.InvokeOnUiThread(() =>
	        {
		        var o = this._owner;
		        o.HandleTextChanged(json["text"]?.Value<string>());
	        });
	        return "{}";
        }

        private string handleInitialized()
        {
	        // Marks the editor as ready and flushes its buffered text and language, on the UI
	        // thread.
	        this._owner.InvokeOnUiThread(this._owner.HandleInitialized);
	        return "{}";
        }
    }
}
