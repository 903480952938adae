/*
 * Maintains a two-way map between normalized page URLs and page IDs, so the preview server can
 * find the page a requested URL belongs to. InitializeAndRefill stores the project and the
 * lowercased base URLs, then Refill clears the map and queues syncFill on the thread pool. Readers
 * wait up to five seconds on the fill event and fill synchronously if the background fill has not
 * completed. The Notify methods patch entries for added or moved pages without a full refill, and
 * all dictionary access goes through one lock.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Logging;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

public sealed class PageUrlLookupController
{
    /// <summary>
    /// Maps a normalized URL to its page ID; each page adds up to two distinct normalized URLs, one
    /// per output flavor.
    /// </summary>
    private readonly Dictionary<string, int> _map;
    private readonly object _mapLock;
    /// <summary>
    /// Maps a page ID to the last of its URLs written; only this URL is removed from _map when the
    /// page moves.
    /// </summary>
    private readonly Dictionary<int, string> _reverseMap;
    private bool _hasFilled;
    private bool _insideFilling;
    private bool _isInitialized;
    /// <summary>
    /// Signalled when a background fill ends, whether or not it succeeded; each Refill replaces it
    /// with a fresh unsignalled event.
    /// </summary>
    private ManualResetEventSlim? _mapFillWait;
    private string? _outputBaseUrl;
    private string? _previewBaseUrl;
    private WebProject? _webProject;
    private NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager _threadPoolManager;

    public PageUrlLookupController(NorvoFen.RuntimeBase.ThreadPooling.ThreadPoolManager tpm)
    {
        this._threadPoolManager = tpm;
        this._map = new Dictionary<string, int>();
        this._mapLock = new object();
        this._reverseMap = new Dictionary<int, string>();
        this._mapFillWait = new ManualResetEventSlim(false);
    }

    public void InitializeAndRefill(WebProject webProject, string previewBaseUrl, string outputBaseUrl)
    {
        this._webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
        this._previewBaseUrl = previewBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(previewBaseUrl));
        this._outputBaseUrl = outputBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(outputBaseUrl));

        // _isInitialized is set only after Refill, so the Clear inside the first Refill does
        // nothing, and lookups made before this return 0.
        this.Refill();
        this._isInitialized = true;
    }

    public void Refill()
    {
        // While a fill is running this call does nothing, so overlapping refill requests collapse
        // into one.
        if (!this._insideFilling)
        {
            this.Clear();
            // Clear has already waited on the old event; readers arriving after this see the new
            // unsignalled event and wait for this fill.
            this._mapFillWait = new ManualResetEventSlim(false);
            this._hasFilled = false;
            this._insideFilling = true;
            this._threadPoolManager.QueueWorkItem("Refilling page URL lookup.", queueData =>
            {
                try
                {
                    this.syncFill();
                }
                finally
                {
                    try
                    {
                        // Set in finally so waiting readers are released even when syncFill
                        // throws; _hasFilled then stays false, and ensureFilled fills again
                        // synchronously.
                        this._mapFillWait.Set();
                    }
                    catch (ObjectDisposedException)
                    {
                        // Then it got uninitialized. Who cares?
                    }
                }
            });
        }
    }

    private void syncFill()
    {
        this._insideFilling = true;
        try
        {
            lock (this._mapLock)
            {
                this._map.Clear();
                this._reverseMap.Clear();
            }
            var pages = this._webProject?.PageManager.GetAllPageIDsDeep(PageActiveMode.OnlyActive, PageDirtyMode.Ignore, StoreInformation.All);
            if (pages is not null)
            {
                foreach (var pageID in pages)
                {
                    var urls = this.getPageUrls(pageID);
                    lock (this._mapLock)
                    {
                        foreach (var url in urls)
                        {
                            this._map[url] = pageID;
                            this._reverseMap[pageID] = url;
                        }
                    }
                }
            }
            this._hasFilled = true;
        }
        finally
        {
            this._insideFilling = false;
        }
    }

    public int GetPageIDForUrl(string url)
    {
        if (this._isInitialized)
        {
            // Waits at most five seconds; ensureFilled then waits up to five more and fills on
            // this thread if _hasFilled is still false.
            this._mapFillWait.SafeWaitOne(5000);
            this.ensureFilled();
            url = this.normalize(url);
            lock (this._mapLock)
            {
                if (this._map.TryGetValue(url, out var pageID))
                {
                    return (pageID);
                }
                LogCentral.SafeLogWarn("No page found for URL „" + url + "“.");
                // 0 means no page; the page generator treats only positive IDs as pages.
                return (0);
            }
        }
        else
        {
            return (0);
        }
    }

    public void NotifyNewPageAdded(int pageID)
    {
        if (this._isInitialized)
        {
            this._mapFillWait.SafeWaitOne(5000);
            var urls = this.getPageUrls(pageID);
            lock (this._mapLock)
            {
                foreach (var url in urls)
                {
                    this._map[url] = pageID;
                    this._reverseMap[pageID] = url;
                }
            }
        }
    }

    public void NotifyPageMoved(params int[] pageIDs)
    {
        if (this._isInitialized)
        {
            this._mapFillWait.SafeWaitOne(5000);
            lock (this._mapLock)
            {
                foreach (var pageID in pageIDs)
                {
                    // Drops the page's recorded URL first so the old path stops resolving, then
                    // adds the current URLs.
                    if (this._reverseMap.TryGetValue(pageID, out var oldUrl))
                    {
                        this._map.Remove(oldUrl);
                        this._reverseMap.Remove(pageID);
                    }

                    foreach (var url in this.getPageUrls(pageID))
                    {
                        this._map[url] = pageID;
                        this._reverseMap[pageID] = url;
                    }
                }
            }
        }
    }

    private void ensureFilled()
    {
        this._mapFillWait.SafeWaitOne(5000);
        if (!this._hasFilled)
        {
            this.syncFill();
        }
    }

    private IEnumerable<string> getPageUrls(WebPage? page)
    {
        // Builds the page's relative output path under two flavors, relative base tag and
        // development, with forward slashes; with no project both entries are empty strings.
        var urls = new[] { this._webProject?.PageManager.GetRelativePageOutputFilePath(page, this._webProject?.GetLayout(), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.RelativeBaseTagFlavor))?.FullName.ConvertBackSlashsToForwardSlashs() ?? string.Empty, this._webProject?.PageManager.GetRelativePageOutputFilePath(page, this._webProject?.GetLayout(), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.DevelopmentFlavor))?.FullName.ConvertBackSlashsToForwardSlashs() ?? string.Empty };
        // Normalizing before Distinct merges the two flavors when they give the same path.
        return (urls.Select(this.normalize).Distinct());
    }

    /// <summary>
    /// Example with output base "c:/out/": "C:/Out/Pages/X.html?v=2" is lowercased, loses the base
    /// prefix and the query, and becomes "pages/x.html".
    /// </summary>
    private string normalize(string url)
    {
        if (String.IsNullOrEmpty(url))
        {
            return string.Empty;
        }

        url = url.ToLowerInvariant();

        // ReSharper disable once InvertIf
        if (this._outputBaseUrl != null && url.StartsWith(this._outputBaseUrl))
        {
            url = url[this._outputBaseUrl.Length..];
        }
        if (this._previewBaseUrl != null && url.StartsWith(this._previewBaseUrl))
        {
            url = url[this._previewBaseUrl.Length..];
        }

        var index = url.IndexOf('?');
        if (index >= 0)
        {
            url = url[..index];
        }
        url = url.Trim('/');

        return (url);
    }

    private IEnumerable<string> getPageUrls(int pageID)
    {
        return (this.getPageUrls(this._webProject?.PageManager.GetPageByID(pageID)));
    }

    private void Clear()
    {
        // Waits up to five seconds for a running fill before clearing; before initialization both
        // steps are skipped.
        if (this._isInitialized)
        {
            this._mapFillWait.SafeWaitOne(5000);
            lock (this._mapLock)
            {
                this._map.Clear();
                this._reverseMap.Clear();
                this._hasFilled = false;
            }
        }
    }

    public void Uninitialize()
    {
        this.Clear();
        this._isInitialized = false;
    }
}
