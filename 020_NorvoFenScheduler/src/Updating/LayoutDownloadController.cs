/*
 * Asks the layout server whether newer versions of the installed layouts exist and unpacks any
 * delivered content into the global layouts folder. CheckDownloadLayout builds a request with
 * environment and license data, sends it through LayoutRestAccess, and hands the answers to
 * ProcessResults. ProcessResults replaces folder contents, invalidates the memory cache and
 * reports three flags: something was installed, a rebuild is needed, or some layouts were refused.
 * The interface members adapt a Cancelable into the progress callback, so cancellation is checked
 * around the server call.
 */
using NorvoFen.RuntimeBusinessLogic.Layouts.Core;
using NorvoFen.RuntimeBusinessLogic.Layouts.Downloading;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using NorvoFen.Scheduler.App;
using NorvoFen.Scheduler.AppHost;
using NorvoFen.RuntimeApp.AppHost;
using NorvoFen.CommonInterfaces;
using NorvoFen.LicensingV17;
using NorvoFen.RuntimeBase.App;
using NorvoFen.RuntimeBase.Caching;
using NorvoFen.Scheduler.Logic;
using Zeta.VoyagerLibrary.Core.Common;
using Zeta.VoyagerLibrary.Core.Common.IO;
using Zeta.VoyagerLibrary.Core.Common.IO.Compression;
using ZetaShortPaths;
using static Zeta.VoyagerLibrary.Core.Common.ConvertHelper;

namespace NorvoFen.Scheduler.Updating
{
  internal sealed class LayoutDownloadController : ILayoutDownloadProcessImplementer
  {
    /// <summary>
    /// The callback runs before and after the server request, so a cancel request throws at one of
    /// those points.
    /// </summary>
    bool ILayoutDownloadProcessImplementer.CheckDownloadLayout(WebProject webProject, Layout layout,
      Cancelable cancelable)
    {
      return CheckDownloadLayout(webProject, layout,
        () => { cancelable.CheckThrowCancel(); });
    }

    bool ILayoutDownloadProcessImplementer.CheckDownloadSharedLayout(WebProject webProject, Cancelable cancelable)
    {
      return CheckDownloadSharedLayout(webProject,
        () => { cancelable.CheckThrowCancel(); });
    }

    public static bool CheckDownloadSharedLayout(
      WebProject webProject,
      Action progressAction = null, Action beforeDownloading = null,
      bool force = false)
    {
      if (webProject == null)
      {
        throw new ArgumentNullException("webProject");
      }

      var isDownloaded = false;
      // The shared layout lives in a "_shared" subfolder and is checked only when that folder
      // exists; otherwise the result is false.
      var layoutCustomizingShareDir
        = webProject.Context.GlobalFolderEnvironment.FolderStorageManager.GlobalLayoutsFolder
          .CombineDirectory("_shared");
      if (layoutCustomizingShareDir != null && layoutCustomizingShareDir.Exists)
      {
        var layoutCustomizingShare = new Layout(layoutCustomizingShareDir);
        if (CheckDownloadLayout(webProject, layoutCustomizingShare,
              progressAction, beforeDownloading, force))
        {
          isDownloaded = true;
        }
      }

      return isDownloaded;
    }

    public static bool CheckDownloadLayout(
      WebProject webProject, Layout layout,
      Action progressAction = null, Action beforeDownloading = null,
      bool force = false)
    {
      if (webProject == null)
      {
        throw new ArgumentNullException("webProject");
      }

      var information = LayoutDownloadRequestFactory.Create(layout, LayoutDownloadController.GetUpdateCheckInfo());

      progressAction?.Invoke();
      var result = new LayoutRestAccess().CheckDownloadLayout(information);
      progressAction?.Invoke();

      // A null or empty result list returns false before beforeDownloading or any folder change
      // happens.
      if (result.LayoutResults is not { Length: > 0 })
      {
        return false;
      }

      ProcessResults(result.AdditionalInfos, result.LayoutResults, beforeDownloading, out var someForbidden,
        out var any, out var mustRebuild);

      // The rebuild notice is sent before the refusal exception, so it still happens when some
      // layouts were refused; in that case the caller gets the exception instead of the return
      // value.
      if (mustRebuild)
      {
        notifyNeedRebuildWebsite(webProject);
      }

      if (someForbidden)
      {
        throw new ZpSchedulerException("Sie können einige Layouts nicht downloaden.");
      }

      return any;
    }

