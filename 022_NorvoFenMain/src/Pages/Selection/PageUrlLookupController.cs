/*
 * Resolves page URLs to page IDs. It keeps a map from normalized URL to page ID and a reverse map
 * from page ID to URL. InitializeAndRefill stores the project and the lowercased base URLs, then
 * queues a fill on the thread pool. Lookups and change notifications first wait up to 5000 ms on
 * _mapFillWait, and GetPageIDForUrl also fills synchronously if no fill has completed. Every
 * change to either map happens under _mapLock. Clear empties both maps and switches the controller
 * off until the next InitializeAndRefill.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using ZetaShortPaths;
using NorvoFen.CommonInterfaces;
using NorvoFen.Main;
using NorvoFen.RuntimeBase.Collections;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Layouts.Tools;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;

namespace NorvoFen.Main.Pages.Selection;

public sealed class PageUrlLookupController
{
	private readonly ThreadPoolManager _tpm;
	/// <summary>
	/// Keys are normalized URLs; each page can add up to two, one per output flavor.
	/// </summary>
	private readonly Dictionary<string, int> _map;
	private readonly Lock _mapLock;
	/// <summary>
	/// Each write overwrites the entry, so only the last URL written for a page is kept here.
	/// </summary>
	private readonly Dictionary<int, string> _reverseMap;
	private bool _hasFilled;
	private bool _insideFilling;
	/// <summary>
	/// Replaced on each Refill with an unsignalled event, and set once the queued fill ends, even
	/// if it threw.
	/// </summary>
	private ManualResetEventSlim _mapFillWait;
	private string _outputBaseUrl;
	private string _previewBaseUrl;
	private WebProject _webProject;
	private bool _isInitialized;

	public PageUrlLookupController(ThreadPoolManager tpm)
	{
		_tpm = tpm;
		_map = [];
		_mapLock = new Lock();
		_reverseMap = [];
		_mapFillWait = new ManualResetEventSlim(false);
	}
	
	/// <summary>
	/// A null argument throws ArgumentNullException. The base URLs are lowercased so that normalize
	/// can strip them from already lowercased URLs.
	/// </summary>
	public void InitializeAndRefill(WebProject webProject, string previewBaseUrl, string outputBaseUrl)
	{
		_webProject = webProject ?? throw new ArgumentNullException(nameof(webProject));
		_previewBaseUrl = previewBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(previewBaseUrl));
		_outputBaseUrl = outputBaseUrl?.ToLowerInvariant() ?? throw new ArgumentNullException(nameof(outputBaseUrl));
		Refill();
		_isInitialized = true;
	}

	private void Refill()
	{
		// A second refill is skipped while a fill is running.
		if (_insideFilling)
		{
			return;
		}

		// On the first call _isInitialized is still false, so doClear returns without waiting or
		// clearing.
		doClear();

		this._mapFillWait = new ManualResetEventSlim(false);
		this._hasFilled = false;
		this._insideFilling = true;
		this._isInitialized = true;

		_tpm.QueueWorkItem("Refilling page URL lookup.", delegate
		{
			{
				try
				{
					syncFill();
				}
				finally
				{
					try
					{
						// ObjectDisposedException is swallowed if the event has been disposed by
						// the time the fill ends.
						_mapFillWait.Set();
					}
					catch (ObjectDisposedException)
					{
						// ignored
					}
				}
			}
		});
	}

	/// <summary>
	/// Rebuilds both maps from the active, non-deleted pages. _hasFilled is set only when the loop
	/// completes, so a failed fill lets ensureFilled try again.
	/// </summary>
	private void syncFill()
	{
		_insideFilling = true;

		try
		{
			lock (this._mapLock)
			{
				this._map.Clear();
				this._reverseMap.Clear();
			}

			IntCollection allPageIDsDeep = this._webProject?.PageManager.GetAllPageIDsDeep(PageActiveMode.ActiveOnly, PageDirtyMode.NotDeleted, StoreInformation.All);
			if (allPageIDsDeep != null)
			{
				foreach (int pageID in allPageIDsDeep)
				{
					// URLs are computed outside the lock, and the lock is taken once per page, so
					// lookups can run between pages.
					IEnumerable<string> pageUrls = this.getPageUrls(pageID);
					lock (this._mapLock)
					{
						foreach (string item in pageUrls)
						{
							this._map[item] = pageID;
							this._reverseMap[pageID] = item;
						}
					}
				}
			}

			this._hasFilled = true;
		}
		finally
		{
			_insideFilling = false;
		}
	}

	/// <summary>
	/// Returns 0 when the controller is uninitialized or the URL is unknown. With an output base of
	/// "/out/", the input "/out/Docs/Page.html?x=1" normalizes to "docs/page.html" before the
	/// lookup.
	/// </summary>
	public int GetPageIDForUrl(string url)
	{
		if (!this._isInitialized)
		{
			return 0;
		}

		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		this.ensureFilled();
		url = normalize(url);
		lock (this._mapLock)
		{
			if (this._map.TryGetValue(url, out var value))
			{
				return value;
			}

			LogAndTraceHelper.LogWarn("No page found for URL „" + url + "“.");
			return 0;
		}
	}

	public void NotifyNewPageAdded(int pageID)
	{
		if (!this._isInitialized)
		{
			return;
		}

		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		// Existing entries for the same URL are overwritten, so the URL now resolves to this page.
		IEnumerable<string> pageUrls = this.getPageUrls(pageID);
		lock (this._mapLock)
		{
			foreach (string item in pageUrls)
			{
				this._map[item] = pageID;
				this._reverseMap[pageID] = item;
			}
		}
	}

	public void NotifyPageMoved(params int[] pageIDs)
	{
		if (!this._isInitialized)
		{
			return;
		}

		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		lock (this._mapLock)
		{
			foreach (int num in pageIDs)
			{
				// The stored URL is removed first, so a page whose path changed no longer answers
				// to it; the current URLs are then added back.
				if (this._reverseMap.TryGetValue(num, out var value))
				{
					this._map.Remove(value);
					this._reverseMap.Remove(num);
				}

				IEnumerable<string> pageUrls = this.getPageUrls(num);
				foreach (string item in pageUrls)
				{
					this._map[item] = num;
					this._reverseMap[num] = item;
				}
			}
		}
	}

	public void NotifyPageDeleted(params int[] pageIDs)
	{
		if (!this._isInitialized)
		{
			return;
		}

		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		lock (this._mapLock)
		{
			foreach (int num in pageIDs)
			{
				// Every URL of the page is dropped from the forward map, not only the one kept in the
				// reverse map.
				if (this._reverseMap.TryGetValue(num, out var value))
				{
					this._map.Remove(value);
					this._reverseMap.Remove(num);
				}
				// The matching keys are copied with ToList first, because removing from a
				// dictionary while enumerating it would throw.
				foreach (string url in this._map.Where(p => p.Value == num).Select(p => p.Key).ToList())
				{
					this._map.Remove(url);
				}
			}
		}
	}

	private void ensureFilled()
	{
		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		if (!this._hasFilled)
		{
			this.syncFill();
		}
	}

	/// <summary>
	/// Returns an empty sequence for a null page or an uninitialized controller.
	/// </summary>
	private IEnumerable<string> getPageUrls(WebPage page)
	{
		if (page == null || !this._isInitialized)
		{
			return Array.Empty<string>();
		}

		// Gives the relative output path for the local-server and HTTracker output flavors, with
		// forward slashes, without nulls, normalized as lookups are.
		return new string[] { ZspPathHelper.ConvertBackSlashsToForwardSlashs(_webProject?.PageManager.GetRelativePageOutputFilePath(page, _webProject.GetLayout(false), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.HTML_Browser_VirtualLocalServer)).FullName), ZspPathHelper.ConvertBackSlashsToForwardSlashs(_webProject?.PageManager.GetRelativePageOutputFilePath(page, _webProject.GetLayout(false), StoreInformation.All.CloneAsOutputFlavor(OutputFlavor.HTML_HTTracker)).FullName) }.Distinct().Where((string s) => s != null).Select(normalize);
	}

	/// <summary>
	/// Lowercases the URL, strips the output base and then the preview base, cuts off any query at
	/// the first '?', and trims slashes at both ends. Null or empty input gives an empty string.
	/// </summary>
	private string normalize(string url)
	{
		if (string.IsNullOrEmpty(url))
		{
			return string.Empty;
		}

		url = url.ToLowerInvariant();

		// strip base URL
		if (_outputBaseUrl != null && url.StartsWith(_outputBaseUrl))
		{
			url = url[_outputBaseUrl.Length..];
		}

		if (_previewBaseUrl != null && url.StartsWith(_previewBaseUrl))
		{
			url = url[_previewBaseUrl.Length..];
		}

		// remove query
		int qIndex = url.IndexOf('?');
		if (qIndex >= 0)
		{
			url = url.Substring(0, qIndex);
		}

		// trim slashes
		url = url.Trim('/');

		return url;
	}
	
	private IEnumerable<string> getPageUrls(int pageID)
	{
		return this.getPageUrls(this._webProject?.PageManager.GetPageByID(pageID));
	}

	/// <summary>
	/// Does nothing when uninitialized; otherwise it waits for a pending fill before clearing, so
	/// the two don't overlap.
	/// </summary>
	private void doClear()
	{
		if (!this._isInitialized)
		{
			return;
		}
		ThreadingHelper.SafeWaitOne(this._mapFillWait, 5000); // welp, we have to wait just in case
		lock (this._mapLock)
		{
			this._map.Clear();
			this._reverseMap.Clear();
			this._hasFilled = false;
		}
	}

	/// <summary>
	/// After this call every public method returns early or 0 until InitializeAndRefill runs again.
	/// </summary>
	public void Clear()
	{
		this.doClear();
		this._isInitialized = false;
	}
}
