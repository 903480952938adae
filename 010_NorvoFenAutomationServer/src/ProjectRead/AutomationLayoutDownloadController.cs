/*
 * Implements the layout download process for the automation server: it asks a REST endpoint which
 * layouts have newer versions and unpacks each newer package into its folder below the global
 * layouts folder. The interface methods forward to static methods, turning the cancelable into a
 * progress callback that runs just before and just after the remote call.
 * CheckDownloadSharedLayout resolves the "_shared" folder and hands it to CheckDownloadLayout,
 * which builds the request from the layout and a snapshot of the environment, then lets
 * ProcessResults extract the packages. The result is true only when at least one package was
 * extracted, and refused layouts raise an exception once processing is done.
 */
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using ZetaShortPaths;

namespace NorvoFen.AutomationServer.ProjectRead;

internal sealed class AutomationLayoutDownloadController : NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.ILayoutDownloadProcessImplementer
{
    bool NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.ILayoutDownloadProcessImplementer.CheckDownloadLayout(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject,
        NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout,
        Zeta.VoyagerLibrary.Core.Common.IO.Cancelable cancelable)
    {
        // The callback calls CheckThrowCancel, so a cancellation surfaces as an exception at one
        // of the two progress points around the REST call.
        return CheckDownloadLayout(
            webProject,
            layout,
            progressAction: () => cancelable.CheckThrowCancel(null),
            beforeDownloading: null);
    }

    bool NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.ILayoutDownloadProcessImplementer.CheckDownloadSharedLayout(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject,
        Zeta.VoyagerLibrary.Core.Common.IO.Cancelable cancelable)
    {
        return CheckDownloadSharedLayout(
            webProject,
            progressAction: () => cancelable.CheckThrowCancel(null),
            beforeDownloading: null);
    }

