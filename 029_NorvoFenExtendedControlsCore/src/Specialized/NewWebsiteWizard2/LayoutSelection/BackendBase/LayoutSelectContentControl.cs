/*
 * Draws a scrollable grid of layout tiles, tracks hover, click and keyboard selection, and raises
 * events to its parent. AddLayouts wraps each BaseLayoutInfo in a BackendLayoutWrapper whose Index
 * is its position, then resizes the control so its height fits every row. The parent scrollable
 * control scrolls it, and paint and hit testing use only the part that the parent shows. Mouse and
 * key input go through HitTestController, which changes item states and calls back through the
 * internal Notify methods. RecreateAll rebuilds the controllers and wrappers and drops cached DPI
 * sizes.
 */
using System.Diagnostics.CodeAnalysis;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomToolTip;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.Frontend;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using Transitions;
using Zeta.VoyagerLibrary.Core.Logging;
using MoreLinq.Extensions;

namespace NorvoFen.ExtendedControls.Core.Specialized.NewWebsiteWizard2.LayoutSelection.BackendBase;

public class LayoutSelectContentControl : Control, ILayoutWrapperHolder
{
    private HitTestController? _hitTestController;
    private readonly LocalToolTipController _localToolTipController;

    private DimensionInfosScaled? _dimensionInfosScaled;
    /// <summary>
    /// Scaled once for this control's DPI and cached; RecreateAll sets the backing field to null so
    /// the next read scales again.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ??= DimensionInfos.ScaleForDpi(this);

    /// <summary>
    /// Win32 WM_SETFOCUS message id.
    /// </summary>
    private const int WMSetfocus = 0x0007;

    /// <summary>
    /// Array position matches each wrapper's Index, which SelectionHelper and the keyboard
    /// navigation rely on.
    /// </summary>
    private BackendLayoutWrapper[] _infos = [];
    private readonly KeyTwicePressPreventer _keyTwicePressPreventer = new();
    private bool _animating;
    /// <summary>
    /// Set to false only for the length of SelectFirst, so scroll requests made while it runs jump
    /// instead of animating.
    /// </summary>
    private bool _allowAnimate = true;

