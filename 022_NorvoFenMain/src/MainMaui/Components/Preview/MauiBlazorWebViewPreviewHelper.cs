using Microsoft.AspNetCore.Components;
using System.IO;

using System;
using System.Threading.Tasks;
using NorvoFen.Main.NativeToWeb.Interop;
using NorvoFen.Main.MainMaui.MainWindow.Context;
using NorvoFen.Main.Main.RightPreviewing.UrlHandling;
using NorvoFen.CommonInterfaces;
using ZetaShortPaths;

namespace NorvoFen.Main.MainMaui.Components.Preview
{
	public sealed class MauiBlazorWebViewPreviewHelper : IDisposable, IAsyncDisposable
	{
		/// <summary>
		/// Static, so it is shared by all instances: it is true only until the first
		/// loadInnerIFrameUrl call, and no shown code sets it back.
		/// </summary>
		private static bool IsFirstLoadUrlInNewProject { get; set; } = true;

		private readonly InternalPreview _internalPreview;
		private readonly MainFormContext _context;

		public MauiBlazorWebViewPreviewHelper(InternalPreview internalPreview, MainFormContext context)
		{
			_internalPreview = internalPreview;
			_context = context;
			// InternalPreview raises this callback when the inner frame finishes loading, with
			// this helper as the receiver.
			_internalPreview.InnerIFrameLoaded = EventCallback.Factory.Create<string>(this, InnerIFrameLoaded);
		}

		/// <summary>
		/// Clearing EverLoadedInnerIFrame makes the next ShowFile navigate even for an unchanged
		/// file, and makes loadInnerIFrameUrl open the URL instead of posting a reload.
		/// </summary>
		public void NotifyInnerIFrameIsLoading()
		{
			_context.PagesAndPreview.EverLoadedInnerIFrame = false;
		}

		/// <summary>
		/// Marks the frame as loaded, then uses up any pending UrlToReloadInInnerIFrame. The field
		/// is cleared before the reload, so the load event that follows finds it empty. Returns
		/// true only when a reload was sent.
		/// </summary>
		private async Task<bool> InnerIFrameLoaded(string url)
		{
			_context.PagesAndPreview.EverLoadedInnerIFrame = true;

			if (!string.IsNullOrEmpty(_context.PagesAndPreview.UrlToReloadInInnerIFrame))
			{
				string? urlToReload = _context.PagesAndPreview.UrlToReloadInInnerIFrame;
				_context.PagesAndPreview.UrlToReloadInInnerIFrame = null;
				await doReloadInnerIFrameUrl(urlToReload);
				return true;
			}
			else
			{
				return false;
			}
		}

		public async Task ShowFile(
			string previewFilePathInput,
			string previewHttpUrlInput,
			bool rendered,
			string? anchorNameInput,
			bool needPhpInput)
		{
			LogAndTraceHelper.LogInfo(
				$"[DOM&CO] Entering 'ShowFile' with previewFilePathInput '{previewFilePathInput}', " +
				$"previewHttpUrl '{previewHttpUrlInput}', rendered '{rendered}'.");
			if (_context.PagesAndPreview.TreeSelectionInformation == null)
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] Ignoring 'ShowFile' because no selection information set yet.");
				return;
			}

