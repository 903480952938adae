/*
 * Hosts a search box with a clear button and a hidden loading spinner, both created on demand by
 * ensureControls from painting, entering, focusing or reading SearchText. Typing restarts a
 * one-shot timer. Only when it fires, after the system mouse-hover delay with no further change,
 * does the control raise FilterChanged and toggle the clear button. Enter, Up and Down typed in
 * the box are passed on through the Keyboard event. The control's height is pinned to the scaled
 * search-box height.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.Skinning.CustomButtonEdit;
using NorvoFen.ExtendedControls.Core.Skinning.CustomPictureBox;
using NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.WidgetSelection.BackendBase;

internal class SearchBoxRootControl : Control
{
    private readonly System.Windows.Forms.Timer _keyDownTimer;
    [AllowNull, MaybeNull] private DimensionInfosScaled dimensionInfosScaledX;
    private DimensionInfosScaled dimensionInfosScaled => dimensionInfosScaledX ??= DimensionInfos.GetScaled(this);

    /// <summary>
    /// In design mode no timer is created and Enabled and Visible keep their defaults.
    /// </summary>
    public SearchBoxRootControl()
    {
        if (!DesignModeHelper.IsDesignMode)
        {
            Enabled = true;
            Visible = true;

            _keyDownTimer = new System.Windows.Forms.Timer()
            {
                Interval = SystemInformation.MouseHoverTime
            };
            _keyDownTimer.Tick += keyDownTimer_Tick;
        }
    }

    /// <summary>
    /// Stopping first makes the timer fire once per pause in typing. The clear button shows only
    /// for non-whitespace text, and focus ends on the search box.
    /// </summary>
    private void keyDownTimer_Tick(object sender, EventArgs e)
    {
        _keyDownTimer?.Stop();

        var searchControl = getSearchTextBox();
        searchControl.Properties.Buttons[0].Visible = !string.IsNullOrWhiteSpace(searchControl.Text);

        NotifyFilterChanged();

        Focus();
        Select();

        searchControl.Focus();
        searchControl.Select();
    }

    private void NotifyKeyboard(
        KeyboardEventArgs e)
    {
        Keyboard?.Invoke(this, e);
    }

    private void NotifyFilterChanged()
    {
        FilterChanged?.Invoke(this, EventArgs.Empty);
    }

    private void NotifyNeedUpdateUI()
    {
        NeedUpdateUI?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>
    /// The getter always reports the scaled search-box height, and the setter ignores the given
    /// value and applies that height instead.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get => dimensionInfosScaled.SearchBoxControlHeight;
        set => base.Height = dimensionInfosScaled.SearchBoxControlHeight;
    }

    /// <summary>
    /// The minimum and maximum sizes pin the height the same way and let width range from 10 to
    /// 16384 pixels; assigned values are ignored.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get => new(10, dimensionInfosScaled.SearchBoxControlHeight);
        set => base.MinimumSize = new Size(10, dimensionInfosScaled.SearchBoxControlHeight);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new(16384, dimensionInfosScaled.SearchBoxControlHeight);
        set => base.MaximumSize = new Size(16384, dimensionInfosScaled.SearchBoxControlHeight);
    }

    private const int WMSetfocus = 0x0007;

    /// <summary>
    /// Set while OnEnter moves focus into the search box, so an Enter raised by that move does
    /// nothing.
    /// </summary>
    private bool _insideOnEnter;

    /// <summary>
    /// WM_SETFOCUS is not passed to the base handler; the control selects itself and reports zero.
    /// </summary>
    protected override void WndProc(ref Message m)
    {
        if ((m.Msg == WMSetfocus))
        {
            Select();
            m.Result = IntPtr.Zero;
        }
        else
        {
            base.WndProc(ref m);
        }
    }

    protected override void OnEnter(EventArgs e)
    {
        base.OnEnter(e);

        if (!_insideOnEnter)
        {
            _insideOnEnter = true;
            ensureControls();
            Control control = getSearchTextBox();
            control.Select();
            control.Focus();
            _insideOnEnter = false;
        }
    }

    public void SelectAndFocus()
    {
        ensureControls();

        Control control = getSearchTextBox();
        control.Select();
        control.Focus();
    }

    /// <summary>
    /// Command keys are first raised as this control's KeyDown and then handed to normal
    /// processing.
    /// </summary>
    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        this.OnKeyDown(new KeyEventArgs(keyData));

        return base.ProcessCmdKey(ref msg, keyData);
    }

    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);
        args.Graphics.FillRectangle(
            ProducerSkinManager.Instance.GetUntranslatedBrush(
                ProducerSkinManager.Instance.CurrentSkin.WidgetSelectionAppearanceInfos.CanvasBackgroundColor),
            args.ClipRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        ensureControls();
        base.OnPaint(e);
    }

    public event EventHandler? NeedUpdateUI;

    public event EventHandler? FilterChanged;

    public event EventHandler<KeyboardEventArgs>? Keyboard;

    /// <summary>
    /// Each child is created only when no child of its type exists, so repeated calls are harmless.
    /// The search box comes first because the spinner is placed relative to it.
    /// </summary>
    private void ensureControls()
    {
        // Such-Box
        if (getSearchTextBox() == null)
        {
            // Width is the configured width or half the control, whichever is smaller. For
            // example, 300 configured in a 400-pixel control gives 200, placed
            // SearchBoxControlOffsetX from the right edge and anchored there.
            var maxWidth = Math.Min(dimensionInfosScaled.SearchBoxControlWidth, (Width / 2));

            MyButtonEdit tb = new();

            tb.TabIndex = 0;
            tb.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            tb.Left = Width - maxWidth - dimensionInfosScaled.SearchBoxControlOffsetX;
            tb.Top = dimensionInfosScaled.SearchBoxControlOffsetY;
            tb.Width = maxWidth;

            tb.Properties.NullValuePrompt = "Suchen";
            tb.Properties.ShowNullValuePrompt =
                ShowNullValuePromptOptions.NullValue
                | ShowNullValuePromptOptions.EmptyValue
                | ShowNullValuePromptOptions.EditorFocused;

            // Button 0 becomes the clear button, hidden until the timer sees text.
            tb.Properties.Buttons[0].Kind = ButtonPredefines.Delete;
            tb.Properties.Buttons[0].Visible = false;

            // Clearing raises FilterChanged at once. Setting Text also fires TextChanged, which
            // restarts the timer, and its tick hides the button again.
            tb.ButtonClick += (_, _) =>
            {
                _keyDownTimer.Stop();

                tb.Text = string.Empty;
                NotifyFilterChanged();

                tb.Focus();
                tb.Select();
            };

            // Stop then Start resets the countdown, so the filter changes only once typing pauses.
            tb.TextChanged += (_, _) =>
            {
                // Starte den Timer von null
                _keyDownTimer.Stop();
                _keyDownTimer.Enabled = true;
                _keyDownTimer.Start();
            };

            // Only Enter, Up and Down are forwarded and marked handled, so the box does not act on
            // them itself; other keys stay with the box.
            tb.KeyDown += (_, args) =>
            {
                switch (args.KeyCode)
                {
                    case Keys.Enter:
                    case Keys.Up:
                    case Keys.Down:
                        NotifyKeyboard(new KeyboardEventArgs(args.KeyCode, args.Control, args.Shift, args.Alt));
                        args.Handled = true;
                        break;
                    default:
                        break;
                }
            };

            // Add a search box
            Controls.Add(tb);
        }

        // Lade-Anzeige
        if (getSpinner() == null)
        {
            var tb = getSearchTextBox();

            // Sits SpinnerTextBoxDistance left of the box and is centred on it vertically. A box
            // at Top 5 that is 20 high, with a 16-high spinner, gives Top 7.
            var p = new MyLoadingLightSmallPictureBox()
            {
                TabIndex = 1,
                Anchor = AnchorStyles.Top | AnchorStyles.Right,
                Left = (tb?.Left ?? 0) - MyLoadingLightSmallPictureBox.FixedWidth - dimensionInfosScaled.SpinnerTextBoxDistance,
                Top = (tb?.Top ?? 0) + (tb.Height - MyLoadingLightSmallPictureBox.FixedHeight) / 2,
                Visible = false,
            };

            // Add a spinner
            Controls.Add(p);
        }
    }

    private MyLoadingLightSmallPictureBox? getSpinner()
    {
        return (MyLoadingLightSmallPictureBox?)Controls.Cast<Control>().FirstOrDefault(c => c is MyLoadingLightSmallPictureBox);
    }

    /// <summary>
    /// Returns the first child of the type, or null before ensureControls has run.
    /// </summary>
    private MyButtonEdit? getSearchTextBox()
    {
        return (MyButtonEdit?)Controls.Cast<Control>().FirstOrDefault(c => c is MyButtonEdit);
    }

    public string? SearchText
    {
        get
        {
            ensureControls();
            return getSearchTextBox()?.Text.Trim();
        }
    }
}