    public static bool CheckDownloadSharedLayout(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject, Action progressAction = null, Action beforeDownloading = null)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));

        // If Context or GlobalFolderEnvironment is null the chain yields null, and the method
        // returns false without contacting the server.
        var layoutFolder = webProject.Context?.GlobalFolderEnvironment?
            .FolderStorageManager
            .GlobalLayoutsFolder
            .CombineDirectory("_shared");

        if (layoutFolder == null || !layoutFolder.Exists)
        {
            return false;
        }

        return CheckDownloadLayout(webProject, new NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout(layoutFolder), progressAction, beforeDownloading);
    }

    public static bool CheckDownloadLayout(NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject webProject, NorvoFen.RuntimeBusinessLogic.Layouts.Core.Layout layout, Action progressAction = null, Action beforeDownloading = null)
    {
        if (webProject == null) throw new ArgumentNullException(nameof(webProject));
        if (layout == null) throw new ArgumentNullException(nameof(layout));

        var downloadInfo = NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.LayoutDownloadRequestFactory.Create(
            layout,
            CreateEnvironmentInfo());

        // Progress runs before the request, so a cancellation already raised stops the method
        // before any network call is made.
        progressAction?.Invoke();
        var downloadResult = new AutomationLayoutRestAccess().CheckDownloadLayout(downloadInfo);
        progressAction?.Invoke();

        // A null or empty result list means nothing to do, and ProcessResults is not run.
        if (downloadResult.LayoutResults == null || downloadResult.LayoutResults.Length <= 0)
        {
            return false;
        }

        ProcessResults(webProject, downloadResult.AdditionalInfos, downloadResult.LayoutResults, beforeDownloading, out var someForbidden, out var any, out var mustRebuild);
        if (someForbidden)
        {
            // Thrown only after ProcessResults has finished, so layouts that were allowed have
            // already been written to disk by then.
            throw new InvalidOperationException("Sie können einige Layouts nicht downloaden.");
        }

        return any;
    }

    private static void ProcessResults(
        NorvoFen.RuntimeBusinessLogic.Webbing.Projects.WebProject project,
        IList<NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.InfoValue> additionalInfos,
        IList<NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.OnlineLayoutLibrarySingleLayoutResult> results,
        Action beforeDownloading,
        out bool someForbidden,
        out bool any,
        out bool mustRebuild)
    {
        any = false;
        someForbidden = false;
        mustRebuild = false;

        // Returns early unless at least one result is outdated; beforeDownloading therefore runs
        // at most once, and only when there is something to download.
        if (results == null || results.Count <= 0 || !results.Any(result => !result.YourVersionIsUpToDate))
        {
            return;
        }

        beforeDownloading?.Invoke();

        foreach (var result in results)
        {
            // A refused layout is never extracted. It counts as forbidden only when it is also
            // outdated and "__layoutExists" is true; that key is read from the response-wide
            // infos, so it has the same value for every result.
            if (result.NotAllowedToSelectLayout)
            {
                if (!result.YourVersionIsUpToDate && GetBool(additionalInfos, "__layoutExists"))
                {
                    someForbidden = true;
                }

                continue;
            }

            if (result.YourVersionIsUpToDate)
            {
                continue;
            }

            // When the layouts root cannot be resolved, targetFolder is null and the method throws
            // instead of writing anywhere.
            var layoutRoot = project.Context?.GlobalFolderEnvironment?.FolderStorageManager.GlobalLayoutsFolder;
            var targetFolder = layoutRoot?.CombineDirectory(result.ContentFolderName);
            // IsInsideFolder rejects a folder name that resolves outside the root, such as one
            // beginning with "..".
            if (targetFolder == null || !IsInsideFolder(layoutRoot, targetFolder))
            {
                throw new InvalidOperationException($"Der Zielordner für Layout „{result.ContentFolderName}“ konnte nicht ermittelt werden.");
            }

            // The old contents are removed first, so files left out of the new package do not
            // remain beside the new ones.
            targetFolder.SafeDeleteContents();
            DecompressionHelper.DecompressFiles(result.ContentBytes, targetFolder.FullName);

            any = true;
            // The caches are cleared after every extraction, so later reads in the same process
            // see the new files.
            project.ClearInMemoryCache();
            var cachingEnvironment = project.Context?.CachingEnvironment;
            cachingEnvironment?.MemCacheManager?.InvalidateData(null);
            // Once any result sets the rebuild flag it stays set for the rest of the loop.
            mustRebuild = mustRebuild || GetBool(additionalInfos, "__mustRebuildWebsite");
        }
    }

    private static bool IsInsideFolder(DirectoryInfo root, DirectoryInfo target)
    {
        // Both paths are normalised, and the root gets exactly one trailing separator. As a result
        // a sibling such as "C:\L2" does not count as inside "C:\L", and the root itself does not
        // count either. Example: the root "C:\L" with the target "C:\L\..\M" becomes "C:\M", which
        // does not start with "C:\L\", so the result is false.
        var rootPath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(root.FullName)) + Path.DirectorySeparatorChar;
        var targetPath = Path.GetFullPath(target.FullName);
        return targetPath.StartsWith(rootPath, StringComparison.OrdinalIgnoreCase);
    }

    private static bool GetBool(IEnumerable<NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.InfoValue> additionalInfos, string key)
    {
        // The first entry whose key matches exactly, case included. A null list or a missing key
        // gives false.
        var info = additionalInfos?.FirstOrDefault(info => info.Key == key);
        return info != null && ToBoolean(info.Value);
    }

    private static bool ToBoolean(string value)
    {
        if (value == null)
        {
            return false;
        }

        // bool.TryParse accepts "true" and "false" in any case; apart from those, only the exact
        // string "1" counts as true, so "0" or "yes" give false.
        return bool.TryParse(value, out var result) ? result : string.Equals(value, "1", StringComparison.Ordinal);
    }

    /// <summary>
    /// Read again on every call, so a license key or culture change takes effect on the next
    /// request.
    /// </summary>
    private static NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.SafeApplicationEnvironmentInformation CreateEnvironmentInfo()
    {
        return new NorvoFen.RuntimeBusinessLogic.Layouts.Downloading.SafeApplicationEnvironmentInformation()
        {
            LicenseKey = LicenseManager.Instance.CurrentKey,
            NetVersion = Environment.Version.ToString(),
            UsedUILanguage3 = System.Globalization.CultureInfo.CurrentCulture.TwoLetterISOLanguageName,
            VersionDate = ProducerAssemblyInformation.ApplicationBuildDate,
            VersionNo = ProducerAssemblyInformation.ApplicationBuildVersion.ToString(),
            CurrentCultureLCID = System.Globalization.CultureInfo.CurrentCulture.LCID,
            CurrentUICultureLCID = System.Globalization.CultureInfo.CurrentUICulture.LCID,
            OS = Environment.OSVersion.VersionString,
            Is64BitOperatingSystem = Environment.Is64BitOperatingSystem,
            Is64BitProcess = Environment.Is64BitProcess,
        };
    }

    /// <summary>
    /// Holds no state; every piece of work is done by the static methods.
    /// </summary>
    public AutomationLayoutDownloadController()
    {
    }
}
