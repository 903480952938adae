/*
 * Drives the preview pane's inner iframe: it turns a selected file into a preview URL, decides
 * whether the iframe needs to load it, and sends either a soft in-page reload or a full navigation
 * to InternalPreview. State is kept in the shared _context.PagesAndPreview (last path, HTTP URL,
 * file date, load and fill flags), so ShowFile, CheckDoUpdatePreview, InnerIFrameLoaded and
 * ResetIFrameLogic all read and write the same fields. ShowFile runs one fill at a time and
 * retries briefly while another is in progress. Every URL passed to the iframe gets an
 * "apibaseurl" query parameter added before any fragment.
 */
using Microsoft.AspNetCore.Components;
using System;
using System.Net;
using System.IO;
using System.Threading.Tasks;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main.AppHost;
using NorvoFen.Main.Preview.UrlHandling;
using NorvoFen.Main.Properties;
using NorvoFen.Main.Shell.MainWindow.Context;
using ZetaShortPaths;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;

namespace NorvoFen.Main.Preview.UI
{
    public sealed class PreviewWebViewHelper : IDisposable, IAsyncDisposable
    {
        /// <summary>
        /// Query parameter name that AppendIntendedPreviewLoadMarker adds with the value "1".
        /// </summary>
        public const string IntendedPreviewLoadQueryParameterName = "zpintendedpreviewload";

        /// <summary>
        /// Static and private, so it is shared by all instances. Only loadInnerIFrameUrl changes
        /// it, setting it to false, so it reads true for just the first call in the process.
        /// </summary>
        private static bool IsFirstLoadUrlInNewProject
        {
            get;
            set;
        } = true;

        private readonly InternalPreview _internalPreview;
        private readonly MainFormContext _context;

        /// <summary>
        /// Together with the delay below, a busy fill makes ShowFile wait at most 8 × 125 = 1000 ms
        /// before it gives up.
        /// </summary>
        private const int ShowFileFillPageRetryLimit = 8;
        private const int ShowFileFillPageRetryDelayMilliseconds = 125;

        public PreviewWebViewHelper(InternalPreview internalPreview, MainFormContext context)
        {
            _internalPreview = internalPreview;
            _context = context;
            // Routes the preview component's inner-iframe load notifications to InnerIFrameLoaded.
            _internalPreview.InnerIFrameLoaded = EventCallback.Factory.Create<string>(this, InnerIFrameLoaded);
        }

        /// <summary>
        /// Called before every hard navigation, so InnerIFrameLoaded can later show that the new
        /// page really finished loading.
        /// </summary>
        public void NotifyInnerIFrameIsLoading()
        {
            _context.PagesAndPreview.EverLoadedInnerIFrame = false;
        }

        /// <summary>
        /// The pending reload URL is cleared before the reload is awaited, so the load event that
        /// follows does not start the same reload again. Returns true only when such a reload was
        /// sent.
        /// </summary>
        private async Task<bool> InnerIFrameLoaded(string url)
        {
            _context.PagesAndPreview.EverLoadedInnerIFrame = true;

            if (!string.IsNullOrEmpty(_context.PagesAndPreview.UrlToReloadInInnerIFrame))
            {
                var url2 = _context.PagesAndPreview.UrlToReloadInInnerIFrame;
                _context.PagesAndPreview.UrlToReloadInInnerIFrame = null;
                await doReloadInnerIFrameUrl(url2);
                return true;
            }
            return false;
        }

        public async Task ShowFile(
            string previewFilePathInput,
            string previewHttpUrlInput,
            bool rendered,
            string? anchorNameInput,
            bool needPhpInput,
            bool forceReload = false)
        {
            // Starts with a retry count of 0. Retries happen inside ShowFileCore.
            await ShowFileCore(previewFilePathInput, previewHttpUrlInput, rendered, anchorNameInput, needPhpInput, forceReload, 0);
        }

