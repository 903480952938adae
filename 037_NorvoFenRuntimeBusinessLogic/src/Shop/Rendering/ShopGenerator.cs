using NorvoFen.RuntimeBusinessLogic.BuildPublish.Build;
using NorvoFen.RuntimeBusinessLogic.Rendering.Flavoring;

namespace NorvoFen.RuntimeBusinessLogic.Shop.Rendering;

/// <summary>
/// Puts the shop's output of one flavour into a build: the jobs of the pages that show shop widgets
/// (<see cref="ShopRenderJobCreationController"/>) join the build's chosen jobs (<see cref="BuildParameterInfo.JobsToCopy"/>).
/// </summary>
public sealed class ShopGenerator
{
    private readonly MySimplyShopDummyRenderingCentral _central;
    private readonly OutputFlavor _flavor;
    private readonly BuildParameterInfo _parameterInfo;

    public ShopGenerator(MySimplyShopDummyRenderingCentral central, OutputFlavor flavor, BuildParameterInfo parameterInfo)
    {
        _central = central ?? throw new ArgumentNullException(nameof(central));
        _flavor = flavor;
        _parameterInfo = parameterInfo ?? throw new ArgumentNullException(nameof(parameterInfo));
    }

    /// <summary>
    /// Adds the jobs of all the shop's pages of the flavour when <paramref name="force"/> or when the website's shop
    /// pages or the shop's files of the flavour are marked dirty (<see cref="ShopDirtyController"/>); else nothing.
    /// </summary>
    public void CheckGenerate(bool force)
    {
        var dirty = new ShopDirtyController(_central.ShopContext, false);
        if (!force && !dirty.IsDirty(_flavor, ShopDirtyItem.Website) && !dirty.IsDirty(_flavor, ShopDirtyItem.Shop)) return;

        var jobs = new ShopRenderJobCreationController(_central.ShopContext).GenerateJobs(null, new StoreInformation(_flavor), true);
        _parameterInfo.JobsToCopy = _parameterInfo.JobsToCopy.Concat(jobs.Where(job => _parameterInfo.JobsToCopy.All(known => known.ID != job.ID))).ToList();
    }
}
