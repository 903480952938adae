using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendPainters;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendViewInfos;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;
using Transitions;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendBase;

/// <summary>
/// Horizontal strip of layout tiles inside a CombinedLargeLayoutSelectionControl, which scrolls it.
/// Its width grows with the number of tiles; _infos holds the tiles, each at the position of its
/// Index.
/// </summary>
public class LayoutSelectRootControl : Control
{
    private const int WMSetfocus = 0x0007;

    private readonly HitTestController? _hitTestController;

    private BackendLayoutWrapper[] _infos = [];

    private DimensionInfosScaled? _dimensionInfosScaled;
    private ImageInfosScaled? _imageInfosScaled;

    /// <summary>
    /// Scaled lazily on first use. A DPI change clears both so the next access scales again.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ??= DimensionInfos.ScaleForDpi(this);

    private ImageInfosScaled imageInfosScaled => _imageInfosScaled ??= ImageInfos.ScaleForDpi(this);

    public LayoutSelectRootControl()
    {
        // In design mode no styles or controller are created, so the controller is used
        // null-conditionally below.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        DoubleBuffered = true;
        SetStyle(ControlStyles.AllPaintingInWmPaint, true);
        SetStyle(ControlStyles.ResizeRedraw, true);
        SetStyle(ControlStyles.UserPaint, true);
        SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        SetStyle(ControlStyles.StandardDoubleClick, false);
        SetStyle(ControlStyles.StandardClick, true);
        SetStyle(ControlStyles.Selectable, true);
        Enabled = true;
        Visible = true;
        TabStop = true;
        UpdateStyles();

        _hitTestController = new HitTestController(this);
        // The controller's events are re-raised with this control as sender.
        _hitTestController.SelectedLayoutChanging += (_, args) => SelectedLayoutChanging?.Invoke(this, args);
        _hitTestController.SelectedLayoutChanged += (_, args) => SelectedLayoutChanged?.Invoke(this, args);
    }

    public event EventHandler<SelectedLayoutChangingEventArgs>? SelectedLayoutChanging;

    public event EventHandler<SelectedLayoutChangedEventArgs>? SelectedLayoutChanged;

    public event EventHandler? NeedUpdateUI;

    internal void NotifyNeedUpdateUI() => NeedUpdateUI?.Invoke(this, EventArgs.Empty);

    public void TriggerSelectedLayoutChangingEvent() => _hitTestController?.TriggerSelectedLayoutChangingEvent();

    public void TriggerSelectedLayoutChangedEvent() => _hitTestController?.TriggerSelectedLayoutChangedEvent();