        private async Task ShowFileCore(
            string previewFilePathInput,
            string previewHttpUrlInput,
            bool rendered,
            string? anchorNameInput,
            bool needPhpInput,
            bool forceReload,
            int fillPageRetryCount)
        {
            LogAndTraceHelper.LogInfo(
                "[DOM&CO] Entering 'ShowFile' with previewFilePathInput '" + previewFilePathInput +
                "', previewHttpUrl '" + previewHttpUrlInput +
                "', rendered '" + rendered +
                "', forceReload '" + forceReload +
                "', fillPageRetryCount '" + fillPageRetryCount + "'.");

            // Until a tree selection exists there is nothing to preview, so the call is dropped
            // instead of queued.
            if (_context.PagesAndPreview.TreeSelectionInformation == null)
            {
                LogAndTraceHelper.LogInfo("[DOM&CO] Ignoring 'ShowFile' because no selection information set yet.");
                return;
            }

            // Fill guard. Concurrent calls, including ones arriving while this call awaits the
            // iframe load, take the retry branch instead of overlapping.
            if (!_context.PagesAndPreview.IsDuringFillPage)
            {
                _context.PagesAndPreview.IsDuringFillPage = true;
                try
                {
                    string previewFilePathInputLocal = previewFilePathInput;

                    var localFileUrl = PreviewUrlGenerator.CoreMakeFullUrl(
                            previewFilePathInput,
                            previewHttpUrlInput,
                            anchorNameInput,
                            needPhpInput);

                    // Kept so the error message below can show the resolved path next to the input
                    // path.
                    string realPath = localFileUrl.PreviewFilePath;

                    if (!string.IsNullOrEmpty(localFileUrl.PreviewFilePath))
                    {
                        _context.PagesAndPreview.PreviewHasError = false;
                        _context.PagesAndPreview.PreviewErrorMessage = null;
                        _context.PagesAndPreview.PreviewErrorDetails = null;

                        // Lower-cased so that paths differing only in case count as the same file.
                        var previewFilePathToLog = localFileUrl.PreviewFilePath.ToLowerInvariant();
                        var lastWriteTime = System.IO.File.GetLastWriteTime(localFileUrl.PreviewFilePath);

                        // Computed before LastPreviewFilePath is overwritten at the next step, so
                        // it compares against the previous preview.
                        bool sameFile = _context.PagesAndPreview.LastPreviewFilePath != null &&
                            _context.PagesAndPreview.LastPreviewFilePath == previewFilePathToLog;

                        // True means "navigate". Example: the iframe has loaded, the path is
                        // unchanged, rendered and forceReload are false, and the file has not been
                        // written since the stored date, so the result is false and nothing loads.
                        bool isCached =
                            ((!_context.PagesAndPreview.EverLoadedInnerIFrame ||
                               _context.PagesAndPreview.LastPreviewFilePath != previewFilePathToLog) ||
                             rendered ||
                             forceReload ||
                             _context.PagesAndPreview.PreviewFilePathDate < lastWriteTime);

                        // Stored even when no navigation happens, so the next call compares
                        // against this file and its current write time.
                        _context.PagesAndPreview.LastPreviewFilePath = previewFilePathToLog;
                        _context.PagesAndPreview.LastPreviewHttpUrl = localFileUrl.PreviewHttpUrl;
                        _context.PagesAndPreview.PreviewFilePathDate = lastWriteTime;

                        if (isCached)
                        {
                            _context.PagesAndPreview.NeedFollowLinksIntoTree = false;
                            LogAndTraceHelper.LogInfo("[DOM&CO] Inside navigate async to URL '" + localFileUrl.PreviewHttpUrl + "'.");
                            await loadInnerIFrameUrl(localFileUrl.PreviewHttpUrl, localFileUrl.AnchorName, sameFile, forceReload);
                        }
                        else
                        {
                            LogAndTraceHelper.LogInfo("[DOM&CO] No navigate async to URL '" + localFileUrl.PreviewHttpUrl + "'.");
                        }
                    }
                    else
                    {
                        LogAndTraceHelper.LogInfo(
                            "[DOM&CO] Zeige Vorschau-Fehlermeldung, weil initialer Vorschau-Dateipfad " +
                            "„" + previewFilePathInputLocal + "“ → „" + realPath + "“ nicht vorhanden oder leer ist.");
                        string error2 = "„" + previewFilePathInputLocal + "“" + "  →  „" + realPath + "“" + " →  '(null)'.";
                        _internalPreview.ShowError(Resources.Str_UIMain_TheFileWasNotFound, error2);
                    }
                }
                finally
                {
                    // Reset in finally so an exception does not leave later ShowFile calls
                    // retrying and then skipping.
                    _context.PagesAndPreview.IsDuringFillPage = false;
                }
            }
            else
            {
                // With fillPageRetryCount running 0..7, up to eight delayed retries happen. The
                // call made with count 8 logs and gives up.
                if (fillPageRetryCount < ShowFileFillPageRetryLimit)
                {
                    LogAndTraceHelper.LogInfo(
                        "[DOM&CO] Delaying 'ShowFile' because currently filling page.");
                    await Task.Delay(ShowFileFillPageRetryDelayMilliseconds);
                    await ShowFileCore(
                        previewFilePathInput,
                        previewHttpUrlInput,
                        rendered,
                        anchorNameInput,
                        needPhpInput,
                        forceReload,
                        fillPageRetryCount + 1);
                }
                else
                {
                    LogAndTraceHelper.LogInfo(
                        "[DOM&CO] Skipping 'ShowFile' because currently filling page after retries.");
                }
                // wir dürfen nicht „einfach so“ eine neue Datei anzeigen, weil wir noch mitten im Synchronisieren sind
            }

         }

