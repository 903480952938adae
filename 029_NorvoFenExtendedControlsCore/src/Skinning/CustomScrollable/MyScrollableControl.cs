using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Transitions;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.UIUpdating;
using Zeta.VoyagerLibrary.Core.Logging;


namespace NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;

/// <summary>
/// A scrollable control that paints a manually set background color and
/// offers scroll positions that can be set with positive values.
/// </summary>
public class MyScrollableControl : XtraScrollableControl, IUpdateUI
{
    /// <summary>
    /// Guards against re-entering the update notification from its own handlers.
    /// </summary>
    private bool _insideNeedUpdateUI;
    private bool _hasManualBackgroundColor;

    [AllowNull, MaybeNull]
    private UpdateUIController uuiController;

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        Appearance.Font = NorvoFen.ExtendedControls.Core.SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        if (!DesignModeHelper.IsDesignMode)
        {
            Appearance.Changed += appearance_Changed;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Color BackColor
    {
        get => base.BackColor;
        set
        {
            base.BackColor = value;
            notifyColorChanged();
        }
    }

    private void appearance_Changed(object? sender, EventArgs args)
    {
        notifyColorChanged();
    }

    protected override void OnBackColorChanged(EventArgs e)
    {
        base.OnBackColorChanged(e);
        notifyColorChanged();
    }

    private void notifyColorChanged()
    {
        // A manual background is assumed when the control's back color or an appearance back color
        // in use is neither empty nor transparent.
        _hasManualBackgroundColor =
            (BackColor != Color.Empty && BackColor != Color.Transparent)
            ||
            (Appearance.BackColor != Color.Empty
             && Appearance.BackColor != Color.Transparent
             && Appearance.Options.UseBackColor)
            ;
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        // With a manual color and no background image, the clip area is filled directly and the
        // base skin painting is skipped; the Paint event is still raised.
        if (_hasManualBackgroundColor)
        {
            if (BackgroundImage is null)
            {
                using (var b = new SolidBrush(BackColor))
                {
                    e.Graphics.FillRectangle(b, e.ClipRectangle);
                }
                RaisePaintEvent(this, e);
                return;
            }
        }
        base.OnPaint(e);
    }

    #region Update UI
    // Implementation of IUpdateUI
    // Use UpdateUIController to store UI update information 
    protected UpdateUIController UuiController => uuiController ??= new(this);

    public virtual void DoUpdateUI(UpdateUIInformation information)
    {
    }

    /// <summary>
    /// Call this when something happens that notifies other controls need update this UI. 
    /// This will raise the NeedUpdateUI event.
    /// </summary>
    public void PerformUpdateUI(object? userState = null)
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            UuiController.PerformUpdateUI(this, userState);
            NotifyNeedUpdateUI();
        }
    }

    /// <summary>
    /// Call this to let other controls know it is necessary to perform an UI
    /// update. This will not update this UI, but notify anyone interested in
    /// the fact that a child UI needs performing an UI update. The event is 
    /// only raised when not already in such an event handler, to prevent
    /// stack overflow.
    /// </summary>
    public void NotifyNeedUpdateUI()
    {
        if (!_insideNeedUpdateUI)
        {
            _insideNeedUpdateUI = true;
            // The flag is cleared in finally so a throwing handler does not block later
            // notifications.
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
    public event EventHandler? NeedUpdateUI;
    #endregion

    public virtual void ImmediatelyScrollToTop() => SetYScrollPosition(0, animate: false);

    /// <summary>
    /// Negative targets are clamped to zero; animation moves linearly over 150 milliseconds through
    /// the positive-valued property.
    /// </summary>
    public void SetYScrollPosition(int posY, bool animate = true)
    {
        if (animate)
        {
            var t = new Transition(new TransitionType_Linear(150));
            t.add(this, "AutoScrollPositionY", posY <= 0 ? 0 : posY);
            t.run();
        }
        else
        {
            AutoScrollPositionY = posY <= 0 ? 0 : posY;
        }
    }


    /// <summary>
    /// Work around WinForms misbehaviour: AutoScrollPosition is read back with
    /// negative values but has to be set with positive ones, so the designer
    /// cannot round-trip it. These properties use positive values both ways.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int AutoScrollPositionX
    {
        get
        {
            checkThrowCreated();
            return Math.Abs(AutoScrollPosition.X);
        }
        set
        {
            checkThrowCreated();
            var p = AutoScrollPosition;
            // The read value is negative, so Math.Abs turns it back into the positive form the
            // setter expects.
            AutoScrollPosition = new Point(Math.Abs(value), Math.Abs(p.Y));
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int AutoScrollPositionY
    {
        get
        {
            checkThrowCreated();
            return Math.Abs(AutoScrollPosition.Y);
        }
        set
        {
            checkThrowCreated();
            var p = AutoScrollPosition;
            AutoScrollPosition = new Point(Math.Abs(p.X), Math.Abs(value));
            if (!DesignModeHelper.IsDesignMode)
            {
                LogCentral.SafeLogInfo($"AutoScrollPositionY = {AutoScrollPositionY,4}, AutoScrollPosition.Y = {AutoScrollPosition.Y,4}");
            }
        }
    }

    private void checkThrowCreated()
    {
        if (!Created)
        {
            var ex = new Exception("Steuerelement wurde noch nicht erstellt.");
            ex.Data["EN"] = "Control.Created is FALSE.";
        }
    }
}
