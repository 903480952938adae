/*
 * Dialog form that takes its font, text and background colors, and glow colors from the current
 * producer skin, both when constructed and again just before loading, and gets its caption painter
 * and border effect from the same skin. Dialog keys are offered first to WantProcessDialogKey
 * subscribers, which can decide the result. Positioning helpers put the form at the mouse, at a
 * recommended point or centered on its parent, and pull it back into the screen's working area.
 * Once shown with an owner, it remembers its offset from that owner, so a move made with Ctrl held
 * can drag the owner along. It can also move itself back onto the screen when a resize pushes it
 * partly off.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using DevExpress.Skins.XtraForm;
using DevExpress.XtraEditors;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;

namespace NorvoFen.ExtendedControls.Core.Skinning.CustomForm;

/// <summary>
/// Form with handling of dialog key processing
/// </summary>
public partial class MyXtraForm : XtraForm
{
    /// <summary>
    /// Offset of this form's top-left corner from its owner's, recorded in OnShown; a form at
    /// (300,200) with an owner at (100,100) stores (200,100).
    /// </summary>
    private Point _parentOffset;
    /// <summary>
    /// Set only in OnShown and only when an owner exists, so both the owner-following in
    /// OnLocationChanged and the auto-positioning in OnSizeChanged stay off for forms shown without
    /// an owner.
    /// </summary>
    private bool _wasShown;
    /// <summary>
    /// True while OnSizeChanged is moving the form, so that a size change raised during that move
    /// does not start the adjustment again.
    /// </summary>
    private bool _insideAutoPosition;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool MoveParentOnMyMoveAndControlKeyPressed { get; set; } = true;

    /// <summary>
    /// Read from the application settings on every access; when it is true, moving the form never
    /// moves its owner, whatever MoveParentOnMyMoveAndControlKeyPressed says.
    /// </summary>
    private static bool disableMoveParentOnMyMove =>
        ConvertHelper.ToBoolean(ConfigurationManager.AppSettings["disableMoveParentOnMyMove"]);

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public Point? RecommendedPosition { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WarnIfTooLargeForScreen { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool WantAutoPositionWhenClippedDuringSizeChange { get; set; }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public static Func<string> GetApplicationTitle { get; set; }

    /// <summary>
    /// Constructor
    /// </summary>
    public MyXtraForm()
    {
        // If the runtime cannot load the DpiChanged event types, the constructor swallows only
        // these two exception kinds and goes on without DPI logging.
        try
        {
            connectDpiChanged();
        }
        catch (Exception x) when (x is TypeLoadException or MissingMemberException)
        {
        }

        // The null-conditional stops a missing Common section from throwing; in design mode this
        // is the only font assignment that runs.
        Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common?.DialogNormalControlFont;

        if (!DesignModeHelper.IsDesignMode)
        {
            SkinningConfiguration.Skins.ProducerSingleSkinInfoBase skinInformation = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin;
            if (SkinningConfiguration.ProducerSkinManager.Instance.Common != null)
            {
                Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
            }

            // Colors are applied only when the skin has dialog appearance information, so a
            // missing skin leaves the default colors in place.
            if (skinInformation is { DialogElementAppearanceInfos: not null})
            {
                ForeColor = skinInformation.DialogElementAppearanceInfos.DialogElementTextColor;
                BackColor = skinInformation.DialogElementAppearanceInfos.DialogBackgroundColor;
                // Glow colors are set only for skins that want form skinning with the Glow effect,
                // which matches the effect GetFormBorderEffect reports.
                if (skinInformation is { WantFormSkinning: true} &&
                    skinInformation.FormBorderEffect == FormBorderEffect.Glow)
                {
                    ActiveGlowColor = skinInformation.DialogElementAppearanceInfos.FormActiveGlowColor;
                    InactiveGlowColor = skinInformation.DialogElementAppearanceInfos.FormInactiveGlowColor;
                }
            }
        }
    }

    /// <summary>
    /// DpiChanged handle. Connected to the event instead of overriding OnDpiChanged: a WinForms
    /// runtime without DpiChangedEventArgs (Mono) cannot load a form class that overrides it.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void connectDpiChanged() => DpiChanged += (_, e) => HighDpiLogger.LogOnDpiChanged(this, e);

    public bool DesignMode => base.DesignMode || DesignModeHelper.IsDesignMode;

    protected override void OnLoad(EventArgs e)
    {
        // The skin font and colors are applied again here, before base.OnLoad raises Load, so Load
        // handlers see the values of the skin that is current at load time.
        if (SkinningConfiguration.ProducerSkinManager.Instance.Common != null)
        {
            Appearance.Font = SkinningConfiguration.ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        }
        MyDialogElementAppearanceInfos colorInfos = SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin?.DialogElementAppearanceInfos;
        if (colorInfos != null)
        {
            ForeColor = colorInfos.DialogElementTextColor;
            BackColor = colorInfos.DialogBackgroundColor;
        }
        base.OnLoad(e);
    }

    public event EventHandler<WantProcessDialogKeyEventArgs> WantProcessDialogKey;

    /// <summary>
    /// Process dialog keys
    /// </summary>
    /// <param name="keyData">Key Data</param>
    /// <returns>true if processed, else false</returns>
    protected override bool ProcessDialogKey(Keys keyData)
    {
        // Every subscriber gets the same event args; the last one to set Result wins, and if
        // Result stays null the key goes to the normal WinForms handling.
        EventHandler<WantProcessDialogKeyEventArgs> handler = WantProcessDialogKey;
        if (handler != null)
        {
            var eventArgs = new WantProcessDialogKeyEventArgs(keyData);
            handler(this, eventArgs);
            if (eventArgs.Result.HasValue)
            {
                return eventArgs.Result.Value;
            }
        }

        return base.ProcessDialogKey(keyData);
    }

    /// <summary>
    /// This and the next three hooks do nothing by default and return a completed task, for derived
    /// dialogs to override.
    /// </summary>
    protected virtual Task InitiallyFillLists()
    {
        return Task.CompletedTask;
    }

    protected virtual Task FillItemToControls()
    {
        return Task.CompletedTask;
    }

    protected virtual Task FillControlsToItem()
    {
        return Task.CompletedTask;
    }

    protected virtual Task ValidateItem()
    {
        return Task.CompletedTask;
    }

    /// <summary>
    /// Find index of control
    /// </summary>
    /// <param name="listControl">List control</param>
    /// <param name="finder">Finder predicate</param>
    /// <returns>>Control index or -1 when not found</returns>
    public static int FindListControlIndex(ComboBoxEdit listControl, Predicate<object> finder)
    {
        // Linear scan that returns the index of the first item the predicate accepts; with items
        // "a","b","c" and a finder for "b" the result is 1, and an empty list gives -1.
        int index = 0;
        foreach (object item in listControl.Properties.Items)
        {
            if (finder(item))
            {
                return index;
            }
            index++;
        }

        return -1;
    }

    public void PositionAtMouse()
    {
        var owner = Owner;
        // Only acts when the form has an owner that itself has no owner; otherwise the position is
        // left as it is.
        if (owner is {Owner: null})
        {
            Point location = MousePosition;
            Point usedLocation = location;
            // Shifts the form up and left by half the cursor size; with a 32x32 cursor and the
            // mouse at (500,400), the form goes to (484,384).
            location.Offset(-Cursor.Size.Width / 2, -Cursor.Size.Height / 2);
            StartPosition = FormStartPosition.Manual;
            Location = location;
            // The screen is chosen from the mouse point rather than the shifted location, and the
            // form is then pushed inside its working area; if Right is 1950 and the area ends at
            // 1920, Left moves 30 pixels left.
            Screen screen = Screen.FromPoint(usedLocation);
            if (Left < screen.WorkingArea.Left) Left = screen.WorkingArea.Left;
            if (Top < screen.WorkingArea.Top) Top = screen.WorkingArea.Top;
            if (Right > screen.WorkingArea.Right) Left -= Right - screen.WorkingArea.Right;
            if (Bottom > screen.WorkingArea.Bottom) Top -= Bottom - screen.WorkingArea.Bottom;
        }
    }

    public void CheckDoPositionAtRecommendedPositionOrCenterToParent()
    {
        if (!CheckDoPositionAtRecommendedPosition())
        {
            // Falls back to centering on the parent only when no RecommendedPosition is set.
            CenterToParent();
        }
    }

    public bool CheckDoPositionAtRecommendedPosition()
    {
        if (RecommendedPosition == null)
        {
            return false;
        }

        // Places the form at the recommended point, then clamps it into that screen's working area
        // in the same way as PositionAtMouse; the return value says whether a position was
        // applied.
        StartPosition = FormStartPosition.Manual;
        Location = RecommendedPosition.GetValueOrDefault();
        Screen screen = Screen.FromPoint(RecommendedPosition.GetValueOrDefault());
        if (Left < screen.WorkingArea.Left) Left = screen.WorkingArea.Left;
        if (Top < screen.WorkingArea.Top) Top = screen.WorkingArea.Top;
        if (Right > screen.WorkingArea.Right) Left -= Right - screen.WorkingArea.Right;
        if (Bottom > screen.WorkingArea.Bottom) Top -= Bottom - screen.WorkingArea.Bottom;
        return true;
    }

    protected virtual void OnDisposing(EventArgs args)
    {
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // Derived classes get OnDisposing only during explicit disposal, and before
            // base.Dispose releases the form's controls.
            OnDisposing(EventArgs.Empty);
        }

        base.Dispose(disposing);
    }

    protected override void OnShown(EventArgs e)
    {
        // The owner offset and the shown flag are captured before base.OnShown runs the Shown
        // handlers.
        if (Owner != null)
        {
            _parentOffset = new Point(Left - Owner.Left, Top - Owner.Top);
            _wasShown = true;
        }

        base.OnShown(e);
        if (WarnIfTooLargeForScreen)
        {
            // Size is compared with the working area of the screen that holds the form, and the
            // German message says whether the form is too large, too wide or too tall; the title
            // comes from GetApplicationTitle, or is empty if that is not set.
            Rectangle screenBounds = Screen.FromControl(this).WorkingArea;
            Rectangle bounds = new Rectangle(Location, Size);
            bool tooWide = bounds.Width > screenBounds.Width;
            bool tooTall = bounds.Height > screenBounds.Height;
            string reason = null;
            if (tooWide && tooTall)
            {
                reason = "Das Fenster ist zu groß für Ihre aktuelle Bildschirmauflösung.";
            }
            else if (tooWide)
            {
                reason = "Das Fenster ist zu breit für Ihre aktuelle Bildschirmauflösung.";
            }
            else if (tooTall)
            {
                reason = "Das Fenster ist zu hoch für Ihre aktuelle Bildschirmauflösung.";
            }

            if (!string.IsNullOrEmpty(reason))
            {
                MessageBox.Show(this, reason, GetApplicationTitle?.Invoke() ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }

    protected override void OnLocationChanged(EventArgs e)
    {
        if (_wasShown && Owner != null && MoveParentOnMyMoveAndControlKeyPressed && !disableMoveParentOnMyMove)
        {
            // The owner follows only while Ctrl is held, and only when the owner itself has an
            // owner; it keeps the offset taken at show time, so moving this form to (400,250) with
            // offset (200,100) puts the owner at (200,150).
            if ((ModifierKeys & Keys.Control) == Keys.Control)
            {
                if (Owner.Owner != null)
                {
                    Owner.Location = new Point(Left - _parentOffset.X, Top - _parentOffset.Y);
                }
            }
        }

        base.OnLocationChanged(e);
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        // The base handler runs first, so the check below uses the form's new size.
        base.OnSizeChanged(e);
        if (_wasShown && WantAutoPositionWhenClippedDuringSizeChange && !_insideAutoPosition)
        {
            Rectangle screenBounds = Screen.FromControl(this).WorkingArea;
            Rectangle bounds = new Rectangle(Location, Size);
            if (bounds.Top < screenBounds.Top ||
                bounds.Left < screenBounds.Left ||
                bounds.Bottom > screenBounds.Bottom ||
                bounds.Right > screenBounds.Right)
            {
                _insideAutoPosition = true;
                try
                {
                    // Clipping at the top or left is handled before clipping at the bottom or
                    // right, and only one edge is fixed per size change, moved 1 pixel inside the
                    // area; with a working area top of 0, a top of -10 and a height of 700 below
                    // the area's height, Top becomes 1.
                    if (bounds.Top < screenBounds.Top ||
                        bounds.Left < screenBounds.Left)
                    {
                        if (bounds.Height < screenBounds.Height)
                        {
                            if (bounds.Top < screenBounds.Top)
                            {
                                Top = screenBounds.Top + 1;
                            }
                            else if (bounds.Left < screenBounds.Left)
                            {
                                Left = screenBounds.Left + 1;
                            }
                        }
                    }
                    else if (bounds.Bottom > screenBounds.Bottom ||
                        bounds.Right > screenBounds.Right)
                    {
                        // For bottom or right clipping the form is moved fully inside, provided it
                        // is narrower than the area; with an area bottom of 1040 and a height of
                        // 300, Top becomes 739.
                        if (bounds.Width < screenBounds.Width)
                        {
                            if (bounds.Bottom > screenBounds.Bottom)
                            {
                                Top = screenBounds.Bottom - Height - 1;
                            }
                            else if (bounds.Right > screenBounds.Right)
                            {
                                Left = screenBounds.Right - Width - 1;
                            }
                        }
                    }
                }
                finally
                {
                    _insideAutoPosition = false;
                }
            }
        }
    }

    protected override FormPainter CreateFormBorderPainter()
    {
        // The designer keeps the default border painter; at runtime the custom caption painter
        // gets this form and its LookAndFeel as skin provider.
        if (DesignModeHelper.IsDesignMode)
        {
            return base.CreateFormBorderPainter();
        }

        return new MyFormBorderPainter(this, LookAndFeel);
    }

    protected override FormBorderEffect GetFormBorderEffect()
    {
        // Returns the skin's border effect only when the current skin wants form skinning, and
        // Default when there is no skin or it does not.
        return SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin?.WantFormSkinning == true ? SkinningConfiguration.ProducerSkinManager.Instance.CurrentSkin.FormBorderEffect : FormBorderEffect.Default;
    }

    /// <summary>
    /// These two methods give outside callers the scale DPI and scale factor of the form's ScaleDPI
    /// property.
    /// </summary>
    public int GetScaleDPI_ScaleDpi()
    {
        return this.ScaleDPI.ScaleDpi;
    }

    public SizeF GetScaleDPI_ScaleFactor()
    {
        return this.ScaleDPI.ScaleFactor;
    }
}

/// <summary>
/// Carries the pressed key to WantProcessDialogKey subscribers; a null Result means the subscriber
/// did not decide, and true or false becomes ProcessDialogKey's return value.
/// </summary>
public class WantProcessDialogKeyEventArgs : EventArgs
{
    public WantProcessDialogKeyEventArgs(Keys keyData)
    {
        this.KeyData = keyData;
    }

    public Keys KeyData { get; }
    public bool? Result { get; set; }
}
