/*
 * When the preview server serves a CSS or JavaScript file, this runs a simplified developer-mode
 * website build in prerendering flavor if the shared FileChangedProjectStorage flags mark assets
 * or CSS as stale. The flags are cleared only by the build's completion action.
 */
using NorvoFen.Main.BuildPublish.Central;
using NorvoFen.Main.BuildPublish.Central.BackgroundImplementations;
using NorvoFen.Main.Layout.DeveloperMode.DirtyCalculation;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;
using ZetaShortPaths;

namespace NorvoFen.Main.Preview.InternalWebServer.Generators;

internal static class PreviewBundleOrAssetOnDemandGenerator
{
    public static void CheckGenerateBundleOrCopyAsset(string filePath, Uri url, bool isExternalCall)
    {
        // The extension is mapped to a media type, which is compared case-insensitively; every
        // other type returns without building.
        string mediaType = PreviewWebServer.AdjustExtensions(ZspPathHelper.GetExtension(filePath));
        if (mediaType.EqualsNoCase("text/css") || mediaType.EqualsNoCase("text/javascript"))
        {
            doCheckGenerate();
        }
    }

    private static void doCheckGenerate()
    {
        if (FileChangedProjectStorage.WereAssetsChanged || FileChangedProjectStorage.MustBuildCssFiles)
        {
            BuildWebsiteSimpleDeveloperModeOperationItem.BuildParams options = new BuildWebsiteSimpleDeveloperModeOperationItem.BuildParams
            {
                AdditionalActionAfterFinished = delegate
                {
                    // Resetting the flags in the completion action instead of before the build
                    // means they stay set if the build never finishes, so a later request starts
                    // another build.
                    FileChangedProjectStorage.WereAssetsChanged = false;
                    FileChangedProjectStorage.MustBuildCssFiles = false;
                },
                CopyAllTemplateJobs = true,
                OutputFlavor = OutputFlavor.Prerendering
            };
            BuildPublishCentral.BuildWebsiteSimpleDeveloperMode(options);
        }
    }
}
