using NorvoFen.RuntimeBase.Model;

namespace NorvoFen.RuntimeBusinessLogic.Webbing.Assets.Base;

/// <summary>
/// While the user edits an asset in a dialog, the dialog marks whether its changes are still to be
/// written (held in memory only).
/// </summary>
public abstract partial class WebAsset
{
    public CommitState CommitState { get; set; }
}
