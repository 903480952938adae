/*
 * A custom-painted header strip that keeps its entries as an array of BackendHeaderItemWrapper
 * objects. Each wrapper pairs a BaseHeaderItemInfo with its position Index, ItemState flags and a
 * cached text width. AddItem, SetItems and RemoveItemAt rebuild that array, then remeasure widths
 * and repaint. Mouse moves and clicks are hit-tested through OneCombinedItemViewInfo and handed to
 * a HitTestController, whose selection events are re-raised as SelectedHeaderItemChanging and
 * SelectedHeaderItemChanged. Painting draws the shared background and bottom line through
 * OneHeaderItemPainter, then each item at the rectangle from OneHeaderItemViewInfo, which sums the
 * widths of the items before it by Index.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.ExceptionServices;
using System.Runtime.Versioning;
using System.Windows.Forms;
using MoreLinq;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;

namespace NorvoFen.ExtendedControls.Core.Specialized.GeneralChildTabHeaderControl;

public class MyGeneralChildTabHeaderControl : Control
{
    #region Private Fields

    /// <summary>
    /// Stays null in design mode because the constructor only creates it outside design mode; every
    /// use goes through ?. so design-time calls do nothing.
    /// </summary>
    private readonly HitTestController? _hitTestController;

    #endregion Private Fields

    #region Constructors

    public MyGeneralChildTabHeaderControl()
    {
        // In design mode no styles, defaults or controller are set, so EmptyText stays null.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // With ResizeRedraw off, a resize does not by itself invalidate the whole client area;
            // OnClientSizeChanged only remeasures widths.
            SetStyle(ControlStyles.ResizeRedraw, false);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ContainerControl, true);
            UpdateStyles();

            Enabled = true;
            Visible = true;
            TabStop = true;

            // Drawn in place of any item whose trimmed title is blank.
            EmptyText = "…";

            _hitTestController = new HitTestController(this);
            // Controller events are routed through the virtual On... methods so a subclass can
            // intercept them before the public events fire.
            _hitTestController.SelectedLayoutChanging += (_, args) => OnSelectedHeaderItemChanging(args);
            _hitTestController.SelectedLayoutChanged += (_, args) => OnSelectedHeaderItemChanged(args);
        }
    }

    #endregion Constructors
    
    /// <summary>
    /// Text widths were measured at the old DPI, so they are remeasured first; Refresh then
    /// repaints at once with the new widths.
    /// </summary>
    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);

        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);
        recreateAll();
        Refresh();
    }
    
    /// <summary>
    /// Only remeasures item text widths.
    /// </summary>
    private void recreateAll()
    {
        recalcWidths();
    }

    #region Protected Methods

    protected virtual void OnSelectedHeaderItemChanged(SelectedHeaderItemChangedEventArgs args)
    {
        SelectedHeaderItemChanged?.Invoke(this, args);
    }

    protected virtual void OnSelectedHeaderItemChanging(SelectedHeaderItemChangingEventArgs args)
    {
        SelectedHeaderItemChanging?.Invoke(this, args);
    }

    #endregion Protected Methods

    #region Internal Properties

    /// <summary>
    /// Fetched from CommonDimensionInfosHelper on every access rather than stored, so layout always
    /// uses the helper's current values for this control.
    /// </summary>
    internal virtual DimensionInfos DimensionInfos
    {
        get { return CommonDimensionInfosHelper.GetDefaultDimensionInfos(this); }
    }

    #endregion Internal Properties

    #region Protected Properties

    /// <summary>
    /// Read from the current skin on every access, so a skin change takes effect on the next paint.
    /// </summary>
    protected virtual IMyGeneralChildTabHeaderCoreControlAppearanceInfos AppearanceInfos
    {
        get { return ProducerSkinManager.Instance.CurrentSkin.GeneralChildTabHeaderCoreControlAppearanceInfos; }
    }

    #endregion Protected Properties

    #region Protected Methods

    /// <summary>
    /// The height is pinned once a handle exists, to DimensionInfos.OuterControlTotalHeight.
    /// </summary>
    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);

        Height = getHeight();
    }

    #endregion Protected Methods

    #region Private Methods

    private int getHeight()
    {
        return DimensionInfos.OuterControlTotalHeight;
    }

    #endregion Private Methods

    #region Public Properties

    /// <summary>
    /// Both getter and setter ignore the given size: for example, setting (100, 100) stores (4096,
    /// control height), so the maximum width is always 4096.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MaximumSize
    {
        get { return new Size(4096, getHeight()); }
        set => base.MaximumSize = new Size(4096, getHeight());
    }

    /// <summary>
    /// Likewise pinned, to width 20 and the control height, whatever value is assigned.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public override Size MinimumSize
    {
        get { return new Size(20, getHeight()); }
        set => base.MinimumSize = new Size(20, getHeight());
    }

    #endregion Public Properties

    #region Protected Methods

    /// <summary>
    /// Remeasures each item's text width; clipping to the client width happens later, in
    /// CalcDrawRectangle.
    /// </summary>
    protected override void OnClientSizeChanged(EventArgs e)
    {
        base.OnClientSizeChanged(e);

        recalcWidths();
    }

    #endregion Protected Methods

    #region Public Properties

    /// <summary>
    /// Zero when no items were ever set.
    /// </summary>
    public int ItemCount
    {
        get
        {
            return WrapperItems?.Length ?? 0;
        }
    }

    /// <summary>
    /// The array is replaced wholesale on every add or remove. Each wrapper's Index must equal its
    /// array position, because layout and selection look items up by it.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    internal BackendHeaderItemWrapper[]? WrapperItems
    {
        get;
        private set;
    }

    #endregion Public Properties

    #region Public Methods

    /// <summary>
    /// Wrappers with a null UnderlyingInfo are skipped, so the result can be shorter than ItemCount
    /// and positions may not match. For example, with three items whose middle info is null, the
    /// third item comes back at position 1 although its Index is 2.
    /// </summary>
    public BaseHeaderItemInfo[] GetItems()
    {
        if (WrapperItems != null)
        {
            return WrapperItems
                .Select(i => i.UnderlyingInfo)
                .Where(x => x != null)
                .Select(x => x!)
                .ToArray();
        }
        else
        {
            return Array.Empty<BaseHeaderItemInfo>();
        }
    }

    /// <summary>
    /// Returns the info of the first wrapper flagged Selected. The result is null when there are no
    /// items, none is selected, or that wrapper's info is null.
    /// </summary>
    public BaseHeaderItemInfo? GetSelectedHeaderItem()
    {
        var sel = WrapperItems?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected));
        if (sel == null)
        {
            return null;
        }

        return sel.UnderlyingInfo;
    }

    /// <summary>
    /// Returns the selected wrapper's Index, or -1 when there are no items or none is selected.
    /// </summary>
    public int GetSelectedHeaderItemIndex()
    {
        var sel = WrapperItems?.FirstOrDefault(l => l.State.HasFlag(ItemState.Selected));
        if (sel == null)
        {
            return -1;
        }

        return sel.Index;
    }

    /// <summary>
    /// Out-of-range indexes return null instead of throwing.
    /// </summary>
    public BaseHeaderItemInfo? GetHeaderItemAt(int index)
    {
        if (index < 0 || index >= ItemCount)
        {
            return null;
        }

        return WrapperItems?[index].UnderlyingInfo;
    }

    /// <summary>
    /// Swaps the info in place and invalidates only that item's rectangle. CoreTextWidth is not
    /// remeasured here, so the item keeps its previous width until the next recalcWidths (resize,
    /// DPI change or count change).
    /// </summary>
    public void UpdateHeaderItemAt(int index, BaseHeaderItemInfo info)
    {
        if (index >= 0 && index < ItemCount)
        {
            if (WrapperItems != null)
            {
                WrapperItems[index].UnderlyingInfo = info;

                Invalidate(
                    OneCombinedItemViewInfo.GetHitItemRect(
                        this,
                        WrapperItems,
                        ClientSize.Width,
                        WrapperItems[index],
                        DimensionInfos));
            }

            // Update paints the invalidated region right away; an out-of-range index does nothing.
            Update();
        }
    }

    /// <summary>
    /// Finds the wrapper by reference. If none holds this info, the whole control is invalidated; a
    /// null info is ignored.
    /// </summary>
    public void UpdateHeaderItem(BaseHeaderItemInfo info)
    {
        if (info != null)
        {
            if (WrapperItems != null)
            {
                var layout = WrapperItems.FirstOrDefault(i => ReferenceEquals(i.UnderlyingInfo, info));
                if (layout == null)
                {
                    Invalidate();
                }
                else
                {
                    Invalidate(OneCombinedItemViewInfo.GetHitItemRect(this, WrapperItems, ClientSize.Width, layout, DimensionInfos));
                }
            }

            Update();
        }
    }

    /// <summary>
    /// foreach walks the original array even though RemoveItemAt swaps in a new one, and the
    /// wrappers are shared, so their Index is already renumbered. For example, with [A, B, A],
    /// removing the first A gives [B, A] with Index 0 and 1, and the later A is then removed at its
    /// new Index 1.
    /// </summary>
    public void DeleteItem(BaseHeaderItemInfo item)
    {
        if (item != null && WrapperItems != null)
        {
            foreach (var headerItem in WrapperItems)
            {
                if (ReferenceEquals(headerItem.UnderlyingInfo, item))
                {
                    RemoveItemAt(headerItem.Index);
                }
            }
        }
    }

    /// <summary>
    /// Removes inside a ControlRedrawPauser scope, renumbers, clears the controller's selection,
    /// then selects the previous neighbor. Removing index 2 of 4 selects index 1. Removing index 0
    /// selects the new first item. If the list becomes empty, SelectItemAt(0) sends a hit test with
    /// a null Layout.
    /// </summary>
    public void RemoveItemAt(int index)
    {
        if (index >= 0 && index < ItemCount)
        {
            using (var redrawPauser = new ControlRedrawPauser(this))
            {
                if (WrapperItems != null)
                {
                    var wrapperInfos = WrapperItems.ToList();
                    wrapperInfos.RemoveAt(index);
                    WrapperItems = wrapperInfos.ToArray();
                }
                // Must run before any reselection, so that Index again matches array position.
                renumberInfos();

                _hitTestController?.RemoveSelection();
                if (index > 0)
                {
                    SelectItemAt(index - 1);
                }
                else
                {
                    SelectItemAt(0);
                }
            }
            // Runs after the pauser is disposed, so the widths and repaint apply to the shortened
            // list.
            CheckRepositionRedrawChildAfterCountChange();
        }
    }

    private void renumberInfos()
    {
        if (WrapperItems != null)
        {
            for (int i = 0; i < WrapperItems.Length; i++)
            {
                WrapperItems[i].Index = i;
            }
        }
    }

    /// <summary>
    /// Clears Selected on every other item, but leaves the target's own flag for the controller to
    /// set. The choice then goes through the controller as a synthetic left click with no position,
    /// taking the same Changing/Changed path as a real click. An out-of-range index yields a null
    /// Layout.
    /// </summary>
    public void SelectItemAt(int index)
    {
        if (WrapperItems != null)
        {
            for (int i = 0; i < WrapperItems.Length; i++)
            {
                if (i != index)
                {
                    WrapperItems[i].State = WrapperItems[i].State & ~ItemState.Selected;
                }
            }
        }

        var hitTest = new HitTestResult
        {
            Layout = index >= 0 && index < WrapperItems?.Length
                ? WrapperItems[index]
                : null
        };

        _hitTestController?.NotifyMouseClick(hitTest, MouseButtons.Left, null);
    }

    /// <summary>
    /// Compares tags by reference and takes the first match; a boxed value-type tag matches only if
    /// the very same box is passed. With no match, nothing happens.
    /// </summary>
    public void SelectItemByTag(object tag)
    {
        int index = -1;
        if (WrapperItems != null)
        {
            for (int i = 0; i < WrapperItems.Length; i++)
            {
                if (ReferenceEquals(WrapperItems[i].UnderlyingInfo?.Tag, tag))
                {
                    index = i;
                    break;
                }
            }
        }

        if (index >= 0)
        {
            SelectItemAt(index);
        }
    }

    /// <summary>
    /// Appends the item with Index set to the current count and no state flags; it does not change
    /// the selection.
    /// </summary>
    public void AddItem(BaseHeaderItemInfo info)
    {
        var wrapperInfo = new BackendHeaderItemWrapper
        {
            UnderlyingInfo = info,
            Index = WrapperItems?.Length ?? 0,
            State = ItemState.None,
        };

        if (WrapperItems != null)
        {
            var wrapperInfos = WrapperItems.ToList();
            wrapperInfos.Add(wrapperInfo);
            WrapperItems = wrapperInfos.ToArray();
        }
        else
        {
            WrapperItems = new[] { wrapperInfo };
        }

        CheckRepositionRedrawChildAfterCountChange();
    }

    /// <summary>
    /// Replaces all items, dropping any previous selection state. The default initialIndex of 0
    /// selects the first item; -1 or any out-of-range value leaves nothing selected. The repaint
    /// runs before the selection.
    /// </summary>
    public void SetItems(BaseHeaderItemInfo[] infos, int initialIndex = 0)
    {
        var wrapperInfos = new List<BackendHeaderItemWrapper>();
        int counter = 0;
        foreach (var info in infos)
        {
            var wrapperInfo = new BackendHeaderItemWrapper
            {
                UnderlyingInfo = info,
                Index = counter,
                State = ItemState.None,
            };
            wrapperInfos.Add(wrapperInfo);
            counter++;
        }

        WrapperItems = wrapperInfos.ToArray();
        CheckRepositionRedrawChildAfterCountChange();

        if (initialIndex >= 0 && initialIndex < wrapperInfos.Count)
        {
            SelectItemAt(initialIndex);
        }
    }

    /// <summary>
    /// Each CalcWidth call creates its own Graphics from the control to apply the DPI correction.
    /// </summary>
    private void recalcWidths()
    {
        var layouts = WrapperItems;
        if (layouts == null)
        {
            return;
        }

        layouts.ForEach(info => info.CoreTextWidth = OneHeaderItemViewInfo.CalcWidth(info, this));
    }


    /// <summary>
    /// Widths must come first, because CalcDrawRectangle sums the cached CoreTextWidth values.
    /// Invalidate(true) includes child controls, and Update paints immediately.
    /// </summary>
    private void CheckRepositionRedrawChildAfterCountChange()
    {
        recalcWidths();
        Invalidate(true);
        Update();
    }

    #endregion Public Methods

    #region Public Events

    /// <summary>
    /// Raised before a selection change; the args derive from CancelEventArgs.
    /// </summary>
    public event EventHandler<SelectedHeaderItemChangingEventArgs> SelectedHeaderItemChanging;

    public event EventHandler<SelectedHeaderItemChangedEventArgs> SelectedHeaderItemChanged;

    /// <summary>
    /// Raised only through the internal NotifyNeedUpdateUI.
    /// </summary>
    public event EventHandler NeedUpdateUI;

    #endregion Public Events

    #region Internal Methods

    internal void NotifyNeedUpdateUI()
    {
        NeedUpdateUI?.Invoke(this, EventArgs.Empty);
    }
    #endregion Internal Methods

    #region Mouse Events

    /// <summary>
    /// When there are no items, HitTest returns a result with a null Layout, and that result is
    /// still passed on.
    /// </summary>
    protected override void OnMouseMove(MouseEventArgs e)
    {
        base.OnMouseMove(e);

        if (!DesignModeHelper.IsDesignMode)
        {
            var hitTest = OneCombinedItemViewInfo.HitTest(this, e.Location, WrapperItems, ClientSize, DimensionInfos);

            _hitTestController?.NotifyMouseMove(hitTest);
        }
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        if (!DesignModeHelper.IsDesignMode)
        {
            _hitTestController?.NotifyMouseLeave();
        }
    }

    /// <summary>
    /// Only a left click takes focus, but every button is hit-tested and forwarded with its
    /// location.
    /// </summary>
    protected override void OnMouseClick(MouseEventArgs e)
    {
        base.OnMouseClick(e);

        if (!DesignModeHelper.IsDesignMode)
        {
            if (e.Button == MouseButtons.Left)
            {
                Select();
                Focus();
            }

            var hitTest = OneCombinedItemViewInfo.HitTest(this, e.Location, WrapperItems, ClientSize, DimensionInfos);

            _hitTestController?.NotifyMouseClick(hitTest, e.Button, e.Location);
        }
    }

    #endregion Mouse Events

    #region Paint Events

    /// <summary>
    /// Fills the clip area with the main-form tabs background. When items exist, OnPaint then
    /// repaints over it with the core appearance background, so with no items only this color
    /// shows.
    /// </summary>
    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);

        if (!DesignModeHelper.IsDesignMode)
        {
            args.Graphics.FillRectangle(
                ProducerSkinManager.Instance.GetUntranslatedBrush(
                    ProducerSkinManager.Instance.CurrentSkin.MainFormTabsAppearanceInfos.BackgroundColor),
                    args.ClipRectangle);
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string EmptyText { get; set; }

    /// <summary>
    /// Draws the shared background and line first, then each item over them. Every item's rectangle
    /// is recomputed by summing the items before it, so the cost grows with the square of the
    /// count. In design mode the control is filled dark instead.
    /// </summary>
    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        if (!DesignModeHelper.IsDesignMode && WrapperItems != null)
        {
            OneHeaderItemPainter.PaintGlobal(this, e.Graphics, ClientRectangle, DimensionInfos, AppearanceInfos);
            foreach (var info in WrapperItems)
            {
                var rect = OneHeaderItemViewInfo.CalcDrawRectangle(this, WrapperItems, ClientSize.Width, info, DimensionInfos);
                OneHeaderItemPainter.Paint(this, e.Graphics, info, rect, EmptyText, DimensionInfos);
            }
        }

        if (DesignModeHelper.IsDesignMode)
        {
            e.Graphics.FillRectangle(SystemBrushes.ControlDarkDark, ClientRectangle);
        }
    }

    #endregion Paint Events
}
