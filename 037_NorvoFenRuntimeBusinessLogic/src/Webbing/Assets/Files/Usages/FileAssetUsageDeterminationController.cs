using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files.Usages;

/// <summary>Finds where file assets are used, and the files that are used nowhere.</summary>
public static class FileAssetUsageDeterminationController
{
    public static FileAssetUsage[] GetUsages(IEnumerable<WebFileAsset> files, Cancelable? cancelable, Action<FileAssetUsageProgressInformation>? progress, bool includeNonGotoable)
    {
        var list = (files ?? throw new ArgumentNullException(nameof(files))).Where(f => f != null).ToList();
        if (list.Count == 0) return Array.Empty<FileAssetUsage>();
        var usages = AssetUsageScanner.Scan(list[0].WebProject, list, f => new[] { f.CalculateRelativeVirtualOutputFilePath().TrimStart('/') },
            f => new FileAssetUsage(f), cancelable, f => progress?.Invoke(new FileAssetUsageProgressInformation { ProgressAsset = f }));
        return usages.Where(u => includeNonGotoable || u.CanGoto()).ToArray();
    }

    public static FileAssetUsage[] GetUsages(IEnumerable<WebFileAsset> files, bool includeNonGotoable) =>
        GetUsages(files, null, null, includeNonGotoable);

    /// <summary>Reports each file of the project that no page content uses (as MatchAsset).</summary>
    public static void CheckForOrphans(WebProject project, Cancelable? cancelable, Action<FileAssetUsageProgressInformation>? progress)
    {
        foreach (var file in project.AssetManager.GetAllFileAssets())
        {
            if (GetUsages(new[] { file }, cancelable, progress, true).Length == 0)
            {
                progress?.Invoke(new FileAssetUsageProgressInformation { MatchAsset = file });
            }
        }
    }
}