    public LayoutSelectContentControl()
    {
        // In design mode nothing below runs, so both controllers stay null; that is why every
        // later call on them uses the null-conditional operator.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.EnableNotifyMessage, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            Enabled = true;
            Visible = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            TabStop = true;
            UpdateStyles();
            _hitTestController = new HitTestController(this);
            _localToolTipController = new LocalToolTipController();
        }
    }

    protected override void WndProc(ref Message m)
    {
        if (m.Msg == WMSetfocus)
        {
            // Instead of the default focus handling, WM_SETFOCUS is answered by Select() and a
            // zero result.
            Select();
            m.Result = IntPtr.Zero;
        }
        else
        {
            base.WndProc(ref m);
        }
    }

    public event EventHandler? NeedUpdateUI;

    internal void NotifyNeedUpdateUI()
    {
        NeedUpdateUI?.Invoke(this, EventArgs.Empty);
    }

    public event EventHandler<LayoutItemRightClickEventArgs>? RightClickOnItem;

    public event EventHandler<LayoutItemEventArgs>? LayoutDoubleClick;
    public event EventHandler<LayoutItemEventArgs>? LayoutPreviewClick;

    internal void NotifyLayoutDoubleClick(BaseLayoutInfo layout)
    {
        LayoutDoubleClick?.Invoke(this, new LayoutItemEventArgs(layout));
    }

    internal void NotifyLayoutPreviewClick(BaseLayoutInfo layout)
    {
        LayoutPreviewClick?.Invoke(this, new LayoutItemEventArgs(layout));
    }

    internal void NotifyRightClickOnItem(LayoutItemRightClickEventArgs args)
    {
        RightClickOnItem?.Invoke(this, args);
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Each key that reaches command-key processing is passed to OnKeyDown first, so the arrow,
        // paging, Home and End cases in the navigation switch see it, and then base processing
        // goes on.
        OnKeyDown(new KeyEventArgs(keyData));
        return base.ProcessCmdKey(ref msg, keyData);
    }

    public int ElementCount => _infos.Length;

    Size ILayoutWrapperHolder.PreviewButtonSize { get; set; }

    Control ILayoutWrapperHolder.OwningControl => this;

    public BaseLayoutInfo? GetSelectedLayout()
    {
        // Returns the first wrapper flagged Selected, or null when no item is selected.
        var f = _infos.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected));
        return f?.UnderlyingInfo;
    }

    public void AddLayouts(BaseLayoutInfo[] infos)
    {
        // Replaces the whole list instead of appending; a null array gives an empty control.
        var temp = new List<BackendLayoutWrapper>();
        int counter = 0;
        if (infos != null)
        {
            foreach (BaseLayoutInfo info in infos)
            {
                var ai = new BackendLayoutWrapper(this)
                {
                    UnderlyingInfo = info,
                    Index = counter,
                    State = ItemState.None,
                };

                temp.Add(ai);

                counter++;
            }
        }

        _infos = temp.ToArray();
        // The new count changes the number of rows, so the height is worked out again before the
        // old hit-test state is cleared and a repaint is queued.
        adjustSizes();
        _hitTestController?.Clear();
        Invalidate();
    }

    private void adjustSizes()
    {
        if ((_infos != null) && (_infos.Length > 0))
        {
            var hits = new HitTestHelper(this);
            // At least one column, so the division below never divides by zero even when the
            // control is very narrow.
            int columns = Math.Max(1, hits.GetColumnCount(ClientSize.Width));
            // Rows are rounded up, for example 7 items in 3 columns give 7/3 = 2 rows plus 1 for
            // the remainder, so 3 rows.
            int rows = _infos.Length / columns;
            if (_infos.Length % columns != 0)
            {
                // extra one if necessary
                rows++;
            }

            // The height is rows times the block height plus the gaps between rows, which is one
            // less than the row count, plus top and bottom padding; for 3 rows that is 3 blocks
            // and 2 gaps.
            int height = (rows * dimensionInfosScaled.CoreGlobalInnerControlHeight)
                         + ((rows - 1) * dimensionInfosScaled.OneLayoutBlockDistanceY)
                         + dimensionInfosScaled.InnerControlPaddingTop + dimensionInfosScaled.InnerControlPaddingBottom;
            Height = height;
            return;
        }

        // With no items, the control takes the parent's height so the empty text is centred in the
        // visible area.
        if (Parent != null)
        {
            Height = Parent.Height;
        }
    }

    protected override void OnSizeChanged(EventArgs e)
    {
        base.OnSizeChanged(e);
        // A width change can change the column count, and so the needed height.
        adjustSizes();
    }

    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);
        args.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.LayoutSelectionAppearanceInfos.BackgroundColor), args.ClipRectangle);
    }

    /// <summary>
    /// The parent must be a LayoutSelectionControl or null, since the explicit cast throws for any
    /// other parent type; with no parent the text is empty.
    /// </summary>
    private string emptyText => ((LayoutSelectionControl?)Parent)?.EmptyText ?? string.Empty;

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);
        if (_infos.Length == 0)
        {
            // With no items, nothing is painted when the empty text is blank; otherwise it is
            // drawn on one line, centred, and cut with an ellipsis.
            if (!string.IsNullOrWhiteSpace(emptyText))
            {
                var appInfos = ProducerSkinManager.Instance.CurrentSkin.LayoutSelectionAppearanceInfos;

                var r = new Rectangle(0, 0, Width, Height);
                var sf = new StringFormat(StringFormatFlags.NoWrap)
                {
                    Alignment = StringAlignment.Center,
                    LineAlignment = StringAlignment.Center,
                    Trimming = StringTrimming.EllipsisCharacter,
                };

                using HighDpiFontFixerHolder fontHolder = HighDpiTools.CreateFontHighDpiFixerHolder(appInfos.TitleFont, e.Graphics, this);
                using var br = new SolidBrush(appInfos.TitleColor);
                e.Graphics.DrawString(emptyText.Trim(), fontHolder.Font, br, r, sf);
            }
        }
        else
        {
            var hitTestHelper = new HitTestHelper(this);
            // Only items that cross the visible part of the parent are painted, each at the start
            // point worked out for its index.
            var visibleIndexes = hitTestHelper.GetCombinedItemIndexesInRect(GetFullVisibleClientArea(), _infos.Length, ClientSize.Width);
            foreach (int i in visibleIndexes)
            {
                var f = _infos[i];
                OneLayoutPainter.Paint(e.Graphics, f, new HitTestHelper(this).GetCombinedItemStart(i, ClientSize.Width), this);
            }
        }
    }

    internal Rectangle GetFullVisibleClientArea()
    {
        // Moves the parent's client rectangle down by the scroll offset, giving what can be seen
        // in this control's own coordinates; with a scroll of 300 and a parent 400 tall, that is Y
        // from 300 to 700.
        var ret = Parent?.ClientRectangle ?? Rectangle.Empty;
        ret.Offset(0, GetYScrollPosition());
        return ret;
    }

    public int GetYScrollPosition()
    {
        // Returns 0 when there is no parent; a parent of any type other than MyScrollableControl
        // makes the cast throw.
        return ((MyScrollableControl?)Parent)?.AutoScrollPositionY ?? 0;
    }

    public void SetYScrollPosition(int posY, bool animate = true)
    {
        if (animate && _allowAnimate)
        {
            // While a 150 ms scroll animation is running, more animated requests are dropped and
            // not queued, so the target of the first one wins.
            if (!_animating)
            {
                _animating = true;
                var t = new Transition(new TransitionType_Linear(150));
                if (Parent != null)
                {
                    // Negative targets are clamped to 0; without a parent the transition runs with
                    // nothing to animate and only resets the flag.
                    t.add(Parent, nameof(MyScrollableControl.AutoScrollPositionY), posY <= 0 ? 0 : posY);
                }

                t.TransitionCompletedEvent += (_, _) =>
                {
                    _animating = false;
                };
                t.run();
            }
        }
        else
        {
            // The direct path sets the position only when the parent is a MyScrollableControl.
            if (Parent is MyScrollableControl myScrollableControl)
            {
                myScrollableControl.AutoScrollPositionY = posY <= 0 ? 0 : posY;
            }
        }
    }

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        var hit = OneCombinedItemViewInfo.HitTest(new HitTestInput { Location = e.Location, Infos = _infos, ClientWidth = ClientSize.Width }, this);
        _hitTestController?.NotifyMouseMove(hit);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        _hitTestController?.NotifyMouseLeave();
        _localToolTipController?.NotifyMouseLeave();
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);
        // One standard wheel notch of 120 gives 15 pixels; a positive delta scrolls up because it
        // is taken away from the current position.
        int dDiv8 = e.Delta / 8;
        SetYScrollPosition(GetYScrollPosition() - dDiv8, false);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);
        if (e.Button == MouseButtons.Left)
        {
            // A left click takes keyboard focus before the hit is passed on, so keyboard
            // navigation works straight away afterwards.
            Select();
            Focus();
        }

        var hit = OneCombinedItemViewInfo.HitTest(new HitTestInput { Location = e.Location, Infos = _infos, ClientWidth = ClientSize.Width }, this);
        _hitTestController?.NotifyMouseClick(hit, e.Button, e.Location);
    }

    protected override void OnMouseDown(MouseEventArgs e)
    {
        base.OnMouseDown(e);
        var hit = OneCombinedItemViewInfo.HitTest(new HitTestInput { Location = e.Location, Infos = _infos, ClientWidth = ClientSize.Width }, this);
        _hitTestController?.NotifyMouseDown(hit);
    }

    protected override void OnMouseDoubleClick(MouseEventArgs e)
    {
        base.OnMouseDoubleClick(e);
        // Runs the click handling first, so the double-clicked item is focused and handled as
        // clicked before the double-click notice.
        OnMouseClick(e);
        var hit = OneCombinedItemViewInfo.HitTest(new HitTestInput { Location = e.Location, Infos = _infos, ClientWidth = ClientSize.Width }, this);
        _hitTestController?.NotifyMouseDoubleClick(hit);
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);
        // Navigation keys are ignored when there are zero or one items.
        if (_infos.Length > 1)
        {
            switch (e.KeyCode)
            {
                case Keys.Up:
                    // go up one line
                    _hitTestController?.KeyboardGoUp(_infos);
                    e.Handled = true;
                    break;
                case Keys.Prior:
                    // go up one page
                    if (!_keyTwicePressPreventer.WasPressedTooFast(e.KeyCode))
                    {
                        _hitTestController?.KeyboardGoPageUp(_infos);
                        e.Handled = true;
                    }

                    break;
                case Keys.Left:
                    // go up one element
                    _hitTestController?.KeyboardGoLeft(_infos);
                    e.Handled = true;
                    break;
                case Keys.Right:
                    // go down one element
                    _hitTestController?.KeyboardGoRight(_infos);
                    e.Handled = true;
                    break;
                case Keys.Down:
                    // go down one line
                    _hitTestController?.KeyboardGoDown(_infos);
                    e.Handled = true;
                    break;
                case Keys.Next:
                    // go down one page
                    if (!_keyTwicePressPreventer.WasPressedTooFast(e.KeyCode))
                    {
                        _hitTestController?.KeyboardGoPageDown(_infos);
                        e.Handled = true;
                    }

                    break;
                case Keys.Home:
                    // go up to very first
                    _hitTestController?.KeyboardGoFirst(_infos);
                    e.Handled = true;
                    break;
                case Keys.End:
                    // go down to very last
                    _hitTestController?.KeyboardGoLast(_infos);
                    e.Handled = true;
                    break;
            }

            // Every key is recorded, even ones that were not handled, so the next speed check
            // compares against the last key that was pressed.
            _keyTwicePressPreventer.RecordKey(e.KeyCode);

            if (e.Handled)
            {
                LogCentral.SafeLogInfo($"[LAYOUTSELECTROOTCONTROL] Handled Key '{e.KeyCode}'.");
            }
        }
    }

    /// <summary>
    /// Mostly used when calling for the first time
    /// </summary>
    public void SelectFirst(bool allowAnimate)
    {
        if ((_infos != null) && (_infos.Length > 0))
        {
            // The previous animation setting is put back in finally, even if selecting the first
            // item throws.
            bool prevValue = _allowAnimate;
            _allowAnimate = allowAnimate;
            try
            {
                _hitTestController?.KeyboardGoFirst(_infos);
            }
            finally
            {
                _allowAnimate = prevValue;
            }
        }
    }

    internal void NotifyHoverChanged(BackendLayoutWrapper? currentHoverLayout, Point screenPos)
    {
        _localToolTipController?.NotifyHoverChanged(currentHoverLayout, screenPos);
    }

    public void HideTooltips()
    {
        _localToolTipController?.HideTooltips();
    }

    public void RecreateAll()
    {
        // The old controller is told to rebuild before it is replaced with a new one bound to this
        // control.
        _hitTestController?.RecreateAll();
        _hitTestController = new HitTestController(this);
        _localToolTipController?.RecreateAll();
        _infos.ForEach(static i => i.RecreateAll());

        // Cleared last so the next use of the sizes scales again, for example after a DPI change.
        _dimensionInfosScaled = null;
    }
}

