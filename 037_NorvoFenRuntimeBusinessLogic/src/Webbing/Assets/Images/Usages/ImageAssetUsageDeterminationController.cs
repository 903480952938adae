using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;
using NorvoFen.RuntimeBusinessLogic.Webbing.Projects;
using Zeta.VoyagerLibrary.Core.Common.IO;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images.Usages;

/// <summary>Finds where image assets are used, and the images that are used nowhere.</summary>
public static class ImageAssetUsageDeterminationController
{
    /// <summary>The places that use the images; a page's article or element once per image.</summary>
    public static ImageAssetUsage[] GetUsages(IEnumerable<WebImageAsset> images, Cancelable? cancelable, Action<ImageAssetUsageProgressInformation>? progress, bool includeNonGotoable)
    {
        var list = (images ?? throw new ArgumentNullException(nameof(images))).Where(i => i != null).ToList();
        if (list.Count == 0) return Array.Empty<ImageAssetUsage>();
        var usages = AssetUsageScanner.Scan(list[0].WebProject, list, addresses, i => new ImageAssetUsage(i), cancelable,
            i => progress?.Invoke(new ImageAssetUsageProgressInformation { ProgressAsset = i }));
        return usages.Where(u => includeNonGotoable || u.CanGoto()).ToArray();
    }

    public static ImageAssetUsage[] GetUsages(IEnumerable<WebImageAsset> images, bool includeNonGotoable) =>
        GetUsages(images, null, null, includeNonGotoable);

    /// <summary>Reports each image of the project that no page content uses (as MatchAsset).</summary>
    public static void CheckForOrphans(WebProject project, Cancelable? cancelable, Action<ImageAssetUsageProgressInformation>? progress)
    {
        foreach (var image in project.AssetManager.GetAllImageAssets())
        {
            if (GetUsages(new[] { image }, cancelable, progress, true).Length == 0)
            {
                progress?.Invoke(new ImageAssetUsageProgressInformation { MatchAsset = image });
            }
        }
    }

    /// <summary>The image's addresses in the output and in the project: media/images/&lt;output name&gt; and its working copy's name.</summary>
    private static string[] addresses(WebImageAsset image) => new[]
    {
        image.GetVisualOutputFileName() is { Length: > 0 } name ? @"media/images/" + name : null,
        image.WorkingCopyFileName is { Length: > 0 } working ? @"working_copy/" + working : null,
    }.Where(a => a != null).Select(a => a!).ToArray();
}