        public async Task ShowRenderingError(WebPage page, Exception ex)
        {
            if (_context.PagesAndPreview.TreeSelectionInformation == null)
            {
                LogAndTraceHelper.LogInfo("[DOM&CO] Ignoring 'ShowRenderingError' because no selection information set yet.");
                return;
            }

            // Builds a pseudo path from the page ID and the message hash (0 for a null page or
            // exception). The same error on the same page gives the same path.
            string previewFilePathInput = "internal://RenderingError_Page_" + (page?.ID ?? 0) + "_" + (ex?.Message.GetHashCode() ?? 0);

            // Despite its name, this is true when the path differs from the last one. The error is
            // shown only then, so a repeated identical error is not shown again.
            bool sameFile = _context.PagesAndPreview.LastPreviewFilePath != previewFilePathInput;

            bool isCached = sameFile;
            if (isCached)
            {
                LogAndTraceHelper.LogInfo("[DOM&CO] Navigate async to URL '" + previewFilePathInput + "'.");
                _context.PagesAndPreview.LastPreviewFilePath = previewFilePathInput;
                _internalPreview.ShowError(ex?.Message, null);
            }
            else
            {
                LogAndTraceHelper.LogInfo("[DOM&CO] No navigate async to URL '" + previewFilePathInput + "'.");
            }

            await Task.CompletedTask;
        }

        public async Task CheckDoUpdatePreview(string anchorName, bool needPhp)
        {
            var selectionInformation = _context.PagesAndPreview.TreeSelectionInformation;
            if (selectionInformation == null)
            {
                LogAndTraceHelper.LogInfo("[DOM&CO] Ignoring 'CheckDoUpdatePreview' because no selection information set yet.");
                return;
            }

            LogAndTraceHelper.LogInfo("[DOM&CO] Before async call of check do update preview '" + anchorName + "'.");
            var previewFilePath = _context.PagesAndPreview.LastPreviewFilePath;
            if (string.IsNullOrWhiteSpace(previewFilePath))
            {
                LogAndTraceHelper.LogInfo(
                    "[DOM&CO] Aktualisiere Vorschau über aktuelle Baumselektion, " +
                    "weil noch kein Vorschau-Dateipfad bekannt ist.");
                await _internalPreview.SetPageSelectionInfo(selectionInformation);
            }
            else if (previewFilePath.StartsWithNoCase("internal://"))
            {
                await _internalPreview.SetPageSelectionInfo(selectionInformation);
            }
            else
            {
                await ShowFile(
                    previewFilePath,
                    _context.PagesAndPreview.LastPreviewHttpUrl ?? string.Empty,
                    false,
                    anchorName,
                    needPhp,
                    false);
            }
        }

        /// <summary>
        /// The soft path posts a reload message and does not append the anchor. The hard path
        /// navigates to the URL with the anchor and marks the iframe as loading.
        /// </summary>
        private async Task loadInnerIFrameUrl(string url, string anchor, bool sameFile, bool forceReload = false)
        {
            LogAndTraceHelper.LogInfo($"[DOM&CO] Load URL '{url}', anchor = '{anchor}', sameFile = '{sameFile}', forceReload = '{forceReload}'.");

            // Read and cleared together so that only the first load in the process takes this
            // value as true.
            bool isFirstLoadUrlInNewThisProject = IsFirstLoadUrlInNewProject;
            IsFirstLoadUrlInNewProject = false;

            LogAndTraceHelper.LogInfo(
                "[WF-RELOAD] loadInnerIFrameUrl: EverLoadedInnerIFrame '" + _context.PagesAndPreview.EverLoadedInnerIFrame +
                "', forceReload '" + forceReload +
                "', sameFile '" + sameFile +
                "', isFirstLoad '" + isFirstLoadUrlInNewThisProject + "'.");
            // A soft reload needs an iframe that has loaded at least once. forceReload always
            // takes the hard path.
            if (_context.PagesAndPreview.EverLoadedInnerIFrame && !forceReload && ((sameFile) || isFirstLoadUrlInNewThisProject))
            {
                LogAndTraceHelper.LogInfo("[WF-RELOAD] loadInnerIFrameUrl: Weicher Reload-Pfad (doReloadInnerIFrameUrl).");
                await doReloadInnerIFrameUrl(url);
            }
            else
            {
                var urlToNavigate = PreviewUrlGenerator.AppendAnchor(url, anchor);

                LogAndTraceHelper.LogInfo(
                    "[WF-RELOAD] loadInnerIFrameUrl: Harter Pfad (coreOpenInnerIFrameContentUrl) mit URL '" +
                    urlToNavigate + "'.");

                await coreOpenInnerIFrameContentUrl(urlToNavigate);
            }
        }

