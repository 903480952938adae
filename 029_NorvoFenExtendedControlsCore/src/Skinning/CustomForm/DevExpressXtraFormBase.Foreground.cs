namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

public partial class DevExpressXtraFormBase
{
    /// <summary>True while this dialog is the application's active window (e.g. for hidden keyboard options).</summary>
    protected bool IsForegroundWindow => ReferenceEquals(ActiveForm, this);
}
