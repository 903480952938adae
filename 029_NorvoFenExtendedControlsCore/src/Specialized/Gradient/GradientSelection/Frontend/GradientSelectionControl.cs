/*
 * A fixed-height panel that shows a gradient strip with stop marks beneath it, with methods to
 * add, edit, delete and sort the marks. The marks live in _infos as wrappers, sorted by position
 * whenever marks are added, and the painters and FullViewInfo.HitTest both read that same list.
 * Every mouse event is hit-tested and forwarded to a HitTestController. Each change repaints at
 * once and raises NeedUpdateUI, and the scaled dimensions are cached and dropped when the DPI
 * changes.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Backend;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Skinning.CustomTextEdit;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.ExtendedDevExpress.Frontend;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.General;

namespace NorvoFen.ExtendedControls.Core.Specialized.Gradient.GradientSelection.Frontend;

[Designer(typeof(MySingleLineInputCustomerDesigner))]
public class GradientSelectionControl : Panel
{
    /// <summary>
    /// Receives every hit-test result and keyboard move. It is built last in the constructor from
    /// this control and reset through RecreateAll when the DPI changes.
    /// </summary>
    private readonly HitTestController _hitTestController;

    /// <summary>
    /// Null until AddStopMarks runs, so the code using it is null-conditional. Its order matters
    /// because painting and hit testing walk it front to back.
    /// </summary>
    private List<BackendStopMarkWrapper> _infos;

    private DimensionInfosScaled? _dimensionInfosScaled;
    /// <summary>
    /// Computed on first use for the current DPI and then cached; recreateAll clears it so the next
    /// read rescales.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled
    {
        get
        {
            return _dimensionInfosScaled ??= DimensionInfos.GetScaled(this);
        }
    }

    #region Constructor
    public GradientSelectionControl()
    {
        // In the designer only the height and the hit-test controller are set up. Double
        // buffering, user painting, the click and focus styles and the skin color apply at runtime
        // only.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardDoubleClick, true);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.Selectable, true);
            UpdateStyles();

            Enabled = true;
            Visible = true;
            TabStop = true;
        }

        // Goes through the hiding Height property, whose setter ignores the value and applies the
        // scaled total height.
        Height = dimensionInfosScaled.TotalHeight;

        if (!DesignModeHelper.IsDesignMode)
        {
            BackColor = ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor;
        }

        _hitTestController = new HitTestController(this);
    }
    #endregion
    protected override Padding DefaultMargin
    {
        get
        {
            return new Padding(0, 0, 0, 0);
        }
    }

    public void SelectAndFocus()
    {
        Select();
        Focus();
    }

    /// <summary>
    /// After a DPI change the cached sizes are dropped and the controller's RecreateAll runs, then
    /// Refresh repaints at once at the new scale.
    /// </summary>
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);

        HighDpiHelper.HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

        recreateAll();

        Refresh();
    }

    private void recreateAll()
    {
        _dimensionInfosScaled = null;

        _hitTestController.RecreateAll();
    }

    /// <summary>
    /// Replaces any existing marks with fresh wrappers in the None state, sorts them by position
    /// and selects the first. An empty call leaves an empty list and selects nothing.
    /// </summary>
    public void AddStopMarks(params GradientStopMark[] infos)
    {
        _infos = infos.Select(info => new BackendStopMarkWrapper() { UnderlyingStopMark=info, State= StopMarkState.None, Tag=null }).ToList();

        SortStopMarks();

        SelectFirst();
    }

    public GradientStopMark[] GetStopMarks()
    {
        if (_infos != null)
        {
            // Returns the stop mark objects themselves, not clones, and skips empty wrappers;
            // before AddStopMarks it returns an empty array.
            return _infos.Select(i => i?.UnderlyingStopMark).Where(x=>x!=null).Cast<GradientStopMark>().ToArray();
        }

        return [];
    }

    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);

        // Covers the clip area with the skin's dialog background so the area around the strip
        // matches the dialog.
        args.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos.DialogBackgroundColor), args.ClipRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // In the designer only a dashed outline is drawn, inset by the padding and one more pixel,
        // so the empty control stays visible.
        if (DesignModeHelper.IsDesignMode)
        {
            using (HatchBrush brus = new HatchBrush(HatchStyle.DashedVertical, SystemColors.ControlDark))
            using (Pen pen=new Pen(brus))
            {
                Rectangle rect = new Rectangle(ClientRectangle.Left + Padding.Left,
                    ClientRectangle.Top + Padding.Top,
                    ClientRectangle.Width - Padding.Horizontal,
                    ClientRectangle.Height - Padding.Vertical);

                rect.Inflate(-1, -1);

                e.Graphics.DrawRectangle(pen, rect);
            }

            return;
        }

        // The gradient is drawn first and the marks second, so the marks land on top of the strip.
        GradientPainter.Paint(this, e.Graphics, e.ClipRectangle, Width, _infos);

        AllStopMarksPainter.Paint(this, e.Graphics, e.ClipRectangle, Width, _infos);
    }

    #region Windows messages collector
    /// <summary>
    /// Win32 WM_SETFOCUS message code.
    /// </summary>
    const int WMSetfocus=0x7;

    protected override void WndProc(ref Message m)
    {
        // Focus messages are turned into Select and marked as handled without reaching the base
        // procedure.
        if (m.Msg == WMSetfocus)
        {
            Select();
            
            m.Result = IntPtr.Zero;

            return;
        }

        base.WndProc(ref m);
    }
    #endregion
    #region Events
    /// <summary>
    /// Raised after a mark is deleted, edited or added, so the host can refresh related UI.
    /// </summary>
    public event EventHandler? NeedUpdateUI;

    internal void NotifyNeedUpdateUI()
    {
        NeedUpdateUI?.Invoke(this, EventArgs.Empty);
    }
    #endregion

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // That doesn't bubble up - so we have to work around by calling "OnKeyDown" manually
        Keys keyCode = keyData & Keys.KeyCode;
        // The mask drops the modifier bits, so Shift+Left or Ctrl+Right are routed the same way as
        // plain arrows.
        if (keyCode == Keys.Left || keyCode == Keys.Right)
        {
            KeyEventArgs args = new KeyEventArgs(keyData);
            OnKeyDown(args);

            // A handled arrow key stops here; any other key goes on to the base handling.
            if (args.Handled)
            {
                return true;
            }
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    #region Public Properties
    public int ElementCount
    {
        get
        {
            return _infos?.Count ?? 0;
        }
    }
    #endregion
    #region Mouse/Keyboard Events
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        HitTestResult result = FullViewInfo.HitTest(this,
                                                    e.Location,
                                                    _infos,
                                                    Width);

        _hitTestController.NotifyMouseMove(result);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        _hitTestController.NotifyMouseLeave(); // All done in HitTestController
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);

        // A left click takes focus before the controller sees it; other buttons are forwarded
        // without focusing.
        if (e.Button == MouseButtons.Left)
        {
            Select();
            Focus();
        }

        // Hit testing uses the current Width, the same width the painters draw with, so hits line
        // up with what is shown.
        HitTestResult result = FullViewInfo.HitTest(this,
                                                    e.Location,
                                                    _infos,
                                                    Width);

        _hitTestController.NotifyMouseClick(result, e.Button);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);

        if (e.Button == MouseButtons.Left)
        {
            Select();
            Focus();
        }

        HitTestResult result = FullViewInfo.HitTest(this,
                                                    e.Location,
                                                    _infos,
                                                    Width);

        _hitTestController.NotifyMouseDoubleClick(result, e.Button);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);

        HitTestResult result = FullViewInfo.HitTest(this,
                                                    e.Location,
                                                    _infos,
                                                    Width);

        _hitTestController.NotifyMouseDown(result, e.Button);
    }

    protected override void OnMouseUp(MouseEventArgs e)
    {
        base.OnMouseUp(e);

        HitTestResult result = FullViewInfo.HitTest(this,
                                                    e.Location,
                                                    _infos,
                                                    Width);

        _hitTestController.NotifyMouseUp(result);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        // Moving between marks needs at least two. The controller gets a copied array, so it can't
        // reorder _infos, and Handled tells ProcessCmdKey that the arrow was used.
        if (_infos?.Count > 1)
        {
            if (e.KeyCode == Keys.Left)
            {
                _hitTestController.KeyboardGoLeft([.. _infos]);
                e.Handled = true;
            }
            else if(e.KeyCode==Keys.Right)
            {
                _hitTestController.KeyboardGoRight([.. _infos]);
                e.Handled = true;
            }
        }
    }

    public void SelectFirst()
    {
        // Does nothing when there are no marks; the controller receives a copy of the list.
        if (_infos?.Count > 0)
        {
            _hitTestController.KeyboardGoFirst([.. _infos]);
        }
    }
    #endregion
    #region Edit "Form"-properties that don't work
    /// <summary>
    /// Hidden from the designer and from serialization because the height always follows the scaled
    /// total height. Reading it returns that value, not the base height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get
        {
            return dimensionInfosScaled.TotalHeight;
        }
        set
        {
            base.Height = dimensionInfosScaled.TotalHeight; // Fixed by design; don't set
        }
    }

    /// <summary>
    /// The width may range from 10 to 16384 while the height stays pinned; both setters here
    /// discard the size they are given.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get
        {
            return new Size(10, dimensionInfosScaled.TotalHeight);
        }
        set
        {
            base.MinimumSize = new Size(10, dimensionInfosScaled.TotalHeight); // Fixed by design; don't set
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get
        {
            return new Size(16384, dimensionInfosScaled.TotalHeight);
        }
        set
        {
            base.MaximumSize = new Size(16384, dimensionInfosScaled.TotalHeight); // Fixed by design; don't set
        }
    }
    #endregion
    #region Backend Actions
    internal void DeleteStopMark(BackendStopMarkWrapper stopMark)
    {
        // Removes every wrapper that IsEqualTo matches. Invalidate plus Update then repaints at
        // once, before listeners are told.
        _infos?.RemoveAll(i=>i.IsEqualTo(stopMark));

        Invalidate(); Update();
        NotifyNeedUpdateUI();
    }

    public event EventHandler<DoEditStopMarkEventArgs>? DoEditStopMark;

    internal void EditStopMark(BackendStopMarkWrapper stopMark)
    {
        // Handlers get the underlying mark. If one sets Handled, or WasChanged reports a
        // difference, the wrapper takes args.StopMark and the control repaints and notifies.
        DoEditStopMarkEventArgs args = new DoEditStopMarkEventArgs(stopMark?.UnderlyingStopMark);

        DoEditStopMark?.Invoke(this, args);

        if (args.Handled || stopMark.WasChanged(args.StopMark))
        {
            if (stopMark!=null) stopMark.UnderlyingStopMark = args.StopMark;

            Invalidate(); Update();
            NotifyNeedUpdateUI();
        }
    }

    /// <summary>
    /// Adds a black mark at the given position and sorts it into place; the setter clamps the
    /// position, so 150 lands at 100. Before AddStopMarks the list stays null, but the repaint and
    /// notification still happen.
    /// </summary>
    public void AddNewStopMark(float percentagePosition)
    {
        _infos?.Add(new BackendStopMarkWrapper { UnderlyingStopMark = new GradientStopMark { Color = Color.Black, PercentagePosition=percentagePosition } });

        SortStopMarks();

        Invalidate(); Update();
        NotifyNeedUpdateUI();
    }

    public void SortStopMarks()
    {
        // Sorts ascending by position with empty wrappers last, so 70, empty, 20 becomes 20, 70,
        // empty. List.Sort is unstable, so marks at equal positions may swap.
        _infos?.Sort((x, y) =>
        {
            if (x != null && x.UnderlyingStopMark != null && y != null && y.UnderlyingStopMark != null)
            {
                return x.UnderlyingStopMark.PercentagePosition.CompareTo(y.UnderlyingStopMark.PercentagePosition);
            }
            else if (x != null && x.UnderlyingStopMark != null)
            {
                return -1;
            }
            else if (y != null && y.UnderlyingStopMark != null)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        });
    }
    #endregion
}
