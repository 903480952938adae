/*
 * A public WinForms control that hosts a single LayoutSelectRootControl child and forwards its API
 * to it. The child is created lazily by ensureChildControl, either when the control is created or
 * on the first API call, and is centered vertically within a fixed height. The child's events are
 * re-raised with this control as sender unless EventsPaused is set. Height, minimum and maximum
 * size, and BackColor are pinned to DPI and skin values, and their setters ignore the value passed
 * in. A DPI change clears the cached size snapshot, so the next access rescales.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using NorvoFen.ExtendedControls.Core.General;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.LayoutDesigner.CombinedLargeLayoutSelection.Frontend;

public class CombinedLargeLayoutSelectionControl : MyScrollableControl, IEventPausable
{
    /// <summary>
    /// Null until first use and again after a DPI change.
    /// </summary>
    private DimensionInfosScaled? _dimensionInfosScaled;

    /// <summary>
    /// Rebuilds the snapshot on first access after it has been cleared.
    /// </summary>
    private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled ??= DimensionInfos.ScaleForDpi(this);

    public CombinedLargeLayoutSelectionControl()
    {
        // In design mode the constructor stops here, so no styles, height or back colour are
        // applied.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        DoubleBuffered = true;

        SetStyle(
            ControlStyles.OptimizedDoubleBuffer |
            ControlStyles.AllPaintingInWmPaint |
            ControlStyles.UserPaint |
            ControlStyles.ResizeRedraw |
            ControlStyles.StandardClick |
            ControlStyles.Selectable, true);
        // Turning StandardDoubleClick off means no DoubleClick events are raised for this control.
        SetStyle(ControlStyles.StandardDoubleClick, false);

        UpdateStyles();

        Enabled = true;
        Visible = true;
        TabStop = true;

        // Goes through the new Height setter, which ignores the value and sets the scaled outer
        // height anyway.
        Height = dimensionInfosScaled.OuterControlTotalHeight;

        BackColor = MyBackColor;
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);

        HighDpiLogger.LogOnDpiChangedAfterParent(this, e);

        // The next access to dimensionInfosScaled rescales; Refresh repaints at once.
        recreateAll();
        Refresh();
    }

    private void recreateAll()
    {
        _dimensionInfosScaled = null;
    }

    private Color MyBackColor => ProducerSkinManager.Instance.CurrentSkin.LayoutDesignerAppearanceInfos.VariantsAreaBackgroundColor;

    /// <summary>
    /// Like the other forwarding members, it creates the child first if needed and does nothing
    /// when no child is found.
    /// </summary>
    public void TriggerSelectedLayoutChangingEvent()
    {
        ensureChildControl();
        getLayoutSelectRootControl()?.TriggerSelectedLayoutChangingEvent();
    }

    public void TriggerSelectedLayoutChangedEvent()
    {
        ensureChildControl();

        getLayoutSelectRootControl()?.TriggerSelectedLayoutChangedEvent();
    }

    public void TriggerNeedUpdateUIEvent()
    {
        ensureChildControl();

        getLayoutSelectRootControl()?.TriggerNeedUpdateUIEvent();
    }

    /// <summary>
    /// Re-raised from the child's event in ensureChildControl, with this control as sender.
    /// </summary>
    public event EventHandler<SelectedLayoutChangingEventArgs>? SelectedLayoutChanging;

    public event EventHandler<SelectedLayoutChangedEventArgs>? SelectedLayoutChanged;

    /// <summary>
    /// When true, child events are dropped, not queued for later.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    // ReSharper disable once UnusedAutoPropertyAccessor.Global
    public bool EventsPaused { get; set; }

    /// <summary>
    /// Selects and focuses the host first, then passes selection and focus on to the child.
    /// </summary>
    public void SelectAndFocus()
    {
        Select();
        Focus();
        ensureChildControl();
        getLayoutSelectRootControl()?.Select();
        getLayoutSelectRootControl()?.Focus();
    }

    protected override Padding DefaultMargin => new(0, 0, 0, 0);

    /// <summary>
    /// When selectFirst is true, SelectFirst runs on the child after the layouts are added.
    /// </summary>
    public void AddLayouts(BaseLayoutInfo[] infos, bool selectFirst)
    {
        ensureChildControl();
        var c = getLayoutSelectRootControl();
        c?.AddLayouts(infos);

        if (selectFirst)
        {
            c?.SelectFirst();
        }
    }

    public int ElementCount
    {
        get
        {
            // Returns 0 when no child is found.
            ensureChildControl();
            return getLayoutSelectRootControl()?.ElementCount ?? 0;
        }
    }

    public BaseLayoutInfo? GetSelectedLayout()
    {
        ensureChildControl();
        return getLayoutSelectRootControl()?.GetSelectedLayout();
    }

    public BaseLayoutInfo? GetLayoutByIndex(int index)
    {
        ensureChildControl();
        return getLayoutSelectRootControl()?.GetLayoutByIndex(index);
    }

    public void RemoveSelection()
    {
        ensureChildControl();
        getLayoutSelectRootControl()?.RemoveSelection();
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int SelectedIndex
    {
        get
        {
            ensureChildControl();
            // Returns -1 when no child is found.
            return getLayoutSelectRootControl()?.SelectedIndex ?? -1;
        }
    }

    public void SelectLayoutByIndex(int index, bool animate = true)
    {
        ensureChildControl();
        getLayoutSelectRootControl()?.SelectLayoutByIndex(index, animate);
    }

    public void SelectLayoutByUniqueID(long uniqueID, bool animate = true)
    {
        ensureChildControl();
        getLayoutSelectRootControl()?.SelectLayoutByUniqueID(uniqueID, animate);
    }

    public void EnsureSelectedLayoutVisible(bool animate = false)
    {
        ensureChildControl();
        getLayoutSelectRootControl()?.EnsureSelectedLayoutVisible(animate);
    }

    /// <summary>
    /// Indexing an empty Controls collection throws, so callers run ensureChildControl before this.
    /// </summary>
    private LayoutSelectRootControl? getLayoutSelectRootControl() => (LayoutSelectRootControl?)Controls[0];

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        // Makes sure the child exists as soon as the control is created.
        ensureChildControl();
    }

    private void ensureChildControl()
    {
        // Only one child is ever created; later calls return here.
        if (Controls.Count > 0)
            return;

        // Centers the inner control above the scrollbar space; with an outer height of 183, an
        // inner height of 138 and a scrollbar of 17, top = (183 − 138 − 17) / 2 = 14. It is
        // clamped to 0 when the parts are taller than the outer height.
        var top = (Height - dimensionInfosScaled.CoreGlobalInnerControlHeight - dimensionInfosScaled.ScrollbarHeight) / 2;
        if (top < 0)
        {
            top = 0;
        }

        LayoutSelectRootControl x = new()
        {
            TabIndex = 0,
            Anchor = AnchorStyles.Left | AnchorStyles.Top,
            Height = dimensionInfosScaled.CoreGlobalInnerControlHeight,
            Left = 0,
            Top = top
        };

        // The same args object is passed on, so a Cancel set by a handler lands on the object the
        // child raised.
        x.SelectedLayoutChanging += (_, args) =>
        {
            if (EventsPaused)
                return;

            SelectedLayoutChanging?.Invoke(this, args);
        };

        x.SelectedLayoutChanged += (_, args) =>
        {
            if (EventsPaused)
                return;

            SelectedLayoutChanged?.Invoke(this, args);
        };

        // Passes the request to the base class's NotifyNeedUpdateUI when events are not paused.
        x.NeedUpdateUI += (_, _) =>
        {
            if (EventsPaused)
                return;

            NotifyNeedUpdateUI();
        };

        Controls.Add(x);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        // ReSharper disable once ValueParameterNotUsed.Global
        get => MyBackColor;
        // Always stores the skin colour, whatever value is assigned.
        set
        {
            base.BackColor = MyBackColor; // ignore
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        // Reports the scaled outer height, not the base height.
        get => dimensionInfosScaled.OuterControlTotalHeight;
        set
        {
            // ReSharper disable once ValueParameterNotUsed
            base.Height = dimensionInfosScaled.OuterControlTotalHeight; // ignore
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        // ReSharper disable once ValueParameterNotUsed
        get => new(10, dimensionInfosScaled.OuterControlTotalHeight);
        // Keeps a minimum width of 10 and a fixed height.
        set
        {
            base.MinimumSize = new Size(10, dimensionInfosScaled.OuterControlTotalHeight); // ignore
        }
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        // ReSharper disable once ValueParameterNotUsed
        get => new(16384, dimensionInfosScaled.OuterControlTotalHeight);
        // Keeps a maximum width of 16384 and the same fixed height, so the control can only change
        // its width.
        set
        {
            base.MaximumSize = new Size(16384, dimensionInfosScaled.OuterControlTotalHeight); // ignore
        }
    }

    protected override void OnPaintBackground(PaintEventArgs args)
    {
        base.OnPaintBackground(args);

        // In design mode only the base background is painted.
        if (DesignModeHelper.IsDesignMode)
        {
            return;
        }

        var g = args.Graphics;
        // Fills only the clip area with the skin colour.
        g.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(MyBackColor), args.ClipRectangle);
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // In design mode a dashed outline, inset by one pixel, marks the control's bounds;
        // otherwise the clip area is filled with the skin colour again.
        if (DesignModeHelper.IsDesignMode)
        {
            using HatchBrush brush = new(HatchStyle.DashedVertical, SystemColors.ControlDark);
            using Pen pen = new(brush);
            var newRect = ClientRectangle;
            newRect.Inflate(-1, -1);
            e.Graphics.DrawRectangle(pen, newRect);
        }
        else
        {
            e.Graphics.FillRectangle(ProducerSkinManager.Instance.GetUntranslatedBrush(MyBackColor), e.ClipRectangle);
        }
    }
}
