/*
 * Keeps an in-memory map from normalized page URLs to page IDs, plus a reverse map from each page
 * ID to one URL, for the preview server's request handling. Initialization stores the project and
 * the lower-cased base URLs and starts a background fill on the thread pool. Readers wait on a
 * reset event for up to five seconds and fill the map on their own thread if the background fill
 * has not finished. The notify methods update entries for single pages without a full refill, and
 * every map access happens under one lock.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using RuntimeBase.Collections;
using RuntimeBase.ThreadPooling;
using RuntimeBusinessLogic.Layouts.Tools;
using RuntimeBusinessLogic.Rendering.Flavoring;
using RuntimeBusinessLogic.Webbing.Pages;
using RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.CommonInterfaces;
using NorvoFen.RuntimeBusinessLogic.Webbing.Base;
using ZetaShortPaths;

public sealed class PageUrlLookupController {

	#region Private fields

	private readonly ThreadPoolManager _tpm;
	private readonly Dictionary<string, int> _map;
	private readonly Lock _mapLock;
	/// <summary>
	/// Holds one URL per page: each write overwrites it, so after storing the URLs from getPageUrls
	/// the last distinct URL wins.
	/// </summary>
	private readonly Dictionary<int, string> _reverseMap;
	private bool _hasFilled = false;
	private bool _insideFilling = false;
	private bool _isInitialized = false;
	/// <summary>
	/// Reset when a refill starts and set when the background fill ends, whether or not it
	/// succeeded; each refill replaces it with a new instance.
	/// </summary>
	private ManualResetEventSlim _mapFillWait;
	private string? _outputBaseUrl;
	private string? _previewBaseUrl;
	private WebProject? _webProject;

	#endregion // Private fields

	#region Con- and destructors

	public PageUrlLookupController(ThreadPoolManager tpm) {
		this._tpm = tpm;
		this._map = [];
		this._mapLock = new Lock();
		this._reverseMap = [];
		this._mapFillWait = new ManualResetEventSlim(false);
	}

	#endregion // Con- and destructors

	#region Public methods

	public void InitializeAndRefill(WebProject webProject, string? previewBaseUrl, string? outputBaseUrl) {
		this._webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
		// Both base URLs are lower-cased so they match the lower-cased URLs that normalize
		// produces; a null value throws.
		this._previewBaseUrl = previewBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(previewBaseUrl));
		this._outputBaseUrl = outputBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(outputBaseUrl));
		this.Refill();
		// This is set after Refill, so the Clear inside the first Refill does nothing, and lookups
		// return 0 until this line has run.
		this._isInitialized = true;
	}

	public void Refill() {
		// A second call while a fill is running is ignored rather than queued.
		if (!this._insideFilling) {
			this.Clear();
			this._mapFillWait = new ManualResetEventSlim(false);
			this._hasFilled = false;
			this._insideFilling = true;
			this._tpm.QueueWorkItem("Refilling page URL lookup.", _ => {
				try {
					this.syncFill();
				} finally {
					// Immer zurücksetzen, auch im Fehlerfall.
					try {
						this._mapFillWait.Set();
					} catch (ObjectDisposedException) { }
				}
			});
		}
	}

	private void syncFill() {
		this._insideFilling = true;
		try {
			lock (this._mapLock) {
				this._map.Clear();
				this._reverseMap.Clear();
			}

			var allPages = this._webProject?.PageManager.GetAllPageIDsDeep(PageActiveMode.WorkOnlyOnActive, PageDirtyMode.IgnoreDirty, StoreInformation.All);

			if (allPages != null) {
				foreach (var pageID in allPages) {
					var urls = this.getPageUrls(pageID);
					// The lock is taken per page rather than for the whole fill, so other callers
					// are blocked only briefly during a long fill.
					lock (this._mapLock) {
						foreach (var url in urls) {
							this._map[url] = pageID;
							this._reverseMap[pageID] = url;
						}
					}
				}
			}
			this._hasFilled = true;
		} finally {
			this._insideFilling = false;
		}
	}

	public int GetPageIDForUrl(string url) {
		if (this._isInitialized) {
			// Waits at most five seconds for a background fill; if it is still incomplete,
			// ensureFilled fills the map on this thread.
			this._mapFillWait.SafeWaitOne(5000);
			this.ensureFilled();
			url = this.normalize(url);
			lock (this._mapLock) {
				if (this._map.TryGetValue(url, out var pageID)) {
					return pageID;
				}
				LogAndTraceHelper.LogWarn("No page found for URL „" + url + "“.");
				// 0 means no page, and the page generator treats only positive IDs as found.
				return 0;
			}
		} else {
			return 0;
		}
	}

	public void NotifyNewPageAdded(int pageID) {
		if (this._isInitialized) {
			this._mapFillWait.SafeWaitOne(5000);
			var urls = this.getPageUrls(pageID);
			lock (this._mapLock) {
				foreach (var url in urls) {
					this._map[url] = pageID;
					this._reverseMap[pageID] = url;
				}
			}
		}
	}

	public void NotifyPageMoved(params int[] pageIDs) {
		if (this._isInitialized) {
			this._mapFillWait.SafeWaitOne(5000);
			lock (this._mapLock) {
				foreach (var pageID in pageIDs) {
					// The old URL from the reverse map is removed before the page's current URLs
					// are added, so a moved page stops answering at that address.
					if (this._reverseMap.TryGetValue(pageID, out var oldUrl)) {
						this._map.Remove(oldUrl);
						this._reverseMap.Remove(pageID);
					}

					var newUrls = this.getPageUrls(pageID);
					foreach (var newUrl in newUrls) {
						this._map[newUrl] = pageID;
						this._reverseMap[pageID] = newUrl;
					}
				}
			}
		}
	}

	private void ensureFilled() {
		this._mapFillWait.SafeWaitOne(5000);
		if (!this._hasFilled) {
			this.syncFill();
		}
	}

	private IEnumerable<string> getPageUrls(WebPage page) {
		var relativePreviewFilePath = this._webProject?.PageManager.GetRelativePageOutputFilePath(page, this._webProject?.GetLayout(), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.Preview))
			.FullName;
		var relativeOutputFilePath = this._webProject?.PageManager.GetRelativePageOutputFilePath(page, this._webProject?.GetLayout(), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.Website))
			.FullName;
		var urls = new[] {
			relativePreviewFilePath?.ConvertBackSlashsToForwardSlashs() ?? string.Empty,
			relativeOutputFilePath?.ConvertBackSlashsToForwardSlashs() ?? string.Empty,
		};
		// Keys are normalized as lookups are, and preview and output paths may be the same, so
		// duplicates are removed before both are stored as keys.
		return urls.Select(this.normalize).Distinct();
	}

	private string normalize(string url) {
		if (string.IsNullOrEmpty(url)) {
			return string.Empty;
		}
		url = url.ToLowerInvariant();

		if (this._outputBaseUrl != null && url.StartsWith(this._outputBaseUrl)) {
			url = url.Substring(this._outputBaseUrl.Length);
		}

		if (this._previewBaseUrl != null && url.StartsWith(this._previewBaseUrl)) {
			url = url.Substring(this._previewBaseUrl.Length);
		}

		var index = url.IndexOf('?');
		if (index >= 0) {
			url = url.Substring(0, index);
		}

		// Trimming slashes makes "/blog/index.html/" and "blog/index.html" the same key.
		url = url.Trim('/');
		return url;
	}

	private IEnumerable<string> getPageUrls(int pageID) {
		return this.getPageUrls(this._webProject?.PageManager.GetPageByID(pageID));
	}

	private void Clear() {
		// Does nothing before initialization; otherwise it waits for a running fill before
		// emptying both maps.
		if (this._isInitialized) {
			this._mapFillWait.SafeWaitOne(5000);
			lock (this._mapLock) {
				this._map.Clear();
				this._reverseMap.Clear();
				this._hasFilled = false;
			}
		}
	}

	public void Uninitialize() {
		this.Clear();
		this._isInitialized = false;
	}

	#endregion // Public methods
}
