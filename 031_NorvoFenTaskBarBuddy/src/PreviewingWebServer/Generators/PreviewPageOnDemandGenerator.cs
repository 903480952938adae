/*
 * Regenerates an HTML preview page on demand before it is served. The page ID comes from a page-id
 * query parameter or, failing that, from the host's URL lookup. The page is then built when its
 * output file is missing or when its build state asks for a rebuild. External calls reload the
 * page and check its output state under one shared lock, while internal calls check the preview
 * states without locking.
 */
namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;

using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Build;
using ZetaShortPaths;

internal static class PreviewPageOnDemandGenerator {

	#region Private static fields

	/// <summary>
	/// All external calls share this lock, so concurrent external requests build one page at a
	/// time.
	/// </summary>
	private static readonly Lock ExternalBuildLock = new Lock();

	#endregion // Private static fields

	#region Public static methods

	public static void CheckGeneratePage(string filePath, Uri url, bool isExternalCall) {
		var mimeType = PreviewWebServer.AdjustExtensions(filePath.GetExtension());
		if (mimeType == "text/html") {
			var pageID = getPageIDForFile(url);
			if (pageID > 0) {
				// A missing output file forces a build whatever the stored build state says.
				doCheckGeneratePage(pageID, !File.Exists(filePath), isExternalCall);
			}

			// This is recorded even when no page was found, in which case it is set to 0.
			TaskBarBuddyHost.Current.PreviewWebServer!.LastPreviewPageID = pageID;
		}
	}

	#endregion // Public static methods

	#region Private static methods

	private static void doCheckGeneratePage(int pageID, bool force, bool isExternalCall) {
		var webProject = TaskBarBuddyHost.Current.Project;
		if (webProject != null && !webProject.IsEmpty && webProject.IsLoaded) {
			var page = webProject.PageManager.GetPageByID(pageID);
			if (page != null) {
				coreDoCheckGeneratePage(page, force, isExternalCall);
			}
		}
	}

	private static void coreDoCheckGeneratePage(WebPage page, bool force, bool isExternalCall) {
		if (force) {
			doBuildPage(page);
			return;
		}

		if (isExternalCall) {
			// Für externe Aufrufe haben wir eine Sperre, damit Aufrufe auf andere Seiten versuchen zurückgehalten zu werden bis alles wieder freigegeben wird.
			lock (ExternalBuildLock) {
				page.Reload();
				if (page.OutputBuildState == PageBuildState.Rebuild) {
					doBuildPage(page);
				}
			}
		} else {
			if (page.PreviewBuildState == PageBuildState.Rebuild
				|| page.PreviewDelayedBuildState == PageBuildState.Rebuild
			) {
				doBuildPage(page);
			}
		}
	}

	private static void doBuildPage(WebPage page) {
		new BuildController(page.WebProject).BuildWebsiteSinglePageSimple(page.ID);
	}

	private static int getPageIDForFile(Uri url) {
		if (url.Query.Contains("page-id=")) {
			// A query of "?page-id=42&x=1" yields 42, while "page-id=0" or no match falls through
			// to the URL lookup.
			var match = Regex.Match(url.Query, @"page-id=([0-9]+)");
			if (match.Success) {
				var intID = ConvertHelper.ToInt32(match.GetEffectiveMatchGroups()[1].Value);
				if (intID > 0) {
					return intID;
				}
			}
		}

		return TaskBarBuddyHost.Current.PageUrlLookup.GetPageIDForUrl(url.ToString());
	}

	#endregion // Private static methods

}
