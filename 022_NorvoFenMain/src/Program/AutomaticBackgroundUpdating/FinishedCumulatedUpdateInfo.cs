/*
 * A plain mutable holder with four boolean flags and a WebException; it has no logic, and Error
 * stays null unless a caller sets it.
 */
namespace NorvoFen.Main.Program.AutomaticBackgroundUpdating;

public sealed class FinishedCumulatedUpdateInfo
{
    #region Public properties
    public bool DidCheck { get; set; }
    public bool DidUpdateSomething { get; set; }
    public bool NeedApplyLayout { get; set; }
    public bool MustRebuild { get; set; }
    public System.Net.WebException Error { get; set; }
    #endregion
}
