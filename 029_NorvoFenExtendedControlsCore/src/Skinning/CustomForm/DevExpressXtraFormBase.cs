using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

/// <summary>
/// Base of the dialog forms: a skinned form with the UI update cycle (<see cref="IUpdateUI"/>).
/// The main program's forms use it too.
/// </summary>
public partial class DevExpressXtraFormBase : MyXtraForm, IUpdateUI
{
    private UpdateUIController _uuiController;

    protected UpdateUIController UuiController => _uuiController ??= new UpdateUIController(this);

    /// <summary>Brings enabled states, texts etc. up to date.</summary>
    public virtual void DoUpdateUI(UpdateUIInformation information)
    {
    }

    /// <summary>Centers the form on the screen, for callers outside the form.</summary>
    public virtual void PublicCenterToScreen() => CenterToScreen();

    /// <summary>Centers the form on its parent (or owner), for callers outside the form.</summary>
    public void PublicCenterToParent() => CenterToParent();

    public void PerformUpdateUI(object userState = null)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            UuiController.PerformUpdateUI(this, userState);
        }
    }
}
