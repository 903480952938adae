/*
 * A restore result for image assets. Its Goto reads and writes the base target typed as
 * WebImageAsset.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Images;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class ImageAssetRestoreResult : BaseRestoreResult
{
    public new WebImageAsset? Goto
    {
        get => (WebImageAsset?)base.Goto;
        set => base.Goto = value;
    }
}