        private async Task doReloadInnerIFrameUrl(string url)
        {
            LogAndTraceHelper.LogInfo("[DOM&CO] Reload inner IFrame URL '" + url + "'.");
            // Runs inside the iframe's page through a posted message. The URL still gets the API
            // base parameter.
            await _internalPreview.PostMessageToInnerIFrame("reloadInnerIFrameUrl", new { url = CheckAddBaseUrl(url) });
        }

        public static string AppendIntendedPreviewLoadMarker(string url)
        {
            return AppendQueryParameterBeforeFragmentIfMissing(
                url,
                IntendedPreviewLoadQueryParameterName,
                "1");
        }

        /// <summary>
        /// Returns null or empty input unchanged. The server URL is URL-encoded, and an empty
        /// string is used when no main form context is available.
        /// </summary>
        public static string CheckAddBaseUrl(string url)
        {
            if(string.IsNullOrEmpty(url))
            {
                return url;
            }

            string baseApiUrl = MainHost.Instance.ApplicationContext?.MainForm?.Context.InternalKestrelWebApiServerUrl ?? string.Empty;

            return AppendQueryParameterBeforeFragmentIfMissing(
                url,
                "apibaseurl",
                WebUtility.UrlEncode(baseApiUrl));
        }

        /// <summary>
        /// Example: "p.html?x=1#top" becomes "p.html?x=1&amp;apibaseurl=v#top". "p.html?" first
        /// loses its trailing '?' and becomes "p.html?apibaseurl=v".
        /// </summary>
        private static string AppendQueryParameterBeforeFragmentIfMissing(
            string url,
            string parameterName,
            string parameterValue)
        {
            if (string.IsNullOrEmpty(url))
            {
                return url;
            }

            int fragmentIndex = url.IndexOf('#');
            string baseUrl = fragmentIndex >= 0 ? url.Substring(0, fragmentIndex) : url;
            string fragment = fragmentIndex >= 0 ? url.Substring(fragmentIndex) : string.Empty;
            // Case-insensitive substring test on the part before '#'. If "name=" appears anywhere
            // there, the URL is returned unchanged.
            if (baseUrl.Contains(parameterName + "=", StringComparison.OrdinalIgnoreCase))
            {
                return url;
            }

            // Trailing separators are removed so that the appended parameter does not produce "??"
            // or "&&".
            baseUrl = baseUrl.TrimEnd('?', '&');
            char separator = baseUrl.Contains('?') ? '&' : '?';
            baseUrl += separator;
            baseUrl += parameterName + "=" + parameterValue;
            return baseUrl + fragment;
        }

        private async Task coreOpenInnerIFrameContentUrl(string url)
        {
            NotifyInnerIFrameIsLoading();
            await _internalPreview.OpenInnerIFrameContentUrl(CheckAddBaseUrl(url));
        }

        public void Dispose()
        {
            doDispose();
        }

        public async ValueTask DisposeAsync()
        {
            doDispose();
            await ValueTask.CompletedTask;
        }

        private void doDispose()
        {
        }

        /// <summary>
        /// Returns the shared preview state to its initial values, for example before showing a new
        /// project. The static first-load flag is not touched.
        /// </summary>
        public void ResetIFrameLogic()
        {
            _context.PagesAndPreview.IsDuringFillPage = false;
            _context.PagesAndPreview.EverLoadedInnerIFrame = false;
            _context.PagesAndPreview.ContentUrlToOpenInInnerIFrame = null;
            _context.PagesAndPreview.UrlToReloadInInnerIFrame = null;
            _context.PagesAndPreview.LastPreviewFilePath = null;
            _context.PagesAndPreview.LastPreviewHttpUrl = null;
            // DateTime.MinValue is earlier than any real write time, so the next ShowFile for an
            // existing file counts as changed.
            _context.PagesAndPreview.PreviewFilePathDate = DateTime.MinValue;
            _context.PagesAndPreview.NeedFollowLinksIntoTree = false;
        }
    }
}
