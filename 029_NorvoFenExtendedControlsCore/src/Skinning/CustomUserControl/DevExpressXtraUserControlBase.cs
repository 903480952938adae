using System.ComponentModel;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomUserControl;

/// <summary>
/// Base of the content user controls: the UI update cycle (<see cref="IUpdateUI"/>, with
/// <see cref="NeedUpdateUI"/> to tell the host) and the editing hooks a host dialog calls in turn
/// (fill lists, item to controls, validate, controls to item).
/// </summary>
public partial class DevExpressXtraUserControlBase : XtraUserControl, IUpdateUI
{
    /// <summary>
    /// Guards against raising NeedUpdateUI again from inside one of its handlers.
    /// </summary>
    private bool _insideNeedUpdateUI;

    private UpdateUIController _uuiController;

    /// <summary>
    /// Raised when something in this control changed that others may want to reflect.
    /// </summary>
    public event EventHandler NeedUpdateUI;

    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected UpdateUIController UuiController => _uuiController ??= new UpdateUIController(this);

    /// <summary>Fills the lists of the controls once, before the first FillItemToControls.</summary>
    public virtual void InitiallyFillLists()
    {
    }

    /// <summary>Shows the edited item in the controls.</summary>
    public virtual void FillItemToControls()
    {
    }

    /// <summary>Writes the controls' values back to the edited item.</summary>
    public virtual void FillControlsToItem()
    {
    }

    /// <summary>Checks the controls' values; throws or reports when they cannot be saved.</summary>
    public virtual void ValidateItem()
    {
    }

    /// <summary>Brings enabled states, texts etc. up to date.</summary>
    public virtual void DoUpdateUI(UpdateUIInformation information)
    {
    }

    /// <summary>
    /// Updates this UI and tells the host (NeedUpdateUI) so that it can update its own.
    /// </summary>
    public void PerformUpdateUI(object userState = null)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            UuiController.PerformUpdateUI(this, userState);
            NotifyNeedUpdateUI();
        }
    }

    /// <summary>
    /// Raises NeedUpdateUI without updating this UI; not raised again while a handler runs.
    /// </summary>
    public void NotifyNeedUpdateUI()
    {
        if (!_insideNeedUpdateUI)
        {
            _insideNeedUpdateUI = true;
            try
            {
                NeedUpdateUI?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                _insideNeedUpdateUI = false;
            }
        }
    }
}
