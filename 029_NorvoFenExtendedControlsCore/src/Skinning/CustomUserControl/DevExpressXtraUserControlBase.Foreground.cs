namespace NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

public partial class DevExpressXtraUserControlBase
{
    /// <summary>True while the form that holds this control is the application's active window.</summary>
    protected bool IsForegroundWindow => FindForm() is { } form && ReferenceEquals(System.Windows.Forms.Form.ActiveForm, form);
}