    public void TriggerNeedUpdateUIEvent() => NotifyNeedUpdateUI();

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);

        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

        _dimensionInfosScaled = null;
        _imageInfosScaled = null;
        recalcWidth();
        Refresh();
    }

    protected override void WndProc(ref Message m)
    {
        // Focus arriving as a window message goes through Select, so the control also becomes the
        // active control of its container.
        if (m.Msg == WMSetfocus)
        {
            Select();
            m.Result = IntPtr.Zero;
        }
        else
        {
            base.WndProc(ref m);
        }
    }

    protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
    {
        // Arrow, Home and End keys are command keys; feeding them to OnKeyDown lets the
        // navigation see them. A handled key stops here.
        var keyEventArgs = new KeyEventArgs(keyData);
        OnKeyDown(keyEventArgs);
        if (keyEventArgs.Handled)
        {
            return true;
        }

        return base.ProcessCmdKey(ref msg, keyData);
    }

    public int ElementCount => _infos.Length;

    public int SelectedIndex => _hitTestController?.GetSelectedLayout()?.Index ?? -1;

    public BaseLayoutInfo? GetSelectedLayout() => _hitTestController?.GetSelectedLayout()?.UnderlyingInfo;

    public BaseLayoutInfo? GetLayoutByIndex(int index)
    {
        if (index < 0 || index >= _infos.Length)
        {
            return null;
        }

        return _infos[index].UnderlyingInfo;
    }

    /// <summary>
    /// Replaces all tiles. A null array clears the strip.
    /// </summary>
    public void AddLayouts(BaseLayoutInfo[]? infos)
    {
        _infos = (infos ?? [])
            .Select((info, index) => new BackendLayoutWrapper
            {
                UnderlyingInfo = info,
                Index = index,
                State = ItemState.None
            })
            .ToArray();

        // The old selection refers to the wrappers that were just replaced.
        _hitTestController?.RemoveSelection();

        recalcWidth();
        Invalidate();
    }

    private void recalcWidth()
    {
        // Tiles, the gaps between them, and the left and right padding.
        var count = _infos.Length;
        Width = count * dimensionInfosScaled.OneLayoutBlockWidth +
                Math.Max(count - 1, 0) * dimensionInfosScaled.OneLayoutBlockDistanceX +
                dimensionInfosScaled.InnerControlPaddingLeft +
                dimensionInfosScaled.InnerControlRealPaddingRight;
    }

    public void RemoveSelection()
    {
        _hitTestController?.RemoveSelection();

        foreach (var info in _infos)
        {
            info.State &= ~ItemState.Selected;
        }

        Invalidate();
    }

    public void SelectFirst()
    {
        if (_infos.Length > 0)
        {
            _hitTestController?.KeyboardGoFirst(_infos);
        }
    }

    /// <summary>
    /// Selects through the click path, so Changing can still cancel it. An index out of range
    /// selects nothing.
    /// </summary>
    public void SelectLayoutByIndex(int index, bool animate = true)
    {
        if (index < 0 || index >= _infos.Length)
        {
            return;
        }

        _hitTestController?.NotifyMouseClick(SelectionHelper.MakeHiInfoForIndex(index, _infos), animate);
    }

    public void SelectLayoutByUniqueID(long uniqueID, bool animate = true)
    {
        var found = _infos.FirstOrDefault(i => i.UnderlyingInfo?.UniqueID == uniqueID);
        if (found is not null)
        {
            SelectLayoutByIndex(found.Index, animate);
        }
    }

    public void EnsureSelectedLayoutVisible(bool animate = false)
    {
        _hitTestController?.ensureLayoutVisible(_hitTestController.GetSelectedLayout(), animate);
    }

    public int GetXScrollPosition()
    {
        // The parent is the scrollable strip holder.
        return (Parent as MyScrollableControl)?.AutoScrollPositionX ?? 0;
    }

    public void SetXScrollPosition(int posX, bool animate = true)
    {
        // Negative targets are clamped to zero so scrolling left stops at the start of the strip.
        posX = posX > 0 ? posX : 0;

        if (animate)
        {
            if (Parent != null)
            {
                var t = new Transition(new TransitionType_Acceleration(150));
                t.add(Parent, nameof(MyScrollableControl.AutoScrollPositionX), posX);
                t.run();
            }
        }
        else if (Parent is MyScrollableControl scrollable)
        {
            scrollable.AutoScrollPositionX = posX;
        }
    }

    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);

        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        args.Graphics.FillRectangle(
            ProducerSkinManager.Instance.GetUntranslatedBrush(ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor),
            args.ClipRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        if (DesignModeHelper.IsDesignMode || _infos.Length == 0)
        {
            return;
        }

        // Only the tiles inside the clip rectangle are painted.
        foreach (var index in HitTestHelper.GetCombinedItemIndexesInRect(dimensionInfosScaled, e.ClipRectangle, _infos.Length))
        {
            if (index >= 0 && index < _infos.Length)
            {
                OneCombinedItemPainter.Paint(
                    dimensionInfosScaled,
                    imageInfosScaled,
                    e.Graphics,
                    _infos[index],
                    HitTestHelper.GetCombinedItemStartX(dimensionInfosScaled, index),
                    this);
            }
        }
    }

    private HitTestResult hitTest(Point location) =>
        OneCombinedItemViewInfo.HitTest(dimensionInfosScaled, imageInfosScaled, location, _infos);

    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);
        _hitTestController?.NotifyMouseMove(hitTest(e.Location));
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);
        _hitTestController?.NotifyMouseLeave();
    }

    protected override void OnMouseWheel(MouseEventArgs e)
    {
        base.OnMouseWheel(e);

        // Turning the wheel down (negative delta) moves the strip to the right.
        SetXScrollPosition(GetXScrollPosition() - e.Delta, false);
    }

    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);

        if (e.Button != MouseButtons.Left)
        {
            return;
        }

        // A left click takes focus so the following arrow keys reach this control.
        Select();
        Focus();

        _hitTestController?.NotifyMouseClick(hitTest(e.Location));
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
        base.OnKeyDown(e);

        // With one tile or none there is nothing to navigate.
        if (_infos.Length <= 1)
        {
            return;
        }

        switch (e.KeyCode)
        {
            case Keys.Left:
                _hitTestController?.KeyboardGoLeft(_infos);
                e.Handled = true;
                break;
            case Keys.Right:
                _hitTestController?.KeyboardGoRight(_infos);
                e.Handled = true;
                break;
            case Keys.Home:
                _hitTestController?.KeyboardGoFirst(_infos);
                e.Handled = true;
                break;
            case Keys.End:
                _hitTestController?.KeyboardGoLast(_infos);
                e.Handled = true;
                break;
        }
    }
}
