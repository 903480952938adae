/*
 * A restore result for file assets. Its Goto reads and writes the base target typed as
 * WebFileAsset.
 */
using NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Files;

namespace NorvoFen.Main.Recycler.ViewModels.Restore;

public sealed class FileAssetRestoreResult : BaseRestoreResult
{
    public new WebFileAsset? Goto
    {
        get => (WebFileAsset?)base.Goto;
        set => base.Goto = value;
    }
}
