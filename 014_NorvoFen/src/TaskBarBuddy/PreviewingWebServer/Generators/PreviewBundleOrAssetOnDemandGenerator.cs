/*
 * Runs an on-demand developer-mode build of the whole website before the preview server serves a
 * stylesheet or script, if the project's stored flags say assets or CSS are out of date.
 */
using System;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.TaskBarBuddy.AppHost;
using NorvoFen.TaskBarBuddy.Build;
using NorvoFen.TaskBarBuddy.PreviewingWebServer.Helper;
using ZetaShortPaths;

namespace NorvoFen.TaskBarBuddy.PreviewingWebServer.Generators;

internal static class PreviewBundleOrAssetOnDemandGenerator
{
    public static void CheckGenerateBundleOrCopyAsset(string filePath, Uri url, bool isExternalCall)
    {
        var mimeType = PreviewWebServer.AdjustExtensions(ZspPathHelper.GetExtension(filePath));
        // The MIME type comes from the file extension, so only CSS and JavaScript requests can
        // start a build.
        if (mimeType.EqualsNoCase("text/css") || mimeType.EqualsNoCase("text/javascript"))
        {
            doCheckGenerate();
        }
    }

    private static void doCheckGenerate()
    {
        // Both flags read false when no loaded, non-empty project exists, so no build runs then.
        if (FileChangedProjectStorage.WereAssetsChanged || FileChangedProjectStorage.MustBuildCssFiles)
        {
            var webProject = TaskBarBuddyHost.Current.Project;
            var buildController = new BuildController(webProject);
            buildController.BuildWebsiteDeveloperMode(null);
        }
    }
}
