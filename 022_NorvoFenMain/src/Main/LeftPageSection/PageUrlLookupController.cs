/*
 * Keeps a case-insensitive map from page URLs to page IDs, plus a reverse map from page ID to one
 * URL, for the current web project. InitializeAndRefill stores the project and lower-cased base
 * URLs and queues a background fill on the thread pool; _mapFillWait is signalled when that fill
 * ends. Lookups and change notifications first wait up to 5 seconds on that event, then read or
 * patch the maps under _mapLock. The Notify methods update entries incrementally after pages are
 * added, moved or deleted, and Clear empties the maps and makes every public method return early
 * until the next initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using ZetaShortPaths;

namespace NorvoFen.Main.Main.LeftPageSection
{
    public sealed class PageUrlLookupController
    {
        private ThreadPoolManager _threadPoolManager;

        /// <summary>
        /// Several URLs can map to one page; keys are compared ordinal and case-insensitive.
        /// </summary>
        private readonly Dictionary<string, int> _map;

        private readonly Lock _mapLock;

        /// <summary>
        /// Holds only the last URL written for a page; when a page yields two distinct URLs, the
        /// second one is kept here.
        /// </summary>
        private readonly Dictionary<int, string> _reverseMap;

        private bool _hasFilled;

        private bool _insideFilling;

        private bool _isInitialized;

        /// <summary>
        /// Replaced by a fresh unsignalled instance for each refill, so waiters block until that
        /// fill finishes.
        /// </summary>
        private ManualResetEventSlim _mapFillWait;

        private string? _outputBaseUrl;

        private string? _previewBaseUrl;

        private WebProject? _webProject;

        public PageUrlLookupController(ThreadPoolManager tpm)
        {
            _threadPoolManager = tpm;
            _map = new Dictionary<string, int>(StringComparer.OrdinalIgnoreCase);
            _mapLock = new Lock();
            _reverseMap = new Dictionary<int, string>();
            _mapFillWait = new ManualResetEventSlim(false);
        }

        public void InitializeAndRefill(WebProject webProject, string previewBaseUrl, string outputBaseUrl)
        {
            _webProject = webProject ?? throw new ArgumentNullException("webProject");
            // Base URLs are lower-cased to match normalize, which lower-cases incoming URLs before
            // stripping them.
            _previewBaseUrl = previewBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException("previewBaseUrl");
            _outputBaseUrl = outputBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException("outputBaseUrl");
            Refill();
            _isInitialized = true;
        }

        private void Refill()
        {
            // A refill already in progress is not restarted or queued again.
            if (!_insideFilling)
            {
                // Waits for the previous fill, when initialized, before the event is replaced.
                doClear();
                _mapFillWait = new ManualResetEventSlim(false);
                _hasFilled = false;
                _insideFilling = true;
                // Set before queuing because getPageUrls returns nothing while uninitialized,
                // which would leave the background fill empty.
                _isInitialized = true;
                _threadPoolManager.QueueWorkItem("Refilling page URL lookup.", delegate
                {
                    try
                    {
                        syncFill();
                    }
                    finally
                    {
                        try
                        {
                            // Signalled in finally so waiters are released even when the fill
                            // throws.
                            _mapFillWait.Set();
                        }
                        catch (ObjectDisposedException)
                        {
                        }
                    }
                });
            }
        }

        private void syncFill()
        {
            // Set here too because ensureFilled calls this method directly, not through Refill.
            _insideFilling = true;
            try
            {
                // URLs are computed outside the lock and inserted page by page, so lookups can run
                // against a partly filled map.
                using (_mapLock.EnterScope())
                {
                    _map.Clear();
                    _reverseMap.Clear();
                }
                RuntimeBase.Collections.IntCollection? activePageIDs = _webProject?.PageManager.GetAllPageIDsDeep(PageActiveMode.All, PageDirtyMode.All, StoreInformation.All);
                if (activePageIDs != null)
                {
                    foreach (int item in (List<int>)activePageIDs)
                    {
                        IEnumerable<string> pageUrls = getPageUrls(item);
                        using (_mapLock.EnterScope())
                        {
                            foreach (string item2 in pageUrls)
                            {
                                _map[item2] = item;
                                _reverseMap[item] = item2;
                            }
                        }
                    }
                }
                // Marked filled only after a complete pass; _insideFilling is cleared either way.
                _hasFilled = true;
            }
            finally
            {
                _insideFilling = false;
            }
        }

        public int GetPageIDForUrl(string url)
        {
            // 0 means "no page", both before initialization and for unknown URLs.
            if (!_isInitialized)
            {
                return 0;
            }
            RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
            // Fills synchronously on the caller's thread if no completed fill exists yet.
            ensureFilled();
            url = normalize(url);
            using (_mapLock.EnterScope())
            {
                if (_map.TryGetValue(url, out var value))
                {
                    return value;
                }
                LogAndTraceHelper.LogWarn("No page found for URL „" + url + "“.");
                return 0;
            }
        }

        public void NotifyNewPageAdded(int pageID)
        {
            if (!_isInitialized)
            {
                return;
            }
            RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
            IEnumerable<string> pageUrls = getPageUrls(pageID);
            using (_mapLock.EnterScope())
            {
                foreach (string item in pageUrls)
                {
                    // Existing keys are overwritten, so a URL already used by another page now
                    // points to this one.
                    _map[item] = pageID;
                    _reverseMap[pageID] = item;
                }
            }
        }

        public void NotifyPageMoved(params int[] pageIDs)
        {
            if (!_isInitialized)
            {
                return;
            }
            RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
            using (_mapLock.EnterScope())
            {
                foreach (int key in pageIDs)
                {
                    // The URL recorded in the reverse map is removed before the page's current
                    // URLs are added again.
                    if (_reverseMap.TryGetValue(key, out var value))
                    {
                        _map.Remove(value);
                        _reverseMap.Remove(key);
                    }
                    IEnumerable<string> pageUrls = getPageUrls(key);
                    foreach (string item in pageUrls)
                    {
                        _map[item] = key;
                        _reverseMap[key] = item;
                    }
                }
            }
        }

        public void NotifyPageDeleted(params int[] pageIDs)
        {
            if (!_isInitialized)
            {
                return;
            }
            RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
            using (_mapLock.EnterScope())
            {
                foreach (int key in pageIDs)
                {
                    if (_reverseMap.TryGetValue(key, out var value))
                    {
                        _map.Remove(value);
                        _reverseMap.Remove(key);
                    }
                    // Scans the whole map for any other URL still pointing at the deleted page;
                    // ToList lets entries be removed while iterating.
                    foreach (string url in _map.Where(p => p.Value == key).Select(p => p.Key).ToList())
                    {
                        _map.Remove(url);
                    }
                }
            }
        }

        private void ensureFilled()
        {
            RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
            if (!_hasFilled)
            {
                syncFill();
            }
        }

        /// <summary>
        /// Produces up to two relative output paths, one per output flavor, with backslashes turned
        /// into forward slashes; duplicates and nulls are dropped, and a null page or uninitialized
        /// state yields none.
        /// </summary>
        private IEnumerable<string> getPageUrls(WebPage page)
        {
            if (page == null || !_isInitialized)
            {
                return Array.Empty<string>();
            }
            return new string?[2]
            {
                ZspPathHelper.ConvertBackSlashsToForwardSlashs(_webProject?.PageManager.GetRelativePageOutputFilePath(page, _webProject.GetLayout(false), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.IncludeProjectFolderLayoutPart)).FullName),
                ZspPathHelper.ConvertBackSlashsToForwardSlashs(_webProject?.PageManager.GetRelativePageOutputFilePath(page, _webProject.GetLayout(false), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.NoExtensions)).FullName)
            }.Distinct().Where(s => s != null).Select(s => s!);
        }

        /// <summary>
        /// The output base is stripped first, then the preview base, so both can apply one after
        /// the other.
        /// </summary>
        private string normalize(string? url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return string.Empty;
            }
            url = url.ToLowerInvariant();
            if (_outputBaseUrl != null && url.StartsWith(_outputBaseUrl))
            {
                string? val = url;
                int num = _outputBaseUrl.Length;
                url = val.Substring(num, val.Length - num);
            }
            if (_previewBaseUrl != null && url.StartsWith(_previewBaseUrl))
            {
                string? val2 = url;
                int num = _previewBaseUrl.Length;
                url = val2.Substring(num, val2.Length - num);
            }
            int num2 = url.IndexOf('?');
            if (num2 >= 0)
            {
                url = url.Substring(0, num2);
            }
            url = url.Trim('/');
            return url;
        }

        private IEnumerable<string> getPageUrls(int pageID)
        {
            // A page ID the manager does not know gives a null page, which the overload turns into
            // no URLs.
            return getPageUrls(_webProject?.PageManager.GetPageByID(pageID)!);
        }

        private void doClear()
        {
            // Does nothing before initialization; otherwise waits for a pending fill so it does
            // not clear under it.
            if (_isInitialized)
            {
                RuntimeBase.ThreadPooling.ThreadingHelper.SafeWaitOne(_mapFillWait, 5000);
                using (_mapLock.EnterScope())
                {
                    _map.Clear();
                    _reverseMap.Clear();
                    _hasFilled = false;
                }
            }
        }

        public void Clear()
        {
            doClear();
            // After this every public method returns early until InitializeAndRefill runs again.
            _isInitialized = false;
        }
    }
}
