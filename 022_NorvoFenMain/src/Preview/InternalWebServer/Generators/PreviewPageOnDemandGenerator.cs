/*
 * For HTML requests to the preview server, resolves the requested page ID and may rebuild that
 * page before it is served. The output file being missing forces a build, external requests reload
 * the page and build only when its output is dirty, and internal requests build according to the
 * preview build states. Builds are dispatched through the UI command routing engine and waited on
 * for at most five seconds. The resolved ID, 0 included, is stored as the server's last preview
 * page ID whether or not a build ran.
 */
using NorvoFen.Main.AppHost;
using NorvoFen.Main.CommandRouting;
using NorvoFen.Main.CommandRouting.Core;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.Main.Pages.Selection;
using NorvoFen.RuntimeBase.Sys;
using NorvoFen.RuntimeBase.ThreadPooling;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using NorvoFen.RuntimeBusinessLogic.Webbing.Pages;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.InternalWebServer.Generators;

internal static class PreviewPageOnDemandGenerator
{
    /// <summary>
    /// Serializes only the external reload-and-check-and-build sequence, so concurrent external
    /// requests for a dirty page are not both started between the check and the build.
    /// </summary>
    private static readonly Lock ExternalBuildLock = new();

    public static void CheckGeneratePage(string filePath, Uri url, bool isExternalCall)
    {
        string mediaType = PreviewWebServer.AdjustExtensions(ZspPathHelper.GetExtension(filePath));
        if (mediaType == "text/html")
        {
            int pageID = getPageIDForFile(url);
            if (pageID > 0)
            {
                // force is true when the requested output file does not exist yet.
                doCheckGeneratePage(pageID, !File.Exists(filePath), isExternalCall);
            }
            MainHost.Instance.PreviewWebServer.LastPreviewPageID = pageID;
        }
    }

    private static void doCheckGeneratePage(int pageID, bool force, bool isExternalCall)
    {
        var project = MainHost.Instance.Project;
        if (project is { IsEmpty: false, IsLoaded: true })
        {
            var page = project.PageManager.GetPageByID(pageID);
            if (page != null)
            {
                coreDoCheckGeneratePage(page, force, isExternalCall);
            }
        }
    }

    private static void coreDoCheckGeneratePage(WebPage page, bool force, bool isExternalCall)
    {
        // A missing output file is built at once, without the lock or any state check.
        if (force)
        {
            doBuildPage(page);
            return;
        }
        if (isExternalCall)
        {
            lock (ExternalBuildLock)
            {
                // The page is reloaded first so that OutputBuildState reflects changes made
                // outside this process before it is tested.
                page.Reload();
                if (page.OutputBuildState == PageBuildState.Dirty)
                {
                    doBuildPage(page);
                }
            }
            return;
        }
        // There is a requirement to show the current contents of the fiels in the preview panel, not actually current from disk or otherwise.
        // But we have to distinguish whether the intial double-render is pending...
        if (page.PreviewBuildState == PageBuildState.Current || page.PreviewDelayedBuildState == PageBuildState.Current)
        {
            doBuildPage(page);
        }
    }

    private static void doBuildPage(WebPage page)
    {
        // The finishedAction sets this event; SafeWaitOne(5000) stops waiting after five seconds,
        // so the request continues even if the build is still running.
        var finished = new ManualResetEventSlim(false);
        finished.Reset();
        UICommandRoutingEngine.Current.ExecuteCommandIfEnabled(AppCommandTypes.BuildWebsiteCurrentPage, new UICommandArgs().SetValue("page", page)
            .SetValue("outputFlavor", OutputFlavor.Prerendering)
            .SetValue("finishedAction", new Action(delegate
            {
                finished.Set();
            })));
        finished.SafeWaitOne(5000);
    }

    private static int getPageIDForFile(Uri url)
    {
        // A query parameter wins: "?page-id=42" yields 42; a missing, non-matching or non-positive
        // value falls back to the URL lookup of the main form, and any null along that chain gives
        // 0.
        if (url.Query.Contains("page-id="))
        {
            var m = System.Text.RegularExpressions.Regex.Match(url.Query, "page-id=([0-9]+)");
            if (m.Success)
            {
                int id = Zeta.VoyagerLibrary.Core.Common.ConvertHelper.ToInt32(m.GetEffectiveMatchGroups()[1].Value);
                if (id > 0)
                {
                    return id;
                }
            }
        }

        var managedForm = MainHost.Instance.ApplicationContext?.MainForm;
        var pageLookup = managedForm?.Context.PagesAndPreview.PageUrlLookup;
        return pageLookup?.GetPageIDForUrl(url.ToString()) ?? 0;
    }
}
