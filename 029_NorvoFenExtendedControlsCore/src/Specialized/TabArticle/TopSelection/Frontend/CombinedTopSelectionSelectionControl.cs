/*
 * Hosts one TopSelectionRootControl as its first child and presents it as a fixed-height header
 * bar. Every public item member first ensures that child exists, then casts Controls[0] and
 * forwards the call, and the child's events are re-raised with this control as sender. Sizes come
 * from cached scaled dimension infos. A DPI change drops the cache, reapplies the pinned height
 * and limits, rebuilds the child and recenters it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using Zeta.VoyagerLibrary.Core.Common;
using NorvoFen.ExtendedControls.Core.General.HighDpiHelper;
using NorvoFen.ExtendedControls.Core.Skinning.CustomScrollable;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendBase;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.BackendDimensions;
using NorvoFen.ExtendedControls.Core.SkinningConfiguration;
using NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Configuration;

namespace NorvoFen.ExtendedControls.Core.Specialized.TabArticle.TopSelection.Frontend;

public class CombinedTopSelectionSelectionControl : MyScrollableControl
{
    /// <summary>
    /// Lazily filled cache of scaled dimensions; recreateAll sets it back to null so the next read
    /// picks up the new DPI.
    /// </summary>
    private DimensionInfosScaled _dimensionInfosScaled;

    private DimensionInfosScaled dimensionInfosScaled => _dimensionInfosScaled
                                                         ?? (_dimensionInfosScaled = DimensionInfos.GetScaled(this));

    /// <summary>
    /// Returns the scaled size of an item's content area, the same box the painter centers the
    /// title in.
    /// </summary>
    public static Size GetContentImageDimensions(Control owner)
    {
        return ImageInfos.LayoutInhaltSize(owner);
    }

    public CombinedTopSelectionSelectionControl()
    {
        // Setup runs only outside design mode; in the designer the control keeps its default
        // styles.
        if (!DesignModeHelper.IsDesignMode)
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.StandardDoubleClick, false);
            SetStyle(ControlStyles.StandardClick, true);
            SetStyle(ControlStyles.Selectable, true);
            UpdateStyles();

            Enabled = true;
            Visible = true;
            TabStop = true;

            // The Height setter ignores its value and applies the scaled outer height.
            Height = dimensionInfosScaled.OuterControlTotalHeight;
            BackColor = ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor;
            Font = ProducerSkinManager.Instance.Common.DialogNormalControlFont;
        }
    }

    protected override void OnDpiChangedAfterParent(EventArgs e)
    {
        base.OnDpiChangedAfterParent(e);
        HighDpiLogger.LogOnDpiChangedAfterParent(this, e); // debug high dpi
        // The rebuild comes before Refresh so the repaint uses the new sizes; the form relayout
        // then accounts for the changed height.
        recreateAll();
        Refresh();
        FindForm()?.PerformLayout();
    }

    private void recreateAll()
    {
        // Clearing the cache first is required, because the pinned size setters below read
        // dimensionInfosScaled and would otherwise reapply the old DPI values.
        _dimensionInfosScaled = null;
        ensureChildControl();
        var c = (TopSelectionRootControl)Controls[0];
        // These self-assignments push the freshly scaled height and limits into the base control,
        // since each setter ignores the value it gets.
        Height = Height; // update
        MaximumSize = MaximumSize; // update
        MinimumSize = MinimumSize; // update
        c.RecreateAll();
        c.Top = (Height - dimensionInfosScaled.CoreGlobalInnerControlHeight - dimensionInfosScaled.ScrollbarHeight) / 2;
        repositionChildControls();
        CheckRepositionRedrawChildAfterCountChange();
    }

    /// <summary>
    /// Automatic child scaling is turned off; the child's sizes come from the scaled dimension
    /// infos instead.
    /// </summary>
    protected override bool ScaleChildren => false;

    public event EventHandler PlusClick;

    public event EventHandler<RightClickOnItemEventArgs> RightClickOnItem;

    public event EventHandler<SelectedTabItemChangingEventArgs> SelectedHeaderItemChanging;

    public event EventHandler<SelectedTabItemChangedEventArgs> SelectedHeaderItemChanged;

    /// <summary>
    /// Focuses this control first, then the child, so that keyboard focus ends up on the child.
    /// </summary>
    public void SelectAndFocus()
    {
        Select();
        Focus();
        ensureChildControl();
        Controls[0].Select();
        Controls[0].Focus();
    }

    protected override Padding DefaultMargin => new Padding(0, 0, 0, 0);

    public void AddItem(BaseTabItemInfo info)
    {
        ensureChildControl();
        var c = (TopSelectionRootControl)Controls[0];
        c.AddItem(info);
        c.SelectLast();
    }

    /// <summary>
    /// May only be called while the control is empty; the first item is then selected. Passing no
    /// items leaves the count at zero, so a later call is still allowed, but a second call after
    /// items were added throws.
    /// </summary>
    public void AddItems(params BaseTabItemInfo[] infos)
    {
        if (ItemCount > 0)
        {
            throw new Exception("AddItems für das Header-Auswahl-Control darf nur einmal aufgerufen werden.");
        }

        ensureChildControl();
        var c = (TopSelectionRootControl)Controls[0];
        c.AddItems(infos);
        c.SelectFirst();
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string EmptyText
    {
        get
        {
            ensureChildControl();
            return ((TopSelectionRootControl)Controls[0])?.EmptyText ?? string.Empty;
        }
        set
        {
            ensureChildControl();
            var c = (TopSelectionRootControl)Controls[0];
            c.EmptyText = value;
        }
    }

    public int ItemCount
    {
        get
        {
            ensureChildControl();
            return ((TopSelectionRootControl)Controls[0]).ItemCount;
        }
    }

    public BaseTabItemInfo[] GetItems()
    {
        ensureChildControl();
        return ((TopSelectionRootControl)Controls[0])?.GetItems() ?? Array.Empty<BaseTabItemInfo>();
    }

    public BaseTabItemInfo GetSelectedHeaderItem()
    {
        ensureChildControl();
        return ((TopSelectionRootControl)Controls[0])?.GetSelectedHeaderItem();
    }

    public BaseTabItemInfo GetHeaderItemAt(int index)
    {
        ensureChildControl();
        return ((TopSelectionRootControl)Controls[0])?.GetHeaderItemAt(index);
    }

    public void UpdateHeaderItemAt(int index, BaseTabItemInfo info)
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).UpdateHeaderItemAt(index, info);
    }

    public void UpdateHeaderItem(BaseTabItemInfo info)
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).UpdateHeaderItem(info);
    }

    public void DeleteItem(BaseTabItemInfo item)
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).DeleteItem(item);
    }

    public void RemoveItemAt(int index)
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).RemoveItemAt(index);
    }

    public void RemoveSelection()
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).RemoveSelection();
    }

    public void SelectItemAt(int index)
    {
        ensureChildControl();
        ((TopSelectionRootControl)Controls[0]).SelectItemAt(index);
    }

    protected override void OnCreateControl()
    {
        base.OnCreateControl();
        ensureChildControl();
    }

    protected override void OnClientSizeChanged(EventArgs e)
    {
        base.OnClientSizeChanged(e);
        ensureChildControl();
        repositionChildControls();
    }

    /// <summary>
    /// Centers the child vertically in the client area: client height 50 and child height 30 give
    /// Top 10. Controls[0] must already exist.
    /// </summary>
    private void repositionChildControls()
    {
        Controls[0].Top = (ClientSize.Height - Controls[0].Height) / 2;
    }

    /// <summary>
    /// Creates the root control once, when there are no children; every cast of Controls[0] in this
    /// class relies on it staying the first child.
    /// </summary>
    private void ensureChildControl()
    {
        if (Controls.Count <= 0)
        {
            var c = new TopSelectionRootControl();
            Controls.Add(c);
            c.TabIndex = 0;
            c.Anchor = AnchorStyles.Top | AnchorStyles.Left;
            // The child's height is pinned to the scaled inner height, with its width free between
            // 10 and 16384.
            c.Height = dimensionInfosScaled.CoreGlobalInnerControlHeight;
            c.MaximumSize = new Size(16384, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            c.MinimumSize = new Size(10, dimensionInfosScaled.CoreGlobalInnerControlHeight);
            c.Left = 0;
            // Centers the inner height plus the scrollbar height within the outer height: 60, 40
            // and 8 give Top 6.
            c.Top = (Height - dimensionInfosScaled.CoreGlobalInnerControlHeight - dimensionInfosScaled.ScrollbarHeight) / 2;
            // A plus click also repaints this control after the handlers have run.
            c.PlusClick += (_, args) =>
            {
                PlusClick?.Invoke(this, args);
                Refresh();
            };
            c.SelectedHeaderItemChanging += (_, args) => { SelectedHeaderItemChanging?.Invoke(this, args); };
            c.RightClickOnItem += (_, args) => { RightClickOnItem?.Invoke(this, args); };
            c.SelectedHeaderItemChanged += (_, args) => { SelectedHeaderItemChanged?.Invoke(this, args); };
            c.NeedUpdateUI += (_, _) => { NotifyNeedUpdateUI(); };
        }
    }

    /// <summary>
    /// The back color always follows the skin. Assigned values are ignored, and the property is
    /// hidden from designers and serialization.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Color BackColor
    {
        get => ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor;
        set => base.BackColor = ProducerSkinManager.Instance.CurrentSkin.TextTabsImageEditingDimensions.BackColor;
    }

    /// <summary>
    /// Hides rather than overrides the base Height, so only access through this type is pinned to
    /// the scaled outer height.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new int Height
    {
        get => dimensionInfosScaled.OuterControlTotalHeight;
        set => base.Height = dimensionInfosScaled.OuterControlTotalHeight;
    }

    /// <summary>
    /// The minimum and maximum sizes are pinned to widths 10 and 16384 at the scaled outer height,
    /// whatever is assigned.
    /// </summary>
    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MinimumSize
    {
        get => new Size(10, dimensionInfosScaled.OuterControlTotalHeight);
        set => base.MinimumSize = new Size(10, dimensionInfosScaled.OuterControlTotalHeight);
    }

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public override Size MaximumSize
    {
        get => new Size(16384, dimensionInfosScaled.OuterControlTotalHeight);
        set => base.MaximumSize = new Size(16384, dimensionInfosScaled.OuterControlTotalHeight);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
        base.OnPaintBackground(e);
        if (!DesignModeHelper.IsDesignMode)
        {
            e.Graphics.Clear(BackColor);
        }
    }

    protected override void OnPaint(PaintEventArgs e)
    {
        base.OnPaint(e);

        // In the designer, only a hatched outline inset by one pixel is drawn.
        if (DesignModeHelper.IsDesignMode)
        {
            using (var brush =
                   new HatchBrush(HatchStyle.DarkDownwardDiagonal, SystemColors.ControlDark))
            using (var pen = new Pen(brush))
            {
                var rect = ClientRectangle;
                rect.Inflate(-1, -1);
                e.Graphics.DrawRectangle(pen, rect);
            }
        }
        else
        {
            e.Graphics.Clear(BackColor);

            // A separator line in the skin color runs along the last pixel row.
            e.Graphics.DrawLine(
                ProducerSkinManager.Instance.GetUntranslatedPen(
                    ProducerSkinManager.Instance.CurrentSkin.DialogElementAppearanceInfos
                        .AssetManagementImagesDialogSeparatorColor), new Point(ClientRectangle.Left,
                    ClientRectangle.Bottom - 1),
                new Point(ClientRectangle.Right, ClientRectangle.Bottom - 1));

            // When the app setting WantDrawTabArticleBorders converts to true, a one-pixel blue
            // outline marks the bounds. Width and height are reduced by one so the right and
            // bottom edges stay visible.
            if (ConvertHelper.ToBoolean(System.Configuration.ConfigurationManager.AppSettings[
                    "WantDrawTabArticleBorders"]))
            {
                var rect = ClientRectangle;
                rect = new Rectangle(rect.Location, new Size(rect.Width - 1, rect.Height - 1));
                var pen = ProducerSkinManager.Instance.GetUntranslatedPen(Color.Blue);
                e.Graphics.DrawRectangle(pen, rect);
            }
        }
    }

    /// <summary>
    /// Centers the child horizontally only when it fits: client width 500 and child width 300 give
    /// Left 100, while a wider child keeps its Left. Invalidate(true) also covers the children, and
    /// Update repaints at once.
    /// </summary>
    internal void CheckRepositionRedrawChildAfterCountChange()
    {
        var c = Controls[0];
        if (c.Width <= ClientSize.Width)

        {
            c.Left = (ClientSize.Width - c.Width) / 2;
        }

        Invalidate(true);
        Update();
    }
}