			// IsDuringFillPage guards against reentry: a call that arrives while another is still
			// awaiting is dropped, not queued. The finally block clears it even when URL building
			// or navigation throws.
			if (!_context.PagesAndPreview.IsDuringFillPage)
			{
				_context.PagesAndPreview.IsDuringFillPage = true;
				try
				{
					string unchangedPreviewFilePath = previewFilePathInput;
					CoreMakeFullUrlResult result = PreviewUrlGenerator.CoreMakeFullUrl(
						previewFilePathInput, previewHttpUrlInput, anchorNameInput, needPhpInput);
					string previewFilePathOutput = result.PreviewFilePath;
					if (!string.IsNullOrEmpty(result.PreviewFilePath))
					{
						// The path is lowercased so the comparison with LastPreviewFilePath
						// ignores case.
						string newLowerPreviewFilePath = result.PreviewFilePath.ToLowerInvariant();
						DateTime newPreviewFileDate = System.IO.File.GetLastWriteTime(result.PreviewFilePath);
						bool sameFilePath = _context.PagesAndPreview.LastPreviewFilePath != null
							&& _context.PagesAndPreview.LastPreviewFilePath == newLowerPreviewFilePath;
						// Navigation is needed when the frame never loaded, the path differs, the
						// caller reports a fresh render, or the file is newer than the last one
						// shown. Example: same path, frame loaded, rendered false and an unchanged
						// timestamp gives false, so only the state below is refreshed.
						bool needNavigateInnerIFrame =
							(!_context.PagesAndPreview.EverLoadedInnerIFrame
								|| _context.PagesAndPreview.LastPreviewFilePath != newLowerPreviewFilePath)
							|| rendered || _context.PagesAndPreview.PreviewFilePathDate < newPreviewFileDate;
						// Stored even when there is no navigation, so the next call compares
						// against this file and its timestamp.
						_context.PagesAndPreview.LastPreviewFilePath = newLowerPreviewFilePath;
						_context.PagesAndPreview.LastPreviewHttpUrl = result.PreviewHttpUrl;
						_context.PagesAndPreview.PreviewFilePathDate = newPreviewFileDate;
						if (needNavigateInnerIFrame)
						{
							_context.PagesAndPreview.NeedFollowLinksIntoTree = false;
							LogAndTraceHelper.LogInfo($"[DOM&CO] Inside navigate async to URL '{result.PreviewHttpUrl}'.");
							await loadInnerIFrameUrl(result.PreviewHttpUrl, result.AnchorName, sameFilePath);
						}
						else
						{
							LogAndTraceHelper.LogInfo($"[DOM&CO] No navigate async to URL '{result.PreviewHttpUrl}'.");
						}
					}
					else
					{
						// An empty resolved path counts as a missing file; the error shows both
						// the input path and the resolved path.
						LogAndTraceHelper.LogInfo(
							$"[DOM&CO] Zeige Vorschau-Fehlermeldung, weil initialer Vorschau-Dateipfad " +
							$"„{unchangedPreviewFilePath}“ → „{previewFilePathOutput}“ nicht vorhanden oder leer ist.");
						string str = $"„{unchangedPreviewFilePath}“  →  „{previewFilePathOutput}“ →  '(null)'.";
						_internalPreview.ShowError(NorvoFen.Main.Properties.Resources.Str_UIMain_TheFileWasNotFound, str);
					}
				}
				finally
				{
					_context.PagesAndPreview.IsDuringFillPage = false;
				}
			}
			else
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] Skipping 'ShowFile' because currently filling page.");
			}
		}

		public async Task ShowRenderingError(RuntimeBusinessLogic.Webbing.Pages.WebPage page, Exception x)
		{
			if (_context.PagesAndPreview.TreeSelectionInformation == null)
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] Ignoring 'ShowRenderingError' because no selection information set yet.");
				return;
			}

			string newLowerPreviewFilePath = $"internal://RenderingError_Page_{page?.ID ?? 0}_{x?.Message.GetHashCode() ?? 0}";

			if (_context.PagesAndPreview.LastPreviewFilePath != newLowerPreviewFilePath)
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] Navigate async to URL '{newLowerPreviewFilePath}'.");
				_context.PagesAndPreview.LastPreviewFilePath = newLowerPreviewFilePath;
				_internalPreview.ShowError(x?.Message, null);
			}
			else
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] No navigate async to URL '{newLowerPreviewFilePath}'.");
			}

			await Task.CompletedTask;
		}

		public async Task CheckDoUpdatePreview(string anchorName, bool needPhp)
		{
			if (_context.PagesAndPreview.TreeSelectionInformation == null)
			{
				LogAndTraceHelper.LogInfo($"[DOM&CO] Ignoring 'CheckDoUpdatePreview' because no selection information set yet.");
				return;
			}

			LogAndTraceHelper.LogInfo($"[DOM&CO] Before async call of check do update preview '" + anchorName + "'.");
			if (_context.PagesAndPreview.LastPreviewFilePath.StartsWithNoCase("internal://"))
			{
				if (_context.PagesAndPreview.TreeSelectionInformation == null)
				{
					throw new InvalidOperationException("SelectionInformation ist NULL.");
				}
				await _internalPreview.SetPageSelectionInfo(_context.PagesAndPreview.TreeSelectionInformation);
			}
			else
			{
				// Aufruf reload-Vorschau-URL.
				await ShowFile(
					_context.PagesAndPreview.LastPreviewFilePath,
					_context.PagesAndPreview.LastPreviewHttpUrl ?? string.Empty,
					rendered: false, anchorName, needPhp
				);
			}
		}

		private async Task loadInnerIFrameUrl(string url, string? anchor, bool sameFile)
		{
			LogAndTraceHelper.LogInfo($"[DOM&CO] Load URL '{url}', anchor = '{anchor}', sameFile = '{sameFile}'.");

			// Reads the static flag and clears it, so only the first call since startup sees true.
			bool firstLoadUrlInNewProject = IsFirstLoadUrlInNewProject;
			IsFirstLoadUrlInNewProject = false;

			// A reload message is used only when the frame has loaded before and either the same
			// file is shown again or this is the first load. Example: loaded, different file, not
			// first, so the anchored URL is opened.
			bool needReloadInstead = _context.PagesAndPreview.EverLoadedInnerIFrame && (sameFile || firstLoadUrlInNewProject);
			if (needReloadInstead)
			{
				await doReloadInnerIFrameUrl(url);
			}
			else
			{
				// The base URL is added before the anchor so the query comes ahead of the
				// fragment; the second CheckAddBaseUrl call in coreOpenInnerIFrameContentUrl then
				// finds apibaseurl= already there and changes nothing.
				string anchorAppendedUrl = PreviewUrlGenerator.AppendAnchor(CheckAddBaseUrl(url), anchor);
				await coreOpenInnerIFrameContentUrl(anchorAppendedUrl);
			}
		}

		private async Task doReloadInnerIFrameUrl(string url)
		{
			LogAndTraceHelper.LogInfo($"[DOM&CO] Reload inner IFrame URL '{url}'.");
			await _internalPreview.PostMessageToInnerIFrame("reloadInnerIFrameUrl", new
			{
				url = CheckAddBaseUrl(url),
			});
		}

		public static string CheckAddBaseUrl(string url)
		{
			if (string.IsNullOrEmpty(url))
			{
				return url;
			}

			if (!url.Contains("apibaseurl="))
			{
				string baseUrl = NorvoFen.Main.AppHost.MainHost.Instance.ApplicationContext?.MainForm?.Context.InternalKestrelWebApiServerUrl ?? string.Empty;
				// It will be appended at the end.
				url = url.TrimEnd('?', '&');
				url = url + (url.Contains('?') ? '&' : '?') + "apibaseurl=" + System.Net.WebUtility.UrlEncode(baseUrl);
			}

			return url;
		}

		private async Task coreOpenInnerIFrameContentUrl(string url)
		{
			string urlToSetInFrame = CheckAddBaseUrl(url);
			await _internalPreview.OpenInnerIFrameContentUrl(urlToSetInFrame);
		}

		public async ValueTask DisposeAsync()
		{
			doDispose();
			await ValueTask.CompletedTask;
		}

		public void Dispose()
		{
			doDispose();
		}

		private void doDispose()
		{
		}

		/// <summary>
		/// After this the next ShowFile always navigates, because EverLoadedInnerIFrame is false
		/// and LastPreviewFilePath is null.
		/// </summary>
		public void ResetIFrameLogic()
		{
			_context.PagesAndPreview.IsDuringFillPage = false;
			_context.PagesAndPreview.EverLoadedInnerIFrame = false;
			_context.PagesAndPreview.ContentUrlToOpenInInnerIFrame = null;
			_context.PagesAndPreview.UrlToReloadInInnerIFrame = null;
			_context.PagesAndPreview.LastPreviewFilePath = null;
			_context.PagesAndPreview.LastPreviewHttpUrl = null;
			_context.PagesAndPreview.PreviewFilePathDate = DateTime.MinValue;
			_context.PagesAndPreview.NeedFollowLinksIntoTree = false;
		}
	}
}