    public static void ProcessResults(IList<InfoValue> additionalInfos,
      IList<OnlineLayoutLibrarySingleLayoutResult> results, Action beforeDownloading,
      out bool someForbidden, out bool any, out bool mustRebuild)
    {
      any = false;
      someForbidden = false;
      mustRebuild = false;

      if ((results != null) && (results.Count > 0))
      {
        // beforeDownloading runs once, as soon as any result is outdated, even if every outdated
        // one is later refused or skipped.
        if (results.Any(wr => !wr.YourVersionIsUpToDate))
        {
          beforeDownloading?.Invoke();

          foreach (OnlineLayoutLibrarySingleLayoutResult singleLayoutResult in results)
          {
            if (singleLayoutResult.NotAllowedToSelectLayout)
            {
              // A refused layout counts as forbidden only if it is outdated and the response flag
              // "__layoutExists" is true; otherwise it is skipped without notice.
              if (!singleLayoutResult.YourVersionIsUpToDate
                  && getBool(additionalInfos, "__layoutExists"))
              {
                someForbidden = true;
              }
            }
            else if (!singleLayoutResult.YourVersionIsUpToDate)
            {
              var layoutsFolder
                = SchedulerHost.Current.FolderScopeSearchContext.GlobalFolderEnvironment
                  .FolderStorageManager.GlobalLayoutsFolder;
              var targetFolder
                = layoutsFolder
                  .CombineDirectory(singleLayoutResult.ContentFolderName);
              // Keeps writes below the layouts folder: with layouts folder "C:\L", a name such as
              // ".." resolves to "C:\", which fails the check and is skipped.
              if (!isInsideFolder(layoutsFolder?.FullName, targetFolder?.FullName))
              {
                LogAndTraceHelper.LogInfo("[Layout download] Skipping layout with folder name „" +
                                          singleLayoutResult.ContentFolderName +
                                          "“ outside of the layouts folder.");
                continue;
              }

              // Old contents are removed first, so files missing from the new package do not
              // remain.
              targetFolder.SafeDeleteContents();
              LogAndTraceHelper.LogInfo("[Layout download] Decompressing into folder „" + targetFolder?.FullName + "“.");

              DecompressionHelper.DecompressFiles(
                singleLayoutResult.ContentBytes, targetFolder?.FullName ?? string.Empty);

              any = true;
              ((ICachingEnvironment)SchedulerHost.Current).MemCacheManager?.InvalidateData();
              // The flag is read from the response-level infos, so it is the same for every layout
              // unpacked in this call.
              mustRebuild |= getBool(additionalInfos, "__mustRebuildWebsite");
            }
          }
        }
      }

      if (any)
      {
        // Set only when at least one layout was actually unpacked.
        SeoReleatedStatistics.Instance.DateLastInstalledContentUpdate = DateTime.Now;
      }
    }

    private static bool isInsideFolder(string baseFolderPath, string folderPath)
    {
      if (string.IsNullOrEmpty(baseFolderPath) || string.IsNullOrEmpty(folderPath))
      {
        return false;
      }

      // The trailing separator keeps a sibling such as "C:\Layouts2" from matching "C:\Layouts";
      // the length check rejects the base folder itself. GetFullPath resolves ".." segments first.
      var basePath = Path.TrimEndingDirectorySeparator(Path.GetFullPath(baseFolderPath)) +
                     Path.DirectorySeparatorChar;
      var path = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folderPath));

      return path.Length > basePath.Length
             && path.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
    }

    static bool getBool(IEnumerable<InfoValue> additionalInfos, string key)
    {
      if (additionalInfos == null)
      {
        return false;
      }

      // Takes the first entry whose key matches exactly (case-sensitive); a missing key counts as
      // false.
      var info = additionalInfos.FirstOrDefault(i => i.Key == key);

      return
        info != null
        && ConvertHelper.ToBoolean(info.Value);
    }

    private static void notifyNeedRebuildWebsite(WebProject webProject)
    {
      if (!SchedulerHost.Current.IsExiting)
      {
        _ = webProject.IsLoaded;
      }
    }

    /// <summary>
    /// UsedUILanguage3 gets the two-letter ISO code of the current culture, not of the UI culture.
    /// </summary>
    internal static SafeApplicationEnvironmentInformation GetUpdateCheckInfo()
    {
      return new SafeApplicationEnvironmentInformation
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
        Is64BitProcess = Environment.Is64BitProcess
      };
    }
  }
}
