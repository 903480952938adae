/*
 * Rebuilds a single HTML page before the preview server serves it, if the page is missing on disk
 * or marked dirty. CheckGeneratePage resolves the page ID from a page-id query parameter or from
 * the URL lookup. doCheckGeneratePage then loads the page from the current loaded, non-empty
 * project, and coreDoCheckGeneratePage decides whether to build. External calls are serialized
 * under a shared lock and check the output build state, while other calls check the two preview
 * build states. The resolved ID is stored as the server's last preview page even when it is 0.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Build;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;

internal static class PreviewPageOnDemandGenerator
{
    /// <summary>
    /// Shared by all pages, so every external-call check waits for any other external check or
    /// build that is already running.
    /// </summary>
    private static readonly object ExternalBuildLock = new();

    public static void CheckGeneratePage(string filePath, Uri url, bool isExternalCall)
    {
        var mimeType = PreviewWebServer.AdjustExtensions(ZspPathHelper.GetExtension(filePath));
        // ReSharper disable once InvertIf
        if (mimeType == "text/html")
        {
            var pageID = getPageIDForFile(url);
            if (pageID > 0)
            {
                // A file missing on disk forces a build, whatever the page's build state.
                doCheckGeneratePage(pageID, !File.Exists(filePath), isExternalCall);
            }
            TaskBarBuddyHost.Current.PreviewWebServer.LastPreviewPageID = pageID;
        }
    }

    private static void doCheckGeneratePage(int pageID, bool force, bool isExternalCall)
    {
        var webProject = TaskBarBuddyHost.Current.Project;
        if (webProject is not null && !webProject.IsEmpty && webProject.IsLoaded)
        {
            var webPage = webProject.PageManager.GetPageByID(pageID);
            if (webPage is not null)
            {
                coreDoCheckGeneratePage(webPage, force, isExternalCall);
            }
        }
    }

    private static void coreDoCheckGeneratePage(WebPage page, bool force, bool isExternalCall)
    {
        if (force)
        {
            doBuildPage(page);
        }
        else if (isExternalCall)
        {
            lock (ExternalBuildLock)
            {
                // Re-Load page to get latest build state.
                page.Reload();
                if (page.OutputBuildState == PageBuildState.Dirty)
                {
                    doBuildPage(page);
                }
            }
        }
        else if (page.PreviewBuildState == PageBuildState.Dirty || page.PreviewDelayedBuildState == PageBuildState.Dirty)
        {
            doBuildPage(page);
        }
    }

    private static void doBuildPage(WebPage page)
    {
        var buildController = new BuildController(page.WebProject);
        buildController.BuildWebsiteSinglePageSimple(page.ID);
    }

    private static int getPageIDForFile(Uri url)
    {
        if (url.Query.Contains("page-id="))
        {
            // Example: the query "?page-id=42&x=1" yields 42, while a zero or unmatched ID falls
            // through to the URL lookup.
            var m = Regex.Match(url.Query, @"page-id=([0-9]+)");
            if (m.Success)
            {
                var pageIDQuery = ConvertHelper.ToInt32(m.GetEffectiveMatchGroups()[1].Value);
                if (pageIDQuery > 0)
                {
                    return (pageIDQuery);
                }
            }
        }
        return (TaskBarBuddyHost.Current.PageUrlLookup.GetPageIDForUrl(url.ToString()));
    }
}