/// <summary>
/// Shows one hover hint at a time for the tile under the mouse and skips showing again while the
/// same tile stays hovered.
/// </summary>
[SuppressMessage("Design", "CA1001:Types that own disposable fields should be disposable", Justification = "Software Team")]
internal sealed class LocalToolTipController
{
    /// <summary>
    /// This first instance is disposed and replaced by the constructor's RecreateAll call.
    /// </summary>
    private MyToolTipController? _toolTip = new();

    public LocalToolTipController()
    {
        RecreateAll();
    }

    /// <summary>
    /// -1 means no hint is shown; otherwise it holds the Index of the tile whose hint is shown.
    /// </summary>
    private int _hoverIndex = -1;

    public void NotifyMouseLeave()
    {
        _toolTip?.HideHint();
    }

    private Point calcToolTipLocation(Point location)
    {
        // Returns the screen point unchanged, so the hint appears right at the mouse position.
        return location;
    }

    public void NotifyHoverChanged(BackendLayoutWrapper? currentHoverLayout, Point screenPos)
    {
        // A hint is shown only for a tile with non-empty tooltip text; moving inside the same tile
        // keeps the shown hint, while leaving it or reaching a tile without text hides the hint
        // and resets the index.
        if (currentHoverLayout?.UnderlyingInfo != null && !string.IsNullOrEmpty(currentHoverLayout.UnderlyingInfo.ToolTipText))
        {
            // update the frontend state only if not identical as it will annoy the customer
            if (_hoverIndex != currentHoverLayout.Index)
            {
                _hoverIndex = currentHoverLayout.Index;
                _toolTip?.ShowHint(currentHoverLayout.UnderlyingInfo.ToolTipText, calcToolTipLocation(screenPos));
            }
        }
        else
        {
            _hoverIndex = -1;
            _toolTip?.HideHint();
        }
    }

    public void HideTooltips()
    {
        _toolTip?.HideHint();
    }

    /// <summary>
    /// Hides and disposes the current hint controller before making a new one that does not close
    /// when clicked.
    /// </summary>
    public void RecreateAll()
    {
        _toolTip?.HideHint();
        _toolTip?.Dispose();
        _toolTip = null;
        _toolTip = new MyToolTipController
        {
            CloseOnClick = DevExpress.Utils.DefaultBoolean.False
        };

    }
}
