/*
 * After the first render, starts a background loop that waits until the project, the preview web
 * server, the editor folder and its bundle file are ready and the derived URLs are absolute
 * http(s) URLs. It then imports a JavaScript module on the component's dispatcher and calls its
 * preload function with those URLs and the current skin name. JavaScript failures are retried, any
 * other failure ends the loop, and running out of attempts logs a warning naming the last failure.
 * One cancellation token source ties the loop to the component's lifetime, and DisposeAsync
 * cancels it before disposing the module.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.JSInterop;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.UI.Base;
using NorvoFen.Main.UI.Helper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.PageContent.UI.Articles.ArticleDataInputs.HtmlWysiwygEditor;

/// <summary>
/// Preloads the (large) Froala editor bootstrap so that the first article
/// with a rich-text editor opens noticeably faster.
/// </summary>
sealed public partial class FroalaPreloadComponent : RalvenorComponentBase, IAsyncDisposable
{
	/// <summary>
	/// The delay after a failed attempt also runs after the last one, so giving up takes about 1.5
	/// s + 90 × 2 s = 181.5 s of waiting, plus the time the attempts themselves take.
	/// </summary>
	const int MaxAttempts = 90;
	static readonly TimeSpan InitialDelay = TimeSpan.FromMilliseconds(1500);
	static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(2);

	/// <summary>
	/// The token goes to the runner, both delays and the JavaScript calls, so cancelling it in
	/// DisposeAsync stops the loop wherever it is.
	/// </summary>
	readonly CancellationTokenSource _cts = new();
	/// <summary>
	/// Imported at most once and reused on later retries, then disposed in DisposeAsync.
	/// </summary>
	IJSObjectReference? _module;
	/// <summary>
	/// Ensures at most one preload loop per component instance, even if the first render is
	/// reported more than once.
	/// </summary>
	bool _started;
	bool _disposed;

	protected override Task OnAfterRenderAsync(bool firstRender)
	{
		if (firstRender && !_started)
		{
			_started = true;

			BlazorFireAndForgetTaskRunner.Run("Froala-Editor-Ressourcen vorladen", preloadWhenReadyAsync, _cts.Token);
		}

		return base.OnAfterRenderAsync(firstRender);
	}

	async Task preloadWhenReadyAsync(CancellationToken cancellationToken)
	{
		await Task.Delay(InitialDelay, cancellationToken);

		// Holds the most recent failure for the final warning, and stays null if every attempt
		// only found the context not ready.
		Exception? lastContextException = null;

		for (var attempt = 1; attempt <= MaxAttempts; attempt++)
		{
			cancellationToken.ThrowIfCancellationRequested();

			// False with a null exception means not ready yet; false with an exception means
			// building the context threw.
			if (tryCreatePreloadContext(out var context, out var contextException))
			{
				var preloadException = await tryPreloadOnDispatcherAsync(context, cancellationToken);

				if (preloadException is null)
				{
					LogAndTraceHelper.LogInfo($"Froala-Editor-Ressourcen im Hintergrund vorgeladen (Versuch {attempt}).");

					return;
				}

				// Cancellation is returned as a value rather than thrown, so it is rethrown here
				// only when this component's token is cancelled. Any other
				// OperationCanceledException falls through and is logged as unexpected.
				if (preloadException is OperationCanceledException && cancellationToken.IsCancellationRequested)
				{
					cancellationToken.ThrowIfCancellationRequested();
				}

				// A JavaScript error counts as a temporary failure and is retried; every other
				// exception ends the loop after one warning.
				if (preloadException is JSException jsException)
				{
					lastContextException = jsException;

					LogAndTraceHelper.LogInfo($"Froala-Editor-Preload wird nach fehlgeschlagenem JavaScript-Laden erneut versucht (Versuch {attempt}).");
				}
				else
				{
					LogAndTraceHelper.LogWarn(preloadException, "Froala-Editor-Preload nach unerwartetem Fehler übersprungen.");

					return;
				}
			}
			else
			{
				// Keeps an earlier exception when this attempt was merely not ready and threw
				// nothing.
				lastContextException = contextException ?? lastContextException;
			}

			// The waiting message is logged only on the first failed attempt, not on every retry.
			if (attempt == 1)
			{
				LogAndTraceHelper.LogInfo("Froala-Editor-Preload wartet, bis Projekt-/Preview-Webserver-Kontext verfügbar ist.");
			}

			await Task.Delay(RetryDelay, cancellationToken);
		}

		// Chooses the final warning: no exception means the context never became ready, and a
		// JavaScript error is logged by its message only.
		if (lastContextException is null)
		{
			LogAndTraceHelper.LogWarn("Froala-Editor-Preload übersprungen, weil der Projekt-/Preview-Webserver-Kontext nicht rechtzeitig verfügbar war.");
		}
		else if (lastContextException is JSException jsException)
		{
			LogAndTraceHelper.LogWarn("Froala-Editor-Preload übersprungen, weil die optionalen Ressourcen nicht rechtzeitig geladen werden konnten. Letzter JavaScript-Fehler: " + jsException.Message);
		}
		else
		{
			LogAndTraceHelper.LogWarn(lastContextException, "Froala-Editor-Preload übersprungen, weil der Projekt-/Preview-Webserver-Kontext nicht rechtzeitig verfügbar war.");
		}
	}

	/// <summary>
	/// Runs the import and call through InvokeAsync on the component's dispatcher and returns any
	/// exception instead of throwing it, so the caller decides whether to retry.
	/// </summary>
	async Task<Exception?> tryPreloadOnDispatcherAsync(FroalaPreloadContext context, CancellationToken cancellationToken)
	{
		Exception? preloadException = null;
		
		await InvokeAsync(async () =>
		{
			try
			{
				cancellationToken.ThrowIfCancellationRequested();

				// If the import fails, _module stays null and the next attempt imports again.
				_module ??= await JSRuntime.InvokeAsync<IJSObjectReference>(
							"import", cancellationToken, "./js/froala-interop.js");

				await _module.InvokeVoidAsync("preloadFroalaOnce", cancellationToken, context.BlazorHtmlEditingBaseUrl, context.WebApiServerBaseUrl, context.ExternalPreviewBaseFullAbsoluteUrl, context.ExternalPreviewBaseFullRootAbsoluteUrl, context.InternalPreviewBaseFullAbsoluteUrl, context.Theme);
			}
			catch (Exception ex)
			{
				preloadException = ex;
			}
		});

		return preloadException;
	}

	static bool tryCreatePreloadContext(out FroalaPreloadContext context, out Exception? contextException)
	{
		// Assigns a placeholder so the out parameter is set on every return path that reports
		// false.
		context = new FroalaPreloadContext(string.Empty, null, string.Empty, string.Empty, string.Empty, string.Empty);
		contextException = null;

		try
		{
			var mainHost = MainHost.Instance;
			var htmlEditingFolder = mainHost.FolderStorageManager.BlazorHtmlEditingFolder;
			// Null when the editing folder is null, which the check below then rejects.
			var froalaJsFile = htmlEditingFolder?.CombineFile("froala", "js", "froala_editor-zp.pkgd.min.js");

			if (!mainHost.Project.IsLoaded || !mainHost.PreviewWebServer.IsInitialized)
			{
				return false;
			}

			if (htmlEditingFolder is not { Exists: true })
			{
				return false;
			}

			if (froalaJsFile is not { Exists: true })
			{
				return false;
			}

			// A null result becomes an empty string, which isUsableHttpUrl rejects, so the attempt
			// reports not ready.
			var blazorHtmlEditingBaseUrl = ZspPathHelper.CombineVirtual(mainHost.PreviewWebServer.CoreBaseFullAbsoluteUrl, "blazor-html-editing") ?? string.Empty;
			var internalPreviewBaseFullAbsoluteUrl = mainHost.PreviewWebServer.InternalPreviewBaseFullAbsoluteUrl;

			if (!isUsableHttpUrl(blazorHtmlEditingBaseUrl) ||
				!isUsableHttpUrl(internalPreviewBaseFullAbsoluteUrl))
			{
				return false;
			}

			// The Web API URL may be null, and the theme falls back to "light" when no skin is
			// set.
			context = new FroalaPreloadContext(blazorHtmlEditingBaseUrl,
											   mainHost.ApplicationContext?.MainForm?.Context.InternalKestrelWebApiServerUrl,
											   mainHost.PreviewWebServer.ExternalPreviewBaseFullAbsoluteUrl,
											   mainHost.PreviewWebServer.ExternalPreviewBaseFullRootAbsoluteUrl,
											   internalPreviewBaseFullAbsoluteUrl,
											   ProducerSkinManager.Instance.CurrentSkin?.InternalNameShort ?? "light");

			return true;
		}
		catch (Exception ex)
		{
			contextException = ex;

			return false;
		}
	}

	static bool isUsableHttpUrl(string url)
	{
		if (string.IsNullOrWhiteSpace(url))
		{
			return false;
		}

		if (!Uri.TryCreate(url, UriKind.Absolute, out var uri))
		{
			return false;
		}

		if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
		{
			return false;
		}

		return uri.Port > 0;
	}

	/// <summary>
	/// Safe to call twice because _disposed short-circuits. Cancelling first stops the preload loop
	/// before the module it uses is disposed.
	/// </summary>
	public async ValueTask DisposeAsync()
	{
		if (_disposed)
		{
			return;
		}

		_disposed = true;

		await _cts.CancelAsync();

		if (_module is not null)
		{
			try
			{
				// The module may still be set while a preload call is running, since the loop is
				// only told to stop and is not awaited.
				await _module.DisposeAsync();
			}
			catch (JSDisconnectedException)
			{
				// Die Blazor-Verbindung ist bereits geschlossen – nichts zu tun.
			}
		}

		// Disposed last, after cancellation, so the token is not used after disposal by this
		// method.
		_cts.Dispose();
	}

	
	/// <summary>
	/// Bundles every value passed to the JavaScript preload call for one attempt.
	/// </summary>
	readonly record struct FroalaPreloadContext(string BlazorHtmlEditingBaseUrl, string? WebApiServerBaseUrl, string ExternalPreviewBaseFullAbsoluteUrl, string ExternalPreviewBaseFullRootAbsoluteUrl, string InternalPreviewBaseFullAbsoluteUrl, string Theme);
}
